/*
 * Builds a chart pin icon. Scale, rotation, fill color, font size, font style and text are added
 * to the base class's options in that order.
 */
using System.Drawing;
using Subgurim.Web;

namespace Subgurim.Controles.GoogleChartIconMaker
{
    public class SPin : GoogleChartIconMaker
    {
        private double _scaleFactor;
        private int _rotation;
        private Color _fillColor;
        private int _fontSize;
        private PinFontStyle _style;
        private string _text;

        protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_spin; } }

        public double scaleFactor { get { return _scaleFactor; } set { _scaleFactor = value; } }
        public int rotation { get { return _rotation; } set { _rotation = value; } }
        public Color fillColor { get { return _fillColor; } set { _fillColor = value; } }
        public int fontSize { get { return _fontSize; } set { _fontSize = value; } }
        public PinFontStyle style { get { return _style; } set { _style = value; } }
        public string text { get { return _text; } set { _text = value; } }

        /// <summary>
        /// Leaves scaleFactor, rotation and fontSize at 0, fillColor at default(Color), style at
        /// normal and text null.
        /// </summary>
        public SPin() : base() { }
        public SPin(double scaleFactor, int rotation, Color fillColor, int fontSize, PinFontStyle style, string text)
        {
            this.scaleFactor = scaleFactor;
            this.rotation = rotation;
            this.fillColor = fillColor;
            this.fontSize = fontSize;
            this.style = style;
            this.text = text;
        }

        protected override void FillOptions()
        {
            // US culture keeps the decimal point, so 0.5 is written as 0.5 even where the current
            // culture would write 0,5.
            options.Add(scaleFactor.ToString(GMapHelper.UsCulture));
            options.Add(rotation);
            options.Add(GMapHelper.GetStringFromColor(fillColor, false));
            options.Add(fontSize);
            // Only bold gives "b"; normal gives an underscore.
            options.Add((style == PinFontStyle.normal) ? "_" : "b");
            // The text is added last, unaltered.
            options.Add(text);
        }
    }

    public enum PinFontStyle { normal, bold }
}
