using System;
using System.Text;

namespace Subgurim.Controles
{
    /// <summary>
    /// This class has been created to be used with GTileLayer. This class is not implemented in GMap2 API, but it has been created for convenience.
    /// </summary>
    [Serializable()]
    public class GLayer
    {
        private string layerID;

        private string _ID;

        /// <summary>
        /// The ID is made on first read and then kept, so the var name and the addOverlay call
        /// below always agree. Setting null or empty makes the next read generate a new one.
        /// </summary>
        public string ID { get { return String.IsNullOrEmpty(_ID) ? _ID = "layer_" + Web.GMapHelper.GUniqueID : _ID; } set { _ID = value; } }
        
        public string LayerID
        {
            get { return this.layerID; }
            set { this.layerID = value; }
        }

        /// <summary>
        /// This class has been created to be used with GTileLayer. This class is not implemented in GMap2 API, but it has been created for convenience.
        /// </summary>
        /// <param name="layerID"></param>
        public GLayer(string layerID)
        {           
            this.LayerID = layerID;
        }

        public string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            // Example: ID "layer_7", LayerID "x" and source "map" give var layer_7 = new
            // GLayer('x');map.addOverlay(layer_7);
            sb.AppendFormat("var {0} = new GLayer('{1}');", ID, LayerID);
          
            sb.AppendFormat("{0}.addOverlay({1});",source,ID);

            return sb.ToString();
        }
    }
}
