/*
 * Configures a street-view control and renders it as a "new ExtStreetviewControl({...})"
 * expression. Construction registers the control's packed script resource. The marker, point of
 * view, size and point are optional and are written only when they are set. Assigning a marker
 * immediately renders the marker's script into the inherited preInitJS text. ToString afterwards
 * refers to the marker only by its ID, so the pre-init script must run before the constructor
 * expression.
 */
using System;
using System.Text;
using Subgurim.Helpers;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class ExtStreetViewControl : IGControl
    {
        private ControlStatusEnum _controlStatus;
        private bool _hidden;
        private GLatLng _latlng;
        private MainContentEnum _mainContent;
        private GMarker _marker;
        private GPov _pov;
        public GSize size
        {
            get { return _size; }
            set { _size = value; }
        }
        private GSize _size;
        public static string JavascriptFileKey = "extstreetviewcontrol_packed";
        /// <summary>
        /// Both enums are always written. An instance whose enums were never set renders NORMAL and
        /// MAP, the first members of each.
        /// </summary>
        public enum ControlStatusEnum
        {
            NORMAL,
            MINI
        }
        public enum MainContentEnum
        {
            MAP,
            STREETVIEW
        }
        public ControlStatusEnum controlStatus
        {
            set { _controlStatus = value; }
            get { return _controlStatus; }
        }
        public bool hidden
        {
            set { _hidden = value; }
            get { return _hidden; }
        }
        public GLatLng latlng
        {
            set { _latlng = value; }
            get { return _latlng; }
        }
        public MainContentEnum mainContent
        {
            set { _mainContent = value; }
            get { return _mainContent; }
        }
        /// <summary>
        /// Each non-null assignment appends the marker's supporting script, gathered in sb,
        /// followed by its own script. Assigning twice appends twice, and assigning null leaves
        /// earlier appended script in place.
        /// </summary>
        public GMarker marker
        {
            set
            {
                _marker = value;
                if (_marker != null)
                {
                    StringBuilder sb = new StringBuilder();
                    string markerJs = this.marker.ToString(string.Empty, true, ref sb);
                    this.preInitJS += sb + markerJs;
                }
            }
            get { return _marker; }
        }
        public GPov pov
        {
            set { _pov = value; }
            get { return _pov; }
        }
        public ExtStreetViewControl()
        {
            AddJavascriptFileResource();
        }
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }
        public override string ToString()
        {
            JSONCollection jsonCollection = new JSONCollection(false);
            // controlStatus and mainContent are added with no condition, as string-typed values,
            // unlike the conditional hidden entry.
            jsonCollection.Add("controlStatus", this.controlStatus, typeof(string));
            jsonCollection.Add("hidden", this.hidden, this.hidden, typeof(bool));
            jsonCollection.Add("mainContent", this.mainContent, typeof(string));
            // The null test must come first because the inclusion condition calls pov.ToString().
            // The pov is written only when that rendering is non-empty.
            if (pov != null)
            {
                jsonCollection.Add("pov", this.pov, !string.IsNullOrEmpty(this.pov.ToString()));
            }
            // size and latlng are rendered with the "new" argument before being added.
            if (this.size != null)
            {
                jsonCollection.Add("size", this.size.ToString("new"));
            }
            if (latlng != null)
            {
                jsonCollection.Add("latlng", this.latlng.ToString("new"));
            }
            if (this.marker != null)
            {
                // Only the marker's ID is passed, which relies on the marker variable already
                // being declared through preInitJS when the marker was assigned.
                jsonCollection.Add("marker", this.marker.ID);
            }
            return string.Format("new ExtStreetviewControl({0})", jsonCollection);
        }
    }
}
