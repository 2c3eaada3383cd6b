// Stand-in for the MapIconMaker utility script, which can't be had here. It defines only what the
// library's script calls: MapIconMaker.createMarkerIcon, createLabeledMarkerIcon and createFlatIcon,
// each giving the default icon at the size the options ask for.
var MapIconMaker = {};
MapIconMaker.createMarkerIcon = function (opts) {
    var icon = new GIcon(G_DEFAULT_ICON);
    if (opts && opts.width && opts.height) icon.iconSize = new GSize(opts.width, opts.height);
    return icon;
};
MapIconMaker.createLabeledMarkerIcon = MapIconMaker.createMarkerIcon;
MapIconMaker.createFlatIcon = MapIconMaker.createMarkerIcon;
