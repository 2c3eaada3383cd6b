/*
 * Represents a map marker that is turned into JavaScript: a position, optional marker options and
 * an optional marker tracker. ToString(source) produces a full statement block that declares a
 * variable named by ID, adds it to the map variable named source, and appends tracker script. The
 * three-argument overload produces only the constructor call, and any icon script is collected
 * into a builder supplied by the caller. Subclasses change the emitted constructor name through
 * GetType and can extend GetProperties.
 */
using System;
using System.Web.UI;
using System.ComponentModel.Design.Serialization;
using Subgurim.Web;
using System.Text;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using Subgurim.Controles;

namespace Subgurim.Controles
{
    [Serializable]
    public class GMarker
    {
        private string _ID = string.Empty;

        /// <summary>
        /// GMarker ID
        /// </summary>
        public string ID
        {
            get
            {
                // A generated id is created on first read and then kept, so every piece of script
                // emitted for this marker refers to the same variable.
                if (string.IsNullOrEmpty(_ID)) _ID = "marker_" + GMapHelper.GUniqueID;
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        private string _javascript_GMarker = string.Empty;

        private GMarkerOptions _options;

        private MarkerTracker _markerTracker;

        /// <summary>
        /// GMarker coordinates
        /// </summary>
        public GLatLng point
        {
            get { return _point; }
            set { _point = value; }
        }

        private GLatLng _point;

        /// <summary>
        /// GMarker coordinates with javascript code
        /// </summary>
        public string javascript_GLatLng
        {
            get
            {
                return point == null ? string.Empty : point.optionalStringValue;
            }
            set
            {
                // The text is stored on the point, so an empty GLatLng is created first; after
                // this setter point is no longer null.
                if (point == null)
                {
                    point = new GLatLng();
                }
                point.optionalStringValue = value;
            }
        }

        /// <summary>
        /// GMarker with javascript code
        /// </summary>
        public string javascript_GMarker
        {
            get { return _javascript_GMarker; }
            set { _javascript_GMarker = value; }
        }

        /// <summary>
        /// GMarker options
        /// </summary>
        public GMarkerOptions options
        {
            get { return _options; }
            set { _options = value; }
        }

        public MarkerTracker markerTracker
        {
            get { return _markerTracker; }
            set { _markerTracker = value; }
        }

        /// <summary>
        /// GMarker default constructor
        /// </summary>
        public GMarker() { }

        /// <summary>
        /// GMarker constructor
        /// </summary>
        /// <param name="point">GLatLng</param>
        public GMarker(GLatLng point)
        {
            this.point = point;
        }

        /// <summary>
        /// GMarker constructor
        /// </summary>
        /// <param name="point">GLatLng</param>
        /// <param name="icon">GIcon</param>
        public GMarker(GLatLng point, GIcon icon)
        {
            this.point = point;
            options = new GMarkerOptions(icon);
        }

        /// <summary>
        /// GMarker constructor
        /// </summary>
        /// <param name="point">GLatLng</param>
        /// <param name="options">GMarkerOptions</param>
        public GMarker(GLatLng point, GMarkerOptions options)
        {
            this.point = point;
            this.options = options;
        }

        /// <summary>
        /// GMarker constructor with javascript
        /// </summary>
        public GMarker(string javascript_GLatLng)
        {
            this.javascript_GLatLng = javascript_GLatLng;
        }



        public void AddMarkerTracker()
        {
            AddMarkerTracker(null);
        }
        /// <summary>
        /// Replaces any existing tracker; with null options the new tracker keeps its own default
        /// options.
        /// </summary>
        public void AddMarkerTracker(MarkerTrackerOptions markerTrackerOptions)
        {
            this.markerTracker = new MarkerTracker();
            if (markerTrackerOptions != null)
            {
                this.markerTracker.markerTrackerOptions = markerTrackerOptions;
            }
        }



        /// <summary>
        /// Transform this object to javascript code
        /// </summary>
        /// <param name="source">Map javascript variable name</param>
        /// <returns>Javascript of this GMarker</returns>
        public virtual string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            // Example with ID "m1" and source "map": "var m1 = new GMarker(...);m1.id =
            // 'm1';m1.gtype = 'marker';map.addOverlay(m1);", with any icon script placed in front.
            sb.AppendFormat("var {0} = ", ID);
            if (string.IsNullOrEmpty(javascript_GMarker))
            {
                StringBuilder sbIcon = new StringBuilder();
                sb.Append(ToString(source, false, ref sbIcon));
                sb.AppendFormat("{0}.id = '{0}';", ID);
                sb.AppendFormat("{0}.gtype = 'marker';", ID);
                // Icon script gathered by the options goes before the declaration so the icon
                // variables exist when the marker is constructed.
                sb.Insert(0, sbIcon);
            }
            else
            {
                // With a raw JavaScript marker expression the variable is assigned from it, and
                // that expression is removed from the map before the variable is added back below.
                sb.AppendFormat("{0};", javascript_GMarker);
                sb.AppendFormat("{0}.removeOverlay({1});", source, javascript_GMarker);
            }
            sb.AppendFormat("{0}.addOverlay({1});", source, ID);


            if (markerTracker != null)
            {
                // The tracker gets the map and marker names right before Append turns it into
                // text, so its script targets this marker on this map.
                markerTracker.map = source;
                markerTracker.markerID = ID;
                sb.Append(markerTracker);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Transform this object to javascript code 
        /// </summary>
        /// <param name="source">Map javascript variable name</param>
        /// <param name="declareVariable">Do you want to declare a variable with the GMarker name?</param>
        public virtual string ToString(string source, bool declareVariable, ref StringBuilder sbIcono)
        {
            StringBuilder sb = new StringBuilder();

            if (declareVariable)
            {
                sb.AppendFormat("var {0} = ", ID);
            }

            // The runtime type's name becomes the JavaScript constructor, so a subclass emits its
            // own class name here.
            sb.AppendFormat("new {0}(", GetType().Name);
            if (point != null)
            {
                sb.Append(point.ToString("new"));
            }
            else if (!string.IsNullOrEmpty(javascript_GLatLng))
            {
                sb.AppendFormat(javascript_GLatLng);
            }
            else
            {
                // With no position at all, the marker is created at the map's current center.
                sb.AppendFormat(GMapHelper.UsCulture, "{0}.getCenter()", source);
            }
            sb.Append(GetProperties(ref sbIcono));

            sb.Append(");");
            return sb.ToString();
        }


        /// <summary>
        /// Returns the options' script, or an empty string when there are no options; subclasses
        /// can override this to add more.
        /// </summary>
        protected virtual string GetProperties(ref StringBuilder sbIcono)
        {
            if (options != null)
            {
                return options.ToString(ref sbIcono);
            }
            return string.Empty;
        }
    }
}
