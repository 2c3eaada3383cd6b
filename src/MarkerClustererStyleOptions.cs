/*
 * Holds the look of one marker-cluster icon and renders it as an object literal that keeps only
 * usable values. The default constructor leaves every number at zero and url null.
 */
using System;
using Subgurim.Helpers;
using System.Drawing;
using Subgurim.Web;

namespace Subgurim.Controles
{
	[Serializable]
	public class MarkerClustererStyleOptions
	{
		private int _height;
		private int _width;
		private int _anchorX;
		private int _anchorY;
		private Color _textColor;
		private int _textSize;
		private string _url;

		public int height {
			get {
				return _height;
			}
			set {
				_height = value;
			}
		}

		public int width {
			get {
				return _width;
			}
			set {
				_width = value;
			}
		}

		public int anchor_x {
			get {
				return _anchorX;
			}
			set {
				_anchorX = value;
			}
		}

		public int anchor_y {
			get {
				return _anchorY;
			}
			set {
				_anchorY = value;
			}
		}

		public Color textColor {
			get {
				return _textColor;
			}
			set {
				_textColor = value;
			}
		}

		public int textSize {
			get {
				return _textSize;
			}
			set {
				_textSize = value;
			}
		}

		public string url {
			get {
				return _url;
			}
			set {
				_url = value;
			}
		}

		public MarkerClustererStyleOptions()
		{
		}

		/// <summary>
		/// Note that height comes before width in the argument order.
		/// </summary>
		public MarkerClustererStyleOptions(string url, int height, int width, int anchor_x, int anchor_y)
			: this()
		{ 
			this.url = url;
			this.height = height;
			this.width = width;
			this.anchor_x = anchor_x;
			this.anchor_y = anchor_y;
		}

		public MarkerClustererStyleOptions(string url, int height, int width, int anchor_x, int anchor_y, Color textColor)
			: this(url, height, width, anchor_x, anchor_y)
		{
			this.textColor = textColor;
		}

		public override string ToString()
		{
			JSONCollection jc = new JSONCollection(false);
			jc.Add("url", url, !string.IsNullOrEmpty(url), typeof(string));
			// Zero or negative height, width and textSize are left out, and zero is their default.
			jc.Add("height", height, height > 0, typeof(int));
			jc.Add("width", width, width > 0, typeof(int));
			// Anchors default to 0, so [0, 0] is emitted unless an anchor was set negative; for
			// example, anchors 10 and 12 give opt_anchor as [10, 12].
			jc.Add("opt_anchor", string.Format("[{0}, {1}]", anchor_x, anchor_y), anchor_x >= 0 && anchor_y >= 0);
			// A default Color equals Color.Empty, so the text colour is left out until one is
			// assigned.
			jc.Add("opt_textColor", GMapHelper.GetStringFromColor(textColor), textColor != Color.Empty, typeof(string));
			jc.Add("opt_textSize", textSize, textSize > 0);
			return jc.ToString();
		}


	}
}
