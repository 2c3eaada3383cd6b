/*
 * Holds a view direction and zoom as yaw, pitch and zoom, and writes the ones set as a JSON
 * object.
 */
using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable]
    public class GPov
    {
        /// <summary>
        /// -1 marks a value never set. The setters clamp yaw to 0..360, pitch to -90..90 and zoom
        /// to at least 0, and ToString writes a value only when it is 0 or more.
        /// </summary>
        private int _yaw = -1;
        public int yaw { get { return _yaw; } set { _yaw =  value > 360 ? 360 : value < 0 ? 0 : value; } }

        private int _pitch = -1;
        public int pitch { get { return _pitch; } set { _pitch = value > 90 ? 90 : value < -90 ? -90 : value; } }

        private int _zoom = -1;
        public int zoom { get { return _zoom; } set { _zoom = value < 0 ? 0 : value; } }

        public GPov() { }

        public GPov(int yaw, int pitch, int zoom) : this()
        {
            this.yaw = yaw;
            this.pitch = pitch;
            this.zoom = zoom;
        }

        public override string ToString()
        {
            JSONCollection n = new JSONCollection(false);
            n.Add("yaw", yaw, yaw >= 0);
            n.Add("pitch", pitch, pitch >= 0);
            n.Add("zoom", zoom, zoom >= 0);
            return n.ToString();
        }
    }
}
