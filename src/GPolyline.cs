/*
 * Builds the script that draws a line on the map. ToString(source) writes a points array, a
 * GPolyline constructor call that uses it, and an addOverlay call on the object named by source.
 * Its two variable names, ID and PolylineID, are made on first read and then kept, so repeated
 * calls reuse the same names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// A line; ToString writes a points array and a GPolyline built from it, as GPolygon does.
    /// </summary>
    [Serializable]
    public class GPolyline
    {
        private string _ID = string.Empty;
        private string _polylineID = string.Empty;
        private List<GLatLng> _points = new List<GLatLng>();
        private string _color = "#0000FF";
        private int _weight = 2;
        private double _opacity = 1;
        private bool _clickable = true;

        /// <summary>
        /// ID names the points array and PolylineID the polyline object.
        /// </summary>
        public string ID
        {
            // A new name is made only on a read that finds none; setting null or empty makes the
            // next read make another.
            get
            {
                if (string.IsNullOrEmpty(_ID))
                    _ID = "polylinePoints_" + GMapHelper.GUniqueID;
                return _ID;
            }
            set { _ID = value; }
        }

        public string PolylineID
        {
            get
            {
                if (string.IsNullOrEmpty(_polylineID))
                    _polylineID = "polylineID_" + GMapHelper.GUniqueID;
                return _polylineID;
            }
            set { _polylineID = value; }
        }

        public List<GLatLng> points
        {
            get { return _points; }
            set { _points = value; }
        }

        public string color
        {
            get { return _color; }
            set { _color = GMapHelper.SetColor(value); }
        }

        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public double opacity
        {
            get { return _opacity; }
            // Clamped to 0..1, so 1.5 is stored as 1 and -0.2 as 0.
            set { _opacity = value > 1 ? 1 : value < 0 ? 0 : value; }
        }

        public bool clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

        public GPolyline()
        {
        }

        public GPolyline(List<GLatLng> points)
        {
            // The list is kept as given, not copied, so later changes to the caller's list show in
            // this polyline.
            this.points = points;
        }

        /// <summary>
        /// The polygon's points and stroke.
        /// </summary>
        public GPolyline(GPolygon polygon)
            : this(new List<GLatLng>(polygon.points))
        {
            // The points were copied into a new list above, so adding to this polyline leaves the
            // polygon's list alone. The stroke values go through the setters, so color passes
            // SetColor and opacity is clamped.
            this.color = polygon.strokeColor;
            this.weight = polygon.strokeWeight;
            this.opacity = polygon.strokeOpacity;
        }

        public string ToString(string source)
        {
            // With no points nothing at all is written, not even the array variable.
            if (points.Count == 0) return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("var {0} = [];", ID);
            foreach (GLatLng latlng in points)
                sb.AppendFormat("{0}.push({1});", ID, latlng.ToString("new"));

            // Set up so that color, weight and opacity follow the points array as further
            // constructor arguments, separated by commas; the color is quoted as a script string.
            AdvancedCollection ac = new AdvancedCollection();
            ac.StartOfCollection = ",";
            ac.NameValuesSeparator = ",";
            ac.Add(string.Format("\"{0}\"", color));
            ac.Add(weight);
            ac.Add(opacity);

            JSONCollection jc = new JSONCollection();
            // The third argument limits the option to a false clickable, so the default true adds
            // nothing.
            jc.Add("clickable", clickable, !clickable);

            sb.AppendFormat("var {0} = new GPolyline({1}{2}{3});", PolylineID, ID, ac, jc);
            // Tags the script object with its own variable name and the kind 'polyline'.
            sb.AppendFormat("{0}.id = '{0}';", PolylineID);
            sb.AppendFormat("{0}.gtype = 'polyline';", PolylineID);
            sb.AppendFormat("{0}.addOverlay({1});", source, PolylineID);
            return sb.ToString();
        }
    }
}
