using System;

namespace Subgurim.Controles
{
    #region Enums
    /// <summary>
    /// Indicates how clicks on links in the search results should be targeted.
    /// </summary>
    public enum GGoogleBarLinkTargetEnum
    {
        /// <summary>
        /// Used to specify a null value for this property, and restores the JavaScript to not setting this property.
        /// </summary>
        none,
        /// <summary>
        /// The default value.  The effect will be that search result links will be targeted at a new, blank window.
        /// </summary>
        _blank,
        /// <summary>
        /// The effect will be that search result links will be targeted at the document that contains the source element. 
        /// If the source element is not inside of a frame in a multi-frame document, then this value will behave as G_GOOGLEBAR_LINK_TARGET_SELF, 
        /// otherwise search result links will be targeted at the frame that contains the source element.
        /// </summary>
        _parent,
        /// <summary>
        /// The effect will be that search result links will be targeted at the document that contains the source element.
        /// </summary>
        _self,
        /// <summary>
        /// The effect will be that search result links will be targeted at an entire window. 
        /// If the document is contained in frames, then those frames will be removed and the document will be placed into an entire window.
        /// </summary>
        _top
    }
    /// <summary>
    /// Indicates if you wish to have the search results inline below the search box, 
    /// to be suppressed entirely and not displayed at all, or to use the default experience where they are shown in the map.
    /// </summary>
    public enum GGoogleBarResultListEnum
    {
        /// <summary>
        /// Used to specify a null value for this property, and restores the JavaScript to not setting this property.
        /// </summary>
        none,
        /// <summary>
        /// The default value. This will render the search results in the map. 
        /// You need to specifically call the Subgurim.Control.GoogleBar.Results paint method to be able to paint
        /// the results in a location outside of the map.
        /// </summary>
        local,
        /// <summary>
        /// The search results will be displayed below the Google Bar.
        /// </summary>
        inline,
        /// <summary>
        /// The search results will be suppressed and not displayed anywhere.
        /// If you suppress the result list then be sure to also write code to respond 
        /// to the GoogleBar's search() event, since this is the only notification that you'll receive when
        /// the search completes and the markers are added to the map.
        /// </summary>
        supress
    }
    /// <summary>
    /// Specifies the different listing types that can be returned from a Google Bar internal search.
    /// </summary>
    public enum GGoogleBarListingTypes
    {
        /// <summary>
        /// Used to specify a null value for this property, and restores the JavaScript to not setting this property.
        /// </summary>
        none,
        blended, 
        kmlonly, 
        localonly
    }
    #endregion
    /// <summary>
    /// Holds the Google Bar options and writes them as a JavaScript object literal; each option is
    /// written only when it differs from the "not set" state, so the script's own defaults apply
    /// otherwise.
    /// </summary>
    [Serializable]public class GGoogleBarOptions
    {
        private bool _newStyle = true;
        public bool newStyle
        {
            get { return _newStyle; }
            set { _newStyle = value; }
        }
        private bool _showOnLoad = false;
        /// <summary>
        /// Whether to show the Google Bar on page load.
        /// </summary>
        [Obsolete]
        public bool showOnLoad
        {
            get { return _showOnLoad; }
            set { _showOnLoad = value; }
        }
        private GGoogleBarLinkTargetEnum _linkTargetEnum = GGoogleBarLinkTargetEnum.none;
		/// <summary>
		/// Indicates how clicks on links in the search results should be targeted.
		/// </summary>
        public GGoogleBarLinkTargetEnum linkTarget
        {
            get { return _linkTargetEnum; }
            set { _linkTargetEnum = value; }
        }
        /// <summary>
        /// Translates the enum to the script constant name; none yields an empty string and is
        /// never emitted because of the check in GetJSONCollection.
        /// </summary>
        private string linkTargetString
        {
            get
            {
                switch (_linkTargetEnum)
                {
                    case GGoogleBarLinkTargetEnum._blank:
                        return "G_GOOGLEBAR_LINK_TARGET_BLANK";
                    case GGoogleBarLinkTargetEnum._parent:
                        return "G_GOOGLEBAR_LINK_TARGET_PARENT";
                    case GGoogleBarLinkTargetEnum._self:
                        return "G_GOOGLEBAR_LINK_TARGET_SELF";
                    case GGoogleBarLinkTargetEnum._top:
                        return "G_GOOGLEBAR_LINK_TARGET_TOP";
                    default:
                        return string.Empty;
                }
            }
        }
        private GGoogleBarResultListEnum _resultList = GGoogleBarResultListEnum.none;
        /// <summary>
        /// Indicates where the search results should be displayed, if at all.
        /// The default behavior is that the results will be rendered on the map.
        /// </summary>
        public GGoogleBarResultListEnum resultList
        {
            get { return _resultList; }
            set { _resultList = value; }
        }
        /// <summary>
        /// Only inline and supress have constants; none and local both give an empty string.
        /// </summary>
        private string resultListString
        {
            get
            {
                switch (_resultList) {
                    case GGoogleBarResultListEnum.inline:
                        return "G_GOOGLEBAR_RESULT_LIST_INLINE";
                    case GGoogleBarResultListEnum.supress:
                        return "G_GOOGLEBAR_RESULT_LIST_SUPPRESS";
                    default:
                        return string.Empty;
                }
            }
        }
        private GGoogleBarListingTypes _listingTypes = GGoogleBarListingTypes.none;
        /// <summary>
        /// Indicates which types of listings will be displayed in Google Bar.
        /// </summary>
        public GGoogleBarListingTypes listingTypes
        {
            get{ return _listingTypes;}
            set { _listingTypes = value; }
        }
        private string barListingTypesString
        {
            get
            {
                switch(_listingTypes)
	            {
                    case GGoogleBarListingTypes.blended:
                        return "G_GOOGLEBAR_TYPE_BLENDED_RESULTS";
                    case GGoogleBarListingTypes.kmlonly:
                        // These two constant names end with a trailing space that is emitted into
                        // the script as part of the value.
                        return "G_GOOGLEBAR_TYPE_KMLONLY_RESULTS ";
                    case GGoogleBarListingTypes.localonly:
                        return "G_GOOGLEBAR_TYPE_LOCALONLY_RESULTS ";
		            default: 
                        return string.Empty;
                }
            }
        }
        private GGoogleBarAdsOptions _googleBarAdsOptions = null;
		/// <summary>
        /// A GoogleBarAdsOption object defining the various customizations you may add to the ads display. 
        /// If you are a Google AdSense for Search publisher then you'll want to specify your publisher ID, pub-id, 
        /// in your googleBarAdsOption instance passed to this property.
        /// If you specify a pub-id then you'll receive revenue for Google Ads clicks originating from Google Bar ads. 
        /// You also can not specify channeling properties without first specifying a pub-id value.
        /// </summary>
        public GGoogleBarAdsOptions googleBarAdsOptions
        {
            get { return _googleBarAdsOptions; }
            set { _googleBarAdsOptions = value; }
        }
        private bool _suppressInitialResultSelection = false;
		/// <summary>
		/// A boolean value indicating whether post-search initial result selection should be suppressed.
		/// </summary>
        public bool suppressInitialResultSelection
        {
            get { return _suppressInitialResultSelection; }
            set { _suppressInitialResultSelection = value; }
        }
        private bool _suppressZoomToBounds = false;
        /// <summary>
        /// Whether the map display should automatically be updated after a search is executed, 
        /// based on the bounding box of the map markers. The default behavior is that the map 
        /// will automatically zoom and reposition markers in the window to make sure that all markers are readily visible.
        /// </summary>
        public bool suppressZoomToBounds
        {
            get { return _suppressZoomToBounds; }
            set { _suppressZoomToBounds = value; }
        }
        private string _onIdleCallback = string.Empty;
        /// <summary>
        /// A function that gets called after the user has been idle for over 2 seconds. 
        /// This is normally the time that you call the search method of Google Bar. 
        /// If you do not implement this function then a page reload will occur after 2 seconds, 
        /// and at that point in time the search will occur.
        /// </summary>
        public string onIdleCallback
        {
            get { return _onIdleCallback; }
            set { _onIdleCallback = value; }
        }
        private string _onSearchCompleteCallback = string.Empty;
        /// <summary>
        /// A function that the Google Bar calls when a search is complete and the results have been obtained from the search server.
        /// </summary>
        public string onSearchCompleteCallback
        {
            get { return _onSearchCompleteCallback; }
            set { _onSearchCompleteCallback = value; }
        }
        private string _onGenerateMarkerHtmlCallback = string.Empty;
        /// <summary>
        /// A function to be called when Google Bar needs to generate the html that populates the info window of a map marker.
        /// </summary>
        public string onGenerateMarkerHtmlCallback
        {
            get { return _onGenerateMarkerHtmlCallback; }
            set { _onGenerateMarkerHtmlCallback = value; }
        }
        private string _onMarkersSetCallback = string.Empty;
        /// <summary>
        /// A function to be called when Google Bar has finished populating itself with a new set of markers, either from the user or from you.
        /// </summary>
        public string onMarkersSetCallback
        {
            get { return _onMarkersSetCallback; }
            set { _onMarkersSetCallback = value; }
        }

        public override string ToString()
        {
            return GetJSONCollection().ToString();
        }

        public Helpers.JSONCollection GetJSONCollection()
        {
            Helpers.JSONCollection jColl = new Helpers.JSONCollection(false);            

            // showOnLoad is written only when it is true and newStyle is off; with the new style
            // on it is never emitted, whatever its value.
            jColl.Add("showOnLoad", this.showOnLoad, this.showOnLoad && !this.newStyle, typeof(bool));
            // The key here carries a trailing space ("style "), so the emitted property name is
            // not "style"; change it only together with whatever reads it.
            jColl.Add("style ", "new", this.newStyle, typeof(string));
            // The enum string is a bare G_GOOGLEBAR_* constant name, passed without a type so it
            // is presumably emitted unquoted and resolved by the map script.
            jColl.Add("linkTarget", this.linkTargetString, this.linkTarget != GGoogleBarLinkTargetEnum.none);
            // local maps to an empty string, so choosing it writes an empty value rather than
            // omitting the key; only none omits it.
            jColl.Add("resultList", this.resultListString, this.resultList != GGoogleBarResultListEnum.none);
            jColl.Add("listingTypes", this.barListingTypesString, this.listingTypes != GGoogleBarListingTypes.none);
            // Written only when the flag is false, the reverse of suppressZoomToBounds below;
            // setting it to true leaves the key out.
            jColl.Add("suppressInitialResultSelection", this.suppressInitialResultSelection, !this.suppressInitialResultSelection, typeof(bool));
            jColl.Add("suppressZoomToBounds", this.suppressZoomToBounds, this.suppressZoomToBounds, typeof(bool));
            // Each callback body is wrapped in "function() { ... }" and written only when
            // non-empty, so the property holds statements, not a function name.
            jColl.Add("onIdleCallback", ToJavascriptFunction(this.onIdleCallback), !string.IsNullOrEmpty(this.onIdleCallback));
            jColl.Add("onSearchCompleteCallback", ToJavascriptFunction(this.onSearchCompleteCallback), !string.IsNullOrEmpty(this.onSearchCompleteCallback));
            jColl.Add("onGenerateMarkerHtmlCallback", ToJavascriptFunction(this.onGenerateMarkerHtmlCallback), !string.IsNullOrEmpty(this.onGenerateMarkerHtmlCallback));
            jColl.Add("onMarkersSetCallback", ToJavascriptFunction(this.onMarkersSetCallback), !string.IsNullOrEmpty(this.onMarkersSetCallback));            

            // With no ads options set, a placeholder publisher id is assigned to the property
            // itself, so this getter changes the object's state and later reads return that
            // instance instead of null.
            if (this.googleBarAdsOptions == null)
            {
                this.googleBarAdsOptions = new GGoogleBarAdsOptions(Web.GMapHelper.subgurimPublisherId);
            }
            jColl.Add("googleBarAdsOptions", this.googleBarAdsOptions);

            return jColl;
        }

        /// <summary>
        /// Wraps raw statements into an anonymous function; for "alert(1);" the result is
        /// "function() { alert(1); }".
        /// </summary>
        private static string ToJavascriptFunction(string function)
        {
            return string.Format("function() {{ {0} }}", function);
        }
    }
}
