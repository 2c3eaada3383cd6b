<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Static1.GCenter = new GLatLng(40.5, -3.25);
        Static1.GZoom = 8;
        Static1.Add(new StaticGMarker(new GLatLng(40.5, -3.25), StaticGMarker.SizeEnum.mid, StaticGMarker.ColorEnum.green, 'a'));
        Static1.Add(new StaticGMarker(new GLatLng(41, -3), new StaticGIcon("http://example.org/i.png", false)));
        StaticPath path = new StaticPath();
        path.points = new List<GLatLng> { new GLatLng(40, -3), new GLatLng(41, -2) };
        path.colorNet = System.Drawing.Color.Red;
        path.weight = 5;
        Static1.Add(path);
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:StaticGMap ID="Static1" runat="server" Width="400px" Height="300px" />
</form></body></html>
