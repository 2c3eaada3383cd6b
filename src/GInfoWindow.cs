/*
 * Describes an HTML info window opened on a marker or at a point, built from HTML text and an
 * optional JavaScript expression. Every constructor chains to the parameterless one, which sets
 * the inherited who field to openInfoWindowHtml. The other constructors fill the inherited marker
 * or point, options, opened and sourceEvent members. ToString(source) hands GetParam's text to the
 * inherited ToString(source, param).
 */
#region Using directives

using System;
using Subgurim.Helpers;
using Subgurim.Web;

#endregion

namespace Subgurim.Controles
{
	#region GInfoWindow

	[Serializable]
	public class GInfoWindow : Window
	{
		#region properties
		private string _html=string.Empty;
		public string html {
			get {return _html;}
			set {_html=value;}
		}

		private string _javascript=string.Empty;
		public string javascript {
			get {return _javascript;}
			set {_javascript=value;}
		}
		#endregion
		#region constructor
		public GInfoWindow()
			: base()
		{
            // Set here so every overload picks it up through the this() chain.
            who="openInfoWindowHtml";
        }
		public GInfoWindow(GMarker gMarker, string html)
			: this()
		{
			this.gMarker=gMarker;
			this.html=html;
		}
		public GInfoWindow(GMarker gMarker, string html, GListener.Event sourceEvent)
			: this(gMarker, html)
		{
			this.sourceEvent=sourceEvent;
		}
		public GInfoWindow(GMarker gMarker, string html, bool openedOnLoad)
			: this(gMarker, html)
		{
			this.opened=openedOnLoad;
		}
		public GInfoWindow(GMarker gMarker, string html, bool openedOnLoad, GListener.Event sourceEvent)
			: this(gMarker, html, openedOnLoad)
		{
			this.sourceEvent=sourceEvent;
		}
		public GInfoWindow(GMarker gMarker, string html, GInfoWindowOptions options)
			: this(gMarker, html)
		{
			this.options=options;
		}
		public GInfoWindow(GMarker gMarker, string html, GInfoWindowOptions options, GListener.Event sourceEvent)
			: this(gMarker, html, options)
		{
			this.sourceEvent=sourceEvent;
		}
		public GInfoWindow(GMarker gMarker, string html, bool openedOnLoad, GInfoWindowOptions options)
			: this(gMarker, html, openedOnLoad)
		{
			this.options=options;
		}
		public GInfoWindow(GMarker gMarker, string html, bool openedOnLoad, GInfoWindowOptions options, GListener.Event sourceEvent)
			: this(gMarker, html, openedOnLoad, options)
		{
			this.sourceEvent=sourceEvent;
		}


		/*
		 * without GListener
		 */ 
		public GInfoWindow(GLatLng point, string html)
			: this()
		{
			this.point=point;
			this.html=html;
		}
		public GInfoWindow(GLatLng point, string html, GInfoWindowOptions options)
			: this(point, html)
		{
			this.options=options;
		}
		public GInfoWindow(GLatLng point, string html, bool openedOnLoad)
			: this(point, html)
		{
			this.opened=openedOnLoad;
		}
		/// <summary>
		/// Chains to the two-argument point form, then sets both options and opened itself.
		/// </summary>
		public GInfoWindow(GLatLng point, string html, bool openedOnLoad, GInfoWindowOptions options)
			: this(point, html)
		{
			this.options=options;
			this.opened=openedOnLoad;
		}
		#endregion
		
		public string ToString(string source) {
			return ToString(source, GetParam());
		}

		/// <summary>
		/// Returns empty when both prepared values are empty. Otherwise the prepared HTML is
		/// wrapped in single quotes, and the prepared script, if any, is appended after a plus so
		/// the browser joins them. If preparation leaves html "Hi" and javascript "extra()"
		/// unchanged, the result is 'Hi'+extra(). The script is not quoted, so it has to be a
		/// JavaScript expression.
		/// </summary>
		public string GetParam() {
			if(string.IsNullOrEmpty(GMapHelper.PrepareJavascript(html, false)) && string.IsNullOrEmpty(GMapHelper.PrepareJavascript(javascript, false))){
				return string.Empty;
			}
			string res="'" + GMapHelper.PrepareJavascript(html, false) + "'";
			
			if(!string.IsNullOrEmpty(GMapHelper.PrepareJavascript(javascript, false))){
				res+="+" + GMapHelper.PrepareJavascript(javascript, false);
			}
			return res;
		}
	}
	#endregion

}
