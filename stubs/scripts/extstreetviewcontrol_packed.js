// Stand-in for the ExtStreetviewControl utility script, which can't be had here. It defines only what the
// library's script calls: ExtStreetviewControl(opts), a GControl that keeps its options and shows an empty box.
function ExtStreetviewControl(opts) {
    this.opts = opts;
}
ExtStreetviewControl.prototype = new GControl();
ExtStreetviewControl.prototype.initialize = function (map) {
    var div = document.createElement('div');
    map.getContainer().appendChild(div);
    return div;
};
ExtStreetviewControl.prototype.getDefaultPosition = function () {
    return new GControlPosition(G_ANCHOR_TOP_LEFT, new GSize(7, 7));
};
