/*
 * A GMarker whose options come from a LabeledMarkerOptions object. Rendering first registers the
 * labeledmarker_packed script resource, then defers to the base marker output.
 */
using Subgurim.Web;

namespace Subgurim.Controles {
    [System.Serializable]
    public class LabeledMarker:GMarker
    {

        public LabeledMarkerOptions options
        {
            get { return _labeledMarkerOptions; }
            set { _labeledMarkerOptions = value; }
        }

        private LabeledMarkerOptions _labeledMarkerOptions = new LabeledMarkerOptions();

        public LabeledMarker() { }

        public LabeledMarker(GLatLng point):base(point) { }

        public LabeledMarker(GLatLng point, GIcon icon):base(point) 
        {
            // The icon goes into a new options object that replaces the default one, not into the
            // base marker.
            options = new LabeledMarkerOptions(icon);
        }

        public LabeledMarker(GLatLng point, LabeledMarkerOptions options):base(point)
        {
            this.options = options;
        }

        public LabeledMarker(string javascript_GLatLng):base(javascript_GLatLng) {}

        public static string JavascriptFileKey = "labeledmarker_packed";

        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        public override string ToString(string source)
        {
            // Registering at render time means any marker actually emitted brings its script
            // along.
            AddJavascriptFileResource();
            return base.ToString(source);
        }

        protected override string GetProperties(ref System.Text.StringBuilder sbIcono)
        {
            // With null options the hook contributes an empty string; otherwise the options
            // serialize themselves and receive sbIcono by reference.
            if (options != null)
                return options.ToString(ref sbIcono);
            return string.Empty;
        }

    }
}
