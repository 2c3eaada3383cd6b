/*
 * Builds the script for a tabbed info window whose tabs carry a label, HTML and optional script.
 * Each tab renders itself as a MaxContentTab constructor expression, and the window fills a script
 * array with them, declared under the window's ID. The window's parameter list then passes
 * minHtml, summaryHtml and that same ID, so the array declaration is emitted ahead of the call
 * that reads it. Every constructor chains to the default one, which registers the packed script
 * resource and sets the open-method name used when the window opens from a marker.
 */
using System;
using System.Collections.Generic;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// One tab of the window; all three text fields start as empty strings rather than null.
    /// </summary>
    [Serializable]
    public class GInfoWindowTabbedMaxContentTab
    {
        public GInfoWindowTabbedMaxContentTab()
        {
        }

        public GInfoWindowTabbedMaxContentTab(string label, string html)
        {
            this.label = label;
            this.html = html;
        }

        private string _label = string.Empty;
        public string label
        {
            get { return _label; }
            set { _label = value; }
        }

        private string _html = string.Empty;
        public string html
        {
            get { return _html; }
            set { _html = value; }
        }

        private string _javascript = string.Empty;
        public string javascript
        {
            get { return _javascript; }
            set { _javascript = value; }
        }

        /// <summary>
        /// With label "L", html "a" and javascript "f()", this gives new MaxContentTab("L",
        /// 'a'+f()); an empty javascript leaves just the quoted html.
        /// </summary>
        public override string ToString()
        {
            string html = GMapHelper.PrepareJavascript(this.html, false);
            string javascript = GMapHelper.PrepareJavascript(this.javascript, false);
            // The label is escaped for its double quotes; any tab script is concatenated onto the
            // html expression with "+".
            return string.Format("new MaxContentTab(\"{0}\", '{1}'{2})", System.Web.HttpUtility.JavaScriptStringEncode(label), html, (!String.IsNullOrEmpty(javascript)) ? "+" + javascript : string.Empty);
        }
    }



    /// <summary>
    /// Inherits the opening machinery from Window and supplies the tab array, the method name and
    /// the parameter list it opens with.
    /// </summary>
    [Serializable]
    public class GInfoWindowTabbedMaxContent : Window
    {
        public static string JavascriptFileKey = "tabbedmaxcontent_packed";
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public GInfoWindowTabbedMaxContent()
        {
            // Registering here means any instance, however it was constructed, pulls in the client
            // script that defines MaxContentTab.
            AddJavascriptFileResource();
            // This name becomes the method invoked on a marker in GetGMarkerOpenWindowString.
            who = "openMaxContentTabsHtml";
        }

        /// <summary>
        /// Marker-based overloads set gMarker and tabs, then add openedOnLoad, options or
        /// sourceEvent by chaining to the shorter overload.
        /// </summary>
        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs)
            : this()
        {
            this.gMarker = gMarker;
            this.tabs = tabs;
        }
        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, GListener.Event sourceEvent)
            : this(gMarker, tabs)
        {
            this.sourceEvent = sourceEvent;
        }
        

        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad)
            : this(gMarker, tabs)
        {
            this.opened = openedOnLoad;
        }
        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad, GListener.Event sourceEvent)
            : this(gMarker, tabs, openedOnLoad)
        {
            this.sourceEvent = sourceEvent;
        }

        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, GInfoWindowOptions options)
            : this(gMarker, tabs)
        {
            this.options = options;
        }
        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, GInfoWindowOptions options, GListener.Event sourceEvent)
            : this(gMarker, tabs, options)
        {
            this.sourceEvent = sourceEvent;
        }

        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad, GInfoWindowOptions options)
            : this(gMarker, tabs, openedOnLoad)
        {
            this.options = options;
        }
        public GInfoWindowTabbedMaxContent(GMarker gMarker, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad, GInfoWindowOptions options, GListener.Event sourceEvent)
            : this(gMarker, tabs, openedOnLoad, options)
        {
            this.sourceEvent = sourceEvent;
        }

        /// <summary>
        /// Point-based overloads mirror the marker ones, anchoring the window at a coordinate
        /// instead of a marker; none of them takes a source event.
        /// </summary>
        public GInfoWindowTabbedMaxContent(GLatLng point, List<GInfoWindowTabbedMaxContentTab> tabs)
            : this()
        {
            this.point = point;
            this.tabs = tabs;
        }

        public GInfoWindowTabbedMaxContent(GLatLng point, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad)
            : this(point, tabs)
        {
            opened = openedOnLoad;
        }

        public GInfoWindowTabbedMaxContent(GLatLng point, List<GInfoWindowTabbedMaxContentTab> tabs, GInfoWindowOptions options)
            : this(point, tabs)
        {
            this.options = options;
        }

        public GInfoWindowTabbedMaxContent(GLatLng point, List<GInfoWindowTabbedMaxContentTab> tabs, bool openedOnLoad, GInfoWindowOptions options)
            : this(point, tabs, openedOnLoad)
        {
            this.options = options;
        }

        #endregion

        /// <summary>
        /// Read by GetTabsArray; each element is written through its own ToString.
        /// </summary>
        private List<GInfoWindowTabbedMaxContentTab> _tabs;
        public List<GInfoWindowTabbedMaxContentTab> tabs
        {
            get { return _tabs; }
            set { _tabs = value; }
        }

        private string _minHtml;
        public string minHtml
        {
            get { return _minHtml; }
            set { _minHtml = value; }
        }

        private string _summaryHtml;
        public string summaryHtml
        {
            get { return _summaryHtml; }
            set { _summaryHtml = value; }
        }

        /// <summary>
        /// Javascript call that returns the TabbedMaxContent of a map
        /// </summary>
        /// <param name="source">Id of the GMap</param>
        /// <returns>Javascript code</returns>
        public static string getTabbedMaxContent(string source)
        {
            // For source "map1" this returns the expression map1.getTabbedMaxContent() with no
            // trailing semicolon, so it can be embedded in larger script.
            return string.Format("{0}.getTabbedMaxContent()", source);
        }

        protected override string GetGMarkerOpenWindowString(string mapId, string markerID, string param)
        {
            // For marker "m1", map "map1" and param "p" this yields
            // m1.openMaxContentTabsHtml(map1,p<options>); the options text is appended directly
            // after the param.
            return string.Format("{0}.{1}({2},{3}{4});", markerID, who, mapId, param, WriteOptions(true));
        }

        /// <summary>
        /// Javascript object
        /// </summary>
        /// <param name="source">Id of the GMap correspondent to this MaxContentTab</param>
        /// <returns>Javascript code</returns>
        public string ToString(string source)
        {
            // The array declaration must come first because GetParam refers to it by the ID.
            return GetTabsArray() + ToString(source, GetParam());
        }

        internal string GetParam()
        {
            // Entries are joined with commas in the order added, so the script receives minHtml,
            // summaryHtml and then the tab array.
            var param = new AdvancedCollection();
            param.NameValuesSeparator = ",";
            param.Add(minHtml, typeof(string));
            param.Add(summaryHtml, typeof(string));
            // Added without a type, unlike the two HTML values, so the ID goes out as the name of
            // the script variable declared in GetTabsArray.
            param.Add(ID);
            return param.ToString();
        }

        internal string GetTabsArray()
        {
            var tabsArray = new JSArrayCollection();
            tabsArray.Fill(tabs);
            // For ID "w1" this emits var w1 = <array>; which makes the array a script variable
            // named after the window.
            return string.Format("var {0} = {1};", ID, tabsArray);
        }

    }
}
