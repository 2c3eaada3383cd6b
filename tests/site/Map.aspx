<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GMap1.setCenter(new GLatLng(40.5, -3.25), 7, GMapType.GTypes.Satellite);
        GIcon icon = new GIcon("pin.png");
        icon.ID = "icon1";
        GMarker marker = new GMarker(new GLatLng(40.5, -3.25), icon);
        marker.ID = "marker1";
        GMap1.Add(new GInfoWindow(marker, "Madrid"));
        GPolyline line = new GPolyline(new List<GLatLng> { new GLatLng(40, -3), new GLatLng(41, -2) });
        line.PolylineID = "line1";
        GMap1.Add(line);
        GPolygon area = new GPolygon(new List<GLatLng> { new GLatLng(40, -3), new GLatLng(41, -2), new GLatLng(40, -2) });
        area.PolygonID = "area1";
        GMap1.Add(area);
        GMap1.Add(new GControl(GControl.preBuilt.ScaleControl, new GControlPosition(GControlPosition.position.Bottom_Left)));
        GMap1.Add(new GListener(GMap1.GMap_Id, GListener.Event.moveend, "function() { document.title = 'moved'; }"));
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
