/*
 * Describes one leg of a simulated trip from one coordinate to another at a given speed, with a
 * time offset. Rendering adds this leg's offset to a running total the caller passes by reference
 * and emits a call to a per-map viaje_ script function.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Serialization;

namespace Subgurim.Controles
{
    [Serializable]
    public class GTravel
    {
        private GLatLng _from = new GLatLng();
        public GLatLng from
        {
            get { return _from; }
            set { _from = value; }
        }

        private GLatLng _to = new GLatLng();
        public GLatLng to
        {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// Stays -1 when the parameterless path never sets it; both constructors here overwrite it.
        /// </summary>
        private int _kphSpeed = -1;
        public int kphSpeed
        {
            get { return _kphSpeed; }
            set { _kphSpeed = value; }
        }
        
        private int _delta;
        public int delta
        {
            get { return _delta; }
            set { _delta = value; }
        }

        public GTravel(GLatLng from, GLatLng to, int kphSpeed)
        {
            this.from = from;
            this.to = to;
            this.kphSpeed = kphSpeed;
        }

        public GTravel(GLatLng from, GLatLng to, int kphSpeed, int delta)
            : this(from, to, kphSpeed)
        {
            this.delta = delta;
        }

        public string ToString(string source, ref int i_Delta)
        {
            // Keeps a running sum across calls: with deltas 100 then 200 and a total starting at
            // 0, the first leg gets 100 and the second 300.
            i_Delta += delta;
            return string.Format("viaje_{0}({1}, {2}, {3}, {4});", source, from.ToString("new"), to.ToString("new"), kphSpeed, i_Delta);
        }

    }
}
