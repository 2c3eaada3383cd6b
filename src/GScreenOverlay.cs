/*
 * Describes an image placed at screen positions rather than map coordinates and renders the script
 * that creates it, tags it with its id and adds it to the map variable named by source. Position,
 * anchor and size default to zero.
 */
using Subgurim.Web;
using System;
using Subgurim.Helpers;
using System.Text;

namespace Subgurim.Controles
{
	[Serializable]
	public class GScreenOverlay
	{
		private string _image = string.Empty;
		private GScreenPoint _position = new GScreenPoint(0,0);
		private GScreenPoint _anchor = new GScreenPoint(0,0);
		private GScreenSize _size = new GScreenSize(0, 0);
		private string _ID;

		/// <summary>
		/// Generated on first read and then kept, so the variable name stays stable.
		/// </summary>
		public string ID {
			get {
				if (string.IsNullOrEmpty(_ID))
					_ID = "GScreenOverlay_" + GMapHelper.GUniqueID;
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		public string image {
			get {
				return _image;
			}
			set {
				_image = value;
			}
		}

		public GScreenPoint position {
			get {
				return _position;
			}
			set {
				_position = value;
			}
		}

		public GScreenPoint anchor {
			get {
				return _anchor;
			}
			set {
				_anchor = value;
			}
		}

		public GScreenSize size {
			get {
				return _size;
			}
			set {
				_size = value;
			}
		}

		public GScreenOverlay(string image, GScreenPoint position, GScreenPoint anchor, GScreenSize size)
		{
			this.image = image;
			this.position = position;
			this.anchor = anchor;
			this.size = size;
		}

		public string ToString(string source)
		{
			MethodAttributesCollection mac = new MethodAttributesCollection();
			mac.Add(image, typeof(string));
			mac.Add(position);
			mac.Add(anchor);
			mac.Add(size);
			StringBuilder sb = new StringBuilder();
			// The argument list is placed straight after the constructor name, so its text must
			// supply the parentheses.
			sb.AppendFormat("var {0} = new GScreenOverlay{1};", ID, mac);
			sb.AppendFormat("{0}.id = '{0}';", ID);
			sb.AppendFormat("{0}.addOverlay({1});", source, ID);
			return sb.ToString();
		}
	}
}
