/*
 * Wraps one of three icon option sets and renders the matching MapIconMaker factory call as
 * JavaScript. Each non-default constructor fills a single option set. The static
 * AddJavascriptFileResource registers, through GMapHelper, the script resource named by
 * JavascriptFileKey.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Subgurim.Controles
{
    /// <summary>
    /// http://gmaps-utility-library-dev.googlecode.com/svn/trunk/mapiconmaker/
    /// </summary>
    [System.Serializable]
    public class MapIconMaker
    {
        /// <summary>
        /// Public and writable, so changing it affects every later AddJavascriptFileResource call.
        /// </summary>
        public static string JavascriptFileKey = "mapiconmaker_packed";

        private MarkerIconOptions _markerIconOptions;
        public MarkerIconOptions markerIconOptions
        {
            get { return _markerIconOptions; }
            set { _markerIconOptions = value; }
        }

        private LabeledMarkerIconOptions _labeledMarkerIconOptions;
        public LabeledMarkerIconOptions labeledMarkerIconOptions
        {
            get { return _labeledMarkerIconOptions; }
            set { _labeledMarkerIconOptions = value; }
        }

        private FlatIconOptions _flatIconOptions;
        public FlatIconOptions flatIconOptions
        {
            get { return _flatIconOptions; }
            set { _flatIconOptions = value; }
        }

        /// <summary>
        /// Leaves all three option sets null, so ToString returns an empty string until one is
        /// assigned.
        /// </summary>
        public MapIconMaker()
        {
        }

        public MapIconMaker(MarkerIconOptions markerIconOptions)
            : this()
        {
            this.markerIconOptions = markerIconOptions;
        }

        public MapIconMaker(LabeledMarkerIconOptions labeledMarkerIconOptions)
            : this()
        {
            this.labeledMarkerIconOptions = labeledMarkerIconOptions;
        }

        public MapIconMaker(FlatIconOptions flatIconOptions)
            : this()
        {
            this.flatIconOptions = flatIconOptions;
        }

        public static void AddJavascriptFileResource()
        {
            Web.GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        /// <summary>
        /// Only the first non-null option set is used, checked in the order marker, labeled, flat.
        /// If markerIconOptions and flatIconOptions are both set, only createMarkerIcon is emitted.
        /// The chosen set is wrapped in a MethodAttributesCollection to form the call's argument
        /// text. With none set, the result is an empty string rather than a call.
        /// </summary>
        public override string ToString()
        {
            Helpers.MethodAttributesCollection attrs = new Subgurim.Helpers.MethodAttributesCollection();

            if (this.markerIconOptions != null)
            {
                attrs.Add(this.markerIconOptions);
                return string.Format("MapIconMaker.createMarkerIcon({0})", attrs);
            }
            else if (this.labeledMarkerIconOptions != null)
            {
                attrs.Add(this.labeledMarkerIconOptions);
                return string.Format("MapIconMaker.createLabeledMarkerIcon({0})", attrs);
            }
            else if (this.flatIconOptions != null)
            {
                attrs.Add(this.flatIconOptions);
                return string.Format("MapIconMaker.createFlatIcon({0})", attrs);
            }

            return string.Empty;
        }
    }
}
