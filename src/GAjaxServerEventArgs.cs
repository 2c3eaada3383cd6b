using System;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// What a server event brings from the browser. The common arguments, in the order the client
    /// script sends them: map container id; centre; bounds south-west; north-east; zoom; map type;
    /// and the store text when the store is on. Points come as the client writes them, "(lat, lng)".
    /// </summary>
    public class GAjaxServerEventArgs : EventArgs
    {
        private string _map;
        private GLatLng _center;
        private GLatLngBounds _bounds;
        private int _zoom;
        private string _mapType;
        private string _who;
        private GLatLng _point;
        private Store _store = new Store();

        /// <summary>
        /// The id of the map's container.
        /// </summary>
        public string map { get { return _map; } set { _map = value; } }
        public GLatLng center { get { return _center; } set { _center = value; } }
        public GLatLngBounds bounds { get { return _bounds; } set { _bounds = value; } }
        public int zoom { get { return _zoom; } set { _zoom = value; } }

        /// <summary>
        /// The map type's code as the client reports it, e.g. "m" for GMapType.GTypes.Normal.
        /// </summary>
        public string mapType { get { return _mapType; } set { _mapType = value; } }

        /// <summary>
        /// The id of the overlay the event comes from.
        /// </summary>
        public string who { get { return _who; } set { _who = value; } }
        public GLatLng point { get { return _point; } set { _point = value; } }
        public Store store { get { return _store; } set { _store = value; } }

        public GAjaxServerEventArgs(string map, GLatLng center)
        {
            this.map = map;
            this.center = center;
        }

        public GAjaxServerEventArgs(string map, string sCenter)
            : this(map, latlngFromString(sCenter))
        {
        }

        public GAjaxServerEventArgs(string[] commonArgs)
            : this(commonArgs[0], commonArgs[1])
        {
            this.bounds = new GLatLngBounds(latlngFromString(commonArgs[2]), latlngFromString(commonArgs[3]));
            this.zoom = Convert.ToInt32(commonArgs[4]);
            this.mapType = commonArgs[5];
            if (commonArgs.Length > 6)
            {
                this.store = new Store(commonArgs[6]);
            }
        }

        /// <summary>
        /// Reads a point as the client writes it, e.g. "(40.4, -3.7)".
        /// </summary>
        public static GLatLng latlngFromString(string sLatLng)
        {
            string[] latlng = sLatLng.Trim().Trim('(', ')').Split(',');
            return new GLatLng(Convert.ToDouble(latlng[0].Trim(), GMapHelper.UsCulture), Convert.ToDouble(latlng[1].Trim(), GMapHelper.UsCulture));
        }
    }

    /// <summary>
    /// A MapTypeChanged event; mapType is the new map type's code.
    /// </summary>
    public class GAjaxServerEventMapArgs : GAjaxServerEventArgs
    {
        public GAjaxServerEventMapArgs(string[] commonArgs, string mapType)
            : base(commonArgs)
        {
            this.mapType = mapType;
        }
    }
}
