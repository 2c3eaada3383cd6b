/*
 * Emits script that creates a GGeoXml overlay from the stored URL and adds it to the map whose
 * script variable name is passed to ToString.
 */
using System;
using Subgurim.Web;

namespace Subgurim.Controles {
    [Serializable()]
    public class GGeoXml {

        private string _ID;

        private string _url;

        public GGeoXml() { }
        public GGeoXml(string url) { this.Url = url; }

        public string ToString(string GMap_Id)
        {
            string sb;

            sb = string.Format(@"
                        var {2} = new GGeoXml('{1}');
                        {0}.addOverlay({2});
                ", GMap_Id, this.Url, this.ID);

            return GMapHelper.Minimize(sb, false);
        }

        public string ID {
            // Generated on first read and cached, so both emitted statements and later calls use
            // one variable name.
            get { return string.IsNullOrEmpty(_ID) ? _ID = "GGeoXml_" + Web.GMapHelper.GUniqueID : _ID; }
            set { _ID = value; }
        }

        public string Url {
            get { return _url; }
            set { _url = value; }
        }
    }
}
