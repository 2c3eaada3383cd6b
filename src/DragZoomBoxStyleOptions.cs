/*
 * Holds the style of a drag-zoom box and renders it as an object literal that carries only the
 * values that were set. fillColor is kept as a string and converted to and from Color on each
 * access.
 */
using System;
using Subgurim.Helpers;
using System.Drawing;
using Subgurim.Web;

namespace Subgurim.Controles
{
	[Serializable]
	public class DragZoomBoxStyleOptions
	{
		/// <summary>
		/// -1 marks opacity as unset, so ToString leaves it out; the setter clamps into 0..1, so
		/// once any value is assigned opacity is always written.
		/// </summary>
		private double _opacity = -1;
		private string _fillColor;
		private string _border = string.Empty;

		public double opacity {
			get {
				return _opacity;
			}
			set {
				_opacity = value < 0 ? 0 : value > 1 ? 1 : value;
			}
		}

		public Color fillColor {
			get {
				return GMapHelper.GetColorFromString(_fillColor);
			}
			set {
				_fillColor = GMapHelper.GetStringFromColor(value);
			}
		}

		public string border {
			get {
				return _border;
			}
			set {
				_border = value;
			}
		}

		public override string ToString()
		{
			JSONCollection jc = new JSONCollection(false);
			jc.Add("opacity", opacity, opacity != -1, typeof(double));
			jc.Add("fillColor", _fillColor, !string.IsNullOrEmpty(_fillColor), typeof(string));
			jc.Add("border", border, !string.IsNullOrEmpty(border), typeof(string));
			return jc.ToString();
		}
	}
}
