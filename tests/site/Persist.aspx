<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) GMap1.setCenter(new GLatLng(40, -3), 7);
        if (IsPostBack && GMap1.Store.ContainsKey("count"))
        {
            GMap1.Store["count"] = (int.Parse(GMap1.Store["count"]) + 1).ToString();
        }
    }

    protected string OnClick(object s, GAjaxServerEventArgs e)
    {
        e.store["clicks"] = e.store.ContainsKey("clicks") ? (int.Parse(e.store["clicks"]) + 1).ToString() : "1";
        return "clicked();";
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" enableStore="true" enableServerEvents="true" OnClick="OnClick" />
</form></body></html>
