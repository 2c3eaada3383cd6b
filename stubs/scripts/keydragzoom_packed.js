// Stand-in for the KeyDragZoom utility script, which can't be had here. It defines only what the
// library's script calls: map.enableKeyDragZoom(opts), which keeps the options.
GMap2.prototype.enableKeyDragZoom = function (opts) {
    this.keyDragZoomOptions = opts || {};
};
