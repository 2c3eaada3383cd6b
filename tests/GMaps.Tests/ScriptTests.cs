/*
 * Checks the script text, URLs and state strings that the library writes without any page or
 * server, so this class needs no host. Each test builds objects directly and compares their output
 * or parsed values exactly. PolygonScriptUsesDotsInACommaCulture changes the thread culture and
 * restores it in finally, so later tests on the same thread get the original culture back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using Subgurim.Controles;
using Subgurim.Helpers;
using Subgurim.Web;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// What the library writes without a page: state texts, script and URLs.
    /// </summary>
    public class ScriptTests
    {
        [Fact]
        public void StoreReadsWhatTheClientWritesAndWritesItBack()
        {
            // The client Store (Store.JS) joins keys and values with ~_~ and pairs with ~~~.
            const string hidden = "city~_~Madrid~~~zoom~_~7";
            Store store = new Store(hidden);

            Assert.Equal("Madrid", store["city"]);
            Assert.Equal("7", store["zoom"]);
            // GetString writes the pairs back in the same order and with the same separators, so
            // the text round-trips unchanged.
            Assert.Equal(hidden, store.GetString());
        }

        [Fact]
        public void LatLngBoundsSurviveSerialization()
        {
            GLatLngBounds bounds = new GLatLngBounds(new GLatLng(10.5, -3.25), new GLatLng(20, 4));

            GLatLngBounds back = GLatLngBounds.DeSerialize(bounds.Serialize());

            Assert.Equal(bounds, back);
            // A two-part string is not a bounds text, so DeSerialize returns null instead of
            // throwing.
            Assert.Null(GLatLngBounds.DeSerialize("1;2"));
        }

        [Fact]
        public void ScriptSrcCarriesKeyAndLanguageOnlyWhenGiven()
        {
            // Null arguments are left out: hl appears only when a language is given, and it comes
            // before key.
            Assert.Equal("http://maps.google.com/maps?file=api&v=2&key=K", GMapHelper.GetScriptSrc("K", null, null, null));
            Assert.Equal("http://maps.google.com/maps?file=api&v=2&hl=es&key=K", GMapHelper.GetScriptSrc("K", null, null, "es"));
        }

        [Fact]
        public void PolygonScriptUsesDotsInACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE, 40.5 prints as 40,5; the script must still use dots, or the commas would
            // split the arguments in JavaScript.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                GPolygon polygon = new GPolygon(new List<GLatLng> { new GLatLng(40.5, -3.25), new GLatLng(41.5, -2.75) }, "#FF0000", 3, 0.5);
                polygon.ID = "pts";
                polygon.PolygonID = "poly";
                polygon.clickable = false;

                // The points array is declared first under ID and the polygon under PolygonID. Two
                // values that were never set follow the given three, and clickable false appears
                // as an option.
                Assert.Equal("var pts = [];pts.push(new GLatLng(40.5,-3.25));pts.push(new GLatLng(41.5,-2.75));"
                    + "var poly = new GPolygon(pts,\"#FF0000\",3,0.5,\"#0000FF\",1,{clickable:false});"
                    + "poly.id = 'poly';poly.gtype = 'polygon';map.addOverlay(poly);", polygon.ToString("map"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BoundsOfAPolylineHoldEveryPoint()
        {
            // For points (1,1), (3,-2) and (2,5), the smallest latitude 1 and longitude -2 make
            // sw, and the largest, 3 and 5, make ne.
            GPolyline polyline = new GPolyline(new List<GLatLng> { new GLatLng(1, 1), new GLatLng(3, -2), new GLatLng(2, 5) });

            GLatLngBounds bounds = GLatLngBounds.GetLatLngBoundsFromPolyline(polyline);

            Assert.Equal(new GLatLng(1, -2), bounds.sw);
            Assert.Equal(new GLatLng(3, 5), bounds.ne);
            // A polyline without points has no bounds and gives null.
            Assert.Null(GLatLngBounds.GetLatLngBoundsFromPolyline(new GPolyline()));

            // The second point lies east of the first: it moves ne, not sw.
            bounds = GLatLngBounds.GetLatLngBoundsFromPolyline(new GPolyline(new List<GLatLng> { new GLatLng(1, 1), new GLatLng(2, 4) }));
            Assert.Equal(new GLatLng(1, 1), bounds.sw);
            Assert.Equal(new GLatLng(2, 4), bounds.ne);
        }

        [Fact]
        public void BoxesIntersectWhenTheirRangesOverlap()
        {
            GLatLngBounds box = new GLatLngBounds(new GLatLng(0, 0), new GLatLng(10, 10));

            // Partial overlap, containment and enclosure all count as intersecting.
            Assert.True(box.intersects(new GLatLngBounds(new GLatLng(5, 5), new GLatLng(15, 15))));
            Assert.True(box.intersects(new GLatLngBounds(new GLatLng(2, 2), new GLatLng(3, 3))));
            Assert.True(box.intersects(new GLatLngBounds(new GLatLng(-5, -5), new GLatLng(15, 15))));
            // This box starts at latitude 11, above the first box's top of 10, so the latitude
            // ranges do not overlap.
            Assert.False(box.intersects(new GLatLngBounds(new GLatLng(11, 0), new GLatLng(12, 10))));
        }

        [Fact]
        public void JsonArraySkipsEmptyItems()
        {
            // null and empty items are dropped, and the rest are written bare, without quotes, so
            // they read as JavaScript names.
            Assert.Equal("[G_NORMAL_MAP,G_SATELLITE_MAP]", JSONCollection.ToJSONArrayFromICollection(new List<string> { "G_NORMAL_MAP", null, "G_SATELLITE_MAP", "" }));
        }

        [Fact]
        public void MarkerDeclaresItsIconFirst()
        {
            GIcon icon = new GIcon("pin.png");
            icon.ID = "ic";
            icon.iconSize = new GSize(20, 34);
            GMarker marker = new GMarker(new GLatLng(1.5, 2), icon);
            marker.ID = "mk";

            // The marker's options refer to the icon by its ID. Each overlay is given id and gtype
            // and is added to the map named by the ToString argument.
            Assert.Equal("var ic = new GIcon(G_DEFAULT_ICON);ic.image = 'pin.png';ic.iconSize = new GSize(20,34);"
                + "var mk = new GMarker(new GLatLng(1.5,2),{icon:ic});mk.id = 'mk';mk.gtype = 'marker';map.addOverlay(mk);",
                marker.ToString("map"));
        }

        [Fact]
        public void MarkerOptionsQuoteStringsAndWriteOnlyWhatDiffersFromTheDefaults()
        {
            GMarkerOptions options = new GMarkerOptions();
            options.title = "Sol";
            options.draggable = true;
            StringBuilder icons = new StringBuilder();

            // Setting draggable also writes its companion options with their own values, while
            // options left at their defaults write an empty object. icons is passed by ref to
            // collect icon script, and none is written here.
            Assert.Equal(",{title:'Sol',draggable:true,dragCrossMove:false,bouncy:false,bounceGravity:1}", options.ToString(ref icons));
            Assert.Equal(",{}", new GMarkerOptions().ToString(ref icons));
        }

        [Fact]
        public void ZoomArgsReadTheCommonArgumentsTheClientSends()
        {
            // The six fields come in the order the client sends them: map id, centre, south-west
            // corner, north-east corner, zoom and type.
            string[] common = { "subgurim_GMap1", "(40.5, -3.25)", "(40, -4)", "(41, -2)", "6", "m" };

            GAjaxServerEventZoomArgs e = new GAjaxServerEventZoomArgs(common, "6", "8");

            Assert.Equal("subgurim_GMap1", e.map);
            Assert.Equal(new GLatLng(40.5, -3.25), e.center);
            Assert.Equal(new GLatLng(41, -2), e.bounds.ne);
            Assert.Equal(6, e.oldLevel);
            Assert.Equal(8, e.newLevel);
            // An old level that is not a number reads as 1.
            Assert.Equal(1, new GAjaxServerEventZoomArgs(common, "x", "8").oldLevel);
        }
    }
}
