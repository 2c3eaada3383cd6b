/*
 * Generates the client script for an info window attached to a marker, a polygon, a polyline, a
 * fixed point or the map centre, checked in that order. ToString emits the overlay's own script,
 * an event listener that opens the window, and an immediate open call when opened is set.
 * WriteListener and GetGMarkerOpenWindowString build the open call, and WriteOptions appends the
 * serialized options. Every call names the method held in who.
 */
using System;
using System.Text;
using Subgurim.Web;

namespace Subgurim.Controles {
    [Serializable]
    public class Window {
        /// <summary>
        /// Method name written into each generated open call. It starts empty, and being protected
        /// it can be changed only here or by a derived type.
        /// </summary>
        protected string who = "";
        private string _ID = string.Empty;

        /// <summary>
        /// Created on first read and then kept, e.g. "window_subgurim_3_", so repeated reads agree.
        /// </summary>
        public string ID {
            get {
                if (string.IsNullOrEmpty(_ID)) {
                    _ID = "window_"+GMapHelper.GUniqueID;
                }

                return _ID;
            }
        }

        private GMarker _gMarker;
        public GMarker gMarker {
            set { _gMarker = value; }
            get { return _gMarker; }
        }

        private GPolygon _gPolygon;
        public GPolygon gPolygon {
            set { _gPolygon = value; }
            get { return _gPolygon; }
        }

        private GPolyline _gPolyline;
        public GPolyline gPolyline {
            set { _gPolyline = value; }
            get { return _gPolyline; }
        }

        private GLatLng _point;
        public GLatLng point {
            set { _point = value; }
            get { return _point; }
        }

        private GInfoWindowOptions _options;
        public GInfoWindowOptions options {
            set { _options = value; }
            get { return _options; }
        }

        private bool _opened;
        public bool opened {
            set { _opened = value; }
            get { return _opened; }
        }

        private GListener.Event _sourceEvent = GListener.Event.click;
        public GListener.Event sourceEvent {
            set { _sourceEvent = value; }
            get { return _sourceEvent; }
        }

        /// <summary>
        /// Only the first set source is used, so a marker wins over a polygon or polyline set on
        /// the same window. A non-empty param is inserted after the anchor position, before the
        /// options.
        /// </summary>
        internal string ToString(string source, string param) {
            StringBuilder strBuilder = new StringBuilder();
            bool auxBool = !String.IsNullOrEmpty(param);

            if (gMarker != null) {
                string marcaID = gMarker.ID;
                strBuilder.Append(gMarker.ToString(source));
                strBuilder.Append(WriteListener(source, param));

                if (opened) {
                    strBuilder.Append(GetGMarkerOpenWindowString(source, marcaID, param));
                }
            } else if (gPolygon != null || gPolyline != null) {
                string start = "";
                if (gPolygon != null) {
                    // Marks the overlay clickable, changing the caller's object, because the
                    // listener below opens the window on its event.
                    gPolygon.clickable = true;
                    GLatLngBounds bou = GLatLngBounds.GetLatLngBoundsFromPolygon(gPolygon);
                    strBuilder.Append(gPolygon.ToString(source));
                    start = bou.getCenter().ToString("new");
                } else if (gPolyline != null) {
                    gPolyline.clickable = true;
                    strBuilder.Append(gPolyline.ToString(source));
                    // Anchors at the first point, so a polyline with no points throws here.
                    start = gPolyline.points[0].ToString("new");
                }

                strBuilder.Append(WriteListener(source, param));
                if (opened) {
                    strBuilder.AppendFormat("{0}.{1}({2}{3}{4});", source, who, start, !auxBool ? string.Empty : "," + param, WriteOptions(true));
                }
            } else if (null != point) {
                strBuilder.AppendFormat(GMapHelper.UsCulture, "{0}.{1}({2}{3}{4});", source, who, point.ToString("new"), !auxBool ? string.Empty : "," + param, WriteOptions(true));
            } else {
                // With no overlay or point, the window opens at the map's current centre evaluated
                // in the browser.
                strBuilder.AppendFormat(GMapHelper.UsCulture, "{0}.{1}({0}.getCenter(){2}", source, who, !auxBool ? string.Empty : "," + param);
                strBuilder.Append(WriteOptions(true));
                strBuilder.Append(");");
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Returns an empty string when no marker, polygon or polyline is set. sourceEvent written
        /// with "F" gives the member name, e.g. "click" for the default.
        /// </summary>
        public string WriteListener(string source, string param) {
            StringBuilder strBuilder = new StringBuilder();

            if (gMarker != null) {
                string marcaID = gMarker.ID;
                strBuilder.AppendFormat("GEvent.addListener({0}, '{1}', function(){{ {2} }});", marcaID, sourceEvent.ToString("F"), GetGMarkerOpenWindowString(source, marcaID, param));
            } else if (gPolygon != null || gPolyline != null) {
                string start = "";
                string polyID = "";
                if (gPolygon != null) {
                    GLatLngBounds bou = GLatLngBounds.GetLatLngBoundsFromPolygon(gPolygon);
                    start = bou.getCenter().ToString("new");

                    polyID = gPolygon.PolygonID;
                } else if (gPolyline != null) {
                    start = gPolyline.points[0].ToString("new");
                    polyID = gPolyline.PolylineID;
                }

                bool auxBool = !String.IsNullOrEmpty(param);
                // Same open call as the immediate case in ToString, wrapped in a function so it
                // runs on each event on the shape's ID.
                GListener event_window = new GListener(polyID, sourceEvent, string.Format("function(){{ {0}.{1}({2}{3}{4}); }}", source, who, start, !auxBool ? string.Empty : "," + param, WriteOptions(true)));
                strBuilder.Append(event_window);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// The call goes on the marker, not the map. The comma before the options appears only when
        /// param is non-empty, so an empty param with options gives "m.who(opts);".
        /// </summary>
        protected virtual string GetGMarkerOpenWindowString(string mapId, string markerID, string param) {
            return string.Format("{0}.{1}({2}{3});", markerID, who, param, WriteOptions(!String.IsNullOrEmpty(param)));
        }

        /// <summary>
        /// b_param says whether an argument precedes the options, so a separating comma is needed.
        /// </summary>
        protected string WriteOptions(bool b_param) {
            if (options == null) {
                return string.Empty;
            }

            // Passes this object's runtime type, so a derived window type is what the options
            // serializer receives.
            string param_options = options.ToString(GetType());
            return b_param ? "," + param_options : param_options;
        }
    }
}
