using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using Subgurim.Helpers;
using System.Web.UI.HtmlControls;
using Subgurim.Web;
using System.Web.Caching;

namespace Subgurim.Controles
{
    #region Google Chart Icons
    namespace GoogleChartIconMaker
    {
        #region PinIcon
        public class PinIcon : GoogleChartIconMaker
        {
            private PinIcons _icon;
            private Color _fillColor;

            protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_pin_icon; } }

            public PinIcons icon { get { return _icon; } set { _icon = value; } }
            public Color fillColor { get { return _fillColor; } set { _fillColor = value; } }

            public PinIcon() : base() { }

            public PinIcon(PinIcons icon, Color fillColor)
            {
                this.icon = icon;
                this.fillColor = fillColor;
            }

            /// <summary>
            /// The options are positional, with the icon first and then the fill colour. Reordering
            /// these calls changes the generated icon.
            /// </summary>
            protected override void FillOptions()
            {
                options.Add(icon);
                options.Add(GMapHelper.GetStringFromColor(fillColor, false));
            }
        }
        #endregion
        #region XPinIcon
        public class XPinIcon : PinIcon
        {
            private PinShapes _shape;
            private Color _starFillColor;

            protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_xpin_icon; } }
            public PinShapes shape { get { return _shape; } set { _shape = value; } }
            public Color starFillColor { get { return _starFillColor; } set { _starFillColor = value; } }

            public XPinIcon() : base() { }

            public XPinIcon(PinShapes shape, PinIcons icon, Color fillColor, Color starFillColor) : base(icon, fillColor)
            {
                this.shape = shape;
                this.starFillColor = starFillColor;
            }

            /// <summary>
            /// The order is shape, icon, fill colour, star fill colour. The shadow request also
            /// needs the shape.
            /// </summary>
            protected override void FillOptions()
            {
                options.Add(shape);
                options.Add(icon);
                options.Add(GMapHelper.GetStringFromColor(fillColor, false));
                options.Add(GMapHelper.GetStringFromColor(starFillColor, false));

                shadowoptions.Add(shape);
            }
        }
        #endregion
        #region SPin
        public class SPin : GoogleChartIconMaker
        {
            private double _scaleFactor;
            private int _rotation;
            private Color _fillColor;
            private int _fontSize;
            private PinFontStyle _style;
            private string _text;

            protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_spin; } }

            public double scaleFactor { get { return _scaleFactor; } set { _scaleFactor = value; } }
            public int rotation { get { return _rotation; } set { _rotation = value; } }
            public Color fillColor { get { return _fillColor; } set { _fillColor = value; } }
            public int fontSize { get { return _fontSize; } set { _fontSize = value; } }
            public PinFontStyle style { get { return _style; } set { _style = value; } }
            public string text { get { return _text; } set { _text = value; } }

            public SPin() : base() { }
            public SPin(double scaleFactor, int rotation, Color fillColor, int fontSize, PinFontStyle style, string text)
            {
                this.scaleFactor = scaleFactor;
                this.rotation = rotation;
                this.fillColor = fillColor;
                this.fontSize = fontSize;
                this.style = style;
                this.text = text;
            }

            /// <summary>
            /// The options are positional: scale, rotation, colour, font size, style, then text.
            /// </summary>
            protected override void FillOptions()
            {
                // Uses the US culture so the decimal separator is always '.', for example 1.5
                // rather than "1,5".
                options.Add(scaleFactor.ToString(GMapHelper.UsCulture));
                options.Add(rotation);
                options.Add(GMapHelper.GetStringFromColor(fillColor, false));
                options.Add(fontSize);
                // Normal style is sent as "_" and bold as "b".
                options.Add((style == PinFontStyle.normal) ? "_" : "b");
                options.Add(text);
            }
        }
        #endregion

        #region Enums
        public enum PinFontStyle { normal, bold }

        /// <summary>
        /// Members are added to the options as enum values, so renaming one can change the
        /// generated icon request.
        /// </summary>
        public enum PinIcons
        {
            WC,
            WCfemale,
            WCmale,
            accomm,
            airport,
            baby,
            bar,
            bicycle,
            bus,
            cafe,
            camping,
            car,
            caution,
            cinema,
            computer,
            corporate,
            dollar,
            euro,
            fire,
            flag,
            floral,
            helicopter,
            home,
            info,
            landslide,
            legal,
            location,
            locomotive,
            medical,
            mobile,
            motorcycle,
            music,
            parking,
            pet,
            petrol,
            phone,
            picnic,
            postal,
            pound,
            repair,
            restaurant,
            sail,
            school,
            scissors,
            ship,
            shoppingbag,
            shoppingcart,
            ski,
            snack,
            snow,
            sport,
            swim,
            taxi,
            train,
            truck,
            wheelchair,
            yen
        }

        /// <summary>
        /// As with PinIcons, these names feed the options, so renaming a member can change the
        /// request.
        /// </summary>
        public enum PinShapes { pin_star, pin, pin_sleft, pin_sright }
        #endregion
    }
    #endregion
    #region Other

        #region GPov
        [Serializable]
        public class GPov
        {
            /// <summary>
            /// -1 marks yaw as unset. The setter clamps to 0..360, so -1 can only remain from the
            /// default.
            /// </summary>
            private int _yaw = -1;
            public int yaw { get { return _yaw; } set { _yaw =  value > 360 ? 360 : value < 0 ? 0 : value; } }

            private int _pitch = -1;
            /// <summary>
            /// The setter clamps to -90..90. ToString leaves out any negative pitch, the same as
            /// the unset -1.
            /// </summary>
            public int pitch { get { return _pitch; } set { _pitch = value > 90 ? 90 : value < -90 ? -90 : value; } }

            private int _zoom = -1;
            /// <summary>
            /// The setter clamps below at 0, so -1 survives only when zoom was never assigned.
            /// </summary>
            public int zoom { get { return _zoom; } set { _zoom = value < 0 ? 0 : value; } }

            public GPov() { }

            public GPov(int yaw, int pitch, int zoom) : this()
            {
                this.yaw = yaw;
                this.pitch = pitch;
                this.zoom = zoom;
            }

            /// <summary>
            /// Only fields at 0 or above are written, so an unset POV produces an object with no
            /// keys.
            /// </summary>
            public override string ToString()
            {
                JSONCollection n = new JSONCollection(false);
                n.Add("yaw", yaw, yaw >= 0);
                n.Add("pitch", pitch, pitch >= 0);
                n.Add("zoom", zoom, zoom >= 0);
                return n.ToString();
            }
        }
        #endregion
        #region MarkerManagerOptions
        [Serializable]
        public class MarkerManagerOptions
        {
            /// <summary>
            /// -1 is the default, and ToString writes borderPadding only when it is above 0.
            /// </summary>
            private int _boderPadding = -1;
            public int borderPadding { get { return _boderPadding; } set { _boderPadding = value; } }

            private int _maxZoom;
            public int maxZoom { get { return _maxZoom; } set { _maxZoom = value; } }

            private bool _trackMarkers;
            public bool trackMarkers { get { return _trackMarkers;  } set { _trackMarkers = value; } }


            /// <summary>
            /// trackMarkers is written only when true, and maxZoom only when above 0. A maxZoom of
            /// 0 is therefore never sent.
            /// </summary>
            public string ToString()
            {
                JSONCollection a = new JSONCollection();
                a.Add("trackMarkers", trackMarkers, trackMarkers, typeof(bool));
                a.Add("borderPadding", borderPadding, borderPadding > 0);
                a.Add("maxZoom", maxZoom, maxZoom > 0);
                return a.ToString();
            }
        }
        #endregion

    #endregion

    #region Controls
        #region ExtMapTypeControl
        [Serializable]
        public class ExtMapTypeControl : IGControl
        {
            public static string JavascriptFileKey = "extmaptypecontrol_packed";

            private bool _showTraffic = false;
            public bool showTraffic { get { return _showTraffic; } set { _showTraffic = value; } }

            private bool _showTrafficKey = false;
            public bool showTrafficKey { get { return _showTrafficKey; } set { _showTrafficKey = value; } }

            private bool _showMore = false;
            public bool showMore { get { return _showMore; } set { _showMore = value; } }

            private bool _showSave = false;
            public bool showSave { get { return _showSave; } set { _showSave = value; } }

            private bool _useMapTypes = false;
            public bool useMapTypes { get { return _useMapTypes; } set { _useMapTypes = value; } }

            private int _posRight = -1;
            public int posRight { get { return _posRight; } set { _posRight = value; } }

            /// <summary>
            /// Every constructor chains here, so each instance registers the script resource under
            /// JavascriptFileKey.
            /// </summary>
            public ExtMapTypeControl()
            {
                AddJavascriptFileResource();
            }

            public ExtMapTypeControl(bool showTraffic, bool showTrafficKey) : this()
            {
                this.showTraffic = showTraffic;
                this.showTrafficKey = showTrafficKey;
            }

            public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, bool showMapTypes) : this(showTraffic, showTrafficKey)
            {
                this.useMapTypes = showMapTypes;
            }

            public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, bool showMapTypes, bool showMore, bool showSave) : this(showTraffic, showTrafficKey, showMapTypes)
            {
                this.showMore = showMore;
                this.showSave = showSave;
            }

            /// <summary>
            /// posRight has effect only while useMapTypes stays false.
            /// </summary>
            public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, int posRight) : this(showTraffic, showTrafficKey)
            {
                this.posRight = posRight;
            }

            public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, int posRight, bool showMore, bool showSave) : this(showTraffic, showTrafficKey, posRight)
            {
                this.showMore = showMore;
                this.showSave = showSave;
            }

            public static void AddJavascriptFileResource()
            {
                GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
            }

            /// <summary>
            /// The boolean options are written only when true. useMapTypes and posRight exclude
            /// each other: with useMapTypes set, posRight is never emitted, and otherwise it is
            /// emitted only when it is 0 or more.
            /// </summary>
            public override string ToString()
            {
                JSONCollection js = new JSONCollection(false);
                js.Add("showTraffic", showTraffic, showTraffic, typeof(bool));
                js.Add("showTrafficKey", showTrafficKey, showTrafficKey, typeof(bool));
                js.Add("showMore", showMore, showMore, typeof(bool));
                js.Add("showSave", showSave, showSave, typeof(bool));

                if (useMapTypes)
                    js.Add("useMapTypes", useMapTypes, useMapTypes, typeof(bool));
                else
                    js.Add("posRight", posRight, posRight >= 0);

                return string.Format("new ExtMapTypeControl({0})", js);
            }
        }
        #endregion
    #endregion

    #region GLatLibBounds
    [Serializable]
    public class GLatLngBounds
    {
        private GLatLng _ne;
        private GLatLng _sw;


        public GLatLng sw { get { return _sw; } set { _sw = value; } }
        public GLatLng ne { get { return _ne; } set { _ne = value; } }


        public GLatLngBounds()
        {
            sw = new GLatLng();
            ne = new GLatLng();
        }

        /// <summary>
        /// Copies the coordinates and optionalStringValue into new GLatLng objects. Because of
        /// this, the box owns its corners, and extend can mutate them without touching the points
        /// that were passed in. GetLatLngBoundsFromPolyline passes the same point twice and relies
        /// on this.
        /// </summary>
        public GLatLngBounds(GLatLng sw, GLatLng ne)
        {
            this.sw = new GLatLng(sw.lat, sw.lng);
            this.sw.optionalStringValue = sw.optionalStringValue;
            this.ne = new GLatLng(ne.lat, ne.lng);
            this.ne.optionalStringValue = ne.optionalStringValue;
        }

        /// <summary>
        /// Compares the corners with the GLatLng == operator, not with this class's Equals.
        /// </summary>
        public bool equals(GLatLngBounds latlngbounds)
        {
            return sw == latlngbounds.sw && ne == latlngbounds.ne;
        }

        [Obsolete("Please, use intersects(GLatLngBounds latlngbounds) instead")]
        public bool insersects(GLatLngBounds latlngbounds)
        {
            return intersects(latlngbounds);
        }

        public bool intersects(GLatLngBounds latlngbounds)
        {
            // True when the latitude ranges and the longitude ranges both overlap, edges included;
            // this covers a box inside this one and a box that covers it.
            return latlngbounds.sw.lat <= ne.lat && latlngbounds.ne.lat >= sw.lat && latlngbounds.sw.lng <= ne.lng && latlngbounds.ne.lng >= sw.lng;
        }

        public bool containsBounds(GLatLngBounds latlngbounds)
        {
            return contains(latlngbounds.sw) && contains(latlngbounds.ne);
        }

        public GLatLng getSouthWest()
        {
            return sw;
        }

        public GLatLng getNorthEast()
        {
            return ne;
        }

        /// <summary>
        /// Example: sw (10,20) and ne (30,50) give a span of (20,30). getCenter then returns
        /// (10,20) + (10,15) = (20,35).
        /// </summary>
        public GLatLng toSpan()
        {
            return new GLatLng(ne.lat - sw.lat, ne.lng - sw.lng);
        }

        /// <summary>
        /// Uses exact comparisons, so only bounds set to exactly ±90 count as full.
        /// </summary>
        public bool isFullLat()
        {
            return ne.lat == 90 && sw.lat == -90;
        }

        /// <summary>
        /// Uses exact comparisons, so only bounds set to exactly ±180 count as full.
        /// </summary>
        public bool isFullLng()
        {
            return ne.lng == 180 && sw.lng == -180;
        }

        public bool isEmpty()
        {
            // Empty means a missing corner or a zero-area box where both corners are equal.
            return sw == null || ne == null || sw == ne;
        }

        public bool isNull()
        {
            // A box counts as null when a corner is missing, or when both corners sit at (0,0). A
            // real box with both corners at (0,0) is therefore treated as unset.
            return sw == null || ne == null || (sw == new GLatLng(0, 0) && ne == new GLatLng(0,0));
        }

        public GLatLng getCenter()
        {
            return sw + toSpan() / 2;
        }

        /// <summary>
        /// The lat and lng extensions change the corners in place. A null box is first seeded with
        /// clones, so a caller's point is never altered by a later extend.
        /// </summary>
        public void extend(GLatLng latlng)
        {
            if (isNull())
            {
                this.sw = latlng.Clone();
                this.ne = latlng.Clone();
            }

            extendLatitude(latlng);
            extendLongitude(latlng);
        }

        /// <summary>
        /// A point-sized box always counts as empty, so the first point after seeding goes through
        /// this branch. Any latitude not above ne.lat moves sw. Example: with a range of -10..20, a
        /// point at 30 sets ne.lat to 30, and a point at -15 sets sw.lat to -15.
        /// </summary>
        private void extendLatitude(GLatLng latlng)
        {
            if (isEmpty() || !containsLatitude(latlng))
            {
                if (latlng.lat > ne.lat)
                    ne.lat = latlng.lat;
                else
                    sw.lat = latlng.lat;
            }
        }

        /// <summary>
        /// Moves whichever corner lies farther from the point, measured in plain degrees with no
        /// wrap at ±180. Example: with sw.lng 0 and ne.lng 10, a point at 15 gives a=15 and b=5, so
        /// ne.lng becomes 15. A point at -5 gives a=5 and b=15, so sw.lng becomes -5. When both
        /// corners share a longitude, a point to the east moves ne.
        /// </summary>
        private void extendLongitude(GLatLng latlng)
        {
            if (isEmpty() || !containsLongitude(latlng))
            {
                double a = Math.Abs(latlng.lng - sw.lng);
                double b = Math.Abs(latlng.lng - ne.lng);
                if (a > b || (a == b && latlng.lng > ne.lng))
                    ne.lng = latlng.lng;
                else
                    sw.lng = latlng.lng;
            }
        }

        /// <summary>
        /// A point is inside only when both its latitude and its longitude are in range.
        /// </summary>
        public bool contains(GLatLng latlng)
        {
            bool containsLat = containsLatitude(latlng);
            bool containsLong = containsLongitude(latlng);

            return containsLat ? containsLong : false;
        }

        /// <summary>
        /// The edges are inclusive, and a range that crosses ±180 is not handled as wrapping.
        /// </summary>
        private bool containsLongitude(GLatLng latlng)
        {
            bool latlngInLongitudeRange = latlng.lng <= ne.lng && latlng.lng >= sw.lng;

            return latlngInLongitudeRange;
        }

        private bool containsLatitude(GLatLng latlng)
        {
            bool latlngInLatitudeRange = latlng.lat <= ne.lat && latlng.lat >= sw.lat;

            return latlngInLatitudeRange;
        }

        /// <summary>
        /// Picks the zoom at which the box fits a viewport of width by height pixels. Latitude span
        /// is scaled by height and longitude span by width, each against the 256 pixel tile size.
        /// Example: a lat span of 45 in height 256 gives 45, and a lng span of 90 in width 512
        /// gives 45. The helper pads each to 49.5, so zoomX = log2(180/49.5) ≈ 1.86 and zoomY =
        /// log2(360/49.5) ≈ 2.86. The smaller is floored, giving 1.
        /// </summary>
        internal int getBoundsZoomLevel(double width, double height)
        {
            double dist_x = (getNorthEast().lat - getSouthWest().lat) * 256 / height;
            double dist_y = (getNorthEast().lng - getSouthWest().lng) * 256 / width;

            double zoomX = getBoundsZoomLevelAux(dist_x, 0.1, 180);
            double zoomY = getBoundsZoomLevelAux(dist_y, 0.1, 360);
            double f = Math.Min(zoomX, zoomY);
            return (int)Math.Floor(f);
        }

        /// <summary>
        /// Works on the absolute distance, so corner order does not matter. The offset inflates the
        /// distance, so 0.1 leaves a 10% margin before taking log2. A zero span gives an infinite
        /// zoom level.
        /// </summary>
        private static double getBoundsZoomLevelAux(double distance, double offset, double degrees)
        {
            distance = Math.Abs(distance);
            distance += (offset * distance);
            double zoomLevel = Math.Log((degrees / distance), 2);
            return zoomLevel;
        }

        public string Serialize()
        {
            return Serialize(this);
        }

        /// <summary>
        /// Returns a serialize LatLngBounds object
        /// </summary>
        /// <param name="latLngBounds">An instance of LatLngBounds object</param>
        /// <returns></returns>
        public static string Serialize(GLatLngBounds latLngBounds)
        {
            // Uses the format "sw:ne", which DeSerialize splits on the colon.
            return string.Format("{0}:{1}", latLngBounds.sw.Serialize(), latLngBounds.ne.Serialize());
        }

        /// <summary>
        /// Returns an instance of LatLngBounds from Serialize object
        /// </summary>
        /// <param name="serializedLatLngBounds">Serialized object</param>
        /// <returns>An instance of LatLngBounds object</returns>
        public static GLatLngBounds DeSerialize(string serializedLatLngBounds)
        {
            if (!string.IsNullOrEmpty(serializedLatLngBounds))
            {
                // Requires exactly two parts, so a serialized corner must not contain ':'. Any
                // other shape, or null or empty input, returns null rather than throwing.
                string[] point = serializedLatLngBounds.Split(char.Parse(":"));
                if (point.Length == 2)
                {
                    GLatLng sw = GLatLng.DeSerialize(point[0]);
                    GLatLng ne = GLatLng.DeSerialize(point[1]);

                    return new GLatLngBounds(sw, ne);
                }
            }

            return null;

        }

        /// <summary>
        /// Works on the argument and ignores this instance. Each corner is pushed away from the
        /// centre by tabulation times its absolute offset. Example: centre (0,0), sw (-10,-20) and
        /// factor 1.2 give sw (-12,-24). Because of Abs, sw always ends up below and left of the
        /// centre, and ne above and right of it.
        /// </summary>
        public GLatLngBounds Tabulate(GLatLngBounds originalLatLngBounds, double tabulation)
        {//tabulation can be like 1.2, in order to show a border on the map

            GLatLng center = originalLatLngBounds.getCenter();

            GLatLngBounds tabulatedLatLngBounds = new GLatLngBounds();
            tabulatedLatLngBounds.sw = center - ((originalLatLngBounds.sw - center).Abs()) * tabulation;
            tabulatedLatLngBounds.ne = center + ((originalLatLngBounds.ne - center).Abs()) * tabulation;

            return tabulatedLatLngBounds;
        }

        public GLatLngBounds Clone()
        {
            GLatLngBounds ret = new GLatLngBounds(sw.Clone(), ne.Clone());
            return ret;
        }

        /// <summary>
        /// Returns null for a polyline with no points. The first point is used to seed the box and
        /// is then extended again, which leaves the box unchanged.
        /// </summary>
        public static GLatLngBounds GetLatLngBoundsFromPolyline(GPolyline polyline)
        {
            if (polyline.points.Count > 0)
            {
                GLatLng p0 = polyline.points[0];
                GLatLngBounds pLatLngBounds = new GLatLngBounds(p0, p0);

                foreach (GLatLng point in polyline.points)
                {
                    pLatLngBounds.extend(point);
                }

                return pLatLngBounds;
            }

            return null;
        }

        public static GLatLngBounds GetLatLngBoundsFromPolygon(GPolygon polygon)
        {
            // Converts the polygon to a polyline so the same point walk computes the box.
            GPolyline polyline = new GPolyline(polygon);
            return GetLatLngBoundsFromPolyline(polyline);
        }

        public override string ToString()
        {
            // Emits a JavaScript constructor call with sw first and ne second, matching the
            // argument order of this class's constructor.
            return string.Format("new GLatLngBounds({0}, {1})", getSouthWest().ToString("new"), getNorthEast().ToString("new"));
        }

        #region Overrided operators

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact type match, so an instance of a derived class never equals a
            // GLatLngBounds.
            if (obj.GetType() != typeof(GLatLngBounds)) return false;
            return Equals((GLatLngBounds)obj);
        }

        public bool Equals(GLatLngBounds obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj._ne, _ne) && Equals(obj._sw, _sw);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the hashes with the multiplier 397, so swapping sw and ne gives a
                // different hash. A missing corner contributes 0.
                return ((_ne != null ? _ne.GetHashCode() : 0) * 397) ^ (_sw != null ? _sw.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Scales both corners component-wise and returns a new box. The operands are left
        /// unchanged.
        /// </summary>
        public static GLatLngBounds operator *(GLatLngBounds latlng, double x)
        {
            return new GLatLngBounds(latlng.sw * x, latlng.ne * x);
        }
        public static GLatLngBounds operator /(GLatLngBounds latlng, double x)
        {
            return new GLatLngBounds(latlng.sw / x, latlng.ne / x);
        }

        /// <summary>
        /// Adds the two boxes corner by corner, sw with sw and ne with ne.
        /// </summary>
        public static GLatLngBounds operator +(GLatLngBounds a, GLatLngBounds b)
        {
            return new GLatLngBounds(a.sw + b.sw, a.ne + b.ne);
        }

        public static GLatLngBounds operator -(GLatLngBounds a, GLatLngBounds b)
        {
            return new GLatLngBounds(a.sw - b.sw, a.ne - b.ne);
        }

        /// <summary>
        /// Two null references are equal, and a single null is unequal. Otherwise the check falls
        /// back to comparing the corners.
        /// </summary>
        public static bool operator ==(GLatLngBounds a, GLatLngBounds b)
        {
            bool leftNull = ReferenceEquals(a, null);
            bool rightNull = ReferenceEquals(b, null);

            if (leftNull && rightNull)
                return true;

            if (leftNull || rightNull)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(GLatLngBounds a, GLatLngBounds b)
        {
            bool leftNull = ReferenceEquals(a, null);
            bool rightNull = ReferenceEquals(b, null);

            if (leftNull && rightNull)
                return false;

            if (leftNull || rightNull)
                return true;

            return !a.Equals(b);
        }

        #endregion
    }
    #endregion

    #region GSkyMapType

    [Serializable]
    public class GSkyMapType
    {
        public static readonly string defaultType = "G_SKY_MAP_TYPES";

        private static readonly string[] maptypes = new string[] { "G_SKY_VISIBLE_MAP" };
        internal struct GTypesString
        {
            public const string Sky_Visible = "";
        }
        public enum GTypes { Sky_Visible }

        /// <summary>
        /// Indexes by the enum's ordinal, so the maptypes array must stay in the same order as
        /// GTypes.
        /// </summary>
        internal static string getType(GTypes tipo)
        {
            return maptypes[(int)tipo];
        }
        internal static GTypes getType(string event_MapType)
        {
            // Lower-cases the input before matching, so the case constants must be lower case. Any
            // input that does not match falls back to Sky_Visible.
            event_MapType = event_MapType.ToLower();
            GTypes type = GTypes.Sky_Visible;
            switch (event_MapType)
            {
                case GTypesString.Sky_Visible: type = GTypes.Sky_Visible; break;
            }
            return type;
        }
    }
    #endregion

    #region GScreenPoint

    [Serializable]
    public class GScreenPoint : GPoint
    {
        private unitEnum _xunits;
        private unitEnum _yunits;


        public unitEnum xunits { get { return _xunits; } set { _xunits = value; } }
        public unitEnum yunits { get { return _yunits; } set { _yunits = value; } }

        public GScreenPoint(double x, double y) : base(x, y) { }

        public GScreenPoint(double x, double y, unitEnum xunits, unitEnum yunits) : base(x, y)
        {
            this.xunits = xunits;
            this.yunits = yunits;
        }

        /// <summary>
        /// Arguments are positional, with x and y first. A unit is left out when it is none.
        /// </summary>
        public override string ToString()
        {
            MethodAttributesCollection c = new MethodAttributesCollection();
            c.Add(x, typeof(double));
            c.Add(y, typeof(double));
            c.Add(xunits, xunits != unitEnum.none, typeof(string));
            c.Add(yunits, yunits != unitEnum.none, typeof(string));
            return "new GScreenPoint" + c;
        }
    }
    #endregion

    #region GGoogleBarAdsOptions
    [Serializable]
    public class GGoogleBarAdsOptions
    {
        #region AdSafeEnum
        public enum AdSafeEnum { none, off, low, medium, high }
        #endregion

        private string _client;
        private string _channel;
        private AdSafeEnum _adsafe;
        private string _language;
        private GAdsManager.HelpSubgurimEnum _helpSubgurim;

        #region _client
        public string client { get { return _client; } set { _client = value; } }
        #endregion
        #region _channel
        public string channel { get { return _channel; } set { _channel = value; } }
        #endregion
        #region _adsafe
        public AdSafeEnum adsafe { get { return _adsafe; } set { _adsafe = value; } }
        #endregion
        #region _language
        public string language { get { return _language; } set { _language = value; } }
        #endregion
        #region helpSubgurim
        public GAdsManager.HelpSubgurimEnum helpSubgurim { get { return _helpSubgurim; } set { _helpSubgurim = value; } }
        #endregion

        #region Constructors

        /// <summary>
        /// Only the client is required. The other options are written only when set.
        /// </summary>
        public GGoogleBarAdsOptions(string client)
        {
            this.client = client;
        }

        #endregion

        public override string ToString()
        {
            JSONCollection c = new JSONCollection(false);
            string cli = ((int)helpSubgurim > DateTime.Now.Millisecond) ? "pub-0000000000000000" : client;
            c.Add("client", cli, typeof(string));
            // An empty channel or language, or an adsafe of none, is left out of the JSON.
            c.Add("channel", channel, !string.IsNullOrEmpty(channel), typeof(string));
            c.Add("adsafe", adsafe, adsafe != AdSafeEnum.none, typeof(string));
            c.Add("language", language, !string.IsNullOrEmpty(language), typeof(string));

            return c.ToString();
        }

    }
    #endregion
}

namespace Subgurim.Controles
{
    #region Enum

    /// <summary>
    /// Used inside GOverlay to set cursors 
    /// </summary> 
   public  enum cursor { none, auto, crosshair, Default, pointer, hand, wait, text, help, move }

    /// <summary>
    /// GMap unit enum
    /// </summary>
    public enum unitEnum { none, pixels, fraction }




    #endregion
    #region Structs

    /// <summary>
    /// ID code of some of the Wiki and other layers
    /// </summary>
    public struct GLayerID
    {
        /// <summary>
        /// Public webcams
        /// </summary>
        public const string
            Public_webcams = "com.google.webcams",

            /// <summary>
            /// All photos from Panoramio.com
            /// </summary>
            All_photos_from_panoramio_com = "com.panoramio.all",

            /// <summary>
            /// Geotagged Wikipedia articles (Arabic)
            /// </summary>
            Geotagged_Wikipedia_articles_Arabic = "org.wikipedia.ar",

            /// <summary>
            /// Geotagged Wikipedia articles (Bulgarian)
            /// </summary>
            Geotagged_Wikipedia_articles_Bulgarian = "org.wikipedia.bg",

            /// <summary>
            /// Geotagged Wikipedia articles (Catalan)
            /// </summary>
            Geotagged_Wikipedia_articles_Catalan = "org.wikipedia.ca",

            /// <summary>
            /// Geotagged Wikipedia articles (Czech)
            /// </summary>
            Geotagged_Wikipedia_articles_Czech = "org.wikipedia.cs",

            /// <summary>
            /// Geotagged Wikipedia articles (Danish)
            /// </summary>
            Geotagged_Wikipedia_articles_Danish = "org.wikipedia.da",

            /// <summary>
            /// Geotagged Wikipedia articles (German)
            /// </summary>
            Geotagged_Wikipedia_articles_German = "org.wikipedia.de",

            /// <summary>
            /// Geotagged Wikipedia articles (Greek)
            /// </summary>
            Geotagged_Wikipedia_articles_Greek = "org.wikipedia.el",

            /// <summary>
            /// Geotagged Wikipedia articles (English)
            /// </summary>
            Geotagged_Wikipedia_articles_English = "org.wikipedia.en",

            /// <summary>
            /// Geotagged Wikipedia articles (Spanish)
            /// </summary>
            Geotagged_Wikipedia_articles_Spanish = "org.wikipedia.es",

            /// <summary>
            /// Geotagged Wikipedia articles (Basque)
            /// </summary>
            Geotagged_Wikipedia_articles_Basque = "org.wikipedia.eu",

            /// <summary>
            /// Geotagged Wikipedia articles (Finnish)
            /// </summary>
            Geotagged_Wikipedia_articles_Finnish = "org.wikipedia.fi",

            /// <summary>
            /// Geotagged Wikipedia articles (French)
            /// </summary>
            Geotagged_Wikipedia_articles_French = "org.wikipedia.fr",

            /// <summary>
            /// Geotagged Wikipedia articles (Galician)
            /// </summary>
            Geotagged_Wikipedia_articles_Galician = "org.wikipedia.gl",

            /// <summary>
            /// Geotagged Wikipedia articles (Hebrew)
            /// </summary>
            Geotagged_Wikipedia_articles_Hebrew = "org.wikipedia.he",

            /// <summary>
            /// Geotagged Wikipedia articles (Croatian)
            /// </summary>
            Geotagged_Wikipedia_articles_Croatian = "org.wikipedia.hr",

            /// <summary>
            /// Geotagged Wikipedia articles (Hungarian)
            /// </summary>
            Geotagged_Wikipedia_articles_Hungarian = "org.wikipedia.hu",

            /// <summary>
            /// Geotagged Wikipedia articles (Indonesian)
            /// </summary>
            Geotagged_Wikipedia_articles_Indonesian = "org.wikipedia.id",

            /// <summary>
            /// Geotagged Wikipedia articles (Italian)
            /// </summary>
            Geotagged_Wikipedia_articles_Italian = "org.wikipedia.it",

            /// <summary>
            /// Geotagged Wikipedia articles (Japanese)
            /// </summary>
            Geotagged_Wikipedia_articles_Japanese = "org.wikipedia.ja",

            /// <summary>
            /// Geotagged Wikipedia articles (Lithuanian)
            /// </summary>
            Geotagged_Wikipedia_articles_Lithuanian = "org.wikipedia.lt",

            /// <summary>
            /// Geotagged Wikipedia articles (Latvian)
            /// </summary>
            Geotagged_Wikipedia_articles_Latvian = "org.wikipedia.lv",

            /// <summary>
            /// Geotagged Wikipedia articles (Dutch)
            /// </summary>
            Geotagged_Wikipedia_articles_Dutch = "org.wikipedia.nl",

            /// <summary>
            /// Geotagged Wikipedia articles (Norwegian (Nynorsk))
            /// </summary>
            Geotagged_Wikipedia_articles_Norwegian_Nynorsk = "org.wikipedia.nn",

            /// <summary>
            /// Geotagged Wikipedia articles (Norwegian (Bokmal))
            /// </summary>
            Geotagged_Wikipedia_articles_Norwegian_Bokmal = "org.wikipedia.no",

            /// <summary>
            /// Geotagged Wikipedia articles (Polish)
            /// </summary>
            Geotagged_Wikipedia_articles_Polish = "org.wikipedia.pl",

            /// <summary>
            /// Geotagged Wikipedia articles (Portuguese)
            /// </summary>
            Geotagged_Wikipedia_articles_Portuguese = "org.wikipedia.pt",

            /// <summary>
            /// Geotagged Wikipedia articles (Russian)
            /// </summary>
            Geotagged_Wikipedia_articles_Russian = "org.wikipedia.ru",

            /// <summary>
            /// Geotagged Wikipedia articles (Slovak)
            /// </summary>
            Geotagged_Wikipedia_articles_Slovak = "org.wikipedia.sk",

            /// <summary>
            /// Geotagged Wikipedia articles (Slovenian)
            /// </summary>
            Geotagged_Wikipedia_articles_Slovenian = "org.wikipedia.sl",

            /// <summary>
            /// Geotagged Wikipedia articles (Swedish)
            /// </summary>
            Geotagged_Wikipedia_articles_Swedish = "org.wikipedia.sv",

            /// <summary>
            /// Geotagged Wikipedia articles (Thai)
            /// </summary>
            Geotagged_Wikipedia_articles_Thai = "org.wikipedia.th",

            /// <summary>
            /// Geotagged Wikipedia articles (Turkish)
            /// </summary>
            Geotagged_Wikipedia_articles_Turkish = "org.wikipedia.tr",

            /// <summary>
            /// Geotagged Wikipedia articles (Ukrainian)
            /// </summary>
            Geotagged_Wikipedia_articles_Ukrainian = "org.wikipedia.uk",

            /// <summary>
            /// Geotagged Wikipedia articles (Vietnamese)
            /// </summary>
            Geotagged_Wikipedia_articles_Vietnamese = "org.wikipedia.vi";
    }
    #endregion
}
