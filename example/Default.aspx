<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;

        GLatLng madrid = new GLatLng(40.4168, -3.7038);
        GMap1.setCenter(madrid, 6);
        GMap1.Add(new GControl(GControl.preBuilt.MapTypeControl));
        GMap1.Add(new GInfoWindow(new GMarker(madrid), "Madrid"));
        GMap1.Add(new GPolyline(new List<GLatLng> { madrid, new GLatLng(41.3874, 2.1686) }));
    }

    protected string GMap1_Click(object s, GAjaxServerEventArgs e)
    {
        return string.Format("alert('You clicked at {0}');", e.point);
    }
</script>
<!DOCTYPE html>
<html>
<head><title>GMaps example</title></head>
<body>
    <form id="form1" runat="server">
        <cc1:GMap ID="GMap1" runat="server" enableServerEvents="true" OnClick="GMap1_Click" />
    </form>
</body>
</html>
