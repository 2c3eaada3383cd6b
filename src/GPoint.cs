/*
 * Holds a mutable x,y pair of doubles with value equality and a text form that always uses a
 * period as the decimal separator, whatever the server culture.
 */
using System;

namespace Subgurim.Controles {
    [Serializable]
    public class GPoint {
        private double _x;
        private double _y;

        public GPoint(double x, double y) {
            this.x = x;
            this.y = y;
        }

        public double x {
            get { return _x; }
            set { _x = value; }
        }

        public double y {
            get { return _y; }
            set { _y = value; }
        }

        public override string ToString() {
            // Writes "x,y" with the US culture, e.g. (1.5, 2) gives "1.5,2" rather than "1,5,2"
            // under a comma-decimal culture.
            return Convert.ToString(x, Web.GMapHelper.UsCulture) + "," + Convert.ToString(y, Web.GMapHelper.UsCulture);
        }

        public override bool Equals(object obj) {
            GPoint point = obj as GPoint;
            // Exact double comparison; any other type or null is unequal.
            return point != null && (x.Equals(point.x)) && (y.Equals(point.y));
        }

        /// <summary>
        /// Built from the coordinates, so two points that are Equals hash alike.
        /// </summary>
        public override int GetHashCode() {
            return x.GetHashCode() ^ y.GetHashCode();
        }
    }
}
