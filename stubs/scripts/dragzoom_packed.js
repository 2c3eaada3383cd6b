// Stand-in for the DragZoomControl utility script, which can't be had here. It defines only what the
// library's script calls: DragZoomControl(boxStyle, otherOpts, callbacks), a GControl that keeps its options and shows an empty box.
function DragZoomControl(boxStyle, otherOpts, callbacks) {
    this.boxStyle = boxStyle;
    this.otherOpts = otherOpts;
    this.callbacks = callbacks;
}
DragZoomControl.prototype = new GControl();
DragZoomControl.prototype.initialize = function (map) {
    var div = document.createElement('div');
    map.getContainer().appendChild(div);
    return div;
};
DragZoomControl.prototype.getDefaultPosition = function () {
    return new GControlPosition(G_ANCHOR_TOP_LEFT, new GSize(7, 7));
};
