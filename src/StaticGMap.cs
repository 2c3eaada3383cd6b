/*
 * An ASP.NET control that renders a map as a single img element whose src is a static map request
 * URL. Markers and paths are kept in ViewState lists so they survive postbacks. GetImageSrc builds
 * the query string from the control's settings, then appends one markers parameter per marker and
 * one path parameter per path. When premium credentials are set, the finished URL is signed with
 * their private key before rendering. In design mode only a grey placeholder box is drawn.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [ToolboxData("<{0}:StaticGMap runat=server></{0}:StaticGMap>")]
    [DefaultProperty("Key")]
    public class StaticGMap : AdvancedBaseGMap
    {
        #region "Viewstate keys"

        /// <summary>
        /// ViewState keys under which the marker and path lists are stored between requests.
        /// </summary>
        protected const String StaticMarkersViewstateKey = "StaticMarkersViewstateKey";
        protected const String StaticPathViewstateKey = "StaticPathViewstateKey";

        #endregion

        private string alt = string.Empty;

        [Category("GoogleMaps.Subgurim.NET")]
        [Browsable(true)]
        [Description("The Alt of the image")]
        public string Alt
        {
            get { return alt;}
            set { alt = value;}
        }

        private FormatEnum _format;
        [Description("The map format")]
        [TypeConverter(typeof(FormatEnum))]
        [DefaultValue(typeof(FormatEnum), "none")]
        [Category("GoogleMaps.Subgurim.NET")]
        [Browsable(true)]
        public FormatEnum format
        {
            get { return _format; }
            set { _format = value; }
        }

        private MapTypeEnum _maptype;
        [TypeConverter(typeof(MapTypeEnum))]
        [Browsable(true)]
        [DefaultValue(typeof(MapTypeEnum), "none")]
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("The map type")]
        public MapTypeEnum maptype
        {
            get { return _maptype; }
            set { _maptype = value; }
        }

        private GLatLng _span;
        [Obsolete]
        [Browsable(false)]
        public GLatLng span
        {
            get { return _span; }
            set { _span = value; }
        }

        private bool _isMobile;
        [DefaultValue(true)]
        [Browsable(true)]
        [Category("GoogleMaps.Subgurim.NET")]
        [TypeConverter(typeof(bool))]
        [Description("Specify true to provide mobile optimized tiles for every map type")]
        public bool isMobile
        {
            get { return _isMobile; }
            set { _isMobile = value; }
        }

        private bool _sensor;
        [Browsable(true)]
        [TypeConverter(typeof(bool))]
        [DefaultValue(true)]
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("specifies whether the application requesting the static map is using a sensor to determine the user's location.")]
        public bool sensor
        {
            get { return _sensor; }
            set { _sensor = value; }
        }

        /// <summary>
        /// Points the image must show; when the list is not empty, it replaces zoom in the request.
        /// </summary>
        private List<GLatLng> _visibleGLatLngs = new List<GLatLng>();
        [Browsable(false)]
        public List<GLatLng> visibleGLatLngs
        {
            get { return _visibleGLatLngs; }
            set { _visibleGLatLngs = value; }
        }

        /// <summary>
        /// When nothing is stored yet, the getter returns a fresh list that is not saved, so adding
        /// to it directly would be lost; addStaticGMarker first stores a list through the setter.
        /// </summary>
        protected List<StaticGMarker> staticGMarkers
        {
            get
            {
                if (this.ViewState[StaticMarkersViewstateKey] != null)
                {
                    return (List<StaticGMarker>)this.ViewState[StaticMarkersViewstateKey];
                }
                return new List<StaticGMarker>();
            }
            set
            {
                this.ViewState[StaticMarkersViewstateKey] = value;
            }
        }

        protected List<StaticPath> StaticPaths
        {
            get
            {
                if (this.ViewState[StaticPathViewstateKey] != null)
                {
                    return (List<StaticPath>)this.ViewState[StaticPathViewstateKey];
                }
                return new List<StaticPath>();
            }
            set
            {
                this.ViewState[StaticPathViewstateKey] = value;
            }
        }

        public StaticGMap()
            : base()
        {
            // Clearing center and zoom keeps both out of the image URL unless the page sets them,
            // since GetImageSrc includes center only when it is not null and zoom only when it is
            // above zero.
            this.GCenter = null;
            this.GZoom = -1;

        }

        #region "Renderer"

        protected override void Render(HtmlTextWriter writer)
        {
            if (this.DesignMode)
            {
                writer.Write(string.Format("<div style=\"height:{0};width:{1};font-size: 12px; font-family: Arial; background-color: #dcdcdc;\">Static Map</div>", Height, Width));
            }
            else
            {
                writer.Write(string.Format("<img border=\"0\" alt=\"{1}\" src=\"{0}\" />", GetImageSrc(), GetAlt()));
            }
        }

        private string GetImageSrc()
        {
            QueryStringParameterCollection queryStringParameters = new QueryStringParameterCollection();

            queryStringParameters.Add("sensor", sensor.ToString().ToLower());
            queryStringParameters.Add("center", GCenter != null ? GCenter.ToString() : null, GCenter != null);
            // Width and Height are written as their numeric values, so 400 by 300 gives
            // size=400x300 whatever the unit.
            queryStringParameters.Add("size", String.Format("{0}x{1}", Width.Value, Height.Value));

            // Visible points take precedence: when any are set, zoom is left out even if it is
            // positive, and the points are joined with '|'.
            if (visibleGLatLngs.Count > 0)
            {
                AdvancedCollection visibleCollection = new AdvancedCollection();
                visibleCollection.NameValuesSeparator = "|";
                visibleCollection.Fill(visibleGLatLngs);
                queryStringParameters.Add("visible", visibleCollection.ToString());
            }
            else if (GZoom > 0)
            {
                queryStringParameters.Add("zoom", GZoom.ToString());
            }

            queryStringParameters.Add("hl", Language, !String.IsNullOrEmpty(Language));
            // Enum values of none are left out; other values are written by their enum names, for
            // example png32 or terrain.
            queryStringParameters.Add("format", format.ToString(), format != FormatEnum.none);
            queryStringParameters.Add("maptype", maptype.ToString(), maptype != MapTypeEnum.none);
            // mobile is included only when isMobile is true, so when present it always carries
            // true.
            queryStringParameters.Add("mobile", isMobile.ToString().ToLower(), isMobile);

            StringBuilder markers = new StringBuilder();
            // Each marker and each path becomes its own repeated parameter, built from that
            // object's ToString.
            foreach (StaticGMarker staticGMarker in staticGMarkers)
            {
                markers.Append("&markers=" + staticGMarker);
            }

            StringBuilder paths = new StringBuilder();
            foreach (StaticPath staticPath in StaticPaths)
            {
                paths.Append("&path=" + staticPath);
            }
            string url = "http://maps.google.com/maps/api/staticmap" + queryStringParameters + markers + paths;

            // Signing is applied to the complete URL, so the signature also covers the markers and
            // paths.
            return GoogleMapsApiPremier != null ? GMapHelper.GetPremiumHashedSign(url, GoogleMapsApiPremier.PrivateKey) : url;
        }

        /// <summary>
        /// When isProfessional is false, a fixed attribution text is used in the img tag instead of
        /// Alt.
        /// </summary>
        private string GetAlt()
        {
            if (!isProfessional)
            {
                return "GoogleMaps Control for ASP.NET by Subgurim. http://maps-control.example";
            }
            return Alt;
        }

        #endregion

        #region "Public methods"

        public void Add(StaticGMarker staticGMarker)
        {
            addStaticGMarker(staticGMarker);
        }

        /// <summary>
        /// On the first call the getter returns an unsaved empty list, so a new list is stored in
        /// ViewState; the next getter call returns that stored list, which receives the marker.
        /// Later calls skip the reset and add to the stored list. A stored list that is empty is
        /// also replaced, which loses nothing.
        /// </summary>
        public void addStaticGMarker(StaticGMarker staticGMarker)
        {
            if (staticGMarkers.Count == 0)
            {
                staticGMarkers = new List<StaticGMarker>();
            }
            staticGMarkers.Add(staticGMarker);
        }

        public void Add(StaticPath path)
        {
            addStaticPath(path);
        }

        /// <summary>
        /// Works like addStaticGMarker and stores a list under StaticPathViewstateKey before the
        /// first path is added.
        /// </summary>
        public void addStaticPath(StaticPath path)
        {
            if (StaticPaths.Count == 0)
            {
                StaticPaths = new List<StaticPath>();
            }
            StaticPaths.Add(path);
        }

        #endregion

        /// <summary>
        /// none keeps the format parameter out of the URL; other values are sent by name.
        /// </summary>
        public enum FormatEnum
        {
            none,
            gif,
            jpg,
            png32
        }

        public enum MapTypeEnum
        {
            none,
            roadmap,
            [Obsolete]
            mobile,
            satellite,
            terrain,
            hybrid
        }
    }
}
