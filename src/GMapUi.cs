/*
 * Builds the script that applies user interface settings to a map whose script variable name is
 * passed in as source.
 */
using System;
using System.Text;
using System.Web.UI;

namespace Subgurim.Controles
{
    [Serializable()]
    public class GMapUI
    {
        private GMapUIOptions _gMapUiOptions;
        public GMapUIOptions GMapUiOptions
        {
            get { return _gMapUiOptions; }
            set { _gMapUiOptions = value; }
        }

        public GMapUI()
        { }

        public GMapUI(GMapUIOptions options)
        {
            GMapUiOptions = options;
        }

        /// <summary>
        /// With options and source map1, this emits var uiOptions_map1 = map1.getDefaultUI(); then
        /// the options' own assignments on uiOptions_map1, then map1.setUI(uiOptions_map1); without
        /// options it only resets the map's UI to default.
        /// </summary>
        public string ToString(string source)
        {
            StringBuilder responseValue = new StringBuilder();
            if (GMapUiOptions != null)
            {
                responseValue.AppendFormat("var uiOptions_{0} = {0}.getDefaultUI();", source);
                responseValue.Append(GMapUiOptions.ToString(String.Format("uiOptions_{0}", source)));
                responseValue.AppendFormat("{0}.setUI(uiOptions_{0});", source);
            }
            else
            {
                responseValue.AppendFormat("{0}.setUIToDefault();", source);
            }
            return responseValue.ToString();
        }
    }
}
