using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    /// <summary>
    /// Options of a GTileLayer. GTileLayer writes tileUrlTemplate into its getTileUrl, with {X},
    /// {Y} and {Z} standing for the tile and the zoom; ToString writes the rest with a leading
    /// comma, to follow the layer's other arguments.
    /// </summary>
    [Serializable]
    public class GTileLayerOptions
    {
        private string _tileUrlTemplate = string.Empty;
        private bool _isPng;
        private double _opacity = 1;

        public string tileUrlTemplate
        {
            get { return _tileUrlTemplate; }
            set { _tileUrlTemplate = value; }
        }

        public bool isPng
        {
            get { return _isPng; }
            set { _isPng = value; }
        }

        public double opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public GTileLayerOptions()
        {
        }

        public GTileLayerOptions(string tileUrlTemplate)
        {
            this.tileUrlTemplate = tileUrlTemplate;
        }

        public override string ToString()
        {
            JSONCollection jc = new JSONCollection();
            jc.Add("isPng", isPng, isPng);
            jc.Add("opacity", opacity, opacity != 1);
            return jc.ToString();
        }
    }
}
