/*
 * Holds an image URL and the lat/lng bounds it covers, and renders them as a single script
 * statement that adds a GGroundOverlay to the map object named by the caller.
 */
using Subgurim.Helpers;
using System.Text;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class GGroundOverlay
    {
        public GGroundOverlay()
        {
        }

        public GGroundOverlay(string imageUrl, GLatLngBounds bounds)
        {
            this.imageUrl = imageUrl;
            this.bounds = bounds;
        }

        private string _imageUrl;
        public string imageUrl
        {
            get { return _imageUrl; }
            set { this._imageUrl = value; }
        }

        private GLatLngBounds _bounds;
        public GLatLngBounds bounds
        {
            get { return _bounds; }
            set { this._bounds = value; }
        }

        /// <summary>
        /// For source "map1" this yields map1.addOverlay(new GGroundOverlay('&lt;encoded url&gt;',
        /// &lt;bounds text&gt;)); a null bounds formats as empty text, leaving the second argument
        /// blank.
        /// </summary>
        public string ToString(string source)
        {
            var sb = new StringBuilder();
            // Escapes imageUrl for the single-quoted string and relies on the bounds ToString
            // output being a valid script expression.
            sb.AppendFormat("{0}.addOverlay(new GGroundOverlay('{1}', {2}));", source, System.Web.HttpUtility.JavaScriptStringEncode(imageUrl), bounds);
            return sb.ToString();
        }
    }
}
