/*
 * Drives map server events against pages served by the shared host and checks the exact script or
 * page each answers with. Ajax posts two form fields: the id of the map that should handle the
 * event, and one argument string made of the event number, the Common fields and the event's own
 * fields, joined by pipes. Each Ajax answer is the handler's script followed by StoreScript
 * holding the Store text. PostBack fetches the page first and posts its view state back, so
 * postback events and posted hidden fields go through a full round trip. Every class in the "host"
 * collection shares one HostFixture, so xUnit runs these tests one at a time against the same
 * server.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// Server events, postback persistence, the Store and data binding, through pages in the host.
    /// </summary>
    [Collection("host")]
    public class EventTests
    {
        // What serverEvent.prototype.send posts: map container id; centre; bounds; zoom; map type.
        private const string Common = "subgurim_GMap1;(40.4, -3.7);(39, -5);(41, -2);6;m";
        /// <summary>
        /// The tail the server appends to each Ajax answer. Tests fill {0} with string.Replace,
        /// because string.Format would throw on the script's own braces.
        /// </summary>
        private const string StoreScript = ";if (GMapsProperties_subgurim_GMap1['enableStore']) { var myStore = new Store('subgurim_GMap1_Store'); myStore.hidden.value = '{0}'; myStore.FillFromHidden(); }";
        private readonly HostFixture host;

        /// <summary>
        /// xUnit passes in the single fixture that the whole collection shares.
        /// </summary>
        public EventTests(HostFixture host)
        {
            this.host = host;
        }

        /// <summary>
        /// Posts an event the way the client script does: subgurim_Id names the target map and
        /// subgurim_Args carries every argument. Returns the response body as text.
        /// </summary>
        private string Ajax(string page, string mapId, string args)
        {
            return host.Post(page, new Dictionary<string, string> { { "subgurim_Id", mapId }, { "subgurim_Args", args } });
        }

        /// <summary>
        /// Changes the caller's dictionary in place by adding __VIEWSTATE, so the server takes the
        /// post as a postback of the page it just served.
        /// </summary>
        private string PostBack(string page, Dictionary<string, string> form)
        {
            string html = host.Get(page);
            // If the page has no view state field, Groups[1] is empty and an empty value is
            // posted.
            form["__VIEWSTATE"] = Regex.Match(html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            return host.Post(page, form);
        }

        [Fact]
        public void AjaxEventsReachTheirHandlersAndAnswerWithTheirScript()
        {
            // Common carries no Store segment here, so the Store script in each answer is filled
            // with nothing.
            string store = StoreScript.Replace("{0}", "");
            // Event 2 with one point is a map click; the point '(40.5, -3.6)' comes back without
            // its space.
            Assert.Equal("clicked('subgurim_GMap1','40.5,-3.6');" + store, Ajax("Events.aspx", "subgurim_GMap1", "2|" + Common + "|(40.5, -3.6)"));
            // The same event number followed by an id and 'marker' is answered as a click on that
            // marker.
            Assert.Equal("markerClicked('marker1','40.5,-3.6');" + store, Ajax("Events.aspx", "subgurim_GMap1", "2|" + Common + "|(40.5, -3.6);marker1;marker"));
            // Event 6 carries the old and new zoom levels, 6 and 8; the centre in the answer comes
            // from Common.
            Assert.Equal("zoomed(6,8,'40.4,-3.7');" + store, Ajax("Events.aspx", "subgurim_GMap1", "6|" + Common + "|6;8"));
            Assert.Equal("typeChanged('k');" + store, Ajax("Events.aspx", "subgurim_GMap1", "7|" + Common + "|k"));
            // Event 22 is a custom event: the first field is its name and the rest are joined with
            // commas, which gives '' when none follow, as the next line shows.
            Assert.Equal("serverEvent('myEvent','a,b');" + store, Ajax("Events.aspx", "subgurim_GMap1", "22|" + Common + "|myEvent;a;b"));
            Assert.Equal("serverEvent('myEvent','');" + store, Ajax("Events.aspx", "subgurim_GMap1", "22|" + Common + "|myEvent"));
        }

        [Fact]
        public void AHandlerThatThrowsAnswersWithAnAlert()
        {
            Assert.Equal("alert('AJAX Error: it\\u0027s broken');", Ajax("Events.aspx", "subgurim_GMap1", "22|" + Common + "|fail"));
        }

        [Fact]
        public void AnEventForAnotherMapIsNotHandled()
        {
            // The id names a map the page does not hold, so no handler runs and the ordinary page
            // is served.
            string html = Ajax("Events.aspx", "subgurim_Other", "2|subgurim_Other;(40.4, -3.7);(39, -5);(41, -2);6;m|(40.5, -3.6)");

            Assert.DoesNotContain("clicked(", html);
            // The load function shows that the full page came back instead of an event answer.
            Assert.Contains("function load_subgurim_GMap1(){", html);
            // The page as served: the script that sends server events shows the progress message.
            Assert.Contains("GMapsProperties_subgurim_GMap1['ajaxUpdateProgressMessage'] = 'Loading...';", html);
            Assert.Contains("function GMapsUpdateProgressControl(message)", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void PostBackEventRunsTheHandlerAndWritesItsScriptIntoThePage()
        {
            // The same UniqueID, GMap1, is posted below as __EVENTTARGET.
            Assert.Contains("GMapsProperties_subgurim_GMap1['UniqueID'] = 'GMap1';", host.Get("Events.aspx?postback=1"));

            string html = PostBack("Events.aspx?postback=1", new Dictionary<string, string>
            {
                { "__EVENTTARGET", "GMap1" },
                { "__EVENTARGUMENT", "2|" + Common + "|(40.5, -3.6)" }
            });

            // The handler's script is written into the re-rendered page instead of being returned
            // on its own.
            Assert.Contains("clicked('subgurim_GMap1','40.5,-3.6');", html);
            HostFixture.AssertScriptsParse(html);
        }

        [Fact]
        public void PostedMapStateAndStoreComeBackInThePage()
        {
            // The posted fields give the map type, zoom and centre, and the client's Store text.
            string html = PostBack("Persist.aspx", new Dictionary<string, string>
            {
                { "subgurim_GMap1_Event0", "k" },
                { "subgurim_GMap1_Event1", "" },
                { "subgurim_GMap1_Event2", "41.5,-2.5" },
                { "subgurim_GMap1_Store", "count~_~5~~~name~_~x" }
            });

            // The empty zoom field leaves the zoom the page set.
            Assert.Contains("subgurim_GMap1.setCenter(new GLatLng(41.5, -2.5), 7, G_SATELLITE_MAP);", html);
            // The handler raises count from 5 to 6, and the changed Store is written back into the
            // hidden field.
            Assert.Contains("id=\"subgurim_GMap1_Store\" name=\"subgurim_GMap1_Store\" value=\"count~_~6~~~name~_~x\"", html);
        }

        [Fact]
        public void StoreSentWithAnAjaxEventGoesBackChangedByTheHandler()
        {
            // The Store text rides at the end of Common after a semicolon. The handler raises
            // clicks from 2 to 3, and the answer's Store script carries the new text.
            Assert.Equal("clicked();" + StoreScript.Replace("{0}", "clicks~_~3~~~a~_~b"),
                Ajax("Persist.aspx", "subgurim_GMap1", "2|" + Common + ";clicks~_~2~~~a~_~b|(40.5, -3.6)"));
        }

        [Fact]
        public void DataBoundMapHasAMarkerWithItsTextPerRow()
        {
            string html = host.Get("DataBound.aspx");

            // Marker names are generated, so the pattern captures one name and requires the same
            // name to open the row's text. Singleline is not set, so .* cannot cross a line break.
            Assert.Matches(@"var (marker_\w+) = new GMarker\(new GLatLng\(40\.5,-3\.5\)\);.*\1\.openInfoWindowHtml\('Madrid'\)", html);
            Assert.Matches(@"var (marker_\w+) = new GMarker\(new GLatLng\(41\.25,2\.25\)\);.*\1\.openInfoWindowHtml\('Barcelona'\)", html);
            HostFixture.AssertScriptsParse(html);
        }
    }
}
