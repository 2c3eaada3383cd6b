/*
 * Writes the script for one SnapToRoute object that binds a marker to a polyline on the client,
 * after registering the snap-to-route script file. The marker and the polyline are named by their
 * script variables, marker.ID and polyline.PolylineID.
 */
using System;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// Keeps a marker on a polyline while it is dragged. Both must be on the map already.
    /// </summary>
    [Serializable]
    public class SnapToToute
    {
        public static string JavascriptFileKey = "snaptoroute_packed";

        private string _ID = string.Empty;
        public string ID
        {
            get
            {
                // The ID is made on first read and then kept, so every later read gives the same
                // script variable.
                if (string.IsNullOrEmpty(_ID)) _ID = "snapToRoute_" + GMapHelper.GUniqueID;
                return _ID;
            }
            set { _ID = value; }
        }

        private GMarker _marker;
        public GMarker marker
        {
            get { return _marker; }
            set { _marker = value; }
        }

        private GPolyline _polyline;
        public GPolyline polyline
        {
            get { return _polyline; }
            set { _polyline = value; }
        }

        public SnapToToute(GMarker marker, GPolyline polyline)
        {
            this.marker = marker;
            this.polyline = polyline;
        }

        public string ToString(string source)
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
            // Both marker and polyline must be set, or this line throws NullReferenceException.
            // For example, ID snapToRoute_3, source map, marker m1 and polyline p1 give var
            // snapToRoute_3 = new SnapToRoute(map,m1,p1);
            return string.Format("var {0} = new SnapToRoute({1},{2},{3});", ID, source, marker.ID, polyline.PolylineID);
        }
    }
}
