using System;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// A size in pixels; ToString("new") writes the script constructor.
    /// </summary>
    [Serializable]
    public class GSize
    {
        private double _width;
        private double _height;

        public double width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double height
        {
            get { return _height; }
            set { _height = value; }
        }

        public GSize(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// "width,height", e.g. "20,34".
        /// </summary>
        public override string ToString()
        {
            return string.Format(GMapHelper.UsCulture, "{0},{1}", width, height);
        }

        public string ToString(string format)
        {
            return format == "new" ? string.Format("new GSize({0})", this) : ToString();
        }
    }

    /// <summary>
    /// The size of a screen overlay; ToString writes the script constructor.
    /// </summary>
    [Serializable]
    public class GScreenSize : GSize
    {
        public GScreenSize(double width, double height) : base(width, height) { }

        public override string ToString()
        {
            return string.Format(GMapHelper.UsCulture, "new GScreenSize({0},{1})", width, height);
        }
    }
}
