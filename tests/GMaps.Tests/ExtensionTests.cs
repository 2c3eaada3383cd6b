/*
 * Renders one test page per family of map extensions and checks the script each family writes into
 * the map's load code. Render fetches the page and has node parse every inline script. It then
 * downloads each WebResource.axd script the page includes and joins them, so a test can check that
 * the extension's client code is served. Generated variable names end in suffixes matched by \w+,
 * so most checks capture a name in a group and reuse it through a backreference.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// Map extensions and further overlays, one page per family: each writes its script into the
    /// map's, and the client scripts it registers answer from the host.
    /// </summary>
    [Collection("host")]
    public class ExtensionTests
    {
        private readonly HostFixture host;

        public ExtensionTests(HostFixture host)
        {
            this.host = host;
        }

        /// <summary>
        /// The page, after checking that its scripts parse and that the scripts it includes from
        /// WebResource.axd define the given names.
        /// </summary>
        private string Render(string page, params string[] definitions)
        {
            string html = host.Get(page);
            HostFixture.AssertScriptsParse(html);
            // Script src attributes are HTML-encoded, so &amp; is turned back into & before the
            // request. The captured path drops the leading slash because Url already ends in one.
            string served = string.Concat(Regex.Matches(html, "<script src=\"/(WebResource.axd[^\"]*)\"")
                .Cast<Match>().Select(m => host.Get(m.Groups[1].Value.Replace("&amp;", "&"))));
            // Each name must appear in some served script; a page that includes no resources fails
            // every name it is given.
            foreach (string definition in definitions)
                Assert.Contains(definition, served);
            return html;
        }

        [Fact]
        public void MarkerExtensions()
        {
            string html = Render("Markers.aspx", "function LabeledMarker(", "function PopupMarker(", "function MarkerTracker(", "function MarkerClusterer(");

            // \1 ties both addMarkers calls and refresh to the manager declared with maxZoom 15. A
            // zoom level with no markers still writes addMarkers([], 6).
            Assert.Matches(@"var (mManager_\w+) = new GMarkerManager\(subgurim_GMap1,\{maxZoom:15\}\);.*\1\.addMarkers\(\[marker_\w+\], 5\);\1\.addMarkers\(\[\], 6\);\1\.refresh\(\);", html);
            // The clusterer receives both of its markers as one array, with options whose style
            // includes an anchor pair.
            Assert.Matches(@"new MarkerClusterer\(subgurim_GMap1,\[marker_\w+,marker_\w+\],\{gridSize:60,maxZoom:12,styles:\[\{url:'m1.png',height:53,width:52,opt_anchor:\[10, 12\]\}\]\}\);", html);
            Assert.Contains("= new LabeledMarker(new GLatLng(42,-3),{labelText:'A',labelClass:'label',labelOffset:new GSize(5,-5)});", html);
            Assert.Contains("= new PopupMarker(new GLatLng(43,-3),{style:'normal',text:'Popup'});", html);
            // The chart popup nests its chart settings as an inner object literal, with string
            // values quoted.
            Assert.Contains("= new PopupMarker(new GLatLng(44,-3),{chart:{bgColor:'FFFFFF',chartStyle:'d_bubble_icon_text_small',icon:'cafe',textColor:'000000'},style:'chart',text:'Chart'});", html);
            // The tracker must wrap the marker declared at 45,-3, tied to it by the backreference.
            Assert.Matches(@"var (marker_\w+) = new GMarker\(new GLatLng\(45,-3\)\);.*new MarkerTracker\(\1,subgurim_GMap1,\{\}\);", html);
        }

        [Fact]
        public void ControlExtensions()
        {
            // Keyboard drag zoom is added to the GMap2 prototype, so its definition is checked
            // instead of a constructor.
            string html = Render("Controls.aspx", "GMap2.prototype.enableKeyDragZoom", "function DragZoomControl(", "function ContextMenuControl(",
                "function ExtStreetviewControl(", "function SnapShotControl(", "function ExtMapTypeControl(");

            Assert.Contains("subgurim_GMap1.enableKeyDragZoom({key:'shift'});", html);
            Assert.Contains("subgurim_GMap1.addControl(new DragZoomControl({opacity:0.5},{buttonHTML:'Zoom'},{dragend:function() { document.title = 'zoomed'; }}));", html);
            Assert.Contains("subgurim_GMap1.addControl(new ContextMenuControl({},{}));", html);
            Assert.Contains("subgurim_GMap1.addControl(new ExtStreetviewControl({controlStatus:'NORMAL',mainContent:'MAP',size:new GSize(200,150)}),new GControlPosition(G_ANCHOR_TOP_RIGHT,new GSize(10,10)));", html);
            Assert.Contains("subgurim_GMap1.addControl(new SnapShotControl({format:'gif'}));", html);
            Assert.Contains("subgurim_GMap1.addControl(new ExtMapTypeControl({showTraffic:true,showTrafficKey:true}));", html);
            Assert.Matches(@"(hierarchicalMapTypeControl_\w+)\.addRelationship\(G_SATELLITE_MAP,G_HYBRID_MAP,'Labels'\);"
                + @"\1\.addRelationship\(G_NORMAL_MAP,G_PHYSICAL_MAP,'Hill\\u0027s shading',true\);"
                + @"\1\.addRelationship\(G_NORMAL_MAP,G_MAPMAKER_NORMAL_MAP,null,true\);subgurim_GMap1\.addControl\(\1\);", html);
            // \s* allows whitespace between declaring the overview map and adding it.
            Assert.Matches(@"var (GOverViewMap_\w+) = new GOverviewMapControl\(\);\s*subgurim_GMap1\.addControl\(\1\);", html);
            // The scale control is added to the overview map, not to the main map.
            Assert.Matches(@"GOverViewMap_\w+\.addControl\(new GScaleControl\(\),new GControlPosition\(G_ANCHOR_BOTTOM_LEFT,new GSize\(10,10\)\)\);", html);
        }

        [Fact]
        public void InfoWindowExtensions()
        {
            string html = Render("Windows.aspx", "function MaxContentTab(", "GMarker.prototype.openMaxContentTabsHtml");

            // The tab array is declared before the marker call that opens it, so the window name
            // is captured first and reused.
            Assert.Matches(@"var (window_\w+) = \[new GInfoWindowTab\(""One"", 'First'\),new GInfoWindowTab\(""Two"", 'Second'\)\];.*(marker_\w+)\.openInfoWindowTabsHtml\(\1\);", html);
            Assert.Matches(@"var (window_\w+) = \[new MaxContentTab\(""More"", 'More text'\)\];.*(marker_\w+)\.openMaxContentTabsHtml\(subgurim_GMap1,'Small','Summary',\1\);", html);
            // Empty small texts are still written, as two '' arguments.
            Assert.Matches(@"var (window_\w+) = \[new MaxContentTab\(""Bare"", 'No small texts'\)\];.*(marker_\w+)\.openMaxContentTabsHtml\(subgurim_GMap1,'','',\1\);", html);
            Assert.Matches(@"GEvent\.addListener\((marker_\w+), 'click', function\(\)\{ \1\.showMapBlowup\(\);", html);
        }

        [Fact]
        public void OverlayExtensions()
        {
            string html = Render("Overlays.aspx", "function SnapToRoute(");

            // The GoogleBar settings travel inside the GMap2 constructor's options object; only
            // the start of that object is compared.
            Assert.Contains("subgurim_GMap1 = new GMap2(mapDOM,{googleBarOptions:{style :'new',suppressInitialResultSelection:false,suppressZoomToBounds:true,", html);
            // The ads manager is given its publisher id and options, and is then enabled.
            Assert.Matches(@"new GAdsManager\(subgurim_GMap1,'pub-1234',\{maxAdsOnMap:3,minZoomLevel:5,position:new GControlPosition\(G_ANCHOR_TOP_RIGHT,new GSize\(10,10\)\),style:G_ADSMANAGER_STYLE_ICON \}\);GAdsManager_\w+\.enable\(\);", html);
            // SnapToRoute must receive the marker and the polyline declared earlier, in that
            // order, matched through two backreferences.
            Assert.Matches(@"var (marker_\w+) = new GMarker.*var (polylineID_\w+) = new GPolyline.*new SnapToRoute\(subgurim_GMap1,\1,\2\);", html);
            Assert.Contains("var custom = new GMarker(new GLatLng(1, 1)); subgurim_GMap1.addOverlay(custom);", html);
            Assert.Contains("subgurim_GMap1.addOverlay(new GStreetviewOverlay());", html);
            Assert.Matches(@"new GGeoXml\('http://example.org/places.kml'\);\s*subgurim_GMap1\.addOverlay\(GGeoXml_\w+\);", html);
            Assert.Contains("new GLayer('com.google.webcams');", html);
            // The tile URL function builds a zoom/x/y path from its arguments b and a.
            Assert.Matches(@"getTileUrl=function\(a,b\)\{return'http://example.org/tiles/'\+b\+'/'\+a\.x\+'/'\+a\.y\+'\.png';\};subgurim_GMap1\.addOverlay\(new GTileLayerOverlay\(GTileLayer_\w+\)\);", html);
            Assert.Matches(@"var (GCustomMapType_\w+) = new GMapType\(GTileLayerArray_\w+,new GMercatorProjection\(18\),'Tiles',\{urlArg:'t'\}\);subgurim_GMap1\.addMapType\(\1\);", html);
            Assert.Contains("subgurim_GMap1.addOverlay(new GGroundOverlay('http://example.org/ground.png', new GLatLngBounds(new GLatLng(40,-4), new GLatLng(41,-3))));", html);
            Assert.Contains("subgurim_GMap1.addOverlay(new GGroundOverlay('http://example.org/o\\u0027neill.png', new GLatLngBounds(", html);
            Assert.Contains("new GScreenOverlay('http://example.org/logo.png',new GScreenPoint(10,10,'pixels','pixels'),new GScreenPoint(0,0),new GScreenSize(100,50));", html);
            // The keypress handler's function name joins a fixed prefix and the map id, and the
            // next line checks that the function is defined.
            Assert.Contains("onkeypress=\"return Subgurim_GDirectionsubgurim_GMap1(this,event);\"", html);
            Assert.Contains("function Subgurim_GDirectionsubgurim_GMap1(tb,evt)", html);
            Assert.Contains("var objectToDrag = new GDraggableObject(document.getElementById('handle'),{});", html);
        }
    }
}
