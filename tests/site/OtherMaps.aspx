<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Moon.mapType = GMoonMapType.GTypes.Moon_Elevation;
        Mars.Add(GMarsMapType.GTypes.Mars_Infrared);
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMoonMap ID="Moon" runat="server" />
<cc1:GMoonMap ID="Moon2" runat="server" />
<cc1:GMarsMap ID="Mars" runat="server" />
<cc1:GSkyMap ID="Sky" runat="server" />
<cc1:GEarthMap ID="Earth" runat="server" />
</form></body></html>
