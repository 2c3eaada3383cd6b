/*
 * Models a box by its south-west and north-east corners and supplies box arithmetic. It covers
 * containment and overlap tests, growing the box point by point, centre and span, a zoom level
 * that fits a viewport, and a "sw:ne" text form. The tests work in plain degrees with inclusive
 * edges and no wrap across ±180. A box whose corners are both (0,0) counts as null, so extend
 * replaces it with the first point rather than stretching from the origin.
 */
using System;

namespace Subgurim.Controles
{
    [Serializable]
    public class GLatLngBounds
    {
        private GLatLng _ne;
        private GLatLng _sw;


        public GLatLng sw { get { return _sw; } set { _sw = value; } }
        public GLatLng ne { get { return _ne; } set { _ne = value; } }


        /// <summary>
        /// Both corners start at (0,0), which isNull reports as null, so the first extend takes the
        /// given point as the whole box.
        /// </summary>
        public GLatLngBounds()
        {
            sw = new GLatLng();
            ne = new GLatLng();
        }

        /// <summary>
        /// The corners are copied, so later in-place changes made by extend do not reach the
        /// caller's points. The optionalStringValue is carried over. A null argument throws
        /// NullReferenceException here.
        /// </summary>
        public GLatLngBounds(GLatLng sw, GLatLng ne)
        {
            this.sw = new GLatLng(sw.lat, sw.lng);
            this.sw.optionalStringValue = sw.optionalStringValue;
            this.ne = new GLatLng(ne.lat, ne.lng);
            this.ne.optionalStringValue = ne.optionalStringValue;
        }

        public bool equals(GLatLngBounds latlngbounds)
        {
            // GLatLng's == compares lat and lng only, so optionalStringValue plays no part.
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
            // Both corners must lie inside with inclusive edges, so a box equal to this one is
            // contained.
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
        /// Computed as ne minus sw. For example, sw (10,20) and ne (30,50) give (20,30). With no
        /// wrap, a box whose sw.lng is greater than ne.lng gives a negative longitude span.
        /// </summary>
        public GLatLng toSpan()
        {
            return new GLatLng(ne.lat - sw.lat, ne.lng - sw.lng);
        }

        public bool isFullLat()
        {
            // Exact equality is required, so a latitude of 89.999 does not count as full.
            return ne.lat == 90 && sw.lat == -90;
        }

        public bool isFullLng()
        {
            return ne.lng == 180 && sw.lng == -180;
        }

        public bool isEmpty()
        {
            // True only for a single-point box. Equal latitudes with different longitudes are not
            // empty.
            return sw == null || ne == null || sw == ne;
        }

        public bool isNull()
        {
            // Both corners at (0,0) is the state the default constructor leaves.
            return sw == null || ne == null || (sw == new GLatLng(0, 0) && ne == new GLatLng(0,0));
        }

        public GLatLng getCenter()
        {
            // For example, sw (10,20) and ne (30,50) give a span of (20,30); half of that is
            // (10,15), and adding it to sw gives (20,35).
            return sw + toSpan() / 2;
        }

        public void extend(GLatLng latlng)
        {
            // Once both corners are copies of the point, the two steps below find the point
            // already inside and change nothing.
            if (isNull())
            {
                this.sw = latlng.Clone();
                this.ne = latlng.Clone();
            }

            extendLatitude(latlng);
            extendLongitude(latlng);
        }

        private void extendLatitude(GLatLng latlng)
        {
            // A point above ne raises ne, and any other point lowers sw. For example, with sw.lat
            // 0 and ne.lat 10, a point at 15 makes ne.lat 15, and a point at -5 makes sw.lat -5.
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

        public bool contains(GLatLng latlng)
        {
            return containsLatitude(latlng) && containsLongitude(latlng);
        }

        private bool containsLongitude(GLatLng latlng)
        {
            // Plain degrees, with both edges included.
            return latlng.lng <= ne.lng && latlng.lng >= sw.lng;
        }

        private bool containsLatitude(GLatLng latlng)
        {
            return latlng.lat <= ne.lat && latlng.lat >= sw.lat;
        }

        /// <summary>
        /// Picks the zoom at which the box fits a viewport of width by height pixels. Latitude span
        /// is scaled by height and longitude span by width, each against the 256 pixel tile size.
        /// Example: a lat span of 45 in height 256 gives 45, and a lng span of 90 in width 512
        /// gives 45. The helper pads each to 49.5, so latZoom = log2(180/49.5) ≈ 1.86 and lngZoom =
        /// log2(360/49.5) ≈ 2.86. The smaller is floored, giving 1.
        /// </summary>
        internal int getBoundsZoomLevel(double width, double height)
        {
            double latDistance = (getNorthEast().lat - getSouthWest().lat) * 256 / height;
            double lngDistance = (getNorthEast().lng - getSouthWest().lng) * 256 / width;

            double latZoom = getBoundsZoomLevelAux(latDistance, 0.1, 180);
            double lngZoom = getBoundsZoomLevelAux(lngDistance, 0.1, 360);
            // The smaller zoom wins so that both spans fit. A zero span makes that axis infinite,
            // so the other axis decides.
            return (int)Math.Floor(Math.Min(latZoom, lngZoom));
        }

        private static double getBoundsZoomLevelAux(double distance, double offset, double degrees)
        {
            distance = Math.Abs(distance);
            // The distance is padded by the offset fraction; 0.1 enlarges it by 10% before the log
            // is taken.
            distance += (offset * distance);
            return Math.Log(degrees / distance, 2);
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
            // Gives "lat;lng:lat;lng", for example "10;20:30;50".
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
                // The corners contain ';' but no ':', so valid text splits into exactly two parts.
                // Any other count returns null.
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
        /// Grows the original box symmetrically about its centre. For example, sw (10,20) and ne
        /// (30,50) have centre (20,35). With a tabulation of 1.2, the offsets (10,15) become
        /// (12,18), giving sw (8,17) and ne (32,53). Abs keeps sw below and ne above the centre
        /// even when the corners are reversed.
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
            return new GLatLngBounds(sw.Clone(), ne.Clone());
        }

        public static GLatLngBounds GetLatLngBoundsFromPolyline(GPolyline polyline)
        {
            // An empty polyline gives null. Seeding from the first point means the loop grows from
            // that point rather than from (0,0).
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
            GPolyline polyline = new GPolyline(polygon);
            return GetLatLngBoundsFromPolyline(polyline);
        }

        public override string ToString()
        {
            // The "new" format writes a corner's optionalStringValue in place of its numbers when
            // one is set.
            return string.Format("new GLatLngBounds({0}, {1})", getSouthWest().ToString("new"), getNorthEast().ToString("new"));
        }

        #region Overridden operators

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(GLatLngBounds)) return false;
            return Equals((GLatLngBounds)obj);
        }

        public bool Equals(GLatLngBounds obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The static object.Equals handles null corners first, so two boxes with null corners
            // are equal.
            return Equals(obj._ne, _ne) && Equals(obj._sw, _sw);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the corner hashes the same way Equals compares the corners, with 0 for
                // a null corner.
                return ((_ne != null ? _ne.GetHashCode() : 0) * 397) ^ (_sw != null ? _sw.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Scales both corners component-wise. The result is built through the copying constructor,
        /// so the operands are left unchanged.
        /// </summary>
        public static GLatLngBounds operator *(GLatLngBounds latlng, double x)
        {
            return new GLatLngBounds(latlng.sw * x, latlng.ne * x);
        }
        public static GLatLngBounds operator /(GLatLngBounds latlng, double x)
        {
            return new GLatLngBounds(latlng.sw / x, latlng.ne / x);
        }

        public static GLatLngBounds operator +(GLatLngBounds a, GLatLngBounds b)
        {
            return new GLatLngBounds(a.sw + b.sw, a.ne + b.ne);
        }

        public static GLatLngBounds operator -(GLatLngBounds a, GLatLngBounds b)
        {
            return new GLatLngBounds(a.sw - b.sw, a.ne - b.ne);
        }

        /// <summary>
        /// Two nulls are equal, and null never equals a box. Otherwise the result is Equals' corner
        /// comparison.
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
}
