using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Subgurim.Controles
{
    /// <summary>
    /// Adds map centre and zoom, both kept in view state.
    /// </summary>
    public abstract class AdvancedBaseGMap : BaseGMap
    {
        protected const string CenterViewstateKey = "CenterViewstateKey";

        /// <summary>
        /// Gets or sets the map center point. To center the map you can use the centerAndZoom method.
        /// </summary>
        [Bindable(false)]
        [DefaultValue("")]
        [Browsable(false)]
        public GLatLng GCenter
        {
            get
            {
                //to catch a slow design update
                return DesignMode ? new GLatLng(41, -3.2) : (ViewState[CenterViewstateKey] == null ? new GLatLng(41, -3.2) : (GLatLng) ViewState[CenterViewstateKey]);
            }
            set
            {
                ViewState[CenterViewstateKey] = value;
            }
        }

        protected const string ZoomViewstateKey = "ZoomViewstateKey";

        /// <summary>
        /// Gets or sets the map zoom
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue(6)]
        [Description("The map zoom")]
        [Bindable(true)]
        [TypeConverter(typeof (int))]
        public int GZoom
        {
            get
            {
                // Zoom is 6 when no value is stored.
                return (ViewState[ZoomViewstateKey] == null ? 6 : (int) ViewState[ZoomViewstateKey]);
            }
            set
            {
                ViewState[ZoomViewstateKey] = value;
            }
        }


        /// <summary>
        /// Sets the center of the map at specified GLatLng
        /// </summary>
        /// <param name="latlng">Coords to set center of the map</param>
        public void setCenter(GLatLng latlng)
        {
            GCenter = latlng;
        }

        /// <summary>
        /// Sets the center and zoom level. The zoom goes from 1 (the entire globe) to 17 (street-level zoom).
        /// </summary>
        /// <param name="latlng">Coords to set center of the map</param>
        /// <param name="zoom">1 (the entire globe) to 17 (street-level zoom)</param>
        public void setCenter(GLatLng latlng, int zoom)
        {
            // No range check is made here, so the zoom is stored exactly as given.
            GCenter = latlng;
            GZoom = zoom;
        }


        /// <summary>
        /// Gets the largest zoom level at which these bounds would fit within the map viewing area. See setCenter. 
        /// </summary>
        /// <param name="latlngBounds">Bounds from wich want to get the zoom level</param>
        /// <returns>zoom level</returns>
        public int getBoundsZoomLevel(GLatLngBounds latlngBounds)
        {
            // Passes Unit.Value, so only the number is used and the unit is dropped. The default
            // size passes 500 and 300.
            return latlngBounds.getBoundsZoomLevel(Width.Value, Height.Value);
        }
    }
}
