<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="Subgurim.Controles" %>
<%@ Import Namespace="Subgurim.Controles.GoogleChartIconMaker" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        MarkerManagerOptions managerOptions = new MarkerManagerOptions();
        managerOptions.maxZoom = 15;
        GMap1.markerManager = new MarkerManager(managerOptions);
        GMap1.markerManager.Add(new GMarker(new GLatLng(40, -3)), 5);
        GMap1.markerManager.Add(new GInfoWindow(new GLatLng(40.5, -3), "No marker"), 6);

        MarkerClustererOptions clusterOptions = new MarkerClustererOptions(60, 12);
        clusterOptions.markerClustererStylesOptions.Add(new MarkerClustererStyleOptions("m1.png", 53, 52, 10, 12));
        GMap1.markerClusterer = new MarkerClusterer(clusterOptions);
        GMap1.markerClusterer.Add(new GMarker(new GLatLng(41, -3)));
        GMap1.markerClusterer.Add(new GMarker(new GLatLng(41.1, -3.1)));

        GMap1.Add(new LabeledMarker(new GLatLng(42, -3), new LabeledMarkerOptions("A", "label", new GSize(5, -5))));
        GMap1.Add(new PopupMarker(new GLatLng(43, -3), "Popup"));
        GMap1.Add(new PopupMarker(new GLatLng(44, -3), "Chart", new PopupMarkerOptions(PopupMarkerOptions.PopupMarkerOptionsStylesEnum.chart,
            new PopupMarkerChartAPIOptions(Color.White, Color.Black, PopupMarkerChartAPIOptions.ChartStyleEnum.d_bubble_icon_text_small, PinIcons.cafe))));
        GMarker tracked = new GMarker(new GLatLng(45, -3));
        tracked.AddMarkerTracker();
        GMap1.Add(tracked);
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
