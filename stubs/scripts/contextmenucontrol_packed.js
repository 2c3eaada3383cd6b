// Stand-in for the ContextMenuControl utility script, which can't be had here. It defines only what the
// library's script calls: ContextMenuControl(flags, texts), a GControl that keeps its options and shows an empty box.
function ContextMenuControl(flags, texts) {
    this.flags = flags;
    this.texts = texts;
}
ContextMenuControl.prototype = new GControl();
ContextMenuControl.prototype.initialize = function (map) {
    var div = document.createElement('div');
    map.getContainer().appendChild(div);
    return div;
};
ContextMenuControl.prototype.getDefaultPosition = function () {
    return new GControlPosition(G_ANCHOR_TOP_LEFT, new GSize(7, 7));
};
