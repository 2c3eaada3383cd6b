using System;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// A point in latitude and longitude. It is written into script with '.' as decimal separator
    /// whatever the server's culture. optionalStringValue, when set, is script text that stands
    /// for the point, and is written instead of it.
    /// </summary>
    [Serializable]
    public class GLatLng
    {
        private double _lat;
        private double _lng;
        private string _optionalStringValue = string.Empty;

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

        public string optionalStringValue
        {
            get { return _optionalStringValue; }
            set { _optionalStringValue = value; }
        }

        public GLatLng()
        {
        }

        public GLatLng(double lat, double lng)
        {
            this.lat = lat;
            this.lng = lng;
        }

        public GLatLng Clone()
        {
            GLatLng clone = new GLatLng(lat, lng);
            clone.optionalStringValue = optionalStringValue;
            return clone;
        }

        public GLatLng Abs()
        {
            return new GLatLng(Math.Abs(lat), Math.Abs(lng));
        }

        /// <summary>
        /// "lat,lng", e.g. "40.4,-3.7".
        /// </summary>
        public override string ToString()
        {
            return string.Format(GMapHelper.UsCulture, "{0},{1}", lat, lng);
        }

        /// <summary>
        /// "new" gives the script constructor, e.g. "new GLatLng(40.4,-3.7)", or the
        /// optionalStringValue when one is set; any other format gives ToString().
        /// </summary>
        public string ToString(string format)
        {
            if (format == "new")
            {
                if (!string.IsNullOrEmpty(optionalStringValue)) return optionalStringValue;
                return string.Format("new GLatLng({0})", this);
            }
            return ToString();
        }

        /// <summary>
        /// "lat;lng", with no ':' so that GLatLngBounds can join two points with it.
        /// </summary>
        public string Serialize()
        {
            return string.Format(GMapHelper.UsCulture, "{0};{1}", lat, lng);
        }

        /// <summary>
        /// Reads what Serialize writes; anything else gives null.
        /// </summary>
        public static GLatLng DeSerialize(string serializedLatLng)
        {
            if (string.IsNullOrEmpty(serializedLatLng)) return null;
            string[] parts = serializedLatLng.Split(';');
            double lat, lng;
            if (parts.Length == 2
                && double.TryParse(parts[0], System.Globalization.NumberStyles.Float, GMapHelper.UsCulture, out lat)
                && double.TryParse(parts[1], System.Globalization.NumberStyles.Float, GMapHelper.UsCulture, out lng))
            {
                return new GLatLng(lat, lng);
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            GLatLng other = obj as GLatLng;
            return !ReferenceEquals(other, null) && lat == other.lat && lng == other.lng;
        }

        public override int GetHashCode()
        {
            return (lat.GetHashCode() * 397) ^ lng.GetHashCode();
        }

        public static bool operator ==(GLatLng a, GLatLng b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(GLatLng a, GLatLng b)
        {
            return !(a == b);
        }

        public static GLatLng operator +(GLatLng a, GLatLng b)
        {
            return new GLatLng(a.lat + b.lat, a.lng + b.lng);
        }

        public static GLatLng operator -(GLatLng a, GLatLng b)
        {
            return new GLatLng(a.lat - b.lat, a.lng - b.lng);
        }

        public static GLatLng operator *(GLatLng a, double x)
        {
            return new GLatLng(a.lat * x, a.lng * x);
        }

        public static GLatLng operator /(GLatLng a, double x)
        {
            return new GLatLng(a.lat / x, a.lng / x);
        }
    }
}
