/*
 * Builds the path parameter for a static map image. Style pairs such as color, weight and fill
 * color are joined by "|" with ":" between name and value, followed by the points, each preceded
 * by "|". Colors are stored as hex without '#', the alpha byte is appended to the stroke color
 * only, and nothing is produced for fewer than two points.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Subgurim.Helpers;
using Subgurim.Web;

#endregion

namespace Subgurim.Controles
{
    #region StaticPath
    [Serializable]
    public class StaticPath
    {
        #region properties
        private List<GLatLng> _points=new List<GLatLng>();
        public List<GLatLng> points {
            get {return _points;}
            set {_points=value;}
        }

        private string _sColor=string.Empty;
        private string sColor {
            get {return _sColor;}
            // Normalised by GMapHelper.SetColor and stripped of any leading '#', so ToString can
            // prefix 0x directly.
            set {_sColor=GMapHelper.SetColor(value).TrimStart('#');}
        }

        public System.Drawing.Color colorNet {
            get {return GMapHelper.GetColorFromString(sColor);}
            set {sColor=GMapHelper.GetStringFromColor(value);}
        }

        private string _sFillColor=string.Empty;
        private string sFillColor {
            get {return _sFillColor;}
            set {_sFillColor=GMapHelper.SetColor(value).TrimStart('#');}
        }

        public System.Drawing.Color fillColorNet {
            get {return GMapHelper.GetColorFromString(sFillColor);}
            set {sFillColor=GMapHelper.GetStringFromColor(value);}
        }

        /// <summary>
        /// -1 marks "no alpha". The setter clamps values to 0..255, so once alpha is set it can
        /// never return to the unset state.
        /// </summary>
        private int _alpha=-1;
        public int alpha {
            get {return _alpha;}
            set {_alpha=value>255 ? 255 : (value<0 ? 0 : value);}
        }

        /// <summary>
        /// Two uppercase hex digits, padded on the left: 10 gives "A" and then "0A", and 255 gives
        /// "FF". Empty while alpha is unset.
        /// </summary>
        private string alphaString {
            get {
                if(alpha<0){
                    return string.Empty;
                }
                string res=alpha.ToString("X");
                if(res.Length==1){
                    res="0"+res;
                }
                return res;
            }
        }

        /// <summary>
        /// A negative weight means unset; ToString writes weight only when it is zero or more.
        /// </summary>
        private int _weight=-1;
        public int weight {
            get {return _weight;}
            set {_weight=value;}
        }
        #endregion

        public StaticPath()
        {
        }

        public override string ToString() {
            // A path needs at least two points; otherwise the whole parameter is empty.
            if(points.Count>=2){
                AdvancedCollection col=new AdvancedCollection();
                col.NameValuesSeparator="|";
                col.NameValueSeparator=":";

                if(!string.IsNullOrEmpty(sColor)){
                    // For example, sColor "ff0000" with alpha 128 gives color:0xff000080, and
                    // without alpha it gives color:0xff0000.
                    col.Add("color", string.Format("0x{0}{1}", sColor, alphaString));
                }
                if(weight>=0){
                    col.Add("weight", weight.ToString());
                }
                if(!string.IsNullOrEmpty(sFillColor)){
                    col.Add("fillcolor", string.Format("0x{0}", sFillColor));
                }

                AdvancedCollection colPoints=new AdvancedCollection();
                colPoints.NameValuesSeparator="|";
                // The leading "|" separates the points from the style pairs written before them.
                colPoints.StartOfCollection="|";
                colPoints.Fill(points);

                return col.ToString()+colPoints.ToString();
            }
            return string.Empty;
        }
    }
    #endregion
}
