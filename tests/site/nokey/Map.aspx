<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
