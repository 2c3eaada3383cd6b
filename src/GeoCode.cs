/*
 * Maps a geocoding reply in KML form onto objects through XmlSerializer. The root reply carries a
 * status, a name and a placemark, and each placemark nests address details down through country,
 * administrative area, sub-area and locality to street and postal code. Every child object is
 * created in its field initializer, so a chain such as
 * Placemark.AddressDetails.Country.AdministrativeArea reads without null checks unless a setter
 * stores null. Success is read from the numeric status code, which also converts to a named enum.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Configuration;
using System.Collections.Generic;
using Subgurim.Controles;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// The root element must be named kml in the given namespace; a document with another root or
    /// namespace is rejected by XmlSerializer.
    /// </summary>
    [XmlRoot("kml", Namespace="http://earth.google.com/kml/2.0")]
    public class GeoCode
    {
        public GeoCode() { }

        [XmlIgnore]
        public bool valid
        {
            get
            {
                // A freshly built object has code 0, so it reads as not valid until a status of
                // 200 is set or deserialized.
                return this.Status.code == 200;
            }
        }

        private string _name;
        [XmlElement("name")]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Bound to one Placemark element; with XmlSerializer a repeated Placemark element is
        /// handled by this single property.
        /// </summary>
        private GeoCodePlacemark _placemark = new GeoCodePlacemark();
        [XmlElement("Placemark")]
        public GeoCodePlacemark Placemark
        {
            get { return this._placemark; }
            set { this._placemark = value; }
        }

        /// <summary>
        /// Has no XML attribute, so XmlSerializer maps it by its own property name.
        /// </summary>
        private List<GeoCodePlacemark> _placemarks = new List<GeoCodePlacemark>();
        public List<GeoCodePlacemark> Placemarks
        {
            get { return this._placemarks; }
            set { this._placemarks = value; }
        }
       
        /// <summary>
        /// Initialized so that valid can read Status.code without a null check.
        /// </summary>
        private GeoCodeStatus _status = new GeoCodeStatus();
        [XmlElement("Status")]
        public GeoCodeStatus Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        public enum outputEnum
        {
            xml,
            kml,
            csv,
            json
        }
    }

    public class GeoCodeStatus
    {
        /// <summary>
        /// Holds the numeric code; codeStatus converts it to a named value.
        /// </summary>
        private int _code;
        public int code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        private string _request;
        public string request
        {
            get { return this._request; }
            set { this._request = value; }
        }

        public enum CodeEnum
        {
            Success = 200,
            BadRequest = 400,
            ServerError = 500,
            MissignQuery = 601,
            UnknownAddress = 602,
            UnavailableAddress = 603,
            UnknownAddressDirections = 604,
            BadKey = 610,
            TooManyQueries = 620,
            UnknownError = 666
        }

        public CodeEnum codeStatus
        {
            // The enum cast does not check the value, so a code with no matching member, such as
            // the default 0, still returns a CodeEnum holding that number.
            get { return (CodeEnum)this.code; }
        }
    }

    /// <summary>
    /// Members here carry no XML attributes, so XmlSerializer matches child elements by the
    /// property names as written.
    /// </summary>
    public class GeoCodePlacemark
    {
        public GeoCodePlacemark() { }
        
        private string _address;
        public string address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        private GLatLng _coordinates = new GLatLng();
        public GLatLng coordinates
        {
            get { return this._coordinates; }
            set { this._coordinates = value; }
        }

        /// <summary>
        /// Initialized like the other children so nested address fields can be read at once.
        /// </summary>
        private GeoCodeAddressDetails _addressdetails = new GeoCodeAddressDetails();
        public GeoCodeAddressDetails AddressDetails
        {
            get { return this._addressdetails; }
            set { this._addressdetails = value; }
        }

        private GeoCodeExtendedData _extendedData = new GeoCodeExtendedData();
        public GeoCodeExtendedData ExtendedData
        {
            get { return this._extendedData; }
            set { this._extendedData = value; }
        }
    }

    public class GeoCodeExtendedData
    {
        public GeoCodeExtendedData() { }
       
        private GeoCodeLatLonBox _latLonBox = new GeoCodeLatLonBox();

        public GeoCodeLatLonBox LatLonBox
        {
            get { return this._latLonBox; }
            set { this._latLonBox = value; }
        }
    }

    public class GeoCodeLatLonBox
    {
        public GeoCodeLatLonBox() { }
        
        /// <summary>
        /// The four edges of a bounding box in degrees; each stays 0 when the reply omits it.
        /// </summary>
        private double _north;
        public double north
        {
            get { return this._north; }
            set { this._north = value; }
        }

        private double _south;
        public double south
        {
            get { return this._south; }
            set { this._south = value; }
        }

        private double _east;
        public double east
        {
            get { return this._east; }
            set { this._east = value; }
        }

        private double _west;
        public double west
        {
            get { return this._west; }
            set { this._west = value; }
        }
    }

    public class GeoCodeAddressDetails
    {
        public GeoCodeAddressDetails() { }
        
        /// <summary>
        /// A plain integer taken straight from the reply; this class applies no range or meaning to
        /// it.
        /// </summary>
        private int _accuracy;
        public int accuracy
        {
            get { return this._accuracy; }
            set { this._accuracy = value; }
        }

        private GeoCodeCountry _country = new GeoCodeCountry();
        public GeoCodeCountry Country
        {
            get { return this._country; }
            set { this._country = value; }
        }
    }

    public class GeoCodeCountry
    {
        public GeoCodeCountry() { }
        
        private string _countrycodename;
        public string CountryNameCode
        {
            get { return this._countrycodename; }
            set { this._countrycodename = value; }
        }

        /// <summary>
        /// Each level from country down holds a name plus the next, smaller level.
        /// </summary>
        private GeoCodeAdministrativeArea _administrativearea = new GeoCodeAdministrativeArea();
        public GeoCodeAdministrativeArea AdministrativeArea
        {
            get { return this._administrativearea; }
            set { this._administrativearea = value; }
        }
    }

    public class GeoCodeAdministrativeArea
    {
        public GeoCodeAdministrativeArea() { }
        
        private string _AdministrativeAreaName;
        public string AdministrativeAreaName
        {
            get { return this._AdministrativeAreaName; }
            set { this._AdministrativeAreaName = value; }
        }

        private GeoCodeSubAdministrativeArea _SubAdministrativeArea = new GeoCodeSubAdministrativeArea();
        public GeoCodeSubAdministrativeArea SubAdministrativeArea
        {
            get { return this._SubAdministrativeArea; }
            set { this._SubAdministrativeArea = value; }
        }
    }

    public class GeoCodeSubAdministrativeArea
    {
        public GeoCodeSubAdministrativeArea() { }
        
        private string _SubAdministrativeAreaName;
        public string SubAdministrativeAreaName
        {
            get { return this._SubAdministrativeAreaName; }
            set { this._SubAdministrativeAreaName = value; }
        }

        /// <summary>
        /// A locality holds both its street and its postal code, and both are created up front.
        /// </summary>
        private GeoCodeLocality _Locality = new GeoCodeLocality();
        public GeoCodeLocality Locality
        {
            get { return this._Locality; }
            set { this._Locality = value; }
        }
    }

    public class GeoCodeLocality
    {
        public GeoCodeLocality() { }
        
        private string _LocalityName;
        public string LocalityName
        {
            get { return this._LocalityName; }
            set { this._LocalityName = value; }
        }

        private GeoCodeThoroughfare _Thoroughfare = new GeoCodeThoroughfare();
        public GeoCodeThoroughfare Thoroughfare
        {
            get { return this._Thoroughfare; }
            set { this._Thoroughfare = value; }
        }

        private GeoCodePostalCode _PostalCode = new GeoCodePostalCode();
        public GeoCodePostalCode PostalCode
        {
            get { return this._PostalCode; }
            set { this._PostalCode = value; }
        }

    }

    public class GeoCodeThoroughfare
    {
        public GeoCodeThoroughfare() { }
        
        private string _ThoroughfareName;
        public string ThoroughfareName
        {
            get { return this._ThoroughfareName; }
            set { this._ThoroughfareName = value; }
        }
    }

    public class GeoCodePostalCode
    {
        public GeoCodePostalCode() { }
        
        private string _PostalCodeNumber;
        public string PostalCodeNumber
        {
            get { return this._PostalCodeNumber; }
            set { this._PostalCodeNumber = value; }
        }
    }

}
