/*
 * Holds the options of a map info window and renders them as a JSON object whose keys depend on
 * which window type asks for them. Numbers start at -1 and strings at null or empty, and
 * ToString(Type) writes a key only when its value is set. As a result, an untouched instance
 * contributes no keys except mapType for GShowMapBlowUp.
 */
using System;

using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class GInfoWindowOptions
    {
        /// <summary>
        /// -1 marks these as unset; ToString writes each one only when it is greater than zero, so
        /// 0 is treated the same as unset.
        /// </summary>
        private int _maxWidth = -1;
        private int _selectedTab = -1;
        private int _zoomLevel = -1;
        /// <summary>
        /// Not checked before use: GShowMapBlowUp output always includes mapType, so an instance
        /// that never set it sends GMapType.getType of the enum's default value.
        /// </summary>
        private GMapType.GTypes _mapType;
        private string _maxContent;
        
        private string _maxTitle;
        private string _maximized;
        private string _onCloseFn = string.Empty;
        private string _onOpenFn = string.Empty;
        private string _style;

        public GInfoWindowOptions()
        {
        }
        public GInfoWindowOptions(string maxTitle, string maxContent)
        {
            this.maxTitle = maxTitle;
            this.maxContent = maxContent;
        }
        public GInfoWindowOptions(int selectedTab)
        {
            this.selectedTab = selectedTab;
        }
        public GInfoWindowOptions(int selectedTab, int maxWidth)
        {
            this.selectedTab = selectedTab;
            this.maxWidth = maxWidth;
        }
        public GInfoWindowOptions(int zoomLevel, GMapType.GTypes mapType)
        {
            this.zoomLevel = zoomLevel;
            this.mapType = mapType;
        }
        public GInfoWindowOptions(int zoomLevel, GMapType.GTypes mapType, int maxWidth)
        {
            this.zoomLevel = zoomLevel;
            this.mapType = mapType;
            this.maxWidth = maxWidth;
        }

        public int selectedTab
        {
            get { return _selectedTab; }
            set { _selectedTab = value; }
        }
        public int maxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }

        public string onOpenFn
        {
            get { return _onOpenFn; }
            set { _onOpenFn = value; }
        }

        public string onCloseFn
        {
            get { return _onCloseFn; }
            set { _onCloseFn = value; }
        }

        public int zoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = value; }
        }
        public GMapType.GTypes mapType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        public string maxContent
        {
            get { return _maxContent; }
            set { _maxContent = value; }
        }
        public string maxTitle
        {
            get { return _maxTitle; }
            set { _maxTitle = value; }
        }
        public string maximized
        {
            get { return _maximized; }
            set { _maximized = value; }
        }

        public string style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Builds a script expression rather than running anything: a source of "map1" gives
        /// "map1.getInfoWindow()".
        /// </summary>
        public static string getInfoWindow(string source)
        {
            return string.Format("{0}.getInfoWindow()", source);
        }

        /// <summary>
        /// tipo selects the key set, and a type not named below gets only maxWidth, onCloseFn and
        /// onOpenFn. For example, GInfoWindowTabs with selectedTab 2 and maxWidth 300 gives
        /// maxWidth and selectedTab, and maxContent and maxTitle are left out even if they are set.
        /// </summary>
        public string ToString(Type tipo)
        {
            JSONCollection jColl = new JSONCollection(false);
            jColl.Add("maxWidth", this.maxWidth, this.maxWidth > 0);
            jColl.Add("onCloseFn", this.onCloseFn, !string.IsNullOrEmpty(this.onCloseFn));
            jColl.Add("onOpenFn", this.onOpenFn, !string.IsNullOrEmpty(this.onOpenFn));

            if (typeof(GShowMapBlowUp) == tipo)
            {
                // zoomLevel keeps the greater-than-zero rule, but mapType on the next line is
                // added with no condition.
                jColl.Add("zoomLevel", this.zoomLevel, this.zoomLevel > 0);
                jColl.Add("mapType", GMapType.getType(this.mapType));
            }

            if (typeof(GInfoWindowTabs) == tipo || typeof(GInfoWindowTabbedMaxContent) == tipo)
            {
                jColl.Add("selectedTab", this.selectedTab, this.selectedTab > 0);
            }

            if (typeof(GInfoWindow) == tipo)
            {
                // Both text options pass through GMapHelper.PrepareJavascript with false and are
                // skipped when null or empty.
                jColl.Add("maxContent", GMapHelper.PrepareJavascript(this.maxContent, false), 
                    !string.IsNullOrEmpty(this.maxContent), typeof(string));
            }

            // maxTitle is shared by the plain and the tabbed maximizable windows, whereas
            // maxContent is written only for GInfoWindow.
            if (typeof(GInfoWindow) == tipo || typeof(GInfoWindowTabbedMaxContent) == tipo)
            {
                jColl.Add("maxTitle", GMapHelper.PrepareJavascript(this.maxTitle, false), 
                    !string.IsNullOrEmpty(this.maxTitle), typeof(string));
            }

            return jColl.ToString();
        }
    }
}
