using System;
using System.Text;
using Subgurim.Web;

namespace Subgurim.Controles
{
	[Serializable]
	public class GTileLayer
	{
		#region Variables
		private string _ID = string.Empty;
		private GCopyrightCollection _copyrights = new GCopyrightCollection();
		private int _minResolution;
		private int _maxResolution;
		private GTileLayerOptions _options = new GTileLayerOptions();
		private string _tileUrlFunction;
		#endregion

		#region Properties
		public string ID {
			get {
				if (string.IsNullOrEmpty(_ID))
					_ID = "GTileLayer_" + GMapHelper.GUniqueID;
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		public GCopyrightCollection copyrights {
			get {
				return _copyrights;
			}
			set {
				_copyrights = value;
			}
		}

		public int minResolution {
			get {
				return _minResolution;
			}
			set {
				_minResolution = value;
			}
		}

		public int maxResolution {
			get {
				return _maxResolution;
			}
			set {
				_maxResolution = value;
			}
		}

		public GTileLayerOptions options {
			get {
				return _options;
			}
			set {
				_options = value;
			}
		}

		public string tileUrlFunction {
			get {
				return _tileUrlFunction;
			}
			set {
				_tileUrlFunction = value;
			}
		}
		#endregion

		#region Constructors

		public GTileLayer(GCopyrightCollection copyrights, int minResolution, int maxResolution)
			: this(copyrights, minResolution, maxResolution, new GTileLayerOptions())
		{			
		}

		public GTileLayer(GCopyrightCollection copyrights, int minResolution, int maxResolution, GTileLayerOptions options)
		{
			this.copyrights = copyrights;
			this.minResolution = minResolution;
			this.maxResolution = maxResolution;
			this.options = options;
		}
		#endregion

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(copyrights);
			sb.AppendFormat("var {0} = {1};", ID, ToString("new"));
			// Without a custom function, the options' URL template becomes a string-concatenating
			// function, so tileUrlTemplate must not be null here; for example t/{Z}/{X}/{Y}.png
			// becomes return 't/'+b+'/'+a.x+'/'+a.y+'.png'. The doubled braces in the format are
			// literal braces.
			if (string.IsNullOrEmpty(tileUrlFunction))
				sb.AppendFormat("{0}.getTileUrl = function (a,b) {{return '{1}';}} ;", ID, options.tileUrlTemplate.Replace("{X}", "'+a.x+'").Replace("{Y}", "'+a.y+'").Replace("{Z}", "'+b+'"));
			else
				sb.AppendFormat("{0}.getTileUrl = {1};", ID, tileUrlFunction);
			return sb.ToString();
		}
		
		public string ToString(string parameter)
		{
			switch (parameter)
			{
				case "new":
					// options follows maxResolution with no comma, so its text must start with its
					// own separator; any parameter other than "new" yields an empty string.
					return string.Format("new GTileLayer({0},{1},{2}{3})", copyrights.ID, minResolution, maxResolution, options);
				default:
					return string.Empty;					
			}
		}

	}
}
