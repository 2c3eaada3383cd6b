/*
 * Root object for XML deserialization of a geonames response: the "geonames" element maps to this
 * class, and each "geoname" child becomes one geoName in the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Subgurim.Util.Geocoder
{
    [Serializable]
    [XmlRoot("geonames")]
    public class inverseGeocoding
    {
        private List<geoName> _geonames;

        public inverseGeocoding()
        {

        }

        [XmlElement("geoname")]
        public List<geoName> geonames
        {
            get { return _geonames; }
            set { _geonames = value; }
        }

    }
}
