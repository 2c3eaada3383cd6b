// Stand-in for the TabbedMaxContent utility script, which can't be had here. It defines only what
// the library's script calls: MaxContentTab(label, content), marker.openMaxContentTabsHtml and
// map.openMaxContentTabsHtml, which open the small content in a plain info window, and
// map.getTabbedMaxContent.
function MaxContentTab(label, content) {
    this.label = label;
    this.content = content;
}
GMarker.prototype.openMaxContentTabsHtml = function (map, minContent, summaryContent, tabs, opts) {
    map.tabbedMaxContent = { summary: summaryContent, tabs: tabs };
    this.openInfoWindowHtml(minContent, opts);
};
GMap2.prototype.openMaxContentTabsHtml = function (latlng, minContent, summaryContent, tabs, opts) {
    this.tabbedMaxContent = { summary: summaryContent, tabs: tabs };
    this.openInfoWindowHtml(latlng, minContent, opts);
};
GMap2.prototype.getTabbedMaxContent = function () {
    return this.tabbedMaxContent;
};
