/*
 * Marker options for a popup-style marker, adding a background color, text color, style, text and
 * optional chart to the base GMarkerOptions. ToString starts from the base property collection,
 * appends these entries and returns the collection's text.
 */
using System.Web.UI;
using System.Drawing;
using System.Text;
using Subgurim.Web;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [System.Serializable()]
    public class PopupMarkerOptions:GMarkerOptions
    {
        public PopupMarkerOptions() { }
        /// <summary>
        /// Chains to the parameterless constructor, so the style keeps its default, normal.
        /// </summary>
        public PopupMarkerOptions(Color bgColor, Color textColor):this()
        {
            this.bgColor = bgColor;
            this.textColor = textColor;
        }
        public PopupMarkerOptions(PopupMarkerOptionsStylesEnum style, PopupMarkerChartAPIOptions chart):this()
        {
            this.text = text;
            this.style = style;
            this.chart = chart;
        }
        public PopupMarkerOptions(GIcon icon) : base(icon)
        {
            this.icon = icon;
        }
        public PopupMarkerOptions(GIcon icon, bool clickable) : base(icon, clickable)
        {
            this.icon = icon;
            this.clickable = clickable;
        }
        public PopupMarkerOptions(GIcon icon, string title): base(icon, title)
        {
            this.icon = icon;
            this.title = title;
        }
        public PopupMarkerOptions(GIcon icon, bool clickable, string title): base(icon, clickable, title)
        {
            this.icon = icon;
            this.clickable = clickable;
            this.title = title;
        }

        /// <summary>
        /// An unset Color is Color.Empty, for which IsEmpty is true; ToString uses that test for
        /// both colors.
        /// </summary>
        private Color _bgColor;

        public Color bgColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        private PopupMarkerChartAPIOptions _chart;

        public PopupMarkerChartAPIOptions chart
        {
            get { return _chart; }
            set { _chart = value; }
        }


        /// <summary>
        /// normal is the first member, so it is the default style of every new instance.
        /// </summary>
        public enum PopupMarkerOptionsStylesEnum { normal, chart }

        private PopupMarkerOptionsStylesEnum _style;
        public PopupMarkerOptionsStylesEnum style
        {
            get { return _style; }
            set { _style = value; }
        }

        private string _text;

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private Color _textColor;

        public Color textColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public override string ToString(ref StringBuilder sbIcono)
        {
            // Starts from the collection the base class builds from sbIcono, so inherited entries
            // precede the ones added here.
            JSONCollection j = base.GetProperties(sbIcono);
            // The third argument states whether the entry applies, here whether the color was set;
            // colors are written as strings via GetStringFromColor.
            j.Add("bgColor", GMapHelper.GetStringFromColor(bgColor, false), !bgColor.IsEmpty, typeof(string));
            // A null chart adds no chart entry at all.
            if (chart != null)
                j.Add("chart", chart);
            // style gets no condition, so it is added on every call, typed as a string.
            j.Add("style", style, typeof(string));
            j.Add("text", text, !string.IsNullOrEmpty(text), typeof(string));
            j.Add("textColor", GMapHelper.GetStringFromColor(textColor, false), !textColor.IsEmpty, typeof(string));

            return j.ToString();

        }
    }
}
