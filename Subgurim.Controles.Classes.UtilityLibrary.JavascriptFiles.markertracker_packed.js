// Stand-in for the MarkerTracker utility script, which can't be had here. It defines only what the
// library's script calls: MarkerTracker(marker, map, opts), which keeps its arguments.
function MarkerTracker(marker, map, opts) {
    this.marker = marker;
    this.map = map;
    this.opts = opts || {};
}
