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

    protected void Find_Click(object sender, EventArgs e)
    {
        GeoCode found = GMap1.getGeoCodeRequest(Address.Text);
        if (!found.valid) return;
        GMap1.setCenter(found.Placemark.coordinates, 12);
        GMap1.Add(new GInfoWindow(new GMarker(found.Placemark.coordinates), found.Placemark.address));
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
        <asp:TextBox ID="Address" runat="server" /> <asp:Button ID="Find" runat="server" Text="Find" OnClick="Find_Click" />
        <cc1:GMap ID="GMap1" runat="server" enableServerEvents="true" OnClick="GMap1_Click" />
    </form>
</body>
</html>
