/*
 * Builds Google Chart API image URLs for map pin markers and their shadows. The abstract base owns
 * the query and option collections, and each subclass names its chart type through chst and fills
 * the positional option list in FillOptions. ToString clears everything, lets the subclass refill
 * it, then appends chst and chld to the base URL. Shadow reuses whatever shadowoptions the last
 * ToString left behind, so for an icon whose shadow takes options, ToString must run first.
 */
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles.GoogleChartIconMaker
{
	public abstract class GoogleChartIconMaker
	{
        /// <summary>
        /// Every icon and shadow URL starts with this address, and the query string is appended
        /// directly after it.
        /// </summary>
        const string BaseUrl = "http://chart.apis.google.com/chart";

        /// <summary>
        /// query carries the chst and chld pairs, and options gathers the chld values, joined with
        /// "|" as set in the constructor.
        /// </summary>
        protected QueryStringParameterCollection query;
        protected AdvancedCollection options;

        /// <summary>
        /// Kept apart from query so that building a shadow URL leaves the icon's parameters alone.
        /// </summary>
        private QueryStringParameterCollection shadowquery;
        protected AdvancedCollection shadowoptions;

        protected GoogleChartIconMaker()
        {
            this.query = new QueryStringParameterCollection();
            this.shadowquery = new QueryStringParameterCollection();

            this.options = new AdvancedCollection();
            this.options.NameValuesSeparator = "|";

            this.shadowoptions = new AdvancedCollection();
            this.shadowoptions.NameValuesSeparator = "|";
        }

        /// <summary>
        /// Each call starts from empty collections, so calling ToString twice on one instance
        /// gives the same URL.
        /// </summary>
        public override string ToString()
        {
            query.Clear();
            options.Clear();
            shadowoptions.Clear();
            // FillOptions must run after the clears and before chld is added, because chld takes
            // the options collection that was just filled.
            FillOptions();
            query.Add("chst", this.chst);
            query.Add("chld", this.options);

            return GoogleChartIconMaker.BaseUrl + query.ToString();
        }

        protected enum chstEnum
        {
            d_map_pin_letter,
            d_map_pin_icon,
            d_map_xpin_letter,
            d_map_xpin_icon,
            d_map_spin
        }
        protected enum chst_shadowEnum
        {
            d_map_pin_shadow,
            d_map_xpin_shadow
        }

        protected abstract chstEnum chst {get;}
        protected abstract void FillOptions();

        /// <summary>
        /// Maps the pin and xpin chart types to their shadow type; d_map_spin has no shadow, so it
        /// returns an empty string. shadowoptions is not refilled here, so before any ToString call
        /// it is empty and chld is left out.
        /// </summary>
        public string Shadow()
        {
            chst_shadowEnum shadow;
            switch(this.chst)
            {
                case chstEnum.d_map_pin_icon:
                case chstEnum.d_map_pin_letter:
                    shadow = chst_shadowEnum.d_map_pin_shadow;
                    break;
                case chstEnum.d_map_xpin_icon:
                case chstEnum.d_map_xpin_letter:
                    shadow = chst_shadowEnum.d_map_xpin_shadow;
                    break;
                default:
                    return string.Empty;
            }

            shadowquery.Clear();
            shadowquery.Add("chst", shadow);
            if(shadowoptions.HasElements)
            {
                shadowquery.Add("chld", this.shadowoptions);
            }

            return GoogleChartIconMaker.BaseUrl + shadowquery.ToString();
        }
    }

    public class PinLetter : GoogleChartIconMaker
    {
        private string _letter;
        private System.Drawing.Color _fillColor;
        private System.Drawing.Color _textColor;

        public PinLetter()
        {
        }
        public PinLetter(string letter, System.Drawing.Color fillColor, System.Drawing.Color textColor)
        {
            this.letter = letter;
            this.fillColor = fillColor;
            this.textColor = textColor;
        }

        public string letter
		{
			get { return _letter;}
			set { _letter = value;}
		}
		public System.Drawing.Color fillColor
		{
			get { return _fillColor;}
			set { _fillColor = value;}
		}
		public System.Drawing.Color textColor
		{
			get { return _textColor;}
			set { _textColor = value;}
		}

        protected override chstEnum chst { get { return chstEnum.d_map_pin_letter; } }

        /// <summary>
        /// The chld values are positional: letter, fill colour, then text colour, each colour
        /// converted with GetStringFromColor(…, false).
        /// </summary>
        protected override void FillOptions()
        {
            options.Add(this.letter);
            options.Add(GMapHelper.GetStringFromColor(this.fillColor, false));
            options.Add(GMapHelper.GetStringFromColor(this.textColor, false));
        }
    }
    /// <summary>
    /// Same letter and colours as PinLetter, plus a shape and a star colour, drawn with the xpin
    /// chart type and its shadow.
    /// </summary>
    public class XPinLetter : PinLetter
    {
        private PinShapes _shape;
        private System.Drawing.Color _starFillColor;

        public XPinLetter()
        {
        }
        public XPinLetter(PinShapes shape, string letter, System.Drawing.Color fillColor, System.Drawing.Color textColor, System.Drawing.Color starFillColor) : 
            base(letter, fillColor, textColor)
        {
            this.shape = shape;
            this.starFillColor = starFillColor;
        }

        public PinShapes shape
		{
			get { return _shape;}
			set { _shape = value;}
		}
		public System.Drawing.Color starFillColor
		{
			get { return _starFillColor;}
			set { _starFillColor = value;}
		}

        protected override chstEnum chst { get { return chstEnum.d_map_xpin_letter; } }

        /// <summary>
        /// shape comes first in chld, then the three PinLetter values, then starFillColor.
        /// </summary>
        protected override void FillOptions()
        {
            options.Add(this.shape);
            options.Add(this.letter);
            options.Add(GMapHelper.GetStringFromColor(this.fillColor, false));
            options.Add(GMapHelper.GetStringFromColor(this.textColor, false));
            options.Add(GMapHelper.GetStringFromColor(this.starFillColor, false));

            // The xpin shadow also takes the shape, and this is what lets Shadow add a chld for
            // this type.
            shadowoptions.Add(this.shape);
        }
    }
}
