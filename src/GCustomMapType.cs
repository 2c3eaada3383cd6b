/*
 * Produces the script that declares a custom map type and adds it to a map object. The type is
 * built from a tile-layer array, a Mercator projection, a name and options. Its variable name
 * comes from a lazily generated ID, so repeated rendering reuses one name. ToString emits the
 * layer array's script first, then the GMapType declaration that refers to the array by its ID,
 * then the addMapType call on the source.
 */
using System;
using System.Linq;
using System.Text;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class GCustomMapType
    {
        private GMercatorProjection mercatorProjection;
        private GTileLayerArray _layers;
        private string _name;
        string _ID = string.Empty;
        /// <summary>
        /// The ID is generated on first read from GMapHelper.GUniqueID and then cached. Assigning
        /// null or empty makes the next read generate a fresh one.
        /// </summary>
        public string ID
        {
            get
            {
                if (string.IsNullOrEmpty(_ID))
                {
                    _ID = "GCustomMapType_" + GMapHelper.GUniqueID;
                }
                return _ID;
            }
            set { _ID = value; }
        }
        public GMercatorProjection projection { get { return this.mercatorProjection; } set { this.mercatorProjection = value; } }
        public GTileLayerArray layers { get { return _layers; } set { _layers = value; } }
        public string name { get { return _name; } set { _name = value; } }
        public GCustomMapTypeOptions options { get { return _options; } set { _options = value; } } GCustomMapTypeOptions _options = new GCustomMapTypeOptions();
        /// <summary>
        /// Wraps the single layer in a new GTileLayerArray. options keeps its field-initialised
        /// default unless the four-argument overload replaces it.
        /// </summary>
        public GCustomMapType(GTileLayer layer, GMercatorProjection projection, string name)
        {
            this.layers = new GTileLayerArray();
            this.layers.Add(layer);
            this.projection = projection;
            this.name = name;
        }
        public GCustomMapType(GTileLayer layer, GMercatorProjection projection, string name, GCustomMapTypeOptions options)
            : this(layer, projection, name)
        {
            this.options = options;
        }
        public string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            // The layers' script must come before the declaration, which refers to this.layers.ID.
            sb.Append(this.layers);
            // The options rendering is appended directly after the quoted name, with no separator
            // added here.
            sb.AppendFormat("var {0} = new GMapType({1},{2},'{3}'{4});", this.ID, this.layers.ID, this.projection, this.name, options);
            sb.AppendFormat("{0}.addMapType({1});", source, this.ID);
            return sb.ToString();
        }
    }
}
