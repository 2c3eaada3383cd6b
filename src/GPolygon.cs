/*
 * Models a filled polygon overlay and turns it into map script. Points come from a list, from a
 * polyline, or from createPolygon, which computes a regular polygon around a centre. Colours pass
 * through GMapHelper in both string and Color form, and opacities are clamped into 0..1.
 * ToString(source) declares a point array and the polygon under lazily generated IDs, then adds
 * the polygon to the map variable named by source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Subgurim.Helpers;
using System.Drawing;
using Subgurim.Web;

namespace Subgurim.Controles
{
	[Serializable]
	public class GPolygon
	{
		#region Variables
		private string _fillcolor = "#0000FF";
		private double _fillopacity = 1;
		private string _ID = string.Empty;
		private List<GLatLng> _points = new List<GLatLng>();
		private string _polygonID = string.Empty;
		private string _strokecolor = "#0000FF";
		private double _strokeopacity = 1;
		private int _strokeweight = 2;
		private bool _clickable = true;
		#endregion

		#region Properties
		/// <summary>
		/// Generated on first read and then kept, so every later script refers to the same array
		/// name; PolygonID works the same way for the polygon variable.
		/// </summary>
		public string ID {
			get {
				if (string.IsNullOrEmpty(_ID))
					_ID = "polygonPoints_" + GMapHelper.GUniqueID;
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		public string PolygonID {
			get {
				if (string.IsNullOrEmpty(_polygonID))
					_polygonID = "polygonID_" + GMapHelper.GUniqueID;
				return _polygonID;
			}
			set {
				_polygonID = value;
			}
		}

		/// <summary>
		/// The list is stored by reference, so Add, close and createPolygon also change the
		/// caller's list.
		/// </summary>
		public List<GLatLng> points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}

		public int strokeWeight {
			get {
				return _strokeweight;
			}
			set {
				_strokeweight = value;
			}
		}

		public double strokeOpacity {
			get {
				return _strokeopacity;
			}
			set {
				// Example: 1.5 is stored as 1 and -0.2 as 0; fillOpacity clamps the same way.
				if (value > 1)
					_strokeopacity = 1;

				else if (value < 0)
					_strokeopacity = 0;

				else
					_strokeopacity = value;
			}
		}

		public string strokeColor {
			get {
				return _strokecolor;
			}
			set {
				_strokecolor = GMapHelper.SetColor(value);
			}
		}

		/// <summary>
		/// Reads and writes the same stored string as strokeColor, so the setter also passes
		/// through SetColor.
		/// </summary>
		public Color strokeColorNet {
			get {
				return GMapHelper.GetColorFromString(strokeColor);
			}
			set {
				strokeColor = GMapHelper.GetStringFromColor(value);
			}
		}

		public double fillOpacity {
			get {
				return _fillopacity;
			}
			set {
				if (value > 1)
					_fillopacity = 1;

				else if (value < 0)
					_fillopacity = 0;

				else
					_fillopacity = value;
			}
		}

		public string fillColor {
			get {
				return _fillcolor;
			}
			set {
				_fillcolor = GMapHelper.SetColor(value);
			}
		}

		public Color fillColorNet {
			get {
				return GMapHelper.GetColorFromString(fillColor);
			}
			set {
				fillColor = GMapHelper.GetStringFromColor(value);
			}
		}

		public bool clickable {
			get {
				return _clickable;
			}
			set {
				_clickable = value;
			}
		}
		#endregion

		#region Constructors
		public GPolygon()
		{			
		}

		public GPolygon(List<GLatLng> points)
		{ 
			this.points = points;
		}

		public GPolygon(GPolyline polilyne)
		{ 
			addFromPolyline(polilyne, true);
		}

		public GPolygon(List<GLatLng> points, string strokeColor)
			: this(points)
		{ 
			this.strokeColor = strokeColor;
		}

		public GPolygon(List<GLatLng> points, Color strokeColor)
			: this(points)
		{
			strokeColorNet = strokeColor;
		}

		public GPolygon(List<GLatLng> points, string strokeColor, string fillColor)
			: this(points, strokeColor)
		{ 
			this.fillColor = fillColor;
		}

		public GPolygon(List<GLatLng> points, Color strokeColor, Color fillColor)
			: this(points, strokeColor)
		{ 
			fillColorNet = fillColor;
		}
		
		public GPolygon(List<GLatLng> points, string strokeColor, int strokeWeight) 
			: this(points, strokeColor)
		{ 
			this.strokeWeight = strokeWeight;
		}

		public GPolygon(List<GLatLng> points, Color strokeColor, int strokeWeight)
			: this(points, strokeColor)
		{ 
			this.strokeWeight = strokeWeight;
		}

		public GPolygon(List<GLatLng> points, string strokeColor, int strokeWeight, double strokeOpacity)
			: this(points, strokeColor, strokeWeight)
		{ 
			this.strokeOpacity = strokeOpacity;
		}

		public GPolygon(List<GLatLng> points, Color strokeColor, int strokeWeight, double strokeOpacity)
			: this(points, strokeColor, strokeWeight)
		{
			this.strokeOpacity = strokeOpacity;
		}

		/// <summary>
		/// GPolygon(pts, "#f00", 3) picks the strokeWeight overload because an int argument matches
		/// int exactly; passing 3.0 picks this fill overload.
		/// </summary>
		public GPolygon(List<GLatLng> points, string fillColor, double fillOpacity)
			: this(points)
		{
			this.fillColor = fillColor;
			this.fillOpacity = fillOpacity;
		}

		public GPolygon(List<GLatLng> points, Color fillColor, double fillOpacity)
			: this(points)
		{
			fillColorNet = fillColor;
			this.fillOpacity = fillOpacity;
		}

		public GPolygon(List<GLatLng> points, string strokeColor, int strokeWeight, double strokeOpacity, string fillColor, double fillOpacity)
			: this(points, strokeColor, strokeWeight, strokeOpacity)
		{
			this.fillColor = fillColor;
			this.fillOpacity = fillOpacity;
		}

		public GPolygon(List<GLatLng> points, Color strokeColor, int strokeWeight, double strokeOpacity, Color fillColor, double fillOpacity)
			: this(points, strokeColor, strokeWeight, strokeOpacity)
		{
			fillColorNet = fillColor;
			this.fillOpacity = fillOpacity;
		}

		#endregion

		#region Functions

		public void Add(GLatLng point)
		{
			points.Add(point);
		}

		/// <summary>
		/// Appends the first point again unless the last point already compares equal to it; an
		/// empty list is left alone.
		/// </summary>
		public void close()
		{
			if (points.Count > 0)
				if (points[0] != points[points.Count - 1])
					points.Add(points[0]);
		}

		public void createPolygon(GLatLng center, int sides, double radius, double inclination)
		{
			// Angle steps are in degrees and converted to radians below, while inclination is
			// added already in radians.
			double sidesAngle = 360D / sides;
			// Runs sides+1 times so the last point lands back at the starting angle and closes the
			// ring; sides=4 gives 0, 90, 180, 270 and 360 degrees before inclination.
			for (int i = 0; i < sides + 1; i++)
			{
				double angle = sidesAngle * i * Math.PI / 180.00 + inclination;
				// Cosine goes to latitude and sine to longitude, so angle 0 puts a point radius
				// degrees north of the centre.
				double pointLat = center.lat + radius * Math.Cos(angle);
				double pointLng = center.lng + radius * Math.Sin(angle);
				points.Add(new GLatLng(pointLat, pointLng));
			}
		}

		public void createPolygon(GLatLng center, int sides, double radius)
		{
			// The default tilt is half a step: for sides=4 it is PI/4, which places points at 45,
			// 135, 225 and 315 degrees, a square with edges parallel to the axes.
			createPolygon(center, sides, radius, Math.PI / sides);
		}

		public void addFromPolyline(GPolyline polilyne, bool setPolylineStyles)
		{
			// Appends to any points already present; the style copy goes through the setters, so
			// clamping and SetColor apply.
			points.AddRange(polilyne.points);
			if (setPolylineStyles)
			{
				strokeColor = polilyne.color;
				strokeOpacity = polilyne.opacity;
				strokeWeight = polilyne.weight;
			}
		}
		#endregion

		#region Methods


		public string ToString(string source) //GPolygon
		{
			StringBuilder resultado = new StringBuilder();
			// With no points nothing is emitted and an empty string is returned.
			if (points.Count > 0)
			{
				resultado.AppendFormat("var {0} = [];", ID);
				foreach (GLatLng latlng in points)
					resultado.AppendFormat(GMapHelper.UsCulture, "{0}.push({1});", ID, latlng.ToString("new"));

				AdvancedCollection ac = new AdvancedCollection();
				// The leading comma lets these arguments follow the point array name directly
				// inside the constructor call.
				ac.StartOfCollection = ",";
				ac.NameValuesSeparator = ",";
				ac.Add(string.Format("\"{0}\"", strokeColor));
				ac.Add(strokeWeight.ToString());
				ac.Add(Convert.ToString(strokeOpacity, GMapHelper.UsCulture));
				ac.Add(string.Format("\"{0}\"", fillColor));
				ac.Add(Convert.ToString(fillOpacity, GMapHelper.UsCulture));

				JSONCollection jc = new JSONCollection();
				// clickable is written only when it is false.
				jc.Add("clickable", clickable, !clickable);

				resultado.AppendFormat("var {0} = new GPolygon({1}{2}{3});", PolygonID, ID, ac, jc);
				resultado.AppendFormat("{0}.id = '{0}';", PolygonID);
				resultado.AppendFormat("{0}.gtype = 'polygon';", PolygonID);
				resultado.AppendFormat("{0}.addOverlay({1});", source, PolygonID);
				return resultado.ToString();
			}
			return string.Empty;
		}
		#endregion
	}
}
