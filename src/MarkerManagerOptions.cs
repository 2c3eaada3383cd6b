/*
 * Holds marker manager settings and writes them through a JSONCollection, leaving out each one
 * still at its default. borderPadding starts at -1 and, like maxZoom, is written only above zero.
 * trackMarkers is written only when true.
 */
using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable]
    public class MarkerManagerOptions
    {
        private int _boderPadding = -1;
        public int borderPadding { get { return _boderPadding; } set { _boderPadding = value; } }

        private int _maxZoom;
        public int maxZoom { get { return _maxZoom; } set { _maxZoom = value; } }

        private bool _trackMarkers;
        public bool trackMarkers { get { return _trackMarkers;  } set { _trackMarkers = value; } }


        public string ToString()
        {
            JSONCollection a = new JSONCollection();
            a.Add("trackMarkers", trackMarkers, trackMarkers, typeof(bool));
            a.Add("borderPadding", borderPadding, borderPadding > 0);
            a.Add("maxZoom", maxZoom, maxZoom > 0);
            return a.ToString();
        }
    }
}
