/*
 * Describes one map movement, either a pan to a point, a pan to a script expression, or a pan by
 * pixel offsets. It has two renderings. ToString(source) emits a panTo or panDirection statement
 * on the source object. ToString(timeAux) emits a four-field comma list of two values, the
 * supplied time and a trailing 1 when a point is set or 0 for offsets.
 */
using System;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class GMove
    {
        public int deltaMiliseconds
        {
            get { return _deltaMiliseconds; }
            set { _deltaMiliseconds = value; }
        }
        public GLatLng goTo
        {
            get { return _goTo; }
            set { _goTo = value; }
        }
        public string javascript_goTo
        {
            get { return _javascript_goTo; }
            set { _javascript_goTo = value; }
        }
        public int delta_x { get { return this._x; } set { this._x = value; } }
        public int delta_y { get { return this._y; } set { this._y = value; } }
        private int _deltaMiliseconds;
        private GLatLng _goTo;
        private string _javascript_goTo = string.Empty;
        private int _x;
        private int _y;
        public GMove()
        {
        }
        public GMove(GLatLng goTo)
        {
            this.goTo = goTo;
        }
        public GMove(int deltaMiliseconds, GLatLng goTo)
            : this(goTo)
        {
            this.deltaMiliseconds = deltaMiliseconds;
        }
        /// <summary>
        /// The offset constructor leaves goTo null and javascript_goTo empty, so both renderings
        /// take their offset branch.
        /// </summary>
        public GMove(int deltaMiliseconds, int x, int y)
        {
            this.deltaMiliseconds = deltaMiliseconds;
            this.delta_x = x;
            this.delta_y = y;
        }
        public string ToString(string source)
        {
            // Precedence is goTo, then javascript_goTo, then the offsets. The offsets default to
            // 0, so an empty GMove emits source.panDirection(0, 0);.
            if (goTo != null)
            {
                return string.Format(GMapHelper.UsCulture, "{0}.panTo({1});", source, goTo.ToString("new"));
            }
            else if (!string.IsNullOrEmpty(javascript_goTo))
            {
                // The script expression is inserted unquoted, so it must be valid JavaScript on
                // its own.
                return string.Format(GMapHelper.UsCulture, "{0}.panTo({1});", source, javascript_goTo);
            }
            return string.Format("{0}.panDirection({1}, {2});", source, this.delta_x, this.delta_y);
        }
        public string ToString(int timeAux)
        {
            if (goTo != null)
            {
                // UsCulture keeps the decimal point from clashing with the comma separators. For
                // example, a point at 40.5, -3.7 with timeAux 200 gives 40.5,-3.7,200,1.
                return string.Format(GMapHelper.UsCulture, "{0},{1},{2},1", goTo.lat, goTo.lng, timeAux);
            }
            // With offsets 10 and -5 and timeAux 0, this gives 10,-5,0,0. The trailing 0
            // distinguishes offsets from coordinates.
            return string.Format(GMapHelper.UsCulture, "{0},{1},{2},0", this.delta_x, this.delta_y, timeAux);
        }
    }
}
