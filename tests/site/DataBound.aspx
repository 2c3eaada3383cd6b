<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable places = new DataTable();
        places.Columns.Add("lat", typeof(double));
        places.Columns.Add("lng", typeof(double));
        places.Columns.Add("text", typeof(string));
        places.Rows.Add(40.5, -3.5, "Madrid");
        places.Rows.Add(41.25, 2.25, "Barcelona");
        GMap1.DataSource = places;
        GMap1.DataBind();
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" DataLatField="lat" DataLngField="lng" DataGInfoWindowTextField="text" />
</form></body></html>
