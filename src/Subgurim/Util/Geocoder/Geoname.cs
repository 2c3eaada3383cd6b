/*
 * Holds one place entry of a geonames reverse-geocoding response, as deserialized into
 * inverseGeocoding, plus the point that was queried. Elevations for the queried point and for the
 * nearest place are fetched lazily. The first read with a point available calls getElevation and
 * caches the result through the setter, with Int32.MinValue meaning not yet known.
 * nearestPlacePoint is likewise built from lat and lng on first read.
 */
using System;
using Subgurim.Controles;
using System.Xml.Serialization;
using Subgurim.Web;

namespace Subgurim.Util.Geocoder
{
    public class geoName
    {
        private double _distance;
        private double _bearing;

        private GLatLng _initialPoint;
        private double _lat;
        private double _lng;
        private GLatLng _nearestPlacePoint;

        private string _countryCode = string.Empty;
        private string _countryName = string.Empty;
        private string _fcl = string.Empty;
        private string _fcode = string.Empty;
        private string _geonameId = string.Empty;
        private int _initialPointElevation = Int32.MinValue;
        private string _name = string.Empty;
        private int _nearestPlaceElevation = Int32.MinValue;
        
        public geoName()
        {

        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double lat
        {
            get { return _lat; }
            set { _lat = value; }
        }

        public double lng
        {
            get { return _lng; }
            set { _lng = value; }
        }

        /// <summary>
        /// Internal, so XmlSerializer, which handles only public members, does not fill it; the
        /// same applies to fcl and fcode.
        /// </summary>
        internal string geonameId
        {
            get { return _geonameId; }
            set { _geonameId = value; }
        }

        public string countryCode
        {
            get { return _countryCode; }
            set { _countryCode = value; }
        }

        public string countryName
        {
            get { return _countryName; }
            set { _countryName = value; }
        }

        internal string fcl
        {
            get { return _fcl; }
            set { _fcl = value; }
        }

        internal string fcode
        {
            get { return _fcode; }
            set { _fcode = value; }
        }

        public double distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        public double bearing
        {
            get { return _bearing; }
            set { _bearing = value; }
        }

        public int initialPointElevation
        {
            get
            {
                // Fetching happens only while the cached value is still Int32.MinValue, so a
                // lookup that returns MinValue is retried on the next read. Each fetch makes one
                // or two web requests.
                if (_initialPointElevation == Int32.MinValue &&
                    initialPoint != null
                    )
                {
                    initialPointElevation = getElevation(initialPoint);
                }
                return _initialPointElevation;
            }
            set { _initialPointElevation = value; }
        }

        public int nearestPlaceElevation
        {
            get 
            {
                // nearestPlacePoint is never null once its getter has run, so this check always
                // passes and the lookup uses lat and lng.
                if (_nearestPlaceElevation == Int32.MinValue &&
                    nearestPlacePoint != null
                    )
                    {
                    nearestPlaceElevation = getElevation(nearestPlacePoint);
                    } 
                return _nearestPlaceElevation; 
            }
            set { _nearestPlaceElevation = value; }
        }
        
        [XmlIgnore]
        public GLatLng initialPoint
        {
            get { return _initialPoint; }
            set { _initialPoint = value; }
        }

        [XmlIgnore]
        public GLatLng nearestPlacePoint
        {
            get {
                // Built once from lat and lng and then cached. Later changes to lat or lng do not
                // move this point unless it is set again.
                if (null == _nearestPlacePoint)
                {
                    _nearestPlacePoint = new GLatLng(lat, lng);
                }
                return _nearestPlacePoint; 
            }
            set { _nearestPlacePoint = value; }
        }

        /// <summary>
        /// Queries the geonames srtm3 service first. It falls back to gtopo30 only when the first
        /// reply was empty or parsed to Int32.MinValue. Coordinates are formatted with the US
        /// culture so the decimal separator is a dot; 40.5 stays "40.5" rather than "40,5". A
        /// non-numeric reply makes Convert.ToInt32 throw, and network failures surface as
        /// exceptions from DownloadString.
        /// </summary>
        public static int getElevation(GLatLng point)
        {
            string res = null;
            int retVal = Int32.MinValue;
            System.Net.WebClient wc = new System.Net.WebClient();

            string url_srtm = string.Format("http://ws.geonames.org/srtm3?lat={0}&lng={1}",
                point.lat.ToString(GMapHelper.UsCulture), point.lng.ToString(GMapHelper.UsCulture)
                );
            string url_gtopo = string.Format("http://ws.geonames.org/gtopo30?lat={0}&lng={1}",
                point.lat.ToString(GMapHelper.UsCulture), point.lng.ToString(GMapHelper.UsCulture)
                );

            res = wc.DownloadString(url_srtm);
            if (!string.IsNullOrEmpty(res))
            {
                retVal = Convert.ToInt32(res);
            }

            if (retVal == Int32.MinValue)
            {
                res = wc.DownloadString(url_gtopo);
                if (!string.IsNullOrEmpty(res))
                {
                    retVal = Convert.ToInt32(res);
                }
            } 
            return retVal;
        }
    }
}
