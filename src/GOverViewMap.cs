/*
 * Gathers settings, controls, listeners and polylines for an overview-map control and renders them
 * as script that attaches the control to a parent map. ToString creates the GOverviewMapControl,
 * then opens a function run once after 100 ms. If the control variable is set, that function
 * applies the chosen map type and re-applies it whenever the parent fires maptypechanged. Script
 * for stored controls, listeners and polylines is appended inside that function, in that order,
 * before it is closed. The class is marked obsolete in favor of adding the prebuilt overview
 * control to the map.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [System.Serializable()]
    [Obsolete("Deprecated by Official Google Maps API. User GMap1.addControl(new GControl(GControl.preBuilt.GOverviewMapControl)); instead")]
    public class GOverViewMap {
        #region instances
        private string _Id = String.Empty;
        public string ID {
            // Generated on first read with the GOverViewMap_ prefix and then kept; it is the
            // script variable name of the control.
            get {
                if (String.IsNullOrEmpty(this._Id))
                    this._Id = "GOverViewMap_" + GMapHelper.GUniqueID;
                return this._Id;
            }
        }
        /// <summary>
        /// Unless set, holds the enum's zero value, which ToString renders through
        /// GMapType.getType.
        /// </summary>
        private GMapType.GTypes _mapType;

        /// <summary>
        /// Keyed by control name, so adding a second control with the same name replaces the first.
        /// </summary>
        private Dictionary<string, GControl> _GControls = new Dictionary<string, GControl>();
        private Dictionary<string, GControl> GControls
        {
            get { return _GControls; }
            set { _GControls = value; }
        }

        private List<GListener> _listeners = new List<GListener>();
        private List<GListener> listeners
        {
            get { return _listeners; }
            set { _listeners = value; }
        }

        private List<GMarker> _gMarkers = new List<GMarker>();
        private List<GMarker> gMarkers
        {
            get { return _gMarkers; }
            set { _gMarkers = value; }
        }

        private List<GInfoWindow> _gInfoWindows = new List<GInfoWindow>();
        private List<GInfoWindow> gInfoWindows
        {
            get { return _gInfoWindows; }
            set { _gInfoWindows = value; }
        }

        private List<GShowMapBlowUp> _gShowMapBlowUps = new List<GShowMapBlowUp>();
        private List<GShowMapBlowUp> gShowMapBlowUps
        {
            get { return _gShowMapBlowUps; }
            set { _gShowMapBlowUps = value; }
        }

        private List<GInfoWindowTabs> _gInfoWindowTabs = new List<GInfoWindowTabs>();
        private List<GInfoWindowTabs> gInfoWindowTabs
        {
            get { return _gInfoWindowTabs; }
            set { _gInfoWindowTabs = value; }
        }

        private List<GPolyline> _polylines = new List<GPolyline>();
        private List<GPolyline> polylines
        {
            get { return _polylines; }
            set { _polylines = value; }
        }

        /// <summary>
        /// Continuous zoom, double-click zoom and keyboard handling all default to on.
        /// </summary>
        private bool _enableContinuousZoom = true;
        private bool _enableDoubleClickZoom = true;
        private bool _enableGKeyboardHandler = true;


        public bool enableContinuousZoom
        {
            get { return _enableContinuousZoom; }
            set { _enableContinuousZoom = value; }
        }

        public bool enableDoubleClickZoom
        {
            get { return _enableDoubleClickZoom; }
            set { _enableDoubleClickZoom = value; }
        }

        public bool enableGKeyboardHandler
        {
            get { return _enableGKeyboardHandler; }
            set { _enableGKeyboardHandler = value; }
        }


        public GMapType.GTypes mapType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        /// <summary>
        /// With no size set, the control is constructed with no arguments.
        /// </summary>
        private GSize _gSize;

        public GSize gSize
        {
            get { return _gSize; }
            set { _gSize = value; }
        }

        private GCustomCursor _customCursor;

        private GCustomCursor customCursor
        {
            get { return _customCursor; }
            set { _customCursor = value; }
        }

        #endregion
        #region creation\destruction

        public GOverViewMap() { }
        #endregion

        public void addCustomCursor(GCustomCursor customCursor)
        {
            this.customCursor = customCursor;
        }

        private void addControl (GControl control)
        {
            if (GControls.Count==0)
                 GControls = new Dictionary<string, GControl>();
            // The indexer overwrites an existing name rather than throwing as Dictionary.Add
            // would.
            GControls[control.name] = control;
        }

        /// <summary>
        /// The map type control defaults to the top-left corner, and the scale control below it to
        /// the bottom-left.
        /// </summary>
        public void addControl_MapType(GControlPosition position) { addControl(new GControl(GControl.preBuilt.MapTypeControl, position)); }
        public void addControl_MapType() { addControl_MapType(new GControlPosition(GControlPosition.position.Top_Left)); }

        public void addControl_Scale(GControlPosition position) { addControl(new GControl(GControl.preBuilt.ScaleControl, position)); }
        public void addControl_Scale() { addControl_Scale(new GControlPosition(GControlPosition.position.Bottom_Left)); }

        /// <summary>
        /// Listeners are written in the order they were added.
        /// </summary>
        public void addListener(GListener listener)
        {
            if (this.listeners.Count == 0)
                this.listeners = new List<GListener>();

            listeners.Add(listener);
        }

        /// <summary>
        /// The listener is built with this control's ID, so it targets the overview control
        /// variable rather than the parent map.
        /// </summary>
        public void addListener(GListener.Event myEvent, string handler)
        {
            if (this.listeners.Count == 0)
                this.listeners = new List<GListener>();

            addListener(new GListener(ID, myEvent, handler));
        }

        private void addGMarker(GMarker gMarker)
        {
            if (this.gMarkers.Count == 0)
                this.gMarkers = new List<GMarker>();
            this.gMarkers.Add(gMarker);
        }

        private void addInfoWindow(GInfoWindow infoWindow)
        {
            if (this.gInfoWindows.Count == 0)
                this.gInfoWindows = new List<GInfoWindow>();
            this.gInfoWindows.Add(infoWindow);
        }

        private void addShowMapBlowUp(GShowMapBlowUp mapBlowUp)
        {
            if (this.gShowMapBlowUps.Count == 0)
                this.gShowMapBlowUps = new List<GShowMapBlowUp>();
            this.gShowMapBlowUps.Add(mapBlowUp);
        }

        private void addInfoWindowTabs(GInfoWindowTabs infoWindowTabs)
        {
            if (this.gInfoWindowTabs.Count == 0)
                this.gInfoWindowTabs = new List<GInfoWindowTabs>();
            this.gInfoWindowTabs.Add(infoWindowTabs);
        }

        public void addPolyline(GPolyline polyline)
        {
            if (this.polylines.Count == 0)
                this.polylines = new List<GPolyline>();
            polylines.Add(polyline);
        }

        /// <summary>
        /// source is the parent map's script variable name.
        /// </summary>
        public string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            // Format slots are {0} parent map, {1} this ID, {2} map type constant, {3} the size's
            // ToString("new") text or empty when no size is set, and {4} the event name
            // maptypechanged; doubled braces come out as literal braces.
            sb.AppendFormat(
@"
var {1} = new GOverviewMapControl({3});
{0}.addControl({1});

var {0}GOverviewMapControl_setInterval =  setTimeout(
function ()
{{
    /*{1} = _{1}.getOverviewMap();*/

    if ({1}) 
    {{      
        clearInterval({0}GOverviewMapControl_setInterval);
        setTimeout('{1}.setMapType({2});', 1);    
        GEvent.addListener({0}, '{4}', function() {{ {1}.setMapType({2}); }});


",
             source
            , ID
            , GMapType.getType(mapType)
            , gSize != null ? gSize.ToString("new") : string.Empty
            , GListener.Event.maptypechanged.ToString("F"));

            // Controls, listeners and polylines are written inside the still-open if block, and
            // controls and polylines take this ID as their target.
            foreach (KeyValuePair<string, GControl> entry_GControl in GControls)
            {
                sb.Append(entry_GControl.Value.ToString(ID));
            }

            foreach (GListener listener in listeners)
                sb.Append(listener.ToString());

            foreach (GPolyline polyline in polylines)
                sb.Append(polyline.ToString(ID));

            // Append does no formatting, so }} here is two literal braces that close the if block
            // and the function, and ,100) ends the setTimeout call.
            sb.Append(@"}},100);");
            return sb.ToString();
        }
    }


}
