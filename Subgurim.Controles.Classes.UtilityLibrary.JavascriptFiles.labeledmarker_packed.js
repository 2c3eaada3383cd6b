// Stand-in for the LabeledMarker utility script, which can't be had here. It defines only what the
// library's script calls: LabeledMarker(latlng, opts), a GMarker that keeps its label options.
function LabeledMarker(latlng, opts) {
    this.opts = opts || {};
    GMarker.call(this, latlng, this.opts);
}
LabeledMarker.prototype = new GMarker(new GLatLng(0, 0));
