// Stand-in for the SnapShotControl utility script, which can't be had here. It defines only what the
// library's script calls: SnapShotControl(opts), a GControl that keeps its options and shows an empty box.
function SnapShotControl(opts) {
    this.opts = opts;
}
SnapShotControl.prototype = new GControl();
SnapShotControl.prototype.initialize = function (map) {
    var div = document.createElement('div');
    map.getContainer().appendChild(div);
    return div;
};
SnapShotControl.prototype.getDefaultPosition = function () {
    return new GControlPosition(G_ANCHOR_TOP_LEFT, new GSize(7, 7));
};
