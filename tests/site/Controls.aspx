<%@ Page Language="C#" %>
<%@ Register Assembly="GMaps" Namespace="Subgurim.Controles" TagPrefix="cc1" %>
<%@ Import Namespace="Subgurim.Controles" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GMap1.Add(new KeyDragZoom(KeyDragZoom.KeyEnum.shift));

        DragZoomBoxStyleOptions box = new DragZoomBoxStyleOptions();
        box.opacity = 0.5;
        DragZoomOtherOptions other = new DragZoomOtherOptions();
        other.buttonHTML = "Zoom";
        DragZoomCallbacks callbacks = new DragZoomCallbacks();
        callbacks.dragend = "function() { document.title = 'zoomed'; }";
        GMap1.Add(new GControl(new DragZoomControl(box, other, callbacks)));

        GMap1.Add(new GControl(new ContextMenuControl()));

        ExtStreetViewControl street = new ExtStreetViewControl();
        street.size = new GSize(200, 150);
        GMap1.Add(new GControl(street, new GControlPosition(GControlPosition.position.Top_Right)));

        GMap1.Add(new GControl(new SnapShotControl()));
        GMap1.Add(new GControl(new ExtMapTypeControl(true, true)));

        GMap1.gHierarchicalMapTypeControl = new GHierarchicalMapTypeControl(true,
            new GHierarchicalMapTypeControlRelation(GMapType.GTypes.Satellite, GMapType.GTypes.Hybrid, "Labels"),
            new GHierarchicalMapTypeControlRelation(GMapType.GTypes.Normal, GMapType.GTypes.Physical, "Hill's shading", true),
            new GHierarchicalMapTypeControlRelation(GMapType.GTypes.Normal, GMapType.GTypes.MapMaker_Normal, null, true));

        GOverViewMap overview = new GOverViewMap();
        overview.mapType = GMapType.GTypes.Satellite;
        overview.addControl_Scale();
        GMap1.gOverViewMap = overview;
    }
</script>
<html><body><form id="form1" runat="server">
<cc1:GMap ID="GMap1" runat="server" />
</form></body></html>
