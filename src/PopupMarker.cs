/*
 * A map marker whose popup settings live in a PopupMarkerOptions object, which writes the marker's
 * extra properties when the marker is rendered. Rendering also registers the packed client script
 * the popup marker needs. The options object starts non-null, so the constructors that only set
 * text can write straight into it.
 */
using System.Text;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class PopupMarker : GMarker
    {
        public static string JavascriptFileKey = "popupmarker_packed";
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        public PopupMarker()
        {
        }

        
        #region constructores
        public PopupMarker(GLatLng point, string text)
            : base(point)
        {
            // Relies on the field initializer, which has already created the options object before
            // this runs.
            this.options.text = text;
        }

        public PopupMarker(GLatLng point, GIcon icon, string text)
            : base(point)
        {
            this.options = new PopupMarkerOptions(icon);
            this.options.text = text;
        }

        public PopupMarker(GLatLng point, string text, PopupMarkerOptions options)
            : base(point)
        {
            // Stores the caller's object and writes the text into it, so the caller's instance is
            // changed; a null options throws here.
            this.options = options;
            options.text = text;
        }

        public PopupMarker(string javascript_GLatLng, string text)
            : base(javascript_GLatLng)
        {
            this.options.text = text;
        }
        #endregion

        /// <summary>
        /// Created up front so constructors and GetProperties find an options object unless null is
        /// assigned later through the setter.
        /// </summary>
        private PopupMarkerOptions _labeledMarkerPopupMarkerOptions = new PopupMarkerOptions();

        public PopupMarkerOptions options
        {
            get
            {
                return this._labeledMarkerPopupMarkerOptions;
            }
            set
            {
                this._labeledMarkerPopupMarkerOptions = value;
            }
        }

        public override string ToString(string source)
        {
            // Registered at render time so a marker built through any constructor still pulls in
            // its script.
            AddJavascriptFileResource();
            return base.ToString(source);
        }

        protected override string GetProperties(ref StringBuilder sbIcono)
        {
            // The base class's icon builder is passed through, so the options can add to it while
            // producing the property text.
            if (this.options != null)
                return this.options.ToString(ref sbIcono);
            else
                return string.Empty;
        }
    }
}
