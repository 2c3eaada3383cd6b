<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="Subgurim.Controles" %>
<%@ Import Namespace="Subgurim.Controles.GoogleChartIconMaker" %>
<script runat="server">
    void AddMarker(double lng, GIcon icon)
    {
        GMap1.Add(new GMarker(new GLatLng(40, lng), icon));
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        AddMarker(1, new GIcon(new MapIconMaker(new MarkerIconOptions(32, 32, Color.Red))));
        AddMarker(2, new GIcon(new MapIconMaker(new FlatIconOptions(20, 20, Color.Blue, "F", Color.White, FlatIconOptions.ShapeEnum.circle))));
        AddMarker(3, new GIcon(new MapIconMaker(new LabeledMarkerIconOptions(Color.Green, Color.Black, "L", Color.White))));
        AddMarker(4, new GIcon(new PinIcon(PinIcons.cafe, Color.Yellow)));
        AddMarker(5, new GIcon(new XPinIcon(PinShapes.pin_star, PinIcons.home, Color.Red, Color.Blue)));
        AddMarker(6, new GIcon(new SPin(1.5, 10, Color.Red, 12, PinFontStyle.bold, "S")));
        AddMarker(7, new GIcon(new PinLetter("P", Color.Red, Color.Black)));
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
