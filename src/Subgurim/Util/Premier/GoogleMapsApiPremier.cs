/*
 * Plain settings holder for Google Maps API premier access: HTTPS use, client identifier, private
 * key and sensor flag. Only Client adds behaviour beyond storing its value.
 */
using System;
using Subgurim.Controles;
using System.Web.SessionState;
using System.Web;
using Subgurim.Web;
using Subgurim.Util.Geocoder;

namespace Subgurim.Util.Premier
{
    [Serializable]
    public class GoogleMapsApiPremier
    {
        private bool _isHttps;
        public bool IsHTTPS
        {
            get { return _isHttps; }
            set { _isHttps = value; }
        }

        private string _client;
        public string Client
        {
            get { return _client; }
            // Adds the "gme-" prefix when it is missing, so "acme" is stored as "gme-acme" and
            // "gme-acme" stays unchanged. A null value throws, because StartsWith is called on it.
            set { _client = value;if(!_client.StartsWith("gme-")){_client="gme-"+_client;} }
        }

        private string _privateKey;
        public string PrivateKey
        {
            get { return _privateKey; }
            set { _privateKey = value; }
        }

        private bool _sensor;
        public bool Sensor
        {
            get { return _sensor; }
            set { _sensor = value; }
        }
    }

}
