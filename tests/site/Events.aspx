<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Init(object sender, EventArgs e)
    {
        if (Request.QueryString["postback"] != null) GMap1.serverEventsType = GMap.ServerEventsTypeEnum.AspNetPostBack;
    }

    protected string OnClick(object s, GAjaxServerEventArgs e)
    {
        return string.Format("clicked('{0}','{1}');", e.map, e.point);
    }

    protected string OnMarkerClick(object s, GAjaxServerEventArgs e)
    {
        return string.Format("markerClicked('{0}','{1}');", e.who, e.point);
    }

    protected string OnZoomEnd(object s, GAjaxServerEventZoomArgs e)
    {
        return string.Format("zoomed({0},{1},'{2}');", e.oldLevel, e.newLevel, e.center);
    }

    protected string OnMapTypeChanged(object s, GAjaxServerEventMapArgs e)
    {
        return string.Format("typeChanged('{0}');", e.mapType);
    }

    protected string OnServerEvent(object s, GAjaxServerEventOtherArgs e)
    {
        if (e.eventName == "fail") throw new Exception("it's broken");
        return string.Format("serverEvent('{0}','{1}');", e.eventName, string.Join(",", e.eventArgs));
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" enableServerEvents="true" ajaxUpdateProgressMessage="Loading..."
    OnClick="OnClick" OnMarkerClick="OnMarkerClick" OnZoomEnd="OnZoomEnd" OnMapTypeChanged="OnMapTypeChanged" OnServerEvent="OnServerEvent" />
</form></body></html>
