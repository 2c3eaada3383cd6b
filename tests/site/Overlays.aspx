<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GAdsManagerOptions ads = new GAdsManagerOptions(5, 3);
        ads.position = GControlPosition.position.Top_Right;
        GMap1.Add(new GAdsManager("pub-1234", GAdsManager.HelpSubgurimEnum.NoHelp, ads));

        GMarker walker = new GMarker(new GLatLng(40, -3));
        GPolyline route = new GPolyline(new List<GLatLng> { new GLatLng(40, -3), new GLatLng(40.5, -3.5) });
        GMap1.Add(walker);
        GMap1.Add(route);
        GMap1.Add(new SnapToToute(walker, route));

        GMap1.Add(new GCustomOverlay("var custom = new GMarker(new GLatLng(1, 1)); [[[MAP]]].addOverlay(custom);"));
        GMap1.Add(new GStreetviewOverlay());
        GGoogleBarOptions bar = new GGoogleBarOptions();
        bar.suppressZoomToBounds = true;
        GMap1.Add(bar);
        GMap1.Add(new GGeoXml("http://example.org/places.kml"));
        GMap1.Add(new GLayer(GLayerID.Public_webcams));

        GCopyrightCollection copyrights = new GCopyrightCollection("Tiles");
        copyrights.Add(new GCopyright("c1", new GLatLngBounds(new GLatLng(-90, -180), new GLatLng(90, 180)), 0, "Example"));
        GMap1.Add(new GTileLayerOverlay(new GTileLayer(copyrights, 1, 17, new GTileLayerOptions("http://example.org/tiles/{Z}/{X}/{Y}.png"))));
        GCustomMapTypeOptions typeOptions = new GCustomMapTypeOptions();
        typeOptions.urlArg = "t";
        GMap1.Add(new GCustomMapType(new GTileLayer(copyrights, 1, 17, new GTileLayerOptions("http://example.org/t/{Z}/{X}/{Y}.png")), new GMercatorProjection(18), "Tiles", typeOptions));

        GMap1.Add(new GGroundOverlay("http://example.org/ground.png", new GLatLngBounds(new GLatLng(40, -4), new GLatLng(41, -3))));
        GMap1.Add(new GGroundOverlay("http://example.org/o'neill.png", new GLatLngBounds(new GLatLng(40, -4), new GLatLng(41, -3))));
        GMap1.Add(new GScreenOverlay("http://example.org/logo.png", new GScreenPoint(10, 10, unitEnum.pixels, unitEnum.pixels),
            new GScreenPoint(0, 0), new GScreenSize(100, 50)));
        GMap1.Add(new GDirection(true));
        GMap1.Add(new GDraggableObject("handle").ToString());
    }
</script>
<html><body><form id="form1" runat="server">
<div id="handle">drag</div>
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
