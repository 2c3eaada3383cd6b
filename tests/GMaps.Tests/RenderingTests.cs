/*
 * Fetches pages of the test site and checks that their markup and map script contain exact
 * fragments. The pages cover the map div and API include, overlays, controls, listeners, other map
 * types, Street View, static map URLs, icon makers, premium signing, the licence notice and an
 * UpdatePanel. Most tests end with AssertScriptsParse, so a fragment that is present but leaves
 * the script broken still fails. The expected strings follow the settings each page makes.
 */
using System.Text.RegularExpressions;
using Subgurim.Web;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// Pages of tests/site rendered by the host.
    /// </summary>
    [Collection("host")]
    public class RenderingTests
    {
        private readonly HostFixture host;

        public RenderingTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void MapPageRendersTheDivTheIncludeAndTheMapScript()
        {
            string html = host.Get("Map.aspx");

            Assert.Contains("<div id=\"subgurim_GMap1\"", html);
            Assert.Contains("<script src=\"http://maps.google.com/maps?file=api&v=2&key=test-key\"", html);
            Assert.Contains("function load_subgurim_GMap1(){", html);
            // An empty options object means the page sets no map options.
            Assert.Contains("subgurim_GMap1 = new GMap2(mapDOM,{});", html);
            Assert.Contains("subgurim_GMap1.setCenter(new GLatLng(40.5, -3.25), 7, G_SATELLITE_MAP);", html);
            // The icon is declared and configured before the marker that refers to it.
            Assert.Contains("var icon1 = new GIcon(G_DEFAULT_ICON);icon1.image = 'pin.png';var marker1 = new GMarker(new GLatLng(40.5,-3.25),{icon:icon1});", html);
            Assert.Contains("GEvent.addListener(marker1, 'click', function(){ marker1.openInfoWindowHtml('Madrid'); });", html);
            Assert.Contains("var line1 = new GPolyline(", html);
            Assert.Contains("subgurim_GMap1.addOverlay(area1);", html);
            Assert.Contains("subgurim_GMap1.addControl(new GScaleControl(),new GControlPosition(G_ANCHOR_BOTTOM_LEFT,new GSize(10,10)));", html);
            // Map listeners are written with the event name in double quotes and the handler body
            // exactly as given.
            Assert.Contains("GEvent.addListener(subgurim_GMap1, \"moveend\", function() { document.title = 'moved'; });", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void MapWithoutAnyKeyFailsWithItsOwnMessage()
        {
            // GetError asserts that the request fails and returns the error page, which must carry
            // the library's own message.
            Assert.Contains("You need to set the GoogleMaps API Key", host.GetError("nokey/Map.aspx"));
        }

        [Fact]
        public void OtherMapsUseTheirOwnMapTypes()
        {
            string html = host.Get("OtherMaps.aspx");

            // A set of map types is passed as a predefined constant, while a single type is
            // wrapped in an array.
            Assert.Contains("subgurim_Moon = new GMap2(mapDOM,{mapTypes:G_MOON_MAP_TYPES});", html);
            Assert.Contains("subgurim_Moon.setCenter(new GLatLng(41, -3.2), 6, G_MOON_ELEVATION_MAP);", html);
            Assert.Contains("subgurim_Moon2.setCenter(new GLatLng(41, -3.2), 6, G_MOON_VISIBLE_MAP);", html);
            Assert.Contains("subgurim_Mars = new GMap2(mapDOM,{mapTypes:[G_MARS_INFRARED_MAP]});", html);
            Assert.Contains("subgurim_Mars.setCenter(new GLatLng(41, -3.2), 6, G_MARS_VISIBLE_MAP);", html);
            Assert.Contains("subgurim_Sky = new GMap2(mapDOM,{mapTypes:G_SKY_MAP_TYPES});", html);
            Assert.Contains("subgurim_Earth.setCenter(new GLatLng(41, -3.2), 6, G_SATELLITE_3D_MAP);", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void StreetviewPanoramaRendersItsScriptAndListener()
        {
            string html = host.Get("Streetview.aspx");

            Assert.Contains("subgurim_Street = new GStreetviewPanorama(mapDOM);", html);
            // The point of view is written as an object literal of yaw, pitch and zoom.
            Assert.Contains("subgurim_Street.setLocationAndPOV(new GLatLng(40.5,-3.25),{yaw:90,pitch:10,zoom:1});", html);
            Assert.Contains("GEvent.addListener(subgurim_Street, \"yawchanged\", function(yaw) { document.title = yaw; });", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void StaticMapImageCarriesCentreZoomSizeMarkersAndPath()
        {
            string html = host.Get("Static.aspx");

            // Query separators stay as plain &. The marker icon URL is percent-encoded with
            // lowercase hex, and the path lists its points after its colour and weight.
            Assert.Contains("src=\"http://maps.google.com/maps/api/staticmap?sensor=false&center=40.5,-3.25&size=400x300&zoom=8"
                + "&markers=size:mid|color:green|label:A|40.5,-3.25"
                + "&markers=icon:http%3a%2f%2fexample.org%2fi.png|shadow:false|41,-3"
                + "&path=color:0xFF0000|weight:5|40,-3|41,-2\"", html);
        }

        [Fact]
        public void MarkersCarryTheIconsTheirMakersBuild()
        {
            string html = host.Get("Icons.aspx");

            // Maker options are wrapped in an extra pair of parentheses inside the call.
            Assert.Contains("MapIconMaker.createMarkerIcon(({width:32,height:32,primaryColor:'#FF0000'}))", html);
            Assert.Contains("MapIconMaker.createFlatIcon(({width:20,height:20,primaryColor:'#0000FF',label:'F',labelColor:'#FFFFFF',shape:'circle'}))", html);
            Assert.Contains("MapIconMaker.createLabeledMarkerIcon(({primaryColor:'#008000',strokeColor:'#000000',labelColor:'#FFFFFF',label:'L'}))", html);
            // Chart icons are image URLs in which chst selects the kind and chld joins its
            // parameters with |.
            Assert.Contains(".image = 'http://chart.apis.google.com/chart?chst=d_map_pin_icon&chld=cafe|FFFF00';", html);
            Assert.Contains(".shadow = 'http://chart.apis.google.com/chart?chst=d_map_xpin_shadow&chld=pin_star';", html);
            Assert.Contains(".image = 'http://chart.apis.google.com/chart?chst=d_map_spin&chld=1.5|10|FF0000|12|b|S';", html);
            Assert.Contains(".image = 'http://chart.apis.google.com/chart?chst=d_map_pin_letter&chld=P|FF0000|000000';", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void PremierIncludeIsSignedAndHasNoKey()
        {
            string html = host.Get("premier/Map.aspx");

            // Takes the API include out of the page.
            string src = Regex.Match(html, "<script src=\"(http://maps.google.com/maps[^\"]*)\"").Groups[1].Value;
            string unsigned = "http://maps.google.com/maps?file=api&v=2&client=gme-test-client&sensor=false";
            // The expected src comes from the library's own signer, applied to the unsigned URL
            // and the page's private key, so the page must have signed exactly that URL.
            Assert.Equal(GMapHelper.GetPremiumHashedSign(unsigned, "dGVzdC1wcml2YXRlLWtleQ=="), src);
            // Premium includes identify themselves by client id, with no key.
            Assert.DoesNotContain("key=", src);
        }

        [Fact]
        public void WithoutAValidLicenceThePageCarriesTheNotice()
        {
            // Both pages must show the notice, including the one that sets a licence.
            foreach (string page in new[] { "Map.aspx", "Licensed.aspx" })
            {
                string html = host.Get(page);
                Assert.Contains("Powered By Subgurim", html);
                Assert.Contains("////////******* GOOGLE MAP CONTROL FOR ASP.NET BY SUBGURIM ********///////", html);
            }
        }

        [Fact]
        public void MapInAnUpdatePanelRegistersItsScriptsThroughTheScriptManager()
        {
            string html = host.Get("UpdatePanel.aspx");

            Assert.Contains("<div id=\"UpdatePanel1\">", html);
            Assert.Contains("<script src=\"http://maps.google.com/maps?file=api&v=2&key=test-key\"", html);
            Assert.Contains("function load_subgurim_GMap1(){", html);
            // Inside an UpdatePanel, the scripts still appear in the page, along with the client
            // start-up call of ASP.NET AJAX.
            Assert.Contains("Sys.WebForms.PageRequestManager._initialize", html);
        }
    }
}
