/*
 * Extends a GLatLng point with an info-window text and an icon image string, so one object carries
 * both a location and the per-point content.
 */
using Subgurim.Web;
namespace Subgurim.Controles
{
    public class DataSourceField : GLatLng
    {
        public string gInfoWindowText
        {
            get { return _gInfoWindowText; }
            set { _gInfoWindowText = value; }
        }
        private string _gInfoWindowText;
        public string gIconImage
        {
            get { return _gIconImage; }
            set { _gIconImage = value; }
        }
        private string _gIconImage;
        public DataSourceField()
        {
        }
        public DataSourceField(double lat, double lng)
            : base(lat, lng)
        {
        }
        /// <summary>
        /// Chains through the latitude/longitude constructor, so GLatLng stores the coordinates
        /// before the text is assigned. gIconImage stays null until it is set.
        /// </summary>
        public DataSourceField(double lat, double lng, string gInfoWindowText)
            : this(lat, lng)
        {
            this.gInfoWindowText = gInfoWindowText;
        }
    }
}
