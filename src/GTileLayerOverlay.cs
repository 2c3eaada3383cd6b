using System;
using System.Text;

namespace Subgurim.Controles
{
    [System.Serializable()]
    public class GTileLayerOverlay
    {
        private GTileLayer gTileLayer;

        public GTileLayer GTileLayer
        {
            get { return this.gTileLayer; }
            set { this.gTileLayer = value; }
        }

        /// <summary>
        /// Support for Named Layers. GTileLayerOverlay is used to add multiple tile layers to the G_NORMAL_MAP, G_SATELLITE_MAP, G_PHYSICAL_MAP or G_HYBRID_MAP map types. This method parallels the GMap2.addOverlay method as well.
        /// </summary>
        /// <param name="GTileLayer"></param>
        public GTileLayerOverlay(GTileLayer GTileLayer)
        {
            this.GTileLayer = GTileLayer;
        }

        /// <summary>
        /// The tile layer's own script goes first because the addOverlay call refers to its ID.
        /// With no layer the result is an empty string. Example: source "map" and layer ID "tl1"
        /// end with map.addOverlay(new GTileLayerOverlay(tl1));
        /// </summary>
        public string ToString(string source)
        {
            StringBuilder mensaje = new StringBuilder();
            if (this.GTileLayer != null)
            {
                mensaje.Append(this.GTileLayer.ToString());

                mensaje.AppendFormat("{0}.addOverlay(new GTileLayerOverlay({1}));", source, this.GTileLayer.ID);
            }

            return Subgurim.Web.GMapHelper.Minimize(mensaje.ToString(), true);
        }
    }
}
