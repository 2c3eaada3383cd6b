/*
 * Extends the marker options with a label's text, CSS class and pixel offset. Some constructors
 * take label values and chain to the parameterless form. Others take icon, clickable and title,
 * pass them to the base and assign them again. ToString starts from the base property collection
 * and appends the label entries, giving an options object like the one in the example above it.
 */
#region Using directives

using System;
using System.Text;

using Subgurim.Helpers;

#endregion

namespace Subgurim.Controles
{
	
	#region LabeledMarkerOptions
	[Serializable]
	public class LabeledMarkerOptions : GMarkerOptions
	{

		private string _labelText;
        private string _labelClass;
		private GSize _labelOffset;
		
		public string labelText {
			get {return _labelText;}
			set {_labelText=value;}
		}

        public string labelClass
        {
			get {return _labelClass;}
			set {_labelClass=value;}
		}

		public GSize labelOffset {
			get {return _labelOffset;}
			set {_labelOffset=value;}
		}
		
		
		#region creator
		public LabeledMarkerOptions()
			: base()
		{
		}
		
		public LabeledMarkerOptions(string labelText)
			: this()
		{
			this.labelText=labelText;
		}
		public LabeledMarkerOptions(string labelText, string labelClass)
			: this(labelText)
		{
			this.labelClass=labelClass;
		}
		public LabeledMarkerOptions(string labelText, string labelClass, GSize labelOffset)
			: this(labelText, labelClass)
		{
			this.labelOffset=labelOffset;
		}

		public LabeledMarkerOptions(GIcon icon)
			: base(icon)
		{
			this.icon=icon;
		}
		public LabeledMarkerOptions(GIcon icon, bool clickable)
			: base(icon, clickable)
		{
			this.icon=icon;
			this.clickable=clickable;
		}
		public LabeledMarkerOptions(GIcon icon, string title)
			: base(icon, title)
		{
			this.icon=icon;
			this.title=title;
		}
		public LabeledMarkerOptions(GIcon icon, bool clickable, string title)
			: base(icon, clickable, title)
		{
			this.icon=icon;
			this.clickable=clickable;
			this.title=title;
		}
		#endregion
		


		/*
		 * 
		 * var markerOptions = {
		 * 		clickable: false,
		 * 		labelText: "Custom text", 
		 * 		labelClass: "myCssClass",
		 * 		labelOffset: new GSize(10, -10),
		 * 		icon: myIcon, 
		 * 		title: "Marker"
		 * 	};
		 * 	
		 * 	var marker = new LabeledMarker(new GLatLng(37.4419, -122.1419), markerOptions);
		 * 	map.addOverlay(marker);
		 */ 
		public override string ToString(ref StringBuilder sbIcono) {
			// sbIcono is handed to the inherited GetProperties, which supplies the base marker
			// entries this method then extends.
			JSONCollection col=GetProperties(sbIcono);
			
			// Null or empty text and class are left out entirely rather than written as empty
			// strings.
			col.Add("labelText", labelText, !string.IsNullOrEmpty(labelText), typeof(string));
            col.Add("labelClass", labelClass, !string.IsNullOrEmpty(labelClass), typeof(string));

			if(labelOffset!=null){
				// Uses the "new" form of GSize's ToString, matching the new GSize(...) entry in
				// the example, and only when an offset was set.
				col.Add("labelOffset", labelOffset.ToString("new"));
			}

			return col.ToString();
		}


	}
	#endregion
}
