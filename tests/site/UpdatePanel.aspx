<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<html><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<cc1:GMap ID="GMap1" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</form></body></html>
