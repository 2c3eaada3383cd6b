// Stand-in for the PopupMarker utility script, which can't be had here. It defines only what the
// library's script calls: PopupMarker(latlng, opts), a GMarker that keeps its popup options.
function PopupMarker(latlng, opts) {
    this.opts = opts || {};
    GMarker.call(this, latlng, this.opts);
}
PopupMarker.prototype = new GMarker(new GLatLng(0, 0));
