/*
 * Collects markers, info windows and tabbed info windows in groups keyed by a minimum and maximum
 * zoom level, then writes the script that hands them to a GMarkerManager on the map variable named
 * by source. ToString builds the manager, then for each non-empty group writes the objects' own
 * script followed by an addMarkers call, and ends with refresh. Icon script from every marker is
 * gathered in one shared builder and placed in front of everything else. All Add calls must come
 * before ToString, since the output reads the containers as they stand at that moment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Subgurim.Web;

namespace Subgurim.Controles
{
	[Serializable]
	public class MarkerManager
	{
		#region Variables
		/// <summary>
		/// Never assigned, so it stays 0; together with maxLevel it bounds the zoom range kept by
		/// each Add.
		/// </summary>
		private readonly int minLevel;
		private readonly int maxLevel = 17;
		/// <summary>
		/// Each key is a two-element array, minimum zoom then maximum zoom, where a maximum of -1
		/// means none.
		/// </summary>
		private Dictionary<int[], List<GMarker>> _container = new Dictionary<int[], List<GMarker>>();
		private Dictionary<int[], List<GInfoWindow>> _containerInfoWindow = new Dictionary<int[], List<GInfoWindow>>();
		private Dictionary<int[], List<GInfoWindowTabs>> _containerInfoWindowTabs = new Dictionary<int[], List<GInfoWindowTabs>>();
		private string _ID = string.Empty;
		private MarkerManagerOptions _options = new MarkerManagerOptions();
		#endregion

		#region Properties

		public string ID {
			get {
				if (string.IsNullOrEmpty(_ID))
					_ID = "mManager_" + GMapHelper.GUniqueID;
				return _ID;
			}
			set {
				_ID = value;
			}
		}

		private Dictionary<int[], List<GMarker>> ContainerGMarker {
			get {
				return _container;
			}
			set {
				_container = value;
			}
		}

		private Dictionary<int[], List<GInfoWindow>> ContainerInfoWindow {
			get {
				return _containerInfoWindow;
			}
			set {
				_containerInfoWindow = value;
			}
		}

		private Dictionary<int[], List<GInfoWindowTabs>> ContainerInfoWindowTabs {
			get {
				return _containerInfoWindowTabs;
			}
			set {
				_containerInfoWindowTabs = value;
			}
		}

		public MarkerManagerOptions options {
			get {
				return _options;
			}
			set {
				_options = value;
			}
		}
		#endregion

		#region Constructors
		public MarkerManager()
		{
		}

		public MarkerManager(MarkerManagerOptions options)
		{
			this.options = options;
		}
		#endregion

		#region Methods
		public void Add(List<GMarker> markers, int minZoomLevel, int maxZoomLevel)
		{
			#region checkZoomLevel
			// Example: Add(list, -3, 20) clamps to the key {0, 17}; a maximum of -1 passes through
			// unchanged because it is below 17.
			minZoomLevel = minZoomLevel < minLevel ? minLevel : minZoomLevel;
			maxZoomLevel = maxZoomLevel > maxLevel ? maxLevel : maxZoomLevel;
			#endregion

			int[] key = new int[] { minZoomLevel, maxZoomLevel };

			// When the key is not found, the caller's list itself is stored, so later changes to
			// that list reach the output.
			if (ContainerGMarker.ContainsKey(key))
				ContainerGMarker[key].AddRange(markers);
			else
				ContainerGMarker.Add(key, markers);
		}

		/// <summary>
		/// Passes -1 as the maximum, which CreateMarkers later leaves out of the addMarkers call.
		/// </summary>
		public void Add(List<GMarker> markers, int minZoomLevel)
		{
			Add(markers, minZoomLevel, -1);
		}

		/// <summary>
		/// Wraps the single marker in a new list, so the key gets its own list rather than one the
		/// caller owns.
		/// </summary>
		public void Add(GMarker marker, int minZoomLevel, int maxZoomLevel)
		{
			List<GMarker> aux = new List<GMarker>();
			aux.Add(marker);
			Add(aux, minZoomLevel, maxZoomLevel);
		}

		public void Add(GMarker marker, int minZoomLevel)
		{
			Add(marker, minZoomLevel, -1);
		}


		/// <summary>
		/// Mirrors the marker overload, clamping the range the same way but storing into the info
		/// window container.
		/// </summary>
		public void Add(List<GInfoWindow> infowindows, int minZoomLevel, int maxZoomLevel)
		{
			#region checkZoomLevel
			minZoomLevel = minZoomLevel < minLevel ? minLevel : minZoomLevel;
			maxZoomLevel = maxZoomLevel > maxLevel ? maxLevel : maxZoomLevel;
			#endregion

			int[] key = new int[] { minZoomLevel, maxZoomLevel };

			if (ContainerInfoWindow.ContainsKey(key))
				ContainerInfoWindow[key].AddRange(infowindows);
			else
				ContainerInfoWindow.Add(key, infowindows);
		}

		public void Add(List<GInfoWindow> infowindows, int minZoomLevel)
		{
			Add(infowindows, minZoomLevel, -1);
		}

		public void Add(GInfoWindow infowindow, int minZoomLevel, int maxZoomLevel)
		{
			List<GInfoWindow> aux = new List<GInfoWindow>();
			aux.Add(infowindow);
			Add(aux, minZoomLevel, maxZoomLevel);
		}

		public void Add(GInfoWindow infowindow, int minZoomLevel)
		{
			Add(infowindow, minZoomLevel, -1);
		}


		public void Add(List<GInfoWindowTabs> infowindowtabs, int minZoomLevel, int maxZoomLevel)
		{
			#region checkZoomLevel
			minZoomLevel = minZoomLevel < minLevel ? minLevel : minZoomLevel;
			maxZoomLevel = maxZoomLevel > maxLevel ? maxLevel : maxZoomLevel;
			#endregion

			int[] key = new int[] { minZoomLevel, maxZoomLevel };

			if (ContainerInfoWindowTabs.ContainsKey(key))
				ContainerInfoWindowTabs[key].AddRange(infowindowtabs);
			else
				ContainerInfoWindowTabs.Add(key, infowindowtabs);
		}

		public void Add(List<GInfoWindowTabs> infowindowtabs, int minZoomLevel)
		{
			Add(infowindowtabs, minZoomLevel, -1);
		}

		public void Add(GInfoWindowTabs infowindowtab, int minZoomLevel, int maxZoomLevel)
		{
			List<GInfoWindowTabs> aux = new List<GInfoWindowTabs>();
			aux.Add(infowindowtab);
			Add(aux, minZoomLevel, maxZoomLevel);
		}

		public void Add(GInfoWindowTabs infowindowtab, int minZoomLevel)
		{
			Add(infowindowtab, minZoomLevel, -1);
		}

		public string ToString(string source)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sbIcono = new StringBuilder();
			sb.AppendFormat("var {0} = new GMarkerManager({1}", ID, source);
			// The options text follows source with no comma in between, so any separator must come
			// from the options' own text.
			sb.Append(options.ToString());
			sb.Append(");");

			// Markers, then info windows, then tabbed windows; each step appends icon script to
			// sbIcono instead of the main builder.
			sb.Append(CreateMarkers(source, ref sbIcono));
			sb.Append(CreateInfoWindows(source, ref sbIcono));
			sb.Append(CreateInfoWindowTabs(source, ref sbIcono));

			sb.AppendFormat("{0}.refresh();", ID);
			// Moves everything gathered in sbIcono to the front, ahead of the manager and marker
			// script that was written while gathering it.
			sb.Insert(0, sbIcono.ToString());
			return sb.ToString();
		}

		private string CreateMarkers(string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			List<GMarker> markers;
			int minZoomLevel, maxZoomLevel;
            foreach (KeyValuePair<int[], List<GMarker>> linea in ContainerGMarker)
			{
				minZoomLevel = linea.Key[0];
				maxZoomLevel = linea.Key[1];
				markers = linea.Value;
				// Empty groups are skipped, so they produce no addMarkers call.
				if (markers.Count > 0)
				{
					sb.Append(CreateMarkersAux(markers, source, ref sbIcono));
					// A negative maximum drops the third argument: key {5, -1} gives
					// ID.addMarkers([m1,m2], 5); while {5, 12} gives ID.addMarkers([m1,m2],
					// 5,12);.
					sb.AppendFormat("{0}.addMarkers({1}, {2}{3});", ID, GetBatch(markers), minZoomLevel, maxZoomLevel >= 0 ? "," + maxZoomLevel : string.Empty);
				}
			}
			return sb.ToString();
		}

		private string CreateInfoWindows(string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			List<GInfoWindow> infowindows;
			int minZoomLevel, maxZoomLevel;
            foreach (KeyValuePair<int[], List<GInfoWindow>> linea in ContainerInfoWindow)
			{
				minZoomLevel = linea.Key[0];
				maxZoomLevel = linea.Key[1];
				infowindows = linea.Value;
				if (infowindows.Count > 0)
				{
					sb.Append(CreateInfoWindowsAux(infowindows, source, ref sbIcono));
					// Only windows that have a marker appear in the batch, so a group whose
					// windows have none sends an empty array.
					sb.AppendFormat("{0}.addMarkers({1}, {2}{3});", ID, GetBatch(infowindows), minZoomLevel, maxZoomLevel >= 0 ? "," + maxZoomLevel : string.Empty);				
				}
			}
			return sb.ToString();
		}

		private string CreateInfoWindowTabs(string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			List<GInfoWindowTabs> infowindowstabs;
			int minZoomLevel, maxZoomLevel;
            foreach (KeyValuePair<int[], List<GInfoWindowTabs>> linea in ContainerInfoWindowTabs)
			{
				minZoomLevel = linea.Key[0];
				maxZoomLevel = linea.Key[1];
				infowindowstabs = linea.Value;
				if (infowindowstabs.Count > 0)
				{
					sb.Append(CreateInfoWindowTabsAux(infowindowstabs, source, ref sbIcono));
					sb.AppendFormat("{0}.addMarkers({1}, {2}{3});", ID, GetBatch(infowindowstabs), minZoomLevel, maxZoomLevel >= 0 ? "," + maxZoomLevel : string.Empty);
				}
			}
			return sb.ToString();
		}

		private static string CreateMarkersAux(List<GMarker> markers, string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			foreach (GMarker marker in markers)
			{
				sb.Append(marker.ToString(source, true, ref sbIcono));
				// The id and gtype assignments use marker.ID, so they come after the marker's own
				// script.
				sb.AppendFormat("{0}.id = '{0}';", marker.ID);
				sb.AppendFormat("{0}.gtype = 'marker';", marker.ID);
			}
			return sb.ToString();
		}

		private static string CreateInfoWindowsAux(List<GInfoWindow> infowindows, string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			foreach (GInfoWindow infowindow in infowindows)
			{
				// The marker is created first, so the listener that opens the window has an object
				// to attach to; a window without a marker gets only its listener.
				if (infowindow.gMarker != null)
					sb.Append(infowindow.gMarker.ToString(source, true, ref sbIcono));
				sb.Append(infowindow.WriteListener(source, infowindow.GetParam()));
			}
			return sb.ToString();
		}

		private static string CreateInfoWindowTabsAux(List<GInfoWindowTabs> infowindowstabs, string source, ref StringBuilder sbIcono)
		{
			StringBuilder sb = new StringBuilder();
			foreach (GInfoWindowTabs infowindowtabs in infowindowstabs)
			{
				if (infowindowtabs.gMarker != null)
					sb.Append(infowindowtabs.gMarker.ToString(source, true, ref sbIcono));
				// Writes the tabs array script before the window script built from GetParam.
				sb.Append(infowindowtabs.GetTabsArray());
				sb.Append(infowindowtabs.ToString(source, infowindowtabs.GetParam()));
			}
			return sb.ToString();
		}

		#region GetBatch
		/// <summary>
		/// Builds a script array of marker IDs separated by commas: three markers give [a,b,c], and
		/// an empty list gives []. The counter adds a comma after every element except the last.
		/// </summary>
		private static string GetBatch(List<GMarker> markers)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[");
			int i = 1;
			int elements = markers.Count;
			foreach (GMarker marker in markers)
			{
				sb.Append(marker.ID);
				if (i++ < elements)
					sb.Append(",");
			}
			sb.Append("]");
			return sb.ToString();
		}

		/// <summary>
		/// Collects only the markers that are set, skipping windows whose gMarker is null, and
		/// reuses the marker overload.
		/// </summary>
		private static string GetBatch(List<GInfoWindow> infowindows)
		{
			List<GMarker> markers = new List<GMarker>();
			foreach (GInfoWindow infowindow in infowindows)
				if (infowindow.gMarker != null)
					markers.Add(infowindow.gMarker);
			return GetBatch(markers);
		}

		private static string GetBatch(List<GInfoWindowTabs> infowindowstabs)
		{
			List<GMarker> markers = new List<GMarker>();
			foreach (GInfoWindowTabs infowindowtabs in infowindowstabs)
				if (infowindowtabs.gMarker != null)
					markers.Add(infowindowtabs.gMarker);
			return GetBatch(markers);
		} 
		#endregion

		#endregion
	}
}
