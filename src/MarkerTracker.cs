/*
 * Emits the script that creates a client-side MarkerTracker for one marker on one map.
 * Constructing an instance registers the tracker's script resource. ToString produces a variable
 * declaration named after the tracker's ID.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;


namespace Subgurim.Controles
{
    [Serializable]
    public class MarkerTracker
    {
        private string _ID;
        private string _markerID;
        private string _map;
        public MarkerTracker()
        {
            MarkerTracker.AddJavascriptFileResource();
        }

        public MarkerTracker(MarkerTrackerOptions markerTrackerOptions) : this()
        {
            this.markerTrackerOptions = markerTrackerOptions;
        }

        public string ID
        {
            get
            {
                // The ID is generated on first read and then kept, so repeated ToString calls
                // reuse one variable name; setting it to null or empty makes the next read
                // generate a new one.
                if(string.IsNullOrEmpty(_ID))
                {
                    _ID = "MarkerTracker_" + GMapHelper.GUniqueID;
                }
                return _ID;
            }
            set { _ID = value; }
        }

        public string markerID
        {
            get { return _markerID; }
            set { _markerID = value; }
        }

        public string map
        {
            get { return _map; }
            set { _map = value; }
        }

        public static string JavascriptFileKey = "markertracker_packed";
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(MarkerTracker.JavascriptFileKey);
        }

        /// <summary>
        /// Starts with a default options object, so ToString has a third argument even if none was
        /// supplied.
        /// </summary>
        private MarkerTrackerOptions _markerTrackerOptions = new MarkerTrackerOptions();
        public MarkerTrackerOptions markerTrackerOptions
        {
            get { return _markerTrackerOptions; }
            set { _markerTrackerOptions = value; }
        }

        public override string ToString()
        {
            // Both must be set before rendering; otherwise a plain Exception is thrown.
            if (string.IsNullOrEmpty(map) || string.IsNullOrEmpty(markerID))
            {
                throw new Exception("A map and a marker should be defined");
            }

            MethodAttributesCollection macoll = new MethodAttributesCollection();
            // Arguments are passed in the order marker, map, options.
            macoll.Add(markerID);
            macoll.Add(map);
            macoll.Add(markerTrackerOptions);

            return string.Format("var {0} = new MarkerTracker{1};", ID, macoll);
        }
    }
}
