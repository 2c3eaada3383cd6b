/*
 * Builds the script that creates every held marker and then one client-side MarkerClusterer that
 * receives all of them. ToString registers the clusterer script file and writes each marker's own
 * script. It gives each marker id and gtype properties and gathers the marker IDs into an array
 * for the constructor call. Icon script that the markers add to the shared sbIcono builder is
 * placed ahead of all marker script.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// Groups its markers into clusters; the markers are given to the clusterer, not to the map.
    /// </summary>
    [Serializable]
    public class MarkerClusterer
    {
        public static string JavascriptFileKey = "markerclusterer_packed";

        private string _ID = string.Empty;
        public string ID
        {
            get
            {
                // The ID is made on first read and then kept, so every later read gives the same
                // script variable name. Setting it to an empty string makes the next read create a
                // new one.
                if (string.IsNullOrEmpty(_ID)) _ID = "markerClusterer_" + GMapHelper.GUniqueID;
                return _ID;
            }
            set { _ID = value; }
        }

        private List<GMarker> _markers = new List<GMarker>();
        public List<GMarker> markers
        {
            get { return _markers; }
            set { _markers = value; }
        }

        private MarkerClustererOptions _options = new MarkerClustererOptions();
        public MarkerClustererOptions options
        {
            get { return _options; }
            set { _options = value; }
        }

        public MarkerClusterer()
        {
        }

        public MarkerClusterer(MarkerClustererOptions options)
        {
            this.options = options;
        }

        public void Add(GMarker marker)
        {
            markers.Add(marker);
        }

        public string ToString(string source)
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);

            StringBuilder sbIcono = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            JSArrayCollection markerIds = new JSArrayCollection();
            foreach (GMarker marker in markers)
            {
                sb.Append(marker.ToString(source, true, ref sbIcono));
                // marker.ID is the marker's script variable, so these lines set properties on that
                // object.
                sb.AppendFormat("{0}.id = '{0}';", marker.ID);
                sb.AppendFormat("{0}.gtype = 'marker';", marker.ID);
                markerIds.Add(marker.ID);
            }
            // The IDs are added without a type, so they are written bare as variable names. With
            // markers m1 and m2 and source map, this reads new MarkerClusterer(map,[m1,m2]
            // followed directly by the options text, since the format puts no separator before it.
            sb.AppendFormat("var {0} = new MarkerClusterer({1},{2}{3});", ID, source, markerIds, options);
            return sbIcono.ToString() + sb;
        }
    }
}
