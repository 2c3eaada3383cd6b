// Stand-in for the ExtMapTypeControl utility script, which can't be had here. It defines only what the
// library's script calls: ExtMapTypeControl(opts), a GControl that keeps its options and shows an empty box.
function ExtMapTypeControl(opts) {
    this.opts = opts;
}
ExtMapTypeControl.prototype = new GControl();
ExtMapTypeControl.prototype.initialize = function (map) {
    var div = document.createElement('div');
    map.getContainer().appendChild(div);
    return div;
};
ExtMapTypeControl.prototype.getDefaultPosition = function () {
    return new GControlPosition(G_ANCHOR_TOP_LEFT, new GSize(7, 7));
};
