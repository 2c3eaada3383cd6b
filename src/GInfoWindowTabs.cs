/*
 * Describes a tabbed info window whose tabs are rendered into a JavaScript array variable named
 * after the inherited ID. ToString(source) writes that array declaration first, then the inherited
 * call text with the ID as its parameter, so the array exists before the call uses it.
 * Constructors chain to the parameterless one, which sets who to openInfoWindowTabsHtml, then fill
 * marker or point, tabs, options, opened and sourceEvent.
 */
#region Using directives

using System;
using System.Text;
using System.Collections.Generic;

#endregion

namespace Subgurim.Controles
{
	#region GInfoWindowTabs

	[Serializable]
	public class GInfoWindowTabs : Window
	{
        private List<GInfoWindowTab> _tabs=new List<GInfoWindowTab>();
		public List<GInfoWindowTab> tabs {
			get {return _tabs;}
			set {_tabs=value;}
		}

		public GInfoWindowTabs()
			: base()
		{
            who="openInfoWindowTabsHtml";
        }
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs)
            : this()
		{
			this.gMarker=gMarker;
            this.tabs=tabs;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, GListener.Event sourceEvent)
			: this(gMarker, tabs)
		{
			this.sourceEvent=sourceEvent;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, bool openedOnLoad)
			: this(gMarker, tabs)
		{
			this.opened=openedOnLoad;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, bool openedOnLoad, GListener.Event sourceEvent)
			: this(gMarker, tabs, openedOnLoad)
		{
			this.sourceEvent=sourceEvent;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, GInfoWindowOptions options)
			: this(gMarker, tabs)
		{
			this.options=options;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, GInfoWindowOptions options, GListener.Event sourceEvent)
			: this(gMarker, tabs, options)
		{
			this.sourceEvent=sourceEvent;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, bool openedOnLoad, GInfoWindowOptions options)
			: this(gMarker, tabs, openedOnLoad)
		{
			this.options=options;
		}
        public GInfoWindowTabs(GMarker gMarker, List<GInfoWindowTab> tabs, bool openedOnLoad, GInfoWindowOptions options, GListener.Event sourceEvent)
			: this(gMarker, tabs, openedOnLoad, options)
		{
			this.sourceEvent=sourceEvent;
		}


		/*
		 * without GListener
		 */ 
        public GInfoWindowTabs(GLatLng point, List<GInfoWindowTab> tabs)
            : this()
		{
			this.point=point;
            this.tabs=tabs;
		}
        public GInfoWindowTabs(GLatLng point, List<GInfoWindowTab> tabs, bool openedOnLoad)
			: this(point, tabs)
		{
			this.opened=openedOnLoad;
		}
        public GInfoWindowTabs(GLatLng point, List<GInfoWindowTab> tabs, GInfoWindowOptions options)
			: this(point, tabs)
		{
			this.options=options;
		}
		public GInfoWindowTabs(GLatLng point, List<GInfoWindowTab> tabs, bool openedOnLoad, GInfoWindowOptions options)
			: this(point, tabs, openedOnLoad)
		{
			this.options=options;
		}

		public string ToString(string source){
			return GetTabsArray()+base.ToString(source, GetParam());
		}

        /// <summary>
        /// The parameter is the variable name of the array written by GetTabsArray, not the tab
        /// content itself.
        /// </summary>
        internal string GetParam()
        {
            return ID;
        }
        
		/// <summary>
		/// Writes "var ID = [", then each tab's own text separated by commas, then "];". For three
		/// tabs, i runs 1, 2, 3 against a count of 3, so commas follow only the first two tabs. An
		/// empty list gives "var ID = [];". tabs must not be null, because its Count is read before
		/// the loop.
		/// </summary>
		internal string GetTabsArray() {
			StringBuilder sb=new StringBuilder();
			
			// var gmarkerTabs = [new GInfoWindowTab("normal", "Normal View"), new GInfoWindowTab("shoes", "Motorcycle shoes")];
			sb.AppendFormat("var {0} = [", ID);
			int i=1, count=tabs.Count;
			foreach(GInfoWindowTab tab in tabs){
				sb.Append(tab.ToString());
				if(i++<count){
					sb.Append(",");
				}
			}
			sb.Append("];");

			return sb.ToString();
		}

	}
	#endregion

}
