// Stand-in for the SnapToRoute utility script, which can't be had here. It defines only what the
// library's script calls: SnapToRoute(map, marker, polyline), which keeps its arguments.
function SnapToRoute(map, marker, polyline) {
    this.map = map;
    this.marker = marker;
    this.polyline = polyline;
}
