// Stand-in for the MarkerClusterer utility script, which can't be had here. It defines only what
// the library's script calls: MarkerClusterer(map, markers, opts). It clusters nothing: it puts
// the markers on the map.
function MarkerClusterer(map, markers, opts) {
    this.map = map;
    this.markers = markers || [];
    this.opts = opts || {};
    for (var i = 0; i < this.markers.length; i++) {
        map.addOverlay(this.markers[i]);
    }
}
