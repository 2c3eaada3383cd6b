/*
 * Looks up places near a point through the GeoNames findNearbyPlaceName service and returns the
 * parsed reply. inverseGeocodingManager holds the query point and an optional radius, result count
 * and language, and builds the request URL from them. It downloads the XML, turns a comma between
 * two digits into a dot, deserializes the result into inverseGeocoding and stamps each result with
 * the query point.
 */
using System;
using System.Text;
using System.Xml.Serialization;

using Subgurim.Controles;
using System.Xml;
using Subgurim.Web;
using Subgurim.Util.Geocoder;

namespace Subgurim.Controles
{
    /// <summary>
    /// Maps the reply's root element geonames and its repeated geoname children onto this class for
    /// XmlSerializer.
    /// </summary>
    [Serializable][XmlRoot("geonames"), XmlType("geonames")]
    public class inverseGeocoding
    {
        private geoName[] _geonames;

        /// <summary>
        /// Basic information about the geographical features found near a point, as returned by the GeoNames service.
        /// </summary>
        [XmlElement("geoname")]
        public geoName[] geonames
        {
            get { return _geonames; }
            set { _geonames = value; }
        }
    }

    public class inverseGeocodingManager
    {
        private GLatLng _point;
        public GLatLng point
        {
            get { return _point; }
            set { _point = value; }
        }

        /// <summary>
        /// int.MinValue means not set, and the request then omits the radius parameter; N works the
        /// same way for maxRows.
        /// </summary>
        private int _radius = int.MinValue;
        public int radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        private int _N = int.MinValue;
        public int N
        {
            get { return _N; }
            set { _N = value; }
        }

        private string _language = string.Empty;
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// The shorter constructors chain to this one, passing int.MinValue and an empty language
        /// for anything they do not take.
        /// </summary>
        public inverseGeocodingManager(GLatLng point, int radius, int N, string language)
        {
            this.point = point;
            this.radius = radius;
            this.N = N;
            this.language = language;
        }
        public inverseGeocodingManager(GLatLng point, int radius, int N): this(point, radius, N, string.Empty)
        {
        }
        public inverseGeocodingManager(GLatLng point, int radius): this(point, radius, int.MinValue)
        {
        }
        /// <summary>
        /// The chained call passes an empty language, so the value is assigned afterwards.
        /// </summary>
        public inverseGeocodingManager(GLatLng point, int radius, string language) : this(point, radius, int.MinValue)
        {
            this.language = language;
        }
        public inverseGeocodingManager(GLatLng point, string language) : this(point, int.MinValue, int.MinValue)
        {
            this.language = language;
        }
        public inverseGeocodingManager(GLatLng point) : this(point, int.MinValue)
        {
        }

        public inverseGeocoding inverseGeoCodeRequest()
        {
            string path = "http://ws.geonames.org/findNearbyPlaceName?lat={0}&lng={1}{2}{3}{4}";

            // Placeholders 2 to 4 are radius, lang and maxRows, each dropped when unset. For
            // example, radius 10 and N 5 with no language add "&radius=10&maxRows=5" after the
            // coordinates.
            string url = string.Format(path,
                point.lat.ToString(GMapHelper.UsCulture),
                point.lng.ToString(GMapHelper.UsCulture),
                this.radius == int.MinValue ? string.Empty : "&radius=" + this.radius,
                string.IsNullOrEmpty(this.language) ? string.Empty : "&lang=" + this.language,
                this.N == int.MinValue ? string.Empty : "&maxRows=" + this.N
                );

            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Encoding = System.Text.Encoding.UTF8;
            string xml = wc.DownloadString(url);
            // Turns a comma between two digits into a dot, so "40,416" becomes "40.416"; this
            // applies anywhere in the reply, including text content.
            xml = System.Text.RegularExpressions.Regex.Replace(xml, @"(\d),(\d)", "$1.$2");

            XmlSerializer xmls = new XmlSerializer(typeof(inverseGeocoding));
            using (XmlTextReader xmlr = new XmlTextReader(new System.IO.StringReader(xml)))
            {
                // DOCTYPE declarations are skipped, and with no resolver no external resource is
                // fetched while reading.
                xmlr.DtdProcessing = DtdProcessing.Ignore;
                xmlr.XmlResolver = null;

                // Deserialize throws if the XML is malformed or its root element is not geonames.
                inverseGeocoding geocoding = xmls.Deserialize(xmlr) as inverseGeocoding;

                if (geocoding != null && geocoding.geonames != null)
                {
                    // Each result records the query point; a reply with no geoname elements leaves
                    // geonames null.
                    foreach (geoName item in geocoding.geonames)
                    {
                        item.initialPoint = this.point;
                    }
                }

                // The caller may receive a result whose geonames is null.
                return geocoding;
            }
        }
    }
}
