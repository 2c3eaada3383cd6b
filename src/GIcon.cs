/*
 * Holds the settings a marker icon uses and emits them as a script declaration. ID is created on
 * first read, so ToString and any later reader of ID agree on the same variable name. When
 * mapIconMaker is set, it takes precedence and the image, shadow, size and anchor properties are
 * not written.
 */
using System;
using System.Text;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// A marker icon. ToString declares it under ID, as GMarkerOptions refers to it: made by a
    /// MapIconMaker, or a GIcon on the default icon with the properties that are set. A chart
    /// icon maker gives the image and shadow URLs.
    /// </summary>
    [Serializable]
    public class GIcon
    {
        private string _ID = string.Empty;
        public string ID
        {
            get
            {
                // The ID is fixed on first read as "icon_" plus GMapHelper.GUniqueID at that
                // moment. Assigning an empty string makes the next read build a new one.
                if (string.IsNullOrEmpty(_ID)) _ID = "icon_" + GMapHelper.GUniqueID;
                return _ID;
            }
            set { _ID = value; }
        }

        private string _image;
        public string image { get { return _image; } set { _image = value; } }

        private string _shadow;
        public string shadow { get { return _shadow; } set { _shadow = value; } }

        private GSize _iconSize;
        public GSize iconSize { get { return _iconSize; } set { _iconSize = value; } }

        private GSize _shadowSize;
        public GSize shadowSize { get { return _shadowSize; } set { _shadowSize = value; } }

        private GPoint _iconAnchor;
        public GPoint iconAnchor { get { return _iconAnchor; } set { _iconAnchor = value; } }

        private GPoint _infoWindowAnchor;
        public GPoint infoWindowAnchor { get { return _infoWindowAnchor; } set { _infoWindowAnchor = value; } }

        private MapIconMaker _mapIconMaker;
        public MapIconMaker mapIconMaker { get { return _mapIconMaker; } set { _mapIconMaker = value; } }

        public GIcon()
        {
        }

        public GIcon(string image)
        {
            this.image = image;
        }

        public GIcon(string image, string shadow) : this(image)
        {
            this.shadow = shadow;
        }

        public GIcon(MapIconMaker mapIconMaker)
        {
            this.mapIconMaker = mapIconMaker;
        }

        public GIcon(GoogleChartIconMaker.GoogleChartIconMaker chartIcon)
        {
            this.image = chartIcon.ToString();
            string chartShadow = chartIcon.Shadow();
            // The shadow is kept only when the chart maker returns text. Otherwise shadow stays
            // null and ToString writes no shadow line.
            if (!string.IsNullOrEmpty(chartShadow)) this.shadow = chartShadow;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Returns early, so the rest of the icon's properties are ignored in this case.
            if (mapIconMaker != null)
            {
                sb.AppendFormat("var {0} = {1};", ID, mapIconMaker);
                return sb.ToString();
            }

            // Starting from G_DEFAULT_ICON lets any property left unset keep the default icon's
            // value. For example, ID "icon_x" with image "a.png" gives "var icon_x = new
            // GIcon(G_DEFAULT_ICON);icon_x.image = 'a.png';".
            sb.AppendFormat("var {0} = new GIcon(G_DEFAULT_ICON);", ID);
            if (!string.IsNullOrEmpty(image)) sb.AppendFormat("{0}.image = '{1}';", ID, image);
            if (!string.IsNullOrEmpty(shadow)) sb.AppendFormat("{0}.shadow = '{1}';", ID, shadow);
            if (iconSize != null) sb.AppendFormat("{0}.iconSize = {1};", ID, iconSize.ToString("new"));
            if (shadowSize != null) sb.AppendFormat("{0}.shadowSize = {1};", ID, shadowSize.ToString("new"));
            // The anchors are written through their plain ToString inside "new GPoint(...)",
            // whereas the sizes use ToString("new").
            if (iconAnchor != null) sb.AppendFormat("{0}.iconAnchor = new GPoint({1});", ID, iconAnchor);
            if (infoWindowAnchor != null) sb.AppendFormat("{0}.infoWindowAnchor = new GPoint({1});", ID, infoWindowAnchor);
            return sb.ToString();
        }
    }
}
