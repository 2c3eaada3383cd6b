<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GeoCode found = GMap1.getGeoCodeRequest(Request.QueryString["q"]);
        Result.Text = string.Format("{0}|{1}|{2}", found.Status.code, found.Placemark.address, found.Placemark.coordinates);
    }
</script>
<html><body><form id="form1" runat="server">
<asp:Literal ID="Result" runat="server" />
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
