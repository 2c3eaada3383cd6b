/*
 * Holds colors, a chart style and a pin icon for a popup marker drawn through a chart-based icon
 * service, and writes them as a JSON-style object. Each value goes in only when set: colors when
 * not Color.Empty, style and icon when their nullable fields hold a value. Fields the constructors
 * leave untouched stay unset and are left out of the output.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class PopupMarkerChartAPIOptions
    {
        public PopupMarkerChartAPIOptions()
        {
        }

        public PopupMarkerChartAPIOptions(System.Drawing.Color bgColor, System.Drawing.Color textColor) : this()
        {
            this.bgColor = bgColor;
            this.textColor = textColor;
        }
        
        public PopupMarkerChartAPIOptions(System.Drawing.Color bgColor, System.Drawing.Color textColor, ChartStyleEnum chartStyle, GoogleChartIconMaker.PinIcons icon)
            : this(bgColor, textColor)
        {
            this.chartStyle = chartStyle;
            this.icon = icon;
        }

        /// <summary>
        /// A default Color is Empty, so a color that was never assigned is flagged as not set in
        /// ToString.
        /// </summary>
        private System.Drawing.Color _bgColor;
        public System.Drawing.Color bgColor
        {
            get { return _bgColor; }
            set { this._bgColor = value; }
        }

        /// <summary>
        /// Nullable so that no chart style is the default and can be told apart from the first enum
        /// member.
        /// </summary>
        private ChartStyleEnum? _chartStyle;
        public ChartStyleEnum? chartStyle
        {
            get { return _chartStyle; }
            set { this._chartStyle = value; }
        }

        /// <summary>
        /// Member names are written as the chartStyle value, so each name must be the exact text
        /// the client script expects.
        /// </summary>
        public enum ChartStyleEnum
        {
            d_bubble_icon_text_small,
            d_bubble_icon_text_big,
            d_bubble_icon_texts_big,
            d_bubble_texts_big
        }

        private GoogleChartIconMaker.PinIcons? _icon;
        public GoogleChartIconMaker.PinIcons? icon
        {
            get { return _icon; }
            set { this._icon = value; }
        }

        private System.Drawing.Color _textColor;
        public System.Drawing.Color textColor
        {
            get { return _textColor; }
            set { this._textColor = value; }
        }
        
        public override string ToString()
        {
            var javascript = new JSONCollection(false);
            // The flag passed here is true only when bgColor has been set; the color is turned
            // into a string first.
            javascript.Add("bgColor", GMapHelper.GetStringFromColor(bgColor, false), !bgColor.IsEmpty, typeof(string));

            // Only set values are added; with neither set, the output carries just the colors that
            // were assigned.
            if (chartStyle != null)
                javascript.Add("chartStyle", chartStyle, typeof(string));
            if (icon != null)
                javascript.Add("icon", icon, typeof(string));

            javascript.Add("textColor", GMapHelper.GetStringFromColor(textColor, false), !textColor.IsEmpty, typeof(string));

            // Entries come out in the order added: bgColor, chartStyle, icon, textColor.
            return javascript.ToString();
        }
    }
}
