<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GMap1.Add(new GInfoWindowTabs(new GMarker(new GLatLng(40, -3)), new List<GInfoWindowTab> { new GInfoWindowTab("One", "First"), new GInfoWindowTab("Two", "Second") }));
        GInfoWindowTabbedMaxContent tabbed = new GInfoWindowTabbedMaxContent(new GMarker(new GLatLng(41, -3)),
            new List<GInfoWindowTabbedMaxContentTab> { new GInfoWindowTabbedMaxContentTab("More", "More text") });
        tabbed.minHtml = "Small";
        tabbed.summaryHtml = "Summary";
        GMap1.addInfoWindowTabbedMaxContent(tabbed);
        GMap1.addInfoWindowTabbedMaxContent(new GInfoWindowTabbedMaxContent(new GMarker(new GLatLng(41.5, -3)),
            new List<GInfoWindowTabbedMaxContentTab> { new GInfoWindowTabbedMaxContentTab("Bare", "No small texts") }));
        GMap1.Add(new GShowMapBlowUp(new GMarker(new GLatLng(42, -3))));
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
