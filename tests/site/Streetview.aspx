<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Street.StreetviewPanoramaOptions = new GStreetviewPanoramaOptions(new GLatLng(40.5, -3.25), new GPov(90, 10, 1));
        Street.Add(new GStreetviewListener(Street.GMap_Id, GStreetviewListener.Event.yawchanged, "function(yaw) { document.title = yaw; }"));
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GStreetviewPanorama ID="Street" runat="server" />
</form></body></html>
