/*
 * A GPoint with optional x and y units, written as a script GScreenPoint constructor call.
 */
using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable]
    public class GScreenPoint : GPoint
    {
        /// <summary>
        /// Both start at none, the enum's first member. ToString adds a unit argument only when it
        /// is not none, so new GScreenPoint(5, 10) writes just the two coordinates.
        /// </summary>
        private unitEnum _xunits;
        private unitEnum _yunits;


        public unitEnum xunits { get { return _xunits; } set { _xunits = value; } }
        public unitEnum yunits { get { return _yunits; } set { _yunits = value; } }

        public GScreenPoint(double x, double y) : base(x, y) { }

        public GScreenPoint(double x, double y, unitEnum xunits, unitEnum yunits) : base(x, y)
        {
            this.xunits = xunits;
            this.yunits = yunits;
        }

        public override string ToString()
        {
            MethodAttributesCollection c = new MethodAttributesCollection();
            c.Add(x, typeof(double));
            c.Add(y, typeof(double));
            c.Add(xunits, xunits != unitEnum.none, typeof(string));
            c.Add(yunits, yunits != unitEnum.none, typeof(string));
            return "new GScreenPoint" + c;
        }
    }

    /// <summary>
    /// GMap unit enum
    /// </summary>
    public enum unitEnum { none, pixels, fraction }
}
