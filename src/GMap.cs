using System;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Web.Caching;
using System.IO;
using System.Text.RegularExpressions;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Net;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using Subgurim.Controls;
using Subgurim.Controls.GoogleMaps;
using Subgurim.Util.Premier;
using Subgurim.Helpers;
using Subgurim.Web;
using Subgurim.Controles;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Xml;
using GMaps.Classes.Helpers;
using System.Collections;
using System.Collections.Specialized;

namespace Subgurim.Controles
{
    #region Subgurim GMaps
    /// <summary>
    /// Powerful Google Maps component
    /// </summary>
    [DefaultProperty("Key"), ToolboxData("<{0}:GMap runat=server></{0}:GMap>"), DefaultEvent("Click")]
    public class GMap : AdvancedBaseGMap, IPostBackEventHandler, IPostBackDataHandler
    {
        /// <summary>
        /// Form field names posted by the client ajaxSend function. IsAjaxPostBack and AJAXManager
        /// read the same names, so both sides must change together.
        /// </summary>
        internal const string serverArgumentsKey = "subgurim_Args";
        internal const string serverIdKey = "subgurim_Id";


        #region Events to program the server

        #region Private Variables for Events
        /// <summary>
        /// Keys for overlay and generic server events. Map events are keyed instead by their
        /// GListener.Event name.
        /// </summary>
        private static readonly object event_MarkerClick = new object();
        private static readonly object event_PolygonClick = new object();
        private static readonly object event_PolylineClick = new object();
        private static readonly object event_ServerEvent = new object();
        #endregion

        #region Click, MapLoad, MoveStart, MoveEnd, ZoomEnd, MapTypeChanged, DragStart, DragEnd, MarkerClick,PolygonClick,PolylineClick, ServerEvent
        /// <summary>
        /// Occurs when the map is clicked.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_Click Click
        {
            // Keying by the event name lets CreateAJAX test Events with the same key to decide
            // whether to emit the client listener.
            add { Events.AddHandler(GListener.Event.click.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.click.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="Click"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnClick(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_Click myHandler = (GMap_Handler_ServerEvent_Click)Events[GListener.Event.click.ToString()];
            if (myHandler != null)
            {
                // The element id sent by the client (e.who) is passed to the handler as sender.
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            // No handler means an empty script, so the client store is not refreshed either.
            return String.Empty;
        }
        /// <summary>
        /// Occurs when the map is loaded.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_MapLoad MapLoad
        {
            add { Events.AddHandler(GListener.Event.tilesloaded.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.tilesloaded.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="MapLoad"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnMapLoad(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_MapLoad myHandler = (GMap_Handler_ServerEvent_MapLoad)Events[GListener.Event.tilesloaded.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }
        /// <summary>
        /// Occurs when a movement is started.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_MoveStart MoveStart
        {
            add { Events.AddHandler(GListener.Event.movestart.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.movestart.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="MoveStart"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnMoveStart(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_MoveStart myHandler = (GMap_Handler_ServerEvent_MoveStart)Events[GListener.Event.movestart.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Occurs when the movement ends.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_MoveEnd MoveEnd
        {
            add { Events.AddHandler(GListener.Event.moveend.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.moveend.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="MoveEnd"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnMoveEnd(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_MoveEnd myHandler = (GMap_Handler_ServerEvent_MoveEnd)Events[GListener.Event.moveend.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Occurs when zoom has changed.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_ZoomEnd ZoomEnd
        {
            add { Events.AddHandler(GListener.Event.zoomend.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.zoomend.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="ZoomEnd"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnZoomEnd(GAjaxServerEventZoomArgs e)
        {
            GMap_Handler_ServerEvent_ZoomEnd myHandler = (GMap_Handler_ServerEvent_ZoomEnd)Events[GListener.Event.zoomend.ToString()];
            if (myHandler != null)
            {
                // Zoom handlers get GAjaxServerEventZoomArgs, built from the old and new levels in
                // manageEvents.
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Occurs when the map type has changed.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_MapTypeChanged MapTypeChanged
        {
            add { Events.AddHandler(GListener.Event.maptypechanged.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.maptypechanged.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="MapTypeChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnMapTypeChanged(GAjaxServerEventMapArgs e)
        {
            GMap_Handler_ServerEvent_MapTypeChanged myHandler = (GMap_Handler_ServerEvent_MapTypeChanged)Events[GListener.Event.maptypechanged.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }
        /// <summary>
        /// Occurs when a drag is started.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_DragStart DragStart
        {
            add { Events.AddHandler(GListener.Event.dragstart.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.dragstart.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="DragStart"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnDragStart(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_DragStart myHandler = (GMap_Handler_ServerEvent_DragStart)Events[GListener.Event.dragstart.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }
            return String.Empty;
        }

        /// <summary>
        /// Occurs when the drag ends.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_DragEnd DragEnd
        {
            add { Events.AddHandler(GListener.Event.dragend.ToString(), value); }
            remove { Events.RemoveHandler(GListener.Event.dragend.ToString(), value); }
        }
        /// <summary>
        /// Raises the <see cref="DragEnd"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnDragEnd(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_DragEnd myHandler = (GMap_Handler_ServerEvent_DragEnd)Events[GListener.Event.dragend.ToString()];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }
        /// <summary>
        /// Occurs when a marker is clicked.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_MarkerClick MarkerClick
        {
            add { Events.AddHandler(event_MarkerClick, value); }
            remove { Events.RemoveHandler(event_MarkerClick, value); }
        }
        /// <summary>
        /// Raises the <see cref="MarkerClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnMarkerClick(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_MarkerClick myHandler = (GMap_Handler_ServerEvent_MarkerClick)Events[event_MarkerClick];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Occurs when a polygon is clicked.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_PolygonClick PolygonClick
        {
            add { Events.AddHandler(event_PolygonClick, value); }
            remove { Events.RemoveHandler(event_PolygonClick, value); }
        }
        /// <summary>
        /// Raises the <see cref="PolygonClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnPolygonClick(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_PolygonClick myHandler = (GMap_Handler_ServerEvent_PolygonClick)Events[event_PolygonClick];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Occurs when a polyline is clicked.
        /// </summary>        
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent_PolylineClick PolylineClick
        {
            add { Events.AddHandler(event_PolylineClick, value); }
            remove { Events.RemoveHandler(event_PolylineClick, value); }
        }
        /// <summary>
        /// Raises the <see cref="PolylineClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnPolylineClick(GAjaxServerEventArgs e)
        {
            GMap_Handler_ServerEvent_PolylineClick myHandler = (GMap_Handler_ServerEvent_PolylineClick)Events[event_PolylineClick];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }
        /// <summary>
        /// Enables a Server control to process an event raised when a form is posted to the server.
        /// </summary>
        [Category("GoogleMaps.subgurim.NET Events")]
        public event GMap_Handler_ServerEvent ServerEvent
        {
            add { Events.AddHandler(event_ServerEvent, value); }
            remove { Events.RemoveHandler(event_ServerEvent, value); }
        }

        /// <summary>
        /// Raises the <see cref="ServerEvent"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:GAjaxServerEventArgs"></see> that contains the event data.</param>
        protected string OnServerEvent(GAjaxServerEventOtherArgs e)
        {
            GMap_Handler_ServerEvent myHandler = (GMap_Handler_ServerEvent)Events[event_ServerEvent];
            if (myHandler != null)
            {
                return this.ManageServerEventReturn(myHandler(e.who, e), e);
            }

            return String.Empty;
        }

        /// <summary>
        /// Appends the javascript that refreshes the client store to the value returned by a server event.
        /// </summary>
        /// <param name="serverEventReturn">The javascript returned by the server event handler.</param>
        /// <param name="e">The event data.</param>
        /// <returns></returns>
        private string ManageServerEventReturn(string serverEventReturn, GAjaxServerEventArgs e)
        {
            // Handler script and store refresh are joined with ';'. A handler returning "alert(1)"
            // produces "alert(1);" followed by the store refresh, so the client store reflects any
            // changes the handler made.
            return string.Format("{0};{1}", serverEventReturn, SetHiddenFieldStoreValue(e));
        }

        /// <summary>
        /// Creates the javascript that writes the store of the event into the hidden store field.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <returns></returns>
        private string SetHiddenFieldStoreValue(GAjaxServerEventArgs e)
        {
            // The refresh only runs when the Store is enabled on the client map. It writes the
            // server's store string into the hidden field, then reloads the client Store from it.
            return GMapHelper.Minimize(string.Format(@"
                    if (GMapsProperties_{0}['enableStore'])
                    {{
                        var myStore = new Store('{1}');
                        myStore.hidden.value = '{2}'; 
                        myStore.FillFromHidden();
                    }}
                ", GMap_Id, HiddenFieldStoreId, e.store.GetString()), false);
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Represents the method to run if the map is clicked.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_Click(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the map is loaded.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_MapLoad(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the a movement starts.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_MoveStart(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the movement ends.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_MoveEnd(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if zoom has changed.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_ZoomEnd(object s, GAjaxServerEventZoomArgs e);
        /// <summary>
        /// Represents the method to run if the map type has changed.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_MapTypeChanged(object s, GAjaxServerEventMapArgs e);
        /// <summary>
        /// Represents the method to run if the drag starts.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_DragStart(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the drag ends.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_DragEnd(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the marker is clicked.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_MarkerClick(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the polygon is clicked.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_PolygonClick(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run if the polyline is clicked.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent_PolylineClick(object s, GAjaxServerEventArgs e);
        /// <summary>
        /// Represents the method to run when the server raises the PostBack event.
        /// </summary>
        /// <param name="s">The object.</param>
        /// <param name="e">A <see cref="GAjaxServerEventOtherArgs"></see> that contains the event data.</param>
        public delegate string GMap_Handler_ServerEvent(object s, GAjaxServerEventOtherArgs e);
        #endregion
        #endregion

        #region Local Storage Feature
        #region Private Structure
        /// <summary>
        /// Names for the various events within the control.
        /// </summary>
        private enum eventID
        {
            /// <summary>
            /// Occurs when the MapType property has been changed.
            /// </summary>
            maptype,
            /// <summary>
            /// Occurs when the Zoom property has been changed.
            /// </summary>
            zoom,
            /// <summary>
            /// Occurs when the GCenter property has been changed.
            /// </summary>
            move
        }
        #endregion
        #region Store
        /// <summary>
        /// Not kept in ViewState. It is refilled from the posted hidden field on postback, and
        /// replaced by the event's store during server events.
        /// </summary>
        private Store store = new Store();
        /// <summary>
        /// Gets or sets the instance of Store class.
        /// </summary>
        /// <value>The store.</value>
        [Browsable(false), Bindable(false)]
        public Store Store
        {
            get { return store; }
            set { store = value; }
        }
        #endregion
        #endregion

        #region Geocode static methods

        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key</param>
        /// <param name="output">By default is equals to <see cref="GeoCodeReader.outputEnum.xml">xml</see></param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <param name="premier">Optional. Google Maps API for Business</param>
        /// <returns></returns>
        static private GeoCode geoCodeRequest(string query, string Key, GeoCode.outputEnum output, string baseCountryCode, GLatLngBounds viewport, GoogleMapsApiPremier premier)
        {
            // An empty or null key counts as missing. Without a key or premier credentials no
            // request is made and the caller gets null, not an empty GeoCode.
            if (!string.IsNullOrEmpty(Key) || (premier != null))
            {
                string xml = GetGeoCodeRequestCore(query, Key, premier, output, baseCountryCode, viewport);
                return GetGeoCodeFromXML(xml);
            }
            return null;
        }

        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, string Key, GLatLngBounds viewport)
        {
            // The GeoCode overloads all funnel into the private method with xml output. A missing
            // country code is passed as string.Empty, so no "gl" parameter is sent.
            return geoCodeRequest(query, Key, GeoCode.outputEnum.xml, string.Empty, viewport, null);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, string Key, string baseCountryCode)
        {
            return geoCodeRequest(query, Key, GeoCode.outputEnum.xml, baseCountryCode, null, null);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, string Key)
        {
            return geoCodeRequest(query, Key, GeoCode.outputEnum.xml, string.Empty, null, null);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, GoogleMapsApiPremier premier, GLatLngBounds viewport)
        {
            return geoCodeRequest(query, null, GeoCode.outputEnum.xml, string.Empty, viewport, premier);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, GoogleMapsApiPremier premier, string baseCountryCode)
        {
            return geoCodeRequest(query, null, GeoCode.outputEnum.xml, baseCountryCode, null, premier);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(string query, GoogleMapsApiPremier premier)
        {
            return geoCodeRequest(query, null, GeoCode.outputEnum.xml, string.Empty, null, premier);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, string Key, GLatLngBounds viewport)
        {
            // Coordinates are sent as free text produced by GLatLng.ToString(), just like an
            // address query.
            return geoCodeRequest(coordinates.ToString(), Key, GeoCode.outputEnum.xml, string.Empty, viewport, null);
        }

        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, string Key, string baseCountryCode)
        {
            return geoCodeRequest(coordinates.ToString(), Key, GeoCode.outputEnum.xml, baseCountryCode, null, null);
        }

        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, string Key)
        {
            return geoCodeRequest(coordinates.ToString(), Key, GeoCode.outputEnum.xml, string.Empty, null, null);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier, GLatLngBounds viewport)
        {
            return geoCodeRequest(coordinates.ToString(), null, GeoCode.outputEnum.xml, string.Empty, viewport, premier);
        }

        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier, string baseCountryCode)
        {
            return geoCodeRequest(coordinates.ToString(), null, GeoCode.outputEnum.xml, baseCountryCode, null, premier);
        }
        /// <summary>
        /// Get the XML geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <returns></returns>
        static public GeoCode geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier)
        {
            return geoCodeRequest(coordinates.ToString(), null, GeoCode.outputEnum.xml, string.Empty, null, premier);
        }
        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key.</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, string Key, GeoCode.outputEnum output, GLatLngBounds viewport)
        {
            // The string-returning overloads skip the key/premier check and hand back the raw
            // response in the requested output format.
            return GetGeoCodeRequestCore(query, Key, null, output, string.Empty, viewport);
        }
        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key.</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, string Key, GeoCode.outputEnum output)
        {
            return GetGeoCodeRequestCore(query, Key, null, output, string.Empty, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="Key">Key.</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, string Key, GeoCode.outputEnum output, string baseCountryCode)
        {
            return GetGeoCodeRequestCore(query, Key, null, output, baseCountryCode, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, GoogleMapsApiPremier premier, GeoCode.outputEnum output, GLatLngBounds viewport)
        {
            return GetGeoCodeRequestCore(query, null, premier, output, string.Empty, viewport);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, GoogleMapsApiPremier premier, GeoCode.outputEnum output)
        {
            return GetGeoCodeRequestCore(query, null, premier, output, string.Empty, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="query">To get the map information in the position specified by the query provided (address, XML or coordinates)</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(string query, GoogleMapsApiPremier premier, GeoCode.outputEnum output, string baseCountryCode)
        {
            return GetGeoCodeRequestCore(query, null, premier, output, baseCountryCode, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, string Key, GeoCode.outputEnum output, GLatLngBounds viewport)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), Key, null, output, string.Empty, viewport);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, string Key, GeoCode.outputEnum output)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), Key, null, output, string.Empty, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="Key">Key</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, string Key, GeoCode.outputEnum output, string baseCountryCode)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), Key, null, output, baseCountryCode, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier, GeoCode.outputEnum output, GLatLngBounds viewport)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), null, premier, output, string.Empty, viewport);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier, GeoCode.outputEnum output)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), null, premier, output, string.Empty, null);
        }

        /// <summary>
        /// Get the geocode from Google.
        /// </summary>
        /// <param name="coordinates">To get the map information in the position specified by the query provided. The coordinates are converted in a string. Example: '51.184, 0.0936'.</param>
        /// <param name="premier">Google Maps API for Business</param>
        /// <param name="output">Format the output object. It is one of the members of the enumerator <see cref="GeoCodeReader.outputEnum">outputEnum</see>.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns>A Version 1.8 Format v.1 - A submachine readable response object in the format indicated by the specified output type.</returns>
        static public string geoCodeRequest(GLatLng coordinates, GoogleMapsApiPremier premier, GeoCode.outputEnum output, string baseCountryCode)
        {
            return GetGeoCodeRequestCore(coordinates.ToString(), null, premier, output, baseCountryCode, null);
        }

        #endregion

        #region Geocode methods

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="query">Address or coordinates</param>
        /// <returns></returns>
        [Obsolete("Use getGeoCodeRequest instead")]
        public GeoCode geoCodeRequest(string query)
        {
            // Uses the control's own GoogleKey and GoogleMapsApiPremier. When premier settings are
            // present they take precedence and the key is not sent.
            return geoCodeRequest(query, GoogleKey, GeoCode.outputEnum.xml, string.Empty,
                                      null, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="query">Address or coordinates</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(string query)
        {
            return geoCodeRequest(query, GoogleKey, GeoCode.outputEnum.xml, string.Empty,
                                      null, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="query">Address or coordinates.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(string query, string baseCountryCode)
        {
            return geoCodeRequest(query, GoogleKey, GeoCode.outputEnum.xml, baseCountryCode,
                                      null, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="query">Address or coordinates.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(string query, GLatLngBounds viewport)
        {
            return geoCodeRequest(query, GoogleKey, GeoCode.outputEnum.xml, string.Empty,
                                      viewport, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="query">Address or coordinates.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(string query, string baseCountryCode, GLatLngBounds viewport)
        {
            return geoCodeRequest(query, GoogleKey, GeoCode.outputEnum.xml, baseCountryCode,
                                      viewport, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="coordinates">A geographical location specified in longitude and latitude.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(GLatLng coordinates)
        {
            return geoCodeRequest(coordinates.ToString(), GoogleKey, GeoCode.outputEnum.xml, string.Empty,
                                      null, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="coordinates">A geographical location specified in longitude and latitude.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(GLatLng coordinates, string baseCountryCode)
        {
            return geoCodeRequest(coordinates.ToString(), GoogleKey, GeoCode.outputEnum.xml, baseCountryCode,
                                      null, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="coordinates">A geographical location specified in longitude and latitude.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(GLatLng coordinates, GLatLngBounds viewport)
        {
            return geoCodeRequest(coordinates.ToString(), GoogleKey, GeoCode.outputEnum.xml, string.Empty,
                                      viewport, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Send a query to Google. The query gets all the information of the position specified by the query provided (address, XML or coordinates). Uses XML as output and the key provided at the web.config (DefaultGoogleKey).
        /// </summary>
        /// <param name="coordinates">A geographical location specified in longitude and latitude.</param>
        /// <param name="baseCountryCode">World Wide version, means you have a general search space for the Geocoder. However, it may be slightly more accurate if your searches also appended the country (ie Canada) or US state (ie California) to the end of your address.</param>
        /// <param name="viewport">Every geocoder request optionally takes a Bounds that contains the lat/lng information and span of the visible area. The Geocoder can be requested to weight its results towards the viewport if there is more than one result that is relevant given the query input. This is generally suggested when the geocoder is used in combination with a map. Since viewports will be pretty common when you are using the geocoder in combination with a map, we suggest that you use the set variant: setViewport(Bounds viewport). The default value is null.</param>
        /// <returns></returns>
        public GeoCode getGeoCodeRequest(GLatLng coordinates, string baseCountryCode, GLatLngBounds viewport)
        {
            return geoCodeRequest(coordinates.ToString(), GoogleKey, GeoCode.outputEnum.xml, baseCountryCode,
                                      viewport, GoogleMapsApiPremier);
        }
        #endregion

        #region Geo Requests
        /// <summary>
        /// Scans the geocoder response and fills a GeoCode from it. Elements are matched by name
        /// wherever they appear, so nesting depth is not checked.
        /// </summary>
        static private GeoCode GetGeoCodeFromXML(string xml)
        {
            GeoCode g = new GeoCode();

            using (XmlTextReader reader = new XmlTextReader(new StringReader(xml)))
            {
                // DTDs are ignored and no resolver is set, so entity declarations or external
                // references in the response text are never processed or fetched.
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "name":
                                g.name = reader.ReadString();
                                break;
                            // An empty <code> leaves Status.code at its default. A non-numeric one
                            // throws FormatException out of this method.
                            case "code":
                                string str_code = reader.ReadString();
                                if (string.IsNullOrEmpty(str_code)) break;
                                g.Status.code = Convert.ToInt32(str_code);
                                break;
                            case "request":
                                g.Status.request = reader.ReadString();
                                break;
                            // The helper reads the whole Placemark through a subtree reader, so
                            // its child elements are not seen again by this loop.
                            case "Placemark":
                                GeoCodePlacemark pm = GetGeoCodePlacemarkFromXml(reader.ReadSubtree());

                                // Selection rule: while the kept placemark has accuracy 0, any new
                                // one replaces it; after that, only a strictly higher accuracy
                                // does. With accuracies 4, 8, 8, 6 the first 8 is kept. Placemarks
                                // still receives every placemark in document order.
                                int geoAccuracy = g.Placemark.AddressDetails.accuracy;
                                int pmAccuracy = pm.AddressDetails.accuracy;
                                //comparamos las accuracys. Nos quedaremos con la más adecuada, la mayor.
                                g.Placemark= ((geoAccuracy == 0) || (pmAccuracy > geoAccuracy)) ? pm : g.Placemark;

                                g.Placemarks.Add(pm);
                                break;
                        }
                    }
                }
            }
            return g;
        }

        /// <summary>
        /// Gets the geo code placemark from XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public static GeoCodePlacemark GetGeoCodePlacemarkFromXml(XmlReader reader)
        {
            // Reads the given reader to its end, so callers pass a subtree reader scoped to one
            // Placemark.
            GeoCodePlacemark p = new GeoCodePlacemark();
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "address":
                            p.address = reader.ReadString();
                            break;
                        case "AddressDetails":
                            // Accuracy is taken from the first attribute by position, not by name.
                            // No attributes or an empty first attribute keeps the default; a
                            // non-numeric value throws.
                            if (!reader.HasAttributes) break;
                            reader.MoveToAttribute(0);
                            string str_accuracy = reader.Value;
                            if (string.IsNullOrEmpty(str_accuracy)) break;
                            p.AddressDetails.accuracy = Convert.ToInt32(str_accuracy);
                            break;
                        case "CountryNameCode":
                            p.AddressDetails.Country.CountryNameCode = reader.ReadString();
                            break;
                        case "AdministrativeAreaName":
                            p.AddressDetails.Country.AdministrativeArea.AdministrativeAreaName = reader.ReadString();
                            break;
                        case "SubAdministrativeAreaName":
                            p.AddressDetails.Country.AdministrativeArea.SubAdministrativeArea.SubAdministrativeAreaName = reader.ReadString();
                            break;
                        case "LocalityName":
                            p.AddressDetails.Country.AdministrativeArea.SubAdministrativeArea.Locality.LocalityName = reader.ReadString();
                            break;
                        case "ThoroughfareName":
                            p.AddressDetails.Country.AdministrativeArea.SubAdministrativeArea.Locality.Thoroughfare.ThoroughfareName = reader.ReadString();
                            break;
                        case "PostalCodeNumber":
                            p.AddressDetails.Country.AdministrativeArea.SubAdministrativeArea.Locality.PostalCode.PostalCodeNumber = reader.ReadString();
                            break;
                        // Coordinates arrive as "lng,lat[,alt]": index 1 is latitude, index 0
                        // longitude. "-3.7038,40.4168,0" gives lat 40.4168, lng -3.7038. Fewer
                        // than two parts leaves the point untouched. UsCulture makes '.' the
                        // decimal mark whatever the server culture is.
                        case "coordinates":
                            string str_coordinates = reader.ReadString();
                            if (string.IsNullOrEmpty(str_coordinates)) break;
                            string[] coordinates = str_coordinates.Split(',');
                            if (coordinates.Length < 2) break;
                            p.coordinates.lat = Convert.ToDouble(coordinates[1], GMapHelper.UsCulture);
                            p.coordinates.lng = Convert.ToDouble(coordinates[0], GMapHelper.UsCulture);
                            break;
                        case "LatLonBox":
                            if (reader.HasAttributes)
                            {
                                double val;

                                // Each side of the box is parsed on its own. A value TryParse
                                // rejects leaves that side at its default while the others are
                                // still set.
                                reader.MoveToAttribute("north");
                                if (double.TryParse(reader.Value, System.Globalization.NumberStyles.Any, GMapHelper.UsCulture, out val))
                                    p.ExtendedData.LatLonBox.north = val;

                                reader.MoveToAttribute("south");
                                if (double.TryParse(reader.Value, System.Globalization.NumberStyles.Any, GMapHelper.UsCulture, out val))
                                    p.ExtendedData.LatLonBox.south = val;

                                reader.MoveToAttribute("east");
                                if (double.TryParse(reader.Value, System.Globalization.NumberStyles.Any, GMapHelper.UsCulture, out val))
                                    p.ExtendedData.LatLonBox.east = val;

                                reader.MoveToAttribute("west");
                                if (double.TryParse(reader.Value, System.Globalization.NumberStyles.Any, GMapHelper.UsCulture, out val))
                                    p.ExtendedData.LatLonBox.west = val;
                            }
                            break;
                    }
                }
            }

            return p;
        }

        /// <summary>
        /// Builds the geocoder URL, sends it and returns the raw response text. It always makes a
        /// network call; nothing here checks the key or premier settings.
        /// </summary>
        static private string GetGeoCodeRequestCore(string query, string Key, GoogleMapsApiPremier premier,
            GeoCode.outputEnum output, string baseCountryCode, GLatLngBounds viewport)
        {
            // Runs of two or more whitespace characters collapse to one space before encoding, so
            // "Main   Street" is sent as "Main+Street".
            query = Regex.Replace(query, @"\s{2,}", " ");
            query = HttpUtility.UrlEncode(query);

            QueryStringParameterCollection qsParameters = new QueryStringParameterCollection();
            qsParameters.Add("q", query);
            qsParameters.Add("output", output.ToString());
            qsParameters.Add("oe", "ISO-8859-1");
            if (!string.IsNullOrEmpty(baseCountryCode))
            {
                qsParameters.Add("gl", baseCountryCode);
            }
            // Viewport bias is sent as its center ("ll") plus its span ("spn"); with no viewport
            // neither parameter is added.
            if (viewport != null)
            {
                qsParameters.Add("ll", HttpUtility.UrlEncode(viewport.getCenter().ToString()));
                qsParameters.Add("spn", HttpUtility.UrlEncode(viewport.toSpan().ToString()));
            }

            string sUrl = "http://maps.google.com/maps";

            // Use Google Maps API for Business:
            if (premier != null)
            {
                if (premier.IsHTTPS)
                {
                    sUrl = "https://maps-api-ssl.google.com/maps";
                }
                qsParameters.Add("client", premier.Client);
                qsParameters.Add("sensor", premier.Sensor.ToString().ToLower());
            }
            else
            {
                qsParameters.Add("key", Key);
            }

            // Signing must stay the last change to the URL. GetPremiumHashedSign works on the
            // complete string, so any parameter appended afterwards would not be covered by the
            // signature.
            string s = string.Format("{0}/geo{1}", sUrl, qsParameters);
            if (premier != null)
            {
                s = GMapHelper.GetPremiumHashedSign(s, premier.PrivateKey);
            }
            // Synchronous call with no error handling here. Network failures and non-success HTTP
            // statuses reach the caller as WebException from GetResponse.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(s);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion

        #region AJAX postback code

        #region General Use
        /// <summary>
        /// Contains the key <see cref="GMap_Id">GMap_Id</see> for the HiddenFields.
        /// </summary>
        private string HiddenFieldEventSufix
        {
            get
            {
                // Prefix of the persistence hidden fields, e.g. "map1_Event".
                return this.GMap_Id + "_Event";
            }
        }
        private string HiddenFieldStoreId
        {
            get
            {
                // Id and name of the Store hidden field, e.g. "map1_Store". The client Store is
                // created with the same id.
                return this.GMap_Id + "_Store";
            }
        }

        /// <summary>
        /// Indicates control's state has changed.
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
        }

        /// <summary>
        /// Times may exist when the contents of the postback data have changed since a 
        /// control was rendered. In these cases, the control is notified of the changes 
        /// through a call from the page to the control's LoadPostData method. If the 
        /// LoadPostData method of a server control returns true, the control's RaisePostDataChangedEvent 
        /// method is called. This mechanism allows a control to respond to changes 
        /// after they occur rather than only during the Postback event.
        /// </summary>
        /// <param name="postDataKey">The key identifier for the <see cref="T:System.Web.UI.Control"></see> control. </param>
        /// <param name="postCollection">The key/value pair <see cref="T:System.Collections.Specialized.NameValueCollection"></see> of all postback data. </param>
        /// <returns>
        /// true if the  object's state changed as a result of the postback; otherwise, false.
        /// </returns>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // Hidden field names are GMap_Id + "_Event" + the numeric eventID. For map "map1" that
            // is map1_Event0 (map type), map1_Event1 (zoom) and map1_Event2 (center).
            // CreateHiddenControls and the client updateValues use the same scheme.
            string event_MapType = postCollection.Get(HiddenFieldEventSufix + ((int)eventID.maptype));
            string event_Move = postCollection.Get(HiddenFieldEventSufix + ((int)eventID.move));
            string event_Zoom = postCollection.Get(HiddenFieldEventSufix + ((int)eventID.zoom));

            string _store = postCollection.Get(HiddenFieldStoreId);

            // GetPostBack takes (mapType, zoom, move, store), a different order from the reads
            // above.
            GetPostBack(event_MapType, event_Zoom, event_Move, _store);

            // Always false: posted values are applied directly, so RaisePostDataChangedEvent is
            // never triggered.
            return false;
        }

        /// <summary>
        /// Raises post-back events that require notification.
        /// </summary>
        /// <param name="eventArgument">A <see cref="T:System.String"></see> that represents an optional event argument to be passed to the event handler. </param>
        public void RaisePostBackEvent(string eventArgument)
        {
            //make sure we got the right event
            string[] aSplit = eventArgument.Split('|');
            // Only complete "eventId|commonArgs|extraArgs" strings are handled; other arguments
            // are ignored.
            if (aSplit.Length == 3)
            {
                string[] checksSplit = aSplit[1].Split(';');
                // The first common argument is the map id. With several maps on a page, each one
                // ignores postbacks addressed to another.
                if (checksSplit.Length > 0 && checksSplit[0] == GMap_Id)
                {
                    PostBackManager(eventArgument);
                }
            }
        }
        #endregion

        #region PostBackPersistence

        /// <summary>
        /// Restores the view and Store from hidden fields. Each value is applied only when
        /// non-empty, so a field the client never wrote keeps the ViewState value.
        /// </summary>
        private void GetPostBack(string event_MapType, string event_Zoom, string event_Move, string _store)
        {
            //recieve map type
            if (!string.IsNullOrEmpty(event_MapType))
            {
                mapType = GMapType.getType(event_MapType);
            }

            //recieve zoom level
            if (!string.IsNullOrEmpty(event_Zoom))
            {
                // A non-numeric zoom throws FormatException during LoadPostData.
                GZoom = Convert.ToInt32(event_Zoom);
            }

            //recieve map center
            if (!string.IsNullOrEmpty(event_Move))
            {
                // The client writes "lat,lng", e.g. "40.41,-3.70". Anything other than exactly two
                // parts is ignored. UsCulture matches the '.' decimals JavaScript produces.
                string[] lngLatSplit = event_Move.Split(',');
                if (lngLatSplit.Length == 2)
                {
                    setCenter(new GLatLng(Convert.ToDouble(lngLatSplit[0].Trim(), GMapHelper.UsCulture),
                                          Convert.ToDouble(lngLatSplit[1].Trim(), GMapHelper.UsCulture)));
                }
            }

            if (!string.IsNullOrEmpty(_store))
            {
                // Rebuilds the server Store from the hidden field written by CreateHiddenControls
                // and updated by the client Store.
                Store.FillFromString(_store);
            }

        }

        #endregion
        #endregion

        #region Creation of manager javascript functions
        #region PostBackPersistence
        /// <summary>
        /// Creates the javascript necessary to handle the JavaScript Hidden Controls approach.
        /// </summary>
        /// <returns>A string with the JavaScript function updateValues that handles the values.</returns>
        private string CreatePostBackHandler()
        {
            // Client listeners copy map type, center and zoom into the hidden fields after every
            // change, so the next postback can restore the same view.
            if (enablePostBackPersistence)
            {
                addListener(new GListener(GMap_Id, GListener.Event.maptypechanged, String.Format(@"function() {{ 
                        var tipo = {0}.getCurrentMapType();
                        {0}updateValues('{1}', tipo.getUrlArg());}}
                ", GMap_Id, (int)eventID.maptype)));
                addListener(new GListener(GMap_Id, GListener.Event.moveend, String.Format(@"function() {{ 
                    var lat = {0}.getCenter().lat();
                    var lng = {0}.getCenter().lng();
                    {0}updateValues('{1}', lat+','+lng); 
                    }}", GMap_Id, (int)eventID.move)));
                // The zoomend handler receives (oldLevel, newLevel); only the second, the new
                // level, is stored.
                addListener(new GListener(GMap_Id, GListener.Event.zoomend, String.Format(@"function(zoom,zoom2){{{0}updateValues('{1}',zoom2); }}", GMap_Id, (int)eventID.zoom)));

                StringBuilder sbJs = new StringBuilder();
                // updateValues finds the field as '<GMap_Id>_Event' + eventId. The fields are only
                // rendered when enablePostBackPersistence is on, which is also the only case this
                // function is emitted.
                sbJs.AppendFormat(@"
                function {0}updateValues(eventId, value)
                {{
                    var item = document.getElementById('{1}'+eventId);
                    item.value = value;
                }}
                ", GMap_Id, HiddenFieldEventSufix);

                return GMapHelper.Minimize(sbJs.ToString(), true);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region AJAX
        /// <summary>
        /// Indicates if the IsAjaxPostBack is true.
        /// </summary>
        /// <remarks>Indicates if is a postback provoked by the client, because is the same map. If there are several maps at the same page for the postbacks it only catch the one provoked.</remarks>
        [Browsable(false)]
        public bool IsAjaxPostBack
        {
            get
            {
                // True only when the posted subgurim_Id field names this map. Other maps on the
                // same page handle that request as a normal one.
                return GMaps.Classes.Helpers.PageContext.Request.Form[serverIdKey] == this.GMap_Id;
            }
        }

        /// <summary>
        /// Manage the Ajax Postback.
        /// </summary>
        /// <returns></returns>
        private bool AJAXManager()
        {
            // Called from OnInit. For a matching request the handler's script is written and the
            // response ended inside manageEvents, so the page never renders.
            if (IsAjaxPostBack)
            {
                PostBackManager(GMaps.Classes.Helpers.PageContext.Request.Form[serverArgumentsKey]);
            }

            // Always false.
            return false;
        }
        /// <summary>
        /// Arguments have the form "eventId|commonArgs|extraArgs". Anything that splits into other
        /// than exactly three pieces, for example a '|' inside an argument, is dropped without a
        /// response.
        /// </summary>
        private void PostBackManager(string serverArguments)
        {
            //make sure we got the right event
            string[] aSplit = serverArguments.Split('|');
            if (aSplit.Length == 3)
            {
                // The first piece is the numeric value of GListener.Event sent by the client
                // script. A non-numeric value throws FormatException here, outside the try block
                // in manageEvents.
                GListener.Event eventID = (GListener.Event)Convert.ToInt32(aSplit[0]);
                // Common args are ';'-separated. As built by the client serverEvent.send they hold
                // map id, center, south-west corner, north-east corner, zoom, map type URL
                // argument and, with the Store enabled, the store string.
                string[] commonArgs = aSplit[1].Split(';');
                string[] extraArgs = aSplit[2].Split(';');

                manageEvents(eventID, commonArgs, extraArgs);
            }
        }

        /// <summary>
        /// Dispatches one decoded client event to the matching server event. The resulting script
        /// goes either straight into the response (Ajax) or into this request's load script
        /// (ASP.NET postback).
        /// </summary>
        private void manageEvents(GListener.Event AJAXEvent, string[] commonArgs, string[] extraArgs)
        {
            // Stays empty when no case matches or no handler is attached.
            string responseScript = string.Empty;
            try
            {
                switch (AJAXEvent)
                {
                    #region click

                    case GListener.Event.click:
                        #region click map
                        if ((commonArgs != null) && (extraArgs != null))
                        {
                            // One extra argument means a click on the map itself (the point).
                            // Three mean an overlay click (point, overlay id, gtype), matching
                            // what the client click listener in CreateAJAX sends.
                            if (extraArgs.Length == 1)
                            {
                                GAjaxServerEventArgs mapClick = new GAjaxServerEventArgs(commonArgs);
                                // For a map click, the server-side Store entries are merged into
                                // the posted store before it becomes the control's Store.
                                mapClick.store.Merge(store);
                                this.store = mapClick.store;

                                mapClick.point = GAjaxServerEventArgs.latlngFromString(extraArgs[0]);
                                responseScript = OnClick(mapClick);
                            }
                            #endregion
                            #region click overlays
                            else if (extraArgs.Length == 3)
                            {
                                GAjaxServerEventArgs overlayClick = new GAjaxServerEventArgs(commonArgs);
                                overlayClick.point = GAjaxServerEventArgs.latlngFromString(extraArgs[0]);
                                overlayClick.who = extraArgs[1];
                                this.store = overlayClick.store;

                                // A gtype other than marker, polyline or polygon raises no server
                                // event and yields an empty response.
                                if (extraArgs[2].Equals("marker"))
                                {
                                    responseScript = OnMarkerClick(overlayClick);
                                }
                                else if (extraArgs[2].Equals("polyline"))
                                {
                                    responseScript = OnPolylineClick(overlayClick);
                                }
                                else if (extraArgs[2].Equals("polygon"))
                                {
                                    responseScript = OnPolygonClick(overlayClick);
                                }
                            }
                            #endregion
                        }
                        break;
                    #endregion
                    #region MapLoad
                    case GListener.Event.tilesloaded:
                        if (commonArgs != null)
                        {
                            GAjaxServerEventArgs mapLoad = new GAjaxServerEventArgs(commonArgs);
                            this.store = mapLoad.store;

                            responseScript = OnMapLoad(mapLoad);
                        }
                        break;
                    #endregion
                    #region Move Start

                    case GListener.Event.movestart:
                        if (commonArgs != null)
                        {
                            GAjaxServerEventArgs moveStart = new GAjaxServerEventArgs(commonArgs);
                            this.store = moveStart.store;

                            responseScript = OnMoveStart(moveStart);
                        }
                        break;

                    #endregion
                    #region Move End
                    case GListener.Event.moveend:
                        if (commonArgs != null)
                        {
                            GAjaxServerEventArgs moveEnd = new GAjaxServerEventArgs(commonArgs);
                            this.store = moveEnd.store;

                            responseScript = OnMoveEnd(moveEnd);
                        }
                        break;
                    #endregion
                    #region Drag Start
                    case GListener.Event.dragstart:
                        if (commonArgs != null)
                        {
                            GAjaxServerEventArgs dragStart = new GAjaxServerEventArgs(commonArgs);
                            this.store = dragStart.store;

                            responseScript = OnDragStart(dragStart);
                        }
                        break;
                    #endregion
                    #region Drag End
                    case GListener.Event.dragend:
                        if (commonArgs != null)
                        {
                            GAjaxServerEventArgs dragEnd = new GAjaxServerEventArgs(commonArgs);
                            this.store = dragEnd.store;

                            responseScript = OnDragEnd(dragEnd);
                        }
                        break;
                    #endregion
                    #region MapTypeChanged
                    case GListener.Event.maptypechanged:
                        if ((commonArgs != null) && (extraArgs != null))
                        {
                            // extraArgs[0] is the URL argument of the new map type, sent by the
                            // maptypechanged listener.
                            GAjaxServerEventMapArgs typeChanged = new GAjaxServerEventMapArgs(commonArgs, extraArgs[0]);
                            this.store = typeChanged.store;

                            responseScript = OnMapTypeChanged(typeChanged);
                        }
                        break;
                    #endregion
                    #region ZoomEnd
                    case GListener.Event.zoomend:
                        if ((commonArgs != null) && (extraArgs != null))
                        {
                            // extraArgs[0] and [1] are the old and new zoom levels. Fewer
                            // arguments raise IndexOutOfRangeException, which the catch below
                            // turns into an alert.
                            GAjaxServerEventZoomArgs zoom = new GAjaxServerEventZoomArgs(commonArgs, extraArgs[0], extraArgs[1]);
                            this.store = zoom.store;

                            responseScript = OnZoomEnd(zoom);
                        }
                        break;
                    #endregion
                    #region Server Event
                    case GListener.Event.serverEvent:
                        if ((commonArgs != null) && (extraArgs != null))
                        {
                            GAjaxServerEventOtherArgs others = new GAjaxServerEventOtherArgs(commonArgs, extraArgs);
                            this.store = others.store;

                            responseScript = OnServerEvent(others);
                        }
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler becomes a client-side alert. The message is
                // JavaScript-string-encoded, so quotes in it cannot end the string literal early.
                responseScript = string.Format("alert('AJAX Error: {0}');", HttpUtility.JavaScriptStringEncode(ex.Message));
            }

            // An Ajax request gets the script as the whole response body, which the client evals.
            // For an ASP.NET postback the script is kept for this request only and appended at the
            // end of the load function by GenerateJavascriptCore.
            if (IsAjaxPostBack)
            {
                printOnScreen(responseScript);
            }
            else
            {
                // The setter adds the new builder to HttpContext.Items. Items.Add throws
                // ArgumentException if the key was already added during this request.
                this.contextInsideJS = new StringBuilder();
                // Appends to the instance just stored, because the getter now finds it in
                // Context.Items.
                contextInsideJS.Append(responseScript);
            }
        }

        /// <summary>
        /// Writes the event script as the entire plain-text response and ends the request, so no
        /// page markup follows it.
        /// </summary>
        static private void printOnScreen(string s)
        {
            HttpResponse oRes = GMaps.Classes.Helpers.PageContext.Response;
            // Clear discards anything buffered so far, so the client receives only the script. End
            // stops page processing after the flush.
            oRes.Clear();
            oRes.ContentType = "text/plain";
            oRes.Write(s);
            oRes.Flush();
            oRes.End();
        }
        #endregion
        #endregion

        #region HTML
        /// <summary>
        /// Indicates if exists UpdateProgressMessage.
        /// </summary>
        private bool hasUpdateProgressMessage
        {
            get
            {
                return !string.IsNullOrEmpty(this.ajaxUpdateProgressMessage);
            }
        }
        #endregion

        #region ViewState
        #region Private Cosntants
        #region AJAX
        /// <summary>
        /// The key for the global variable 'gControls' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string ControlsViewstateKey = "ControlsViewstateKey";
        /// <summary>
        /// The key for the global variable 'customCursor' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string CustomCursorViewstateKey = "CustomCursorViewstateKey";
        /// <summary>
        /// The key for the global variable 'customInsideJS' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string CustomInsideJSViewstateKey = "CustomInsideJSViewstateKey";
        /// <summary>
        /// The key for the global variable 'customJS' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string CustomJSViewstateKey = "CustomJSViewstateKey";
        /// <summary>
        /// The key for the global variable 'customOverlays' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string CustomOverlaysViewstateKey = "CustomOverlaysViewstateKey";
        /// <summary>
        /// The key for the global variable 'gDirection' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string DirectionViewstateKey = "DirectionViewstateKey";
        /// <summary>
        /// The key for the global variable 'enableServerEvents' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string EnableServerEventsViewstateKey = "EnableServerEventsViewstateKey";
        /// <summary>
        /// The key for the global variable 'serverEventsType' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string ServerEventsTypeViewstateKey = "ServerEventsTypeViewstateKey";
        /// <summary>
        /// The key for the global variable 'AjaxUpdateProgressMessage' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string AjaxUpdateProgressMessageViewstateKey = "EnableAjaxUpdateProgressMessage";
        /// <summary>
        /// The key for the global variable 'geoCoder' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GeoCoderViewstateKey = "GeoCoderViewstateKey";
        /// <summary>
        /// The key for the global variable 'gGeoXMLs' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GGeoXMLsViewstateKey = "GGeoXMLsViewstateKey";
        /// <summary>
        /// The key for the global variable 'gGroundOverlay' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GroundOverlayViewstateKey = "GroundOverlayViewstateKey";
        /// <summary>
        /// The key for the global variable 'gScreenOverlay' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GScreenOverlayViewstateKey = "GScreenOverlayViewstateKey";
        /// <summary>
        /// The key for the global variable 'gInfoWindows' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string InfoWindowsViewstateKey = "InfoWindowsViewstateKey";
        /// <summary>
        /// The key for the global variable 'gInfolWindowTabs' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string InfoWindowsTabsViewstateKey = "InfoWindowsTabsViewstateKey";
        /// <summary>
        /// The key for the global variable 'gInfoWindowTabbedMaxContent' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GInfoWindowTabbedMaxContentViewstateKey = "GInfoWindowTabbedMaxContentViewstateKey";
        /// <summary>
        /// The key for the global variable 'listeners' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string ListenersViewstateKey = "ListenersViewstateKey";
        /// <summary>
        /// The key for the global variable 'mapType' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MapTypeViewstateKey = "MapTypeViewstateKey";
        /// <summary>
        /// The key for the global variable 'MarkerManager' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MarkerManagerViewstateKey = "MarkerManagerViewstateKey";
        /// <summary>
        /// The key for the global variable 'MarkerClusterer' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MarkerClustererViewstateKey = "MarkerClustererViewstateKey";
        /// <summary>
        /// The key for the global variable 'gMarkers' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MarkersViewstateKey = "MarkersViewstateKey";
        /// <summary>
        /// The key for the global variable 'movements' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MovementsViewstateKey = "MovementsViewstateKey";
        /// <summary>
        /// The key for the global variable 'snaptoroute' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string SnapToRoutesViewstateKey = "SnapToTouteViewstateKey";
        /// <summary>
        /// The key for the global variable 'keyDragZoom' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string KeyDragZoomViewstateKey = "KeyDragZoomViewstateKey";
        /// <summary>
        /// The key for the global variable 'mapTypes' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string MapTypesViewstateKey = "MapTypesViewstateKey";
        /// <summary>
        /// The key for the global variable 'customMapTypes' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string CustomMapTypesViewstateKey = "CustomMapTypesViewstateKey";
        /// <summary>
        /// The key for the global variable 'gOverViewMap' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string OverViewMapViewstateKey = "OverViewMapViewstateKey";
        /// <summary>
        /// The key for the global variable 'gHierarchicalMapTypeControl' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string HierarchicalMapTypeControlViewstateKey = "HierarchicalMapTypeControlViewstateKey";
        /// <summary>
        /// The key for the global variable 'polygons' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string PolygonViewstateKey = "PolygonViewstateKey";
        /// <summary>
        /// The key for the global variable 'polylines' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string PolylinesViewstateKey = "PolylinesViewstateKey";
        /// <summary>
        /// The key for the global variable 'gShowMapBlowUps' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string ShowMapBlowUpsViewstateKey = "ShowMapBlowUpsViewstateKey";
        /// <summary>
        /// The key for the global variable 'travels' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string TravelsViewstateKey = "TravelsViewstateKey";
        /// <summary>
        /// The key for the global variable 'gGoogleBarOptions' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GGoogleBarOptionsViewstateKey = "GGoogleBarOptionsViewstateKey";
        /// <summary>
        /// The key for the global variable 'adsManager' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string AdsManagerViewstateKey = "AdsManagerViewstateKey";
        /// <summary>
        /// The key for the global variable 'gMapUI' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GMapUIViewstateKey = "GMapUIViewstateKey";
        /// <summary>
        /// The key for the global variable 'gTileLayerOverlays' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GTileLayerOverlayViewstateKey = "GTileLayerOverlayViewstateKey";
        /// <summary>
        /// The key for the global variable 'gLayers' that stores the actual value in the <see cref="T:Page.ViewState"/>
        /// </summary>
        protected const string GLayerViewstateKey = "GLayerViewstateKey";
        #endregion
        #endregion
        #region Private Variables
        #region AJAX
        private bool ajax;
        /// <summary>
        /// Indicates if has server events.
        /// </summary>
        protected bool _enableServerEvents;
        private string _ajaxUpdateProgressMessage;
        #endregion
        #endregion

        #region Protected Objects

        #region AJAX
        /// <summary>
        /// Indicates the controls of the interface.
        /// </summary>
        protected Dictionary<string, GControl> GControls
        {
            get
            {
                // Pattern shared by the ViewState-backed collections below: when nothing is
                // stored, the getter returns a new, unstored instance, so changes made to it are
                // lost unless it is assigned back.
                if (ViewState[ControlsViewstateKey] != null)
                {
                    return (Dictionary<string, GControl>)ViewState[ControlsViewstateKey];
                }

                return new Dictionary<string, GControl>();
            }
            set
            {
                ViewState[ControlsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GeoXML overlay
        /// </summary>
        protected List<GGeoXml> gGeoXMLs
        {
            get
            {
                if (ViewState[GGeoXMLsViewstateKey] != null)
                {
                    return (List<GGeoXml>)ViewState[GGeoXMLsViewstateKey];
                }

                return new List<GGeoXml>();
            }
            set
            {
                ViewState[GGeoXMLsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the listeners of the events.
        /// </summary>
        protected List<GListener> listeners
        {
            get
            {
                if (ViewState[ListenersViewstateKey] != null)
                {
                    return (List<GListener>)ViewState[ListenersViewstateKey];
                }

                return new List<GListener>();

            }
            set
            {
                ViewState[ListenersViewstateKey] = value;
            }

        }

        /// <summary>
        /// Indicates the GMarker list.
        /// </summary>
        protected List<GMarker> gMarkers
        {
            get
            {
                if (ViewState[MarkersViewstateKey] != null)
                {
                    return (List<GMarker>)ViewState[MarkersViewstateKey];
                }

                return new List<GMarker>();

            }
            set
            {
                ViewState[MarkersViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GGroundOverlay list.
        /// </summary>
        protected List<GGroundOverlay> gGroundOverlays
        {
            get
            {
                if (ViewState[GroundOverlayViewstateKey] != null)
                {
                    return (List<GGroundOverlay>)ViewState[GroundOverlayViewstateKey];
                }

                return new List<GGroundOverlay>();
            }
            set
            {
                ViewState[GroundOverlayViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GScreenOverlay list.
        /// </summary>
        protected List<GScreenOverlay> gScreenOverlays
        {
            get
            {
                if (ViewState[GScreenOverlayViewstateKey] != null)
                {
                    return (List<GScreenOverlay>)ViewState[GScreenOverlayViewstateKey];
                }

                return new List<GScreenOverlay>();
            }
            set
            {
                ViewState[GScreenOverlayViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GInfoWindows.
        /// </summary>
        protected List<GInfoWindow> gInfoWindows
        {
            get
            {
                if (ViewState[InfoWindowsViewstateKey] != null)
                {
                    return (List<GInfoWindow>)ViewState[InfoWindowsViewstateKey];
                }

                return new List<GInfoWindow>();

            }
            set
            {
                ViewState[InfoWindowsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GShowMapBlowUps.
        /// </summary>
        protected List<GShowMapBlowUp> gShowMapBlowUps
        {
            get
            {
                if (ViewState[ShowMapBlowUpsViewstateKey] != null)
                {
                    return (List<GShowMapBlowUp>)ViewState[ShowMapBlowUpsViewstateKey];
                }

                return new List<GShowMapBlowUp>();

            }
            set
            {
                ViewState[ShowMapBlowUpsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GInfoWindowTabs.
        /// </summary>
        protected List<GInfoWindowTabs> gInfoWindowTabs
        {
            get
            {
                if (ViewState[InfoWindowsTabsViewstateKey] != null)
                {
                    return (List<GInfoWindowTabs>)ViewState[InfoWindowsTabsViewstateKey];
                }

                return new List<GInfoWindowTabs>();

            }
            set
            {
                ViewState[InfoWindowsTabsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GInfoWindowTableMaxContent.
        /// </summary>
        protected List<GInfoWindowTabbedMaxContent> ginfoWindowTabbedMaxContent
        {
            get
            {
                if (ViewState[GInfoWindowTabbedMaxContentViewstateKey] != null)
                {
                    return (List<GInfoWindowTabbedMaxContent>)ViewState[GInfoWindowTabbedMaxContentViewstateKey];
                }

                return new List<GInfoWindowTabbedMaxContent>();

            }
            set
            {
                ViewState[GInfoWindowTabbedMaxContentViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GPolylines.
        /// </summary>
        protected List<GPolyline> polylines
        {
            get
            {
                if (ViewState[PolylinesViewstateKey] != null)
                {
                    return (List<GPolyline>)ViewState[PolylinesViewstateKey];
                }

                return new List<GPolyline>();

            }
            set
            {
                ViewState[PolylinesViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GPolygons.
        /// </summary>
        protected List<GPolygon> polygons
        {
            get
            {
                if (ViewState[PolygonViewstateKey] != null)
                {
                    return (List<GPolygon>)ViewState[PolygonViewstateKey];
                }

                return new List<GPolygon>();

            }
            set
            {
                ViewState[PolygonViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GCustomOverlays.
        /// </summary>
        protected List<GCustomOverlay> customOverlays
        {
            get
            {
                if (ViewState[CustomOverlaysViewstateKey] != null)
                {
                    return (List<GCustomOverlay>)ViewState[CustomOverlaysViewstateKey];
                }

                return new List<GCustomOverlay>();
            }
            set
            {
                ViewState[CustomOverlaysViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the Movement list.
        /// </summary>
        protected List<GMove> movements
        {
            get
            {
                if (ViewState[MovementsViewstateKey] != null)
                {
                    return (List<GMove>)ViewState[MovementsViewstateKey];
                }

                return new List<GMove>();

            }
            set
            {
                ViewState[MovementsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the SnapToRoutes feature
        /// </summary>
        protected List<SnapToToute> snaptoroutes
        {
            get
            {
                if (ViewState[SnapToRoutesViewstateKey] != null)
                {
                    return (List<SnapToToute>)ViewState[SnapToRoutesViewstateKey];
                }

                return new List<SnapToToute>();

            }
            set
            {
                ViewState[SnapToRoutesViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the KeyDragZoom feature
        /// </summary>
        protected KeyDragZoom keyDragZoom
        {
            get
            {
                if (ViewState[KeyDragZoomViewstateKey] != null)
                {
                    return (KeyDragZoom)ViewState[KeyDragZoomViewstateKey];
                }

                return new KeyDragZoom();

            }
            set
            {
                ViewState[KeyDragZoomViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates extra JavaScript to be applied by the control.
        /// </summary>
        protected StringBuilder customJS
        {
            get
            {
                if (ViewState[CustomJSViewstateKey] != null)
                {
                    return (StringBuilder)ViewState[CustomJSViewstateKey];
                }

                return new StringBuilder();
            }
            set
            {
                ViewState[CustomJSViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates extra Algorithm JavaScript to be applied by the function Load
        /// </summary>
        protected StringBuilder customInsideJS
        {
            get
            {
                if (ViewState[CustomInsideJSViewstateKey] != null)
                {
                    return (StringBuilder)ViewState[CustomInsideJSViewstateKey];
                }

                return new StringBuilder();
            }
            set
            {
                ViewState[CustomInsideJSViewstateKey] = value;
            }
        }

        protected StringBuilder contextInsideJS
        {
            get
            {
                // Kept in HttpContext.Items rather than ViewState, so a server-event script lives
                // for one request and is not replayed on later postbacks.
                if (GMaps.Classes.Helpers.PageContext.Context.Items[GMap_Id + "contextInsideJS"] != null)
                {
                    return (StringBuilder)GMaps.Classes.Helpers.PageContext.Context.Items[GMap_Id + "contextInsideJS"];
                }

                return new StringBuilder();
            }
            set
            {
                // Uses Add, not the indexer, so assigning twice in the same request throws
                // ArgumentException.
                GMaps.Classes.Helpers.PageContext.Context.Items.Add(GMap_Id + "contextInsideJS", value);
            }
        }


        /// <summary>
        /// Indicates the GAdsManager.
        /// </summary>
        protected GAdsManager adsManager
        {
            get
            {
                if (ViewState[AdsManagerViewstateKey] != null)
                {
                    return (GAdsManager)ViewState[AdsManagerViewstateKey];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                ViewState[AdsManagerViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GMapUI.
        /// </summary>
        protected GMapUI gMapUI
        {
            get
            {
                if (ViewState[GMapUIViewstateKey] != null)
                {
                    return (GMapUI)ViewState[GMapUIViewstateKey];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                ViewState[GMapUIViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists geoCoder.
        /// </summary>
        protected bool enableGeoCoding
        {
            get
            {
                // Derived from geoCoding. Setting false does nothing; resetGeoCoder is what clears
                // it.
                return geoCoding != null;
            }
            set
            {
                if (value)
                {
                    this.geoCoding = new GeoCoding();
                }
            }
        }

        /// <summary>
        /// Indicates the GeoCoder
        /// </summary>
        protected GeoCoding geoCoding
        {
            get
            {
                if (ViewState[GeoCoderViewstateKey] != null)
                {
                    return (GeoCoding)ViewState[GeoCoderViewstateKey];
                }

                return null;
            }
            set
            {
                ViewState[GeoCoderViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists GDirection
        /// </summary>
        protected bool enableGDirection
        {
            get
            {
                // Derived from gDirection. Setting false does nothing; resetDirection is what
                // clears it.
                return gDirection != null;
            }
            set
            {
                if (value)
                {
                    this.gDirection = new GDirection();
                }
            }
        }

        /// <summary>
        /// Gets or sets the GDirection
        /// </summary>
        /// <value>The GDirection.</value>
        protected GDirection gDirection
        {
            get
            {
                if (ViewState[DirectionViewstateKey] != null)
                {
                    return (GDirection)ViewState[DirectionViewstateKey];
                }

                return null;
            }
            set
            {
                ViewState[DirectionViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists customCursor
        /// </summary>
        protected GCustomCursor gCustomCursor
        {
            get
            {
                if (ViewState[CustomCursorViewstateKey] != null)
                {
                    return (GCustomCursor)ViewState[CustomCursorViewstateKey];
                }

                return null;
            }
            set
            {
                ViewState[CustomCursorViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the GGoogleBarOptions.
        /// </summary>
        protected GGoogleBarOptions gGoogleBarOptions
        {
            get
            {
                return ViewState[GGoogleBarOptionsViewstateKey] as GGoogleBarOptions;
            }
            set
            {
                ViewState[GGoogleBarOptionsViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the custom types.
        /// </summary>
        protected Dictionary<string, string> mapTypes
        {
            get
            {
                if (ViewState[MapTypesViewstateKey] != null)
                {
                    return (Dictionary<string, string>)ViewState[MapTypesViewstateKey];
                }

                return new Dictionary<string, string>();
            }
            set
            {
                ViewState[MapTypesViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the Layer list.
        /// </summary>
        protected Dictionary<string, GLayer> gLayers
        {
            get
            {
                if (ViewState[GLayerViewstateKey] != null)
                {
                    return (Dictionary<string, GLayer>)ViewState[GLayerViewstateKey];
                }

                return new Dictionary<string, GLayer>();

            }
            set
            {
                ViewState[GLayerViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates the Web Map Service GMapTypes.
        /// </summary>
        protected List<GCustomMapType> customMapTypes
        {
            get
            {
                if (ViewState[CustomMapTypesViewstateKey] != null)
                {
                    return (List<GCustomMapType>)ViewState[CustomMapTypesViewstateKey];
                }

                return new List<GCustomMapType>();
            }
            set
            {
                ViewState[CustomMapTypesViewstateKey] = value;
            }
        }

#endregion

        /// <summary>
        /// Indicates the GGTileLayerOverlay list.
        /// </summary>
        protected List<GTileLayerOverlay> gTileLayerOverlays
        {
            get
            {
                if (ViewState[GTileLayerOverlayViewstateKey] != null)
                {
                    return (List<GTileLayerOverlay>)ViewState[GTileLayerOverlayViewstateKey];
                }

                return new List<GTileLayerOverlay>();
            }
            set
            {
                ViewState[GTileLayerOverlayViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists markerManager
        /// </summary>
        [Browsable(false)]
        public MarkerManager markerManager
        {
            get
            {
                return ViewState[MarkerManagerViewstateKey] as MarkerManager;
            }
            set
            {
                ViewState[MarkerManagerViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists markerClusterer
        /// </summary>
        [Browsable(false)]
        public MarkerClusterer markerClusterer
        {
            get
            {
                return ViewState[MarkerClustererViewstateKey] as MarkerClusterer;
            }
            set
            {
                ViewState[MarkerClustererViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists gOverViewMap
        /// </summary>
        [Browsable(false)]
        public GOverViewMap gOverViewMap
        {
            get
            {
                return ViewState[OverViewMapViewstateKey] as GOverViewMap;
            }
            set
            {
                ViewState[OverViewMapViewstateKey] = value;
            }
        }

        /// <summary>
        /// Indicates if there exists gHierarchicalMapTypeControl
        /// </summary>
        [Browsable(false)]
        public GHierarchicalMapTypeControl gHierarchicalMapTypeControl
        {
            get
            {
                return ViewState[HierarchicalMapTypeControlViewstateKey] as GHierarchicalMapTypeControl;
            }
            set
            {
                ViewState[HierarchicalMapTypeControlViewstateKey] = value;
            }
        }
#endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="GMap"/> enables continuous zoom.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if enable continuous zoom; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [DefaultValue(true)]
        [Description("Enables or disables continuous smooth zooming")]
        [TypeConverter(typeof(bool))]
        public bool enableContinuousZoom
        {
            get
            {
                // Unset means enabled: only a value written to ViewState can turn this off.
                return ViewState["enableContinuousZoom"] == null || Convert.ToBoolean(ViewState["enableContinuousZoom"]);
            }
            set
            {
                ViewState["enableContinuousZoom"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="GMap"/> enables google bar.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if enable google bar; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [DefaultValue(false)]
        [Description("Enables or disables the GoogleBar. You can also Add the GGoogleBarOptions")]
        [TypeConverter(typeof(bool))]
        public bool enableGoogleBar
        {
            get
            {
                // Unset means disabled.
                return ViewState["enableGoogleBar"] != null && Convert.ToBoolean(ViewState["enableGoogleBar"]);
            }
            set
            {
                ViewState["enableGoogleBar"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the map will zoom with a double click on the map.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the map will zoom with a double click on the map; otherwise, <c>false</c>.
        /// </value>
        [Description("Enables double click to zoom in and out")]
        [TypeConverter(typeof(bool))]
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [DefaultValue(true)]
        public bool enableDoubleClickZoom
        {
            get
            {
                return ViewState["enableDoubleClickZoom"] == null || Convert.ToBoolean(ViewState["enableDoubleClickZoom"]);
            }
            set
            {
                ViewState["enableDoubleClickZoom"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether keyboard bindings are added to the map.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if keyboard bindings are added to the map; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("add keyboard bindings to a map")]
        [Bindable(true)]
        [DefaultValue(false)]
        public bool enableGKeyboardHandler
        {
            get
            {
                return ViewState["enableGKeyboardHandler"] != null && Convert.ToBoolean(ViewState["enableGKeyboardHandler"]);
            }
            set
            {
                ViewState["enableGKeyboardHandler"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the map will enable dragging.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the map wll allow dragging; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [Description("Enables the dragging of the map (enabled by default)")]
        [DefaultValue(true)]
        public bool enableDragging
        {
            get
            {
                return ViewState["enableDragging"] == null || Convert.ToBoolean(ViewState["enableDragging"]);
            }
            set
            {
                ViewState["enableDragging"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the map will zoom in and out with the mouse wheel.
        /// </summary>
        /// <value>
        /// 	<c>true</c> the map will zoom in and out with the mouse wheel; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [Description("Enables Hook Mouse Wheel To Zoom (enabled by default)")]
        [DefaultValue(false)]
        public bool enableHookMouseWheelToZoom
        {
            get
            {
                return ViewState["hookMouseWheelToZoom"] != null && Convert.ToBoolean(ViewState["hookMouseWheelToZoom"]);
            }
            set
            {
                ViewState["hookMouseWheelToZoom"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable scroll wheel zoom]. [OBSOLETE use HookMouseWheelToZoom]
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable scroll wheel zoom]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        [Bindable(false)]
        [DefaultValue(false)]
        [Obsolete("Use enableHookMouseWheelToZoom instead")]
        public bool enableScrollWheelZoom
        {
            get
            {
                return enableHookMouseWheelToZoom;
            }
            set
            {
                this.enableHookMouseWheelToZoom = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable GTraficOverlay].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable GTraficOverlay]; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("Enable de GTrafficOverLay")]
        [Bindable(false)]
        [DefaultValue(false)]
        public bool enableGTrafficOverlay
        {
            get
            {
                return ViewState["enableGTrafficOverlay"] != null && Convert.ToBoolean(ViewState["enableGTrafficOverlay"]);
            }
            set
            {
                ViewState["enableGTrafficOverlay"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable the GoogleMaps aerial perspective imagery.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable rotation]; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("Enable aerial perspective imagery for supported map types")]
        [DefaultValue(false)]
        [Bindable(false)]
        public bool enableRotation
        {
            get
            {
                return ViewState["enableRotation"] != null && Convert.ToBoolean(ViewState["enableRotation"]);
            }
            set
            {
                ViewState["enableRotation"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable store].
        /// </summary>
        /// <value><c>true</c> if [enable store]; otherwise, <c>false</c>.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue(false)]
        [Description("Enables Store feature. Set it true only if you're going to use the Store Dictionary. (default: false)")]
        [Bindable(true)]
        public bool enableStore
        {
            get
            {
                return ViewState["enableStore"] != null && Convert.ToBoolean(ViewState["enableStore"]);
            }
            set
            {
                ViewState["enableStore"] = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [enable post back persistence].
        /// </summary>
        /// <value><c>true</c> if [enable post back persistence]; otherwise, <c>false</c>.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [Description("Enables the Postback persistence. Set to false if your page do not postback. (default: true)")]
        [DefaultValue(true)]
        public bool enablePostBackPersistence
        {
            get
            {
                return ViewState["enablePostBackPersistence"] == null || Convert.ToBoolean(ViewState["enablePostBackPersistence"]);
            }
            set
            {
                ViewState["enablePostBackPersistence"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable get GMap element by id].
        /// </summary>
        /// <value><c>true</c> if [enable get GMap element by id]; otherwise, <c>false</c>.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [Description("Enables GetGMapElementById feature. Set it to false if you are not going to use the getGMapElementById method. (default: false)")]
        [DefaultValue(false)]
        public bool enableGetGMapElementById
        {
            get
            {
                // Unset counts as enabled here.
                return ViewState["enableGetGMapElementById"] == null || Convert.ToBoolean(ViewState["enableGetGMapElementById"]);
            }
            set
            {
                ViewState["enableGetGMapElementById"] = value;
            }
        }


        /// <summary>
        /// Gets or sets the type of the map you want to use
        /// </summary>
        /// <value>The type of the gMap.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [TypeConverter(typeof(GMapType.GTypes))]
        [DefaultValue(typeof(GMapType.GTypes), "Normal")]
        [Description("Select one of the many map types")]
        public GMapType.GTypes mapType
        {
            get
            {
                if (ViewState[MapTypeViewstateKey] != null)
                {
                    return (GMapType.GTypes)ViewState[MapTypeViewstateKey];
                }

                return GMapType.GTypes.Normal;
            }
            set
            {
                // Choosing Physical also registers it as an available map type through Add, so the
                // map can actually switch to it.
                if (value == GMapType.GTypes.Physical)
                {
                    Add(value);
                }

                ViewState[MapTypeViewstateKey] = value;
            }
        }
        #region AJAX
        /// <summary>
        /// Ways the server events reach the server.
        /// </summary>
        public enum ServerEventsTypeEnum
        {
            GMapsAjax, AspNetPostBack
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable AJAX manager].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable server events]; otherwise, <c>false</c>.
        /// </value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("Enables the Server Events")]
        [Bindable(true)]
        [DefaultValue(false)]
        public bool enableServerEvents
        {
            get
            {
                // A true field value wins. Otherwise the ViewState entry decides, and unset means
                // false.
                if (_enableServerEvents)
                {
                    return true;
                }
                else
                {
                    return ViewState[EnableServerEventsViewstateKey] != null && (bool)ViewState[EnableServerEventsViewstateKey];
                }
            }
            set
            {
                _enableServerEvents = value;
                ViewState[EnableServerEventsViewstateKey] = value;
            }

        }

        /// <summary>
        /// Gets or sets the type of the server events.
        /// </summary>
        /// <value>The type of the server events.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [TypeConverter(typeof(ServerEventsTypeEnum))]
        [DefaultValue(typeof(ServerEventsTypeEnum), "GMapsAjax")]
        [Description("Select Server Events Type")]
        public ServerEventsTypeEnum serverEventsType
        {
            get
            {
                if (ViewState[ServerEventsTypeViewstateKey] != null)
                {
                    return (ServerEventsTypeEnum)ViewState[ServerEventsTypeViewstateKey];
                }
                else
                {
                    return ServerEventsTypeEnum.GMapsAjax;
                }
            }
            set
            {
                ViewState[ServerEventsTypeViewstateKey] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is AspNet post back.
        /// </summary>
        private bool isAspNetPostBackServerEventsType
        {
            get
            {
                return this.serverEventsType == ServerEventsTypeEnum.AspNetPostBack;
            }
        }

        /// <summary>
        /// Gets or sets the Ajax UpdateProgress message.
        /// </summary>
        /// <value>The Ajax UpdateProgress message.</value>
        [Category("GoogleMaps.Subgurim.NET")]
        [Bindable(true)]
        [TypeConverter(typeof(string))]
        [DefaultValue("")]
        [Description("Ajax UpdateProgress Message")]
        public string ajaxUpdateProgressMessage
        {
            get
            {
                // A non-empty field value wins over ViewState; unset gives an empty string, never
                // null.
                if (!string.IsNullOrEmpty(_ajaxUpdateProgressMessage))
                {
                    return _ajaxUpdateProgressMessage;
                }
                else if (ViewState[AjaxUpdateProgressMessageViewstateKey] != null)
                {
                    return ViewState[AjaxUpdateProgressMessageViewstateKey] as string;
                }
                return string.Empty;
            }
            set
            {
                _ajaxUpdateProgressMessage = value;
                ViewState[AjaxUpdateProgressMessageViewstateKey] = value;
            }
        }
        #endregion
        #endregion

        #region Constructor & Page Events
        /// <summary>
        /// Initializes a new instance of the <see cref="GMap"/> class.
        /// </summary>
        public GMap()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GMap"/> class.
        /// </summary>
        /// <param name="GMap_Id">The GMAP_ID.</param>
        public GMap(string GMap_Id)
            : this()
        {
            this.GMap_Id = GMap_Id;
        }

        /// <summary>
        /// Registers the GMaps script include before the page loads.
        /// </summary>
        /// <param name="sender">The page.</param>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnPagePreLoad(object sender, EventArgs e)
        {
            base.OnPagePreLoad(sender, e);
            // Registers the Maps API script include during PreLoad, using the key, version,
            // language and premier settings.
            GMapHelper.RegisterClientScriptGMapsInclude(Page, GoogleKey, Version, Language, GoogleMapsApiPremier);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"></see> event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        /// <filterpriority>1</filterpriority>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (!DesignMode)
            {
#region Private Function that connects with the manager
                // Ajax server events are dispatched here, early in the page lifecycle; see
                // AJAXManager.
                ajax = AJAXManager();
#endregion
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.PreRender"></see> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        /// <filterpriority>1</filterpriority>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Without this the page would not call LoadPostData, because no posted field carries
            // this control's UniqueID.
            Page.RegisterRequiresPostBack(this);
        }

        /// <summary>
        /// This method sends server control content to a provided <see cref="T:System.Web.UI.HtmlTextWriter" /> object, which writes the content to be rendered on the client.
        /// </summary>
        /// <param name="output">The <see cref="T:System.Web.UI.HtmlTextWriter"></see> object that receives the server control content.</param>
        protected override void Render(HtmlTextWriter output)
        {
            if (DesignMode)
            {
                output.WriteLine(CreateDiv());
                return;
            }
            output.WriteLine();
#region Private Function that connects with the manager

            NonProfesionalHiddenHtmlPrefix(output);

            output.WriteLine(BuildManager());

            NonProfesionalHiddenHtmlSufix(output);
#endregion
        }
        #endregion

        #region Public methods

        #region Reset

        /// <summary>
        /// Resets all the objects and properties to the clean status.
        /// </summary>
        /// 
        public void reset()
        {
            // Clears the ViewState-backed map state. GDirection and the Ajax update-progress
            // message are not part of it; use resetDirection and resetAjaxUpdateProgressMessage
            // for those.
            resetMarkers();
            resetMovements();
            resetSnapToRoutes();
            resetKeyDragZoom();
            resetInfoWindows();
            resetInfoWindowTabs();
            resetGInfoWindowTabbedMaxContent();
            resetShowMapBlowUps();
            resetListeners();
            resetControls();
            resetCenter();
            resetPolylines();
            resetPolygon();
            resetMapType();
            resetGeoCoder();
            resetCustomCursor();
            resetOverViewMap();
            resetCustomOverlays();
            resetMarkerManager();
            resetMarkerClusterer();
            resetCustomJS();
            resetCustomInsideJS();
            resetEnableServerEvents();

            resetServerEventsType();
            resetGGeoXMLs();
            resetCustomJS();
            resetGMapTypes();
            resetGCustomMapTypes();
            resetAdsManager();
            resetGGoogleBarOptions();
            resetHierarchicalMapTypeControl();
            resetGTileLayerOverlays();
            resetGLayers();
            resetScreenOverlays();
            resetGroundOverlays();
            resetGMapUI();
        }

        /// <summary>
        /// Resets the specified value.
        /// </summary>
        /// <remarks>Used to reset the ViewState value</remarks>
        protected void reset(string myKey)
        {
            // Removing the key makes the property getter return its default again: null, an empty
            // collection, or the type's default value.
            ViewState.Remove(myKey);
        }

        private void resetGMapUI()
        {
            this.gMapUI = null;
            reset(GMapUIViewstateKey);
        }

        private void resetGLayers()
        {
            this.gLayers = new Dictionary<string, GLayer>();
            reset(GLayerViewstateKey);
        }

        /// <summary>
        /// Resets the GTileLayerOverlays
        /// </summary>
        public void resetGTileLayerOverlays()
        {
            this.gTileLayerOverlays = new List<GTileLayerOverlay>();
            reset(GTileLayerOverlayViewstateKey);
        }

        /// <summary>
        /// Resets the GHierarchicalMapTypeControl
        /// </summary>
        public void resetHierarchicalMapTypeControl()
        {
            // The new instance is dropped by the key removal that follows, so afterwards the
            // property reads null.
            this.gHierarchicalMapTypeControl = new GHierarchicalMapTypeControl();
            reset(HierarchicalMapTypeControlViewstateKey);
        }
        /// <summary>
        /// Resets the GGoogleBarOptions
        /// </summary>
        public void resetGGoogleBarOptions()
        {
            this.gGoogleBarOptions = null;
            reset(GGoogleBarOptionsViewstateKey);
        }


        /// <summary>
        /// Resets the AdsManager
        /// </summary>
        public void resetAdsManager()
        {
            this.adsManager = null;
            reset(AdsManagerViewstateKey);
        }

        /// <summary>
        /// Resets the CustomJS
        /// </summary>
        public void resetCustomJS()
        {
            this.customJS = null;
            reset(CustomJSViewstateKey);
        }

        /// <summary>
        /// Resets the GDirection.
        /// </summary>
        public void resetDirection()
        {
            this.gDirection = null;
            reset(DirectionViewstateKey);
        }

        /// <summary>
        /// Resets the GGroundOverlay.
        /// </summary>
        public void resetGroundOverlays()
        {
            this.gGroundOverlays = new List<GGroundOverlay>();
            reset(GroundOverlayViewstateKey);
        }

        /// <summary>
        /// Resets the GScreenOverlay.
        /// </summary>
        public void resetScreenOverlays()
        {
            this.gScreenOverlays = new List<GScreenOverlay>();
            reset(GScreenOverlayViewstateKey);
        }



        /// <summary>
        /// Resets the GGeoXML
        /// </summary>
        public void resetGGeoXMLs()
        {
            this.gGeoXMLs = new List<GGeoXml>();
            reset(GGeoXMLsViewstateKey);
        }


        /// <summary>
        /// Resets the CustomInsideJS
        /// </summary>
        public void resetCustomInsideJS()
        {
            this.customInsideJS = null;
            reset(CustomInsideJSViewstateKey);
        }

        /// <summary>
        /// Resets the MarkerClusterer
        /// </summary>
        public void resetMarkerClusterer()
        {
            this.markerClusterer = null;
            reset(MarkerClustererViewstateKey);
        }

        /// <summary>
        /// Resets the MarkerManager
        /// </summary>
        public void resetMarkerManager()
        {
            this.markerManager = null;
            reset(MarkerManagerViewstateKey);
        }


        /// <summary>
        /// Resets the GCustomOverlays
        /// </summary>
        public void resetCustomOverlays()
        {
            this.customOverlays = new List<GCustomOverlay>();
            reset(CustomOverlaysViewstateKey);
        }

        /// <summary>
        /// Resets the GOverViewMap
        /// </summary>
        public void resetOverViewMap()
        {
            this.gOverViewMap = null;
            reset(OverViewMapViewstateKey);
        }


        /// <summary>
        /// Resets the CustomCursor
        /// </summary>
        public void resetCustomCursor()
        {
            this.gCustomCursor = null;
            reset(CustomCursorViewstateKey);
        }

        /// <summary>
        /// Resets the GeoCoder
        /// </summary>
        public void resetGeoCoder()
        {
            this.geoCoding = null;
            reset(GeoCoderViewstateKey);
        }

        /// <summary>
        /// Resets the GMapType
        /// </summary>
        public void resetMapType()
        {
            this.mapType = GMapType.GTypes.Normal;
            reset(MapTypeViewstateKey);
        }

        /// <summary>
        /// Resets the AjaxUpdateProgressMessage
        /// </summary>
        public void resetAjaxUpdateProgressMessage()
        {
            this.ajaxUpdateProgressMessage = null;
            reset(AjaxUpdateProgressMessageViewstateKey);
        }


        /// <summary>
        /// Resets the EnableServerEvents
        /// </summary>
        public void resetEnableServerEvents()
        {
            this.enableServerEvents = false;
            reset(EnableServerEventsViewstateKey);
        }

        /// <summary>
        /// Resets the ServerEventsType
        /// </summary>
        public void resetServerEventsType()
        {
            this.serverEventsType = ServerEventsTypeEnum.GMapsAjax;
            reset(ServerEventsTypeViewstateKey);
        }

        /// <summary>
        /// Resets the Movements
        /// </summary>
        public void resetMovements()
        {
            this.movements = new List<GMove>();
            reset(MovementsViewstateKey);
        }

        /// <summary>
        /// Resets the snapToRoutes
        /// </summary>
        public void resetSnapToRoutes()
        {
            this.snaptoroutes = new List<SnapToToute>();
            reset(SnapToRoutesViewstateKey);
        }

        /// <summary>
        /// Resets the keyDragZoom
        /// </summary>
        public void resetKeyDragZoom()
        {
            this.keyDragZoom = new KeyDragZoom();
            reset(KeyDragZoomViewstateKey);
        }

        /// <summary>
        /// Resets the GMapTypes
        /// </summary>
        public void resetGMapTypes()
        {
            this.mapTypes = new Dictionary<string, string>();
            reset(MapTypesViewstateKey);
        }

        /// <summary>
        /// Resets the GCustomMapTypes
        /// </summary>
        public void resetGCustomMapTypes()
        {
            this.customMapTypes = new List<GCustomMapType>();
            reset(CustomMapTypesViewstateKey);
        }

        /// <summary>
        /// Resets the GInfoWindows
        /// </summary>
        public void resetInfoWindows()
        {
            this.gInfoWindows = new List<GInfoWindow>();
            reset(InfoWindowsViewstateKey);
        }

        /// <summary>
        /// Resets the GInfoWindowTabs
        /// </summary>
        public void resetInfoWindowTabs()
        {
            this.gInfoWindowTabs = new List<GInfoWindowTabs>();
            reset(InfoWindowsTabsViewstateKey);
        }

        /// <summary>
        /// Resets the GInfoWindowTabbedMaxContent
        /// </summary>
        public void resetGInfoWindowTabbedMaxContent()
        {
            this.ginfoWindowTabbedMaxContent = new List<GInfoWindowTabbedMaxContent>();
            reset(GInfoWindowTabbedMaxContentViewstateKey);
        }

        /// <summary>
        /// Resets the GShowMapBlowUps
        /// </summary>
        public void resetShowMapBlowUps()
        {
            this.gShowMapBlowUps = new List<GShowMapBlowUp>();
            reset(ShowMapBlowUpsViewstateKey);
        }

        /// <summary>
        /// Resets the GMarkers
        /// </summary>
        public void resetMarkers()
        {
            this.gMarkers = new List<GMarker>();
            reset(MarkersViewstateKey);
        }

        /// <summary>
        /// Resets the Listeners
        /// </summary>
        public void resetListeners()
        {
            this.listeners = new List<GListener>();
            reset(ListenersViewstateKey);
        }

        /// <summary>
        /// Resets the GControls
        /// </summary>
        public void resetControls()
        {
            this.GControls = new Dictionary<string, GControl>();
            reset(ControlsViewstateKey);
        }

        /// <summary>
        /// Resets the GCenter
        /// </summary>
        public void resetCenter()
        {
            this.GCenter = new GLatLng();
            reset(CenterViewstateKey);
        }

        /// <summary>
        /// Resets the GPolylines
        /// </summary>
        public void resetPolylines()
        {
            this.polylines = new List<GPolyline>();
            reset(PolylinesViewstateKey);
        }

        /// <summary>
        /// Resets the GPolygon
        /// </summary>
        public void resetPolygon()
        {
            this.polygons = new List<GPolygon>();
            reset(PolygonViewstateKey);
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Gets the change hidden state function.
        /// </summary>
        /// <returns></returns>
        public string getChangeHiddenStateFunction()
        {
            // Returns a JavaScript function that reruns the map load function after 10 ms, for use
            // as a client event handler.
            return string.Format("function() {{window.setTimeout(function() {{{0}}}, 10);}}", getGMapLoadFunctionName());
        }

        /// <summary>
        /// Returns the GMap Element by the Id
        /// </summary>
        /// <param name="GMap_Id">The gmap_ id.</param>
        /// <param name="Element_Id">The element_ id.</param>
        /// <returns></returns>
        static public string getGMapElementById(string GMap_Id, string Element_Id)
        {
            // Returns a JavaScript expression, not a value. It only works on the client when
            // enableGetGMapElementById has emitted the getGMapElementById helper.
            return string.Format("getGMapElementById('{0}', '{1}')", GMap_Id, Element_Id);
        }

        /// <summary>
        /// Returns the GMap Element by the Id
        /// </summary>
        /// <param name="Element_Id">The element_ id.</param>
        /// <returns></returns>
        public string getGMapElementById(string Element_Id)
        {
            return getGMapElementById(GMap_Id, Element_Id);
        }
        #endregion

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder oStringBuilder = new StringBuilder();
            // Overlays and deferred helpers only. There is no surrounding load function and no
            // GMap2 creation.
            return GenerateJavascriptCore(ref oStringBuilder) + oStringBuilder;
        }

        /// <summary>
        /// Registers the embedded script resource with the given key as a client script include.
        /// </summary>
        /// <param name="key">The script name.</param>
        internal void addJSWebResource(string key)
        {
            if (!Page.ClientScript.IsClientScriptIncludeRegistered(key))
            {
                // Scripts are embedded resources named "Subgurim.Controles.Scripts.<key>.js". Each
                // key is included at most once per page.
                Page.ClientScript.RegisterClientScriptInclude(key, Page.ClientScript.GetWebResourceUrl(GetType(), "Subgurim.Controles.Scripts." + key + ".js"));
            }
        }

        #region IDataBindable implementation
        #region private variables
        StringBuilder sbLatLng = new StringBuilder();
        #endregion

        #region DataSource Properties
        /// <summary>
        /// Sets the Latitude field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("lat"), Description("Sets the Latitude field name for DataSource management")]
        public string DataLatField
        {
            // Unset coordinate field names fall back to "lat" and "lng". The optional field
            // getters below fall back to empty, which turns that mapping off.
            get { return GetDataSourceViewStateValue("DataLatField", "lat"); }
            set { SetDataSourceViewStateValue("DataLatField", value); }
        }

        /// <summary>
        /// Sets the Longitude field name  for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("lng"), Description("Sets the Longitude field name  for DataSource management")]
        public string DataLngField
        {
            get { return GetDataSourceViewStateValue("DataLngField", "lng"); }
            set { SetDataSourceViewStateValue("DataLngField", value); }
        }

        /// <summary>
        /// Sets the InfoWindowText field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gInfoWindowText"), Description("Sets the InfoWindowText field name for DataSource management")]
        public string DataGInfoWindowTextField
        {
            get { return GetDataSourceViewStateValue("DataGInfoWindowTextField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGInfoWindowTextField", value); }
        }

        /// <summary>
        /// Sets the GIcon image path field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconImage"), Description("Sets the GIcon image path field name for DataSource management")]
        public string DataGIconImageField
        {
            get { return GetDataSourceViewStateValue("DataGIconImageField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGIconImageField", value); }
        }

        /// <summary>
        /// Sets the GIcon shadow path field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconShadowField"), Description("Sets the GIcon shadow path field name for DataSource management")]
        public string DataGIconShadowField
        {
            get { return GetDataSourceViewStateValue("DataGIconShadowField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGIconShadowField", value); }
        }

        /// <summary>
        /// Sets the GIcon anchor field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconAnchorField"), Description("Sets the GIcon anchor field name for DataSource management")]
        public string DataGIconAnchorField
        {
            get { return GetDataSourceViewStateValue("DataGIconAnchorField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGIconAnchorField", value); }
        }

        /// <summary>
        /// Sets the GIcon size field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconSizeField"), Description("Sets the GIcon size field name for DataSource management")]
        public string DataGIconSizeField
        {
            get { return GetDataSourceViewStateValue("DataGIconSizeField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGIconSizeField", value); }
        }

        /// <summary>
        /// Sets the GIcon Shadow size field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconSizeField"), Description("Sets the GIcon Shadow size field name for DataSource management")]
        public string DataGIconShadowSizeField
        {
            get { return GetDataSourceViewStateValue("DataGIconShadowSizeField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGIconShadowSizeField", value); }
        }

        /// <summary>
        /// Sets the InfowindowAnchor  field name for DataSource management
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue("gIconSizeField"), Description("Sets the InfowindowAnchor field name for DataSource management")]
        public string DataGInfoWindowAnchorField
        {
            get { return GetDataSourceViewStateValue("DataGInfoWindowAnchorField", string.Empty); }
            set { SetDataSourceViewStateValue("DataGInfoWindowAnchorField", value); }
        }

        /// <summary>
        /// Set the DataSourceType: Markers, Polygons, Polylines 
        /// </summary>
        [Browsable(true), Category("GoogleMaps.Subgurim.NET DataSource"), DefaultValue(typeof(DataSourceTypeEnum), "Markers"), Description("Set the DataSourceType: Markers, Polygons, Polylines ")]
        [TypeConverter(typeof(DataSourceTypeEnum))]
        public DataSourceTypeEnum DataSourceType
        {
            get
            {
                object tipo = ViewState["DataSourceType"];
                if (tipo != null) return (DataSourceTypeEnum)tipo;
                return DataSourceTypeEnum.Markers;
            }
            set
            {
                ViewState["DataSourceType"] = value;
            }
        }
        [Browsable(false)]
        public GPolygon DataSourceGPolygonBase
        {
            get { return ViewState["DataSourceGPolygonBase"] as GPolygon; }
            set { ViewState["DataSourceGPolygonBase"] = value; }
        }
        [Browsable(false)]
        public GPolyline DataSourceGPolylineBase
        {
            get { return ViewState["DataSourceGPolylineBase"] as GPolyline; }
            set { ViewState["DataSourceGPolylineBase"] = value; }
        }
        #endregion

        #region DataSource methods
        private string GetDataSourceViewStateValue(string key, string defaultvalue)
        {
            object value = ViewState[key];
            if (value != null)
                return (string)value;
            else
                return defaultvalue;
        }

        private void SetDataSourceViewStateValue(string key, string defaultvalue)
        {
            // After initialization, changing a field name raises OnDataPropertyChanged so the data
            // is bound again.
            ViewState[key] = defaultvalue;
            if (this.Initialized)
                OnDataPropertyChanged();
        }
        #endregion

        #region DataSource types
        /// <summary>
        /// Enum: Markers, Polygons, Polylines 
        /// </summary>
        public enum DataSourceTypeEnum
        {
            Markers, Polygons, Polylines, PolygonsAndMarkers, PolylinesAndMarkers
        }
        #endregion

        #region IDataBindable implementation
        /// <summary>
        /// Performs the <see cref="T:System.Web.UI.DataSourceControl"/> select method to retrieve data for a data-bound control.
        /// </summary>
        protected override void PerformSelect()
        {
            if (DesignMode) return;

            // Without DataSourceID, DataBinding is raised before the select. With DataSourceID it
            // is raised in the callback once the data has arrived.
            if (!IsBoundUsingDataSourceID)
            {
                OnDataBinding(EventArgs.Empty);
            }

            GetData().Select(CreateDataSourceSelectArguments(),
                new DataSourceViewSelectCallback(OnDataSourceViewSelectCallback));
            // Cleared so the control is not bound a second time in this request.
            RequiresDataBinding = false;
            MarkAsDataBound();
            OnDataBound(EventArgs.Empty);
        }

        private void OnDataSourceViewSelectCallback(IEnumerable retrievedData)
        {
            // The DataSourceID concept can allow GMap to be bound to a control
            // which retrieves a different data type than GMap. Hence, we need to 
            // call OnDataBinding here if the data is coming from a DataSourceID.

            if (IsBoundUsingDataSourceID)
            {
                OnDataBinding(EventArgs.Empty);
            }

            PerformDataBinding(retrievedData);
        }

        /// <summary>
        /// Performs the actual databinding. Namely, we'll enumerate over the incoming data and
        ///  populate the overlays with it
        /// </summary>
        /// <param name="retrievedData"></param>
        protected override void PerformDataBinding(IEnumerable retrievedData)
        {
            base.PerformDataBinding(retrievedData);

            if (retrievedData != null)
            {
                List<GLatLng> pointsForPolyOverlay = new List<GLatLng>();
                foreach (object dataItem in retrievedData)
                {
                    // Rows are skipped when either coordinate field name is empty. Values convert
                    // with UsCulture, and a DBNull or unparsable value throws.
                    if (!string.IsNullOrEmpty(DataLatField) && !string.IsNullOrEmpty(DataLngField))
                    {
                        double lat = Convert.ToDouble(DataBinder.GetPropertyValue(dataItem, DataLatField), GMapHelper.UsCulture);
                        double lng = Convert.ToDouble(DataBinder.GetPropertyValue(dataItem, DataLngField), GMapHelper.UsCulture);
                        GLatLng point = new GLatLng(lat, lng);

                        // Polygons and Polylines only collect points. The *AndMarkers types
                        // collect the point and also create a marker. Markers only creates
                        // markers.
                        switch (DataSourceType)
                        {
                            case DataSourceTypeEnum.Polygons:
                            case DataSourceTypeEnum.Polylines:
                                pointsForPolyOverlay.Add(point);
                                // This continue moves on to the next data row.
                                continue;
                            case DataSourceTypeEnum.PolylinesAndMarkers:
                            case DataSourceTypeEnum.PolygonsAndMarkers:
                            case DataSourceTypeEnum.Markers:
                                if (DataSourceType != DataSourceTypeEnum.Markers)
                                {
                                    pointsForPolyOverlay.Add(point);
                                }
                                GMarker gMarker = new GMarker(point);
                                #region set the GIcon if possible
                                GIcon icon;
                                if (CreateIcon(dataItem, out icon))
                                {
                                    gMarker.options = new GMarkerOptions(icon);
                                }
                                #endregion
                                #region set the GInfoWindowText if possible
                                if (!string.IsNullOrEmpty(DataGInfoWindowTextField))
                                {
                                    object miInfoWindowText = DataBinder.GetPropertyValue(dataItem, DataGInfoWindowTextField);
                                    if ((miInfoWindowText != DBNull.Value) && (miInfoWindowText != null))
                                    {
                                        // The cast requires the field to hold a string; any other
                                        // type throws InvalidCastException.
                                        string infoWindowText = (string)miInfoWindowText;
                                        if (!string.IsNullOrEmpty(infoWindowText))
                                        {
                                            // A row with info text is added as a GInfoWindow
                                            // wrapping the marker, and continue skips
                                            // Add(gMarker), so the marker is not added twice.
                                            GInfoWindow gInfoWindow = new GInfoWindow(gMarker, infoWindowText);
                                            Add(gInfoWindow);
                                            continue;
                                        }
                                    }
                                }

                                Add(gMarker);
                                #endregion
                                break;
                        }
                    }
                }

                // The polygon or polyline is built once after all rows, from the points in row
                // order.
                switch (DataSourceType)
                {
                    case DataSourceTypeEnum.Polygons:
                    case DataSourceTypeEnum.PolygonsAndMarkers:
                        // A polygon needs at least three points and a polyline at least two; fewer
                        // produce no overlay.
                        if (pointsForPolyOverlay.Count > 2) //objeto LatLng points deberá ser un array de un mínimo de 3 miembros, para que sea Polígono
                        {
                            // A configured base polygon serves as the template. Its points are
                            // replaced by this binding's points on that same instance.
                            GPolygon gPolygon = DataSourceGPolygonBase ?? new GPolygon(); // permite usar como base un GPolygon externo
                            gPolygon.points = pointsForPolyOverlay;
                            Add(gPolygon);
                        }
                        break;
                    case DataSourceTypeEnum.Polylines:
                    case DataSourceTypeEnum.PolylinesAndMarkers:
                        if (pointsForPolyOverlay.Count > 1)
                        {
                            GPolyline gPolyline = DataSourceGPolylineBase ?? new GPolyline(); // permite usar como base un GPolyline externo
                            gPolyline.points = pointsForPolyOverlay;
                            Add(gPolyline);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when the row has an icon image. The shadow, size and anchor fields are
        /// read only in that case.
        /// </summary>
        bool CreateIcon(object dataItem, out GIcon icon)
        {
            icon = new GIcon();
            // With no image field configured, or a null/DBNull image, there is no custom icon and
            // the other icon fields are ignored.
            if (string.IsNullOrEmpty(DataGIconImageField)) return false;

            object miicon = DataBinder.GetPropertyValue(dataItem, DataGIconImageField);

            if ((miicon != DBNull.Value) && (miicon != null))
            {
                icon.image = miicon.ToString();

                object miShadow = null,
                    miAnchor = null,
                    miSize = null,
                    miShadowSize = null,
                    miInfowindowAnchor = null;

                if (!string.IsNullOrEmpty(DataGIconShadowField))
                {
                    miShadow = DataBinder.GetPropertyValue(dataItem, DataGIconShadowField);
                }

                if (!string.IsNullOrEmpty(DataGIconAnchorField))
                {
                    miAnchor = DataBinder.GetPropertyValue(dataItem, DataGIconAnchorField);
                }

                if (!string.IsNullOrEmpty(DataGIconSizeField))
                {
                    miSize = DataBinder.GetPropertyValue(dataItem, DataGIconSizeField);
                }

                if (!string.IsNullOrEmpty(DataGIconShadowSizeField))
                {
                    miShadowSize = DataBinder.GetPropertyValue(dataItem, DataGIconShadowSizeField);
                }

                if (!string.IsNullOrEmpty(DataGInfoWindowAnchorField))
                {
                    miInfowindowAnchor = DataBinder.GetPropertyValue(dataItem, DataGInfoWindowAnchorField);
                }

                if (miShadow != null)
                {
                    icon.shadow = miShadow.ToString();
                }

                if (miSize != null)
                {
                    // Sizes are "width,height", e.g. "32,37" gives GSize(32, 37). Any other number
                    // of parts leaves the size unset. These numbers parse with the current
                    // culture, not UsCulture.
                    string[] aux = miSize.ToString().Split(',');

                    if (aux.Length == 2)
                    {
                        icon.iconSize = new GSize(Convert.ToDouble(aux[0]), Convert.ToDouble(aux[1]));
                    }
                }

                if (miAnchor != null)
                {
                    string[] aux = miAnchor.ToString().Split(',');

                    if (aux.Length == 2)
                    {
                        // Anchors are "x,y" integers, e.g. "16,37" gives GPoint(16, 37). Any other
                        // number of parts leaves the anchor unset.
                        icon.iconAnchor = new GPoint(Convert.ToInt32(aux[0]), Convert.ToInt32(aux[1]));
                    }
                }

                if (miShadowSize != null)
                {
                    string[] aux = miShadowSize.ToString().Split(',');

                    if (aux.Length == 2)
                    {
                        icon.shadowSize = new GSize(Convert.ToDouble(aux[0]), Convert.ToDouble(aux[1]));
                    }
                }

                if (miInfowindowAnchor != null)
                {
                    string[] aux = miInfowindowAnchor.ToString().Split(',');

                    if (aux.Length == 2)
                    {
                        icon.infoWindowAnchor = new GPoint(Convert.ToInt32(aux[0]), Convert.ToInt32(aux[1]));
                    }
                }

                return true;
            }

            return false;
        }
        #endregion
        #endregion

        #endregion

        #region Add Methods

        /// <summary>
        /// Centers the map.
        /// </summary>
        /// <param name="latlng">The latlng.</param>
        /// <param name="zoom">The zoom.</param>
        /// <param name="gType">Type of the GMap.</param>
        public void setCenter(GLatLng latlng, int zoom, GMapType.GTypes gType)
        {
            this.GCenter = latlng;
            this.GZoom = zoom;
            this.mapType = gType;
        }

        /// <summary>
        /// Adds the specified custom cursor.
        /// </summary>
        /// <param name="customCursor">The custom cursor.</param>
        public void Add(GCustomCursor customCursor)
        {
            this.addCustomCursor(customCursor);
        }
        /// <summary>
        /// Add a new <see cref="GCustomCursor">customCursor</see> to the map.
        /// </summary>
        /// <param name="customCursor">The <see cref="GCustomCursor">customCursor</see> to add.</param>
        public void addCustomCursor(GCustomCursor customCursor)
        {
            if (gCustomCursor == null)
            {
                gCustomCursor = new GCustomCursor();
            }

            this.gCustomCursor = customCursor;
        }

        /// <summary>
        /// Adds the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void Add(GControl control)
        {
            this.addControl(control);
        }
        /// <summary>
        /// Adds a new <see cref="GControl">gControl</see> to the map.
        /// </summary>
        /// <param name="control">The <see cref="GControl">gControl</see> to add.</param>
        public void addControl(GControl control)
        {
            // Assigning first stores a real dictionary in ViewState, so the addition below is not
            // made on the getter's throwaway instance. A control with an existing name replaces
            // the old one.
            if (GControls.Count == 0)
            {
                GControls = new Dictionary<string, GControl>();
            }

            GControls[control.name] = control;
        }


        /// <summary>
        /// Adds the specified listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        public void Add(GListener listener)
        {
            this.addListener(listener);
        }
        public void Add(GListener.Event myEvent, string handler)
        {
            this.addListener(myEvent, handler);
        }

        /// <summary>
        /// Adds a new <see cref="GListener">gListener</see> to the map.
        /// </summary>
        /// <param name="listener">The <see cref="GListener">gListener</see> to add.</param>
        public void addListener(GListener listener)
        {
            // Same reason as in addControl: store a list in ViewState before adding to it.
            if (listeners.Count == 0)
            {
                listeners = new List<GListener>();
            }

            listeners.Add(listener);
        }
        public void addListener(GListener.Event myEvent, string handler)
        {
            if (listeners.Count == 0)
            {
                listeners = new List<GListener>();
            }

            // The source is this map, so CreateListeners emits this listener in its first,
            // map-listener pass.
            this.addListener(new GListener(GMap_Id, myEvent, handler));
        }

        /// <summary>
        /// Adds the specified GG geo XML.
        /// </summary>
        /// <param name="gGeoXML">The GG geo XML.</param>
        public void Add(GGeoXml gGeoXML)
        {
            this.addGGeoXML(gGeoXML);
        }
        /// <summary>
        /// Adds a new <see cref="GGeoXml">gGeoXML</see> to the map.
        /// </summary>
        /// <param name="gGeoXML">The <see cref="GGeoXml">gGeoXML</see> to add.</param>
        public void addGGeoXML(GGeoXml gGeoXML)
        {
            if (gGeoXMLs.Count == 0)
            {
                gGeoXMLs = new List<GGeoXml>();
            }

            gGeoXMLs.Add(gGeoXML);
        }

        /// <summary>
        /// Adds the specified g custom overlay.
        /// </summary>
        /// <param name="gCustomOverlay">The g custom overlay.</param>
        public void Add(GCustomOverlay gCustomOverlay)
        {
            this.addGCustomOverlay(gCustomOverlay);
        }

        /// <summary>
        /// Adds the specified g streetview overlay.
        /// </summary>
        /// <param name="gStreetviewOverlay">The g streetview overlay.</param>
        public void Add(GStreetviewOverlay gStreetviewOverlay)
        {
            this.AddGStreetviewOverlay(gStreetviewOverlay);
        }
        /// <summary>
        /// Adds a new <see cref="GCustomOverlay">customOverlay</see> to the map.
        /// </summary>
        /// <param name="gCustomOverlay">The <see cref="GCustomOverlay">customOverlay</see> to add.</param>
        public void addGCustomOverlay(GCustomOverlay gCustomOverlay)
        {
            if (customOverlays.Count == 0)
            {
                customOverlays = new List<GCustomOverlay>();
            }

            customOverlays.Add(gCustomOverlay);
        }
        /// <summary>
        /// Adds the GStreetviewOverlay.
        /// </summary>
        /// <param name="gStreetviewOverlay">The g streetview overlay.</param>
        public void AddGStreetviewOverlay(GStreetviewOverlay gStreetviewOverlay)
        {
            GCustomOverlay gCustomOverlay = new GCustomOverlay();
            // A Street View overlay is stored as a custom overlay holding its generated script
            // text.
            gCustomOverlay.text = gStreetviewOverlay.ToString();
            addGCustomOverlay(gCustomOverlay);
        }


        /// <summary>
        /// Adds the specified GMarker.
        /// </summary>
        /// <param name="gMarker">The GMarker.</param>
        public void Add(GMarker gMarker)
        {
            this.addGMarker(gMarker);
        }
        /// <summary>
        /// Adds a new <see cref="GMarker">gMarker</see> to the map.
        /// </summary>
        /// <param name="gMarker">The <see cref="GMarker">gMarker</see> to add.</param>
        public void addGMarker(GMarker gMarker)
        {
            if (gMarkers.Count == 0)
            {
                gMarkers = new List<GMarker>();
            }

            gMarkers.Add(gMarker);
        }

        /// <summary>
        /// Adds the specified info window.
        /// </summary>
        /// <param name="infoWindow">The info window.</param>
        public void Add(GInfoWindow infoWindow)
        {
            this.addInfoWindow(infoWindow);
        }
        /// <summary>
        /// Adds a new <see cref="GInfoWindow">gInfoWindow</see> to the map.
        /// </summary>
        /// <param name="infoWindow">The <see cref="GInfoWindow">gInfoWindow</see> to add.</param>
        public void addInfoWindow(GInfoWindow infoWindow)
        {
            if (gInfoWindows.Count == 0)
            {
                gInfoWindows = new List<GInfoWindow>();
            }

            gInfoWindows.Add(infoWindow);
        }

        /// <summary>
        /// Adds the specified map blow up.
        /// </summary>
        /// <param name="mapBlowUp">The map blow up.</param>
        public void Add(GShowMapBlowUp mapBlowUp)
        {
            this.addShowMapBlowUp(mapBlowUp);
        }
        /// <summary>
        /// Adds a new <see cref="GShowMapBlowUp">gShowMapBlowUp</see> to the map.
        /// </summary>
        /// <param name="mapBlowUp">The <see cref="GShowMapBlowUp">gShowMapBlowUp</see> to add.</param>
        public void addShowMapBlowUp(GShowMapBlowUp mapBlowUp)
        {
            if (gShowMapBlowUps.Count == 0)
            {
                gShowMapBlowUps = new List<GShowMapBlowUp>();
            }

            gShowMapBlowUps.Add(mapBlowUp);
        }

        /// <summary>
        /// Adds the specified info window tabs.
        /// </summary>
        /// <param name="infoWindowTabs">The info window tabs.</param>
        public void Add(GInfoWindowTabs infoWindowTabs)
        {
            this.addInfoWindowTabs(infoWindowTabs);
        }

        /// <summary>
        /// Adds a new <see cref="GInfoWindow">gInfoWindowTabs</see> to the map.
        /// </summary>
        /// <param name="infoWindowTabs">The <see cref="GInfoWindow">gInfoWindowTabs</see> to add.</param>
        public void addInfoWindowTabs(GInfoWindowTabs infoWindowTabs)
        {
            if (gInfoWindowTabs.Count == 0)
            {
                gInfoWindowTabs = new List<GInfoWindowTabs>();
            }

            gInfoWindowTabs.Add(infoWindowTabs);
        }

        /// <summary>
        /// Adds a new <see cref="GInfoWindow">gInfoWindowTabbedMaxContent</see> to the map.
        /// </summary>
        /// <param name="infoWindowTabbedMaxContent">The <see cref="GInfoWindow">gInfoWindowTabbedMaxContent</see> to add.</param>
        public void addInfoWindowTabbedMaxContent(GInfoWindowTabbedMaxContent infoWindowTabbedMaxContent)
        {
            if (this.ginfoWindowTabbedMaxContent.Count == 0)
            {
                this.ginfoWindowTabbedMaxContent = new List<GInfoWindowTabbedMaxContent>();
            }

            this.ginfoWindowTabbedMaxContent.Add(infoWindowTabbedMaxContent);
        }

        /// <summary>
        /// Addses the specified polyline.
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        public void Add(GPolyline polyline)
        {
            this.addPolyline(polyline);
        }

        /// <summary>
        /// Adds a new <see cref="GPolyline">gPolyline</see> to the map.
        /// </summary>
        /// <param name="polyline">The <see cref="GPolyline">gPolyline</see> to add.</param>
        public void addPolyline(GPolyline polyline)
        {
            if (polylines.Count == 0)
            {
                polylines = new List<GPolyline>();
            }

            polylines.Add(polyline);
        }

        /// <summary>
        /// Adds the specified polygon.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        public void Add(GPolygon polygon)
        {
            this.addPolygon(polygon);
        }

        /// <summary>
        /// Adds a new <see cref="GPolygon">gPolygon</see> to the map.
        /// </summary>
        /// <param name="polygon">The <see cref="GPolygon">gPolygon</see> to add.</param>
        public void addPolygon(GPolygon polygon)
        {
            if (polygons.Count == 0)
            {
                polygons = new List<GPolygon>();
            }

            polygons.Add(polygon);
        }

        /// <summary>
        /// Adds the specified GGroundOverlay.
        /// </summary>
        /// <param name="groundOverlay">The GroundOverlay.</param>
        public void Add(GGroundOverlay groundOverlay)
        {
            this.addGroundOverlay(groundOverlay);
        }
        /// <summary>
        /// Addses the specified GGroundOverlay.
        /// </summary>
        /// <param name="groundOverlay">The GroundOverlay.</param>
        public void addGroundOverlay(GGroundOverlay groundOverlay)
        {
            if (gGroundOverlays.Count == 0)
            {
                gGroundOverlays = new List<GGroundOverlay>();
            }

            gGroundOverlays.Add(groundOverlay);
        }

        /// <summary>
        /// Adds the specified GScreenOverlay.
        /// </summary>
        /// <param name="ScreenOverlay">The ScreenOverlay.</param>
        public void Add(GScreenOverlay ScreenOverlay)
        {
            this.addScreenOverlay(ScreenOverlay);
        }
        /// <summary>
        /// Addses the specified screenOverlay.
        /// </summary>
        /// <param name="ScreenOverlay">The screenOverlay.</param>
        public void addScreenOverlay(GScreenOverlay ScreenOverlay)
        {
            if (gScreenOverlays.Count == 0)
            {
                gScreenOverlays = new List<GScreenOverlay>();
            }

            gScreenOverlays.Add(ScreenOverlay);
        }

        /// <summary>
        /// Adds the specified tileLayerOverlay.
        /// </summary>
        /// <param name="tileLayerOverlay">The tileLayerOverlay.</param>
        public void Add(GTileLayerOverlay tileLayerOverlay)
        {
            this.addGTileLayerOverlay(tileLayerOverlay);
        }

        /// <summary>
        /// Addses the specified tileLayerOverlay.
        /// </summary>
        /// <param name="tileLayerOverlay">The tileLayerOverlay.</param>
        public void addGTileLayerOverlay(GTileLayerOverlay tileLayerOverlay)
        {
            if (gTileLayerOverlays.Count == 0)
            {
                gTileLayerOverlays = new List<GTileLayerOverlay>();
            }

            this.gTileLayerOverlays.Add(tileLayerOverlay);
        }

        /// <summary>
        /// Adds the specified GLayer.
        /// </summary>
        /// <param name="gLayer">The GLayer.</param>
        public void Add(GLayer gLayer)
        {
            this.addGLayer(gLayer);
        }

        /// <summary>
        /// Addses the specified GLayer.
        /// </summary>
        /// <param name="gLayer">The GLayer.</param>
        public virtual void addGLayer(GLayer gLayer)
        {
            if (gLayers.Count == 0)
            {
                gLayers = new Dictionary<string, GLayer>();
            }

            // Layers are keyed by LayerID; adding a layer with an id already present replaces it.
            string key = gLayer.LayerID;

            gLayers[key] = gLayer;
        }

        /// <summary>
        /// Adds the specified <see cref="GMove">movement</see>.
        /// </summary>
        /// <param name="movement">The movement.</param>
        public void Add(GMove movement)
        {
            addMovement(movement);
        }
        /// <summary>
        /// Adds the <see cref="GMove">movement</see>.
        /// </summary>
        /// <param name="movement">The movement.</param>
        public void addMovement(GMove movement)
        {
            if (movements.Count == 0)
            {
                movements = new List<GMove>();
            }

            movements.Add(movement);
        }

        /// <summary>
        /// Adds a new <see cref="GMove">gMove</see>.
        /// </summary>
        /// <param name="deltaMiliseconds">Milliseconds between the previous movement and this one.</param>
        /// <param name="goTo">Location to go to th map.</param>
        public void addMovement(int deltaMiliseconds, GLatLng goTo)
        {
            GMove movement = new GMove(deltaMiliseconds, goTo);
            this.addMovement(movement);
        }
        /// <summary>
        /// Adds a new <see cref="GMove">gMove</see>.
        /// </summary>
        /// <param name="deltaMiliseconds">Milliseconds between the previous movement and this one.</param>
        /// <param name="x">Pixels to move in the X axis.</param>
        /// <param name="y">Pixels to move in the Y axis.</param>
        public void addMovement(int deltaMiliseconds, int x, int y)
        {
            GMove movement = new GMove(deltaMiliseconds, x, y);
            this.addMovement(movement);
        }

        /// <summary>
        /// Adds the specified <see cref="SnapToToute">snapToToute</see>.
        /// </summary>
        /// <param name="snapToToute">The <see cref="SnapToToute">snapToToute</see>.</param>
        public void Add(SnapToToute snapToToute)
        {
            addSnapToRoute(snapToToute);
        }
        /// <summary>
        /// Adds a new <see cref="SnapToToute">snapToToute</see>.
        /// </summary>
        /// <param name="snapToToute">Object to Snap.</param>
        public void addSnapToRoute(SnapToToute snapToToute)
        {
            if (snaptoroutes.Count == 0)
            {
                snaptoroutes = new List<SnapToToute>();
            }

            snaptoroutes.Add(snapToToute);
        }

        /// <summary>
        /// Adds the specified KeyDragZoom.
        /// </summary>
        /// <param name="keydragzoom">The KeyDragZoom.</param>
        public void Add(KeyDragZoom keydragzoom)
        {
            addKeyDragZoom(keydragzoom);
        }
        /// <summary>
        /// Adds the specified KeyDragZoom.
        /// </summary>
        /// <param name="keydragzoom">The KeyDragZoom.</param>
        public void addKeyDragZoom(KeyDragZoom keydragzoom)
        {
            // Replaces any KeyDragZoom set before.
            this.keyDragZoom = keydragzoom;
        }

        /// <summary>
        /// Adds the specified geocode.
        /// </summary>
        /// <param name="geocoding">The geocode.</param>
        public void Add(GeoCoding geocoding)
        {
            this.addGeoCode(geocoding);
        }
        /// <summary>
        /// Adds the geocode.
        /// </summary>
        /// <param name="geocoding">The geocode.</param>
        public void addGeoCode(GeoCoding geocoding)
        {
            if (geoCoding == null)
            {
                geoCoding = new GeoCoding();
            }

            this.geoCoding = geocoding;
        }

        /// <summary>
        /// Adds the direction.
        /// </summary>
        /// <param name="direction">The direction.</param>
        public void Add(GDirection direction)
        {
            this.addGDirection(direction);
        }
        /// <summary>
        /// Adds the GDirection.
        /// </summary>
        /// <param name="direction">The direction.</param>
        public void addGDirection(GDirection direction)
        {
            if (gDirection == null)
            {
                gDirection = new GDirection();
            }

            this.gDirection = direction;
        }

        /// <summary>
        /// Adds the custom javascript.
        /// </summary>
        /// <param name="customJavascript">The custom javascript.</param>
        public void Add(string customJavascript)
        {
            this.Add(customJavascript, false);
        }
        /// <summary>
        /// Adds the custom javascript.
        /// </summary>
        /// <param name="isInside">if set to <c>true</c> [is inside].</param>
        /// <param name="customJavascript">The custom javascript.</param>
        public void Add(string customJavascript, bool isInside)
        {
            if (isInside)
            {
                this.addCustomInsideJavascript(customJavascript);
            }
            else
            {
                this.addCustomJavascript(customJavascript);
            }
        }
        /// <summary>
        /// Adds the custom javascript.
        /// </summary>
        /// <param name="customJavascript">The custom javascript.</param>
        public void addCustomJavascript(string customJavascript)
        {
            // An empty builder may be the getter's unstored instance, so a stored one is assigned
            // before appending.
            if (customJS.Length == 0)
            {
                customJS = new StringBuilder();
            }

            customJS.Append(customJavascript);
        }
        /// <summary>
        /// Adds the custom inside javascript.
        /// </summary>
        /// <param name="customInsideJavascript">The custom inside javascript.</param>
        public void addCustomInsideJavascript(string customInsideJavascript)
        {
            if (customInsideJS.Length == 0)
            {
                customInsideJS = new StringBuilder();
            }

            customInsideJS.Append(customInsideJavascript);
        }

        /// <summary>
        /// Adds the specified maptype.
        /// </summary>
        /// <param name="maptype">The <see cref="gMapType"/> object.</param>
        public virtual void Add(GMapType.GTypes maptype)
        {
            addMapType(maptype);
        }

        /// <summary>
        /// Adds the GMapType.
        /// </summary>
        /// <param name="maptype">The <see cref="gMapType"/> object.</param>
        public virtual void addMapType(GMapType.GTypes maptype)
        {
            if (mapTypes.Count == 0)
            {
                mapTypes = new Dictionary<string, string>();
            }

            // Keyed by enum name, so each type is stored once. The value is the JavaScript
            // expression for that map type.
            string key = maptype.ToString();

            mapTypes[key] = GMapType.getType(maptype);
        }

        /// <summary>
        /// Adds the specified maptype.
        /// </summary>
        /// <param name="maptype">The <see cref="GCustomMapType"/> object.</param>
        public virtual void Add(GCustomMapType maptype)
        {
            addCustomMapType(maptype);
        }

        /// <summary>
        /// Adds the customMapType.
        /// </summary>
        /// <param name="maptype">The <see cref="GCustomMapType"/> object.</param>
        public virtual void addCustomMapType(GCustomMapType maptype)
        {
            if (customMapTypes.Count == 0)
            {
                customMapTypes = new List<GCustomMapType>();
            }
            customMapTypes.Add(maptype);
        }

        /// <summary>
        /// Adds the specified AdsManager.
        /// </summary>
        /// <param name="adsmanager">The AdsManager object.</param>
        public virtual void Add(GAdsManager adsmanager)
        {
            this.addAdsManager(adsmanager);
        }

        /// <summary>
        /// Adds the AdsManager.
        /// </summary>
        /// <param name="adsmanager">The AdsManager object.</param>
        public virtual void addAdsManager(GAdsManager adsmanager)
        {
            this.adsManager = adsmanager;
        }

        /// <summary>
        /// Adds the specified gMapUi.
        /// </summary>
        /// <param name="mapUi">The GMapUi object.</param>
        public virtual void Add(GMapUI mapUi)
        {
            this.addGMapUI(mapUi);
        }

        /// <summary>
        /// Adds the GMapUI.
        /// </summary>
        /// <param name="mapUi">The GMapUI object.</param>
        public virtual void addGMapUI(GMapUI mapUi)
        {
            this.gMapUI = mapUi;
        }

        /// <summary>
        /// Adds the specified googleBarOptions.
        /// </summary>
        /// <param name="googleBarOptions">The <see cref="googleBarOptions"/> object.</param>
        public virtual void Add(GGoogleBarOptions googleBarOptions)
        {
            addGGoogleBarOptions(googleBarOptions);
        }


        /// <summary>
        /// Adds the GGoogleBarOptions.
        /// </summary>
        /// <param name="googleBarOptions">The <see cref="googleBarOptions"/> object.</param>
        public virtual void addGGoogleBarOptions(GGoogleBarOptions googleBarOptions)
        {
            if (this.gGoogleBarOptions == null)
            {
                this.gGoogleBarOptions = new GGoogleBarOptions();
            }

            this.gGoogleBarOptions = googleBarOptions;
            // Supplying bar options also turns the Google bar on.
            this.enableGoogleBar = true;
        }

        #endregion

        #region Javascript Creation
        /// <summary>
        /// Generates the javascript and then returns the control code for the control manager.
        /// </summary>
        /// <returns>The final javascript to be printed out on screen.</returns>
        private string BuildManager()
        {
            // Order: key check, then shared scripts, then this map's script. The returned markup
            // holds only the divs and hidden fields; all script goes through startup registration.
            EnsureGoogleKey();
            CreateCommonJavascript();
            CreateControlJavascript();

            return Subgurim.Web.GMapHelper.Minimize(CreateDiv(), true);
        }

        /// <summary>
        /// Creates the common script.
        /// </summary>
        private void CreateCommonJavascript()
        {
            // Shared scripts use fixed keys, unlike the per-map script keyed by GMap_Id.
            // GMapsProperties must exist before any map script writes GMapsProperties['<id>'].
            RegisterCommonScript("GMapsProperties",
                                 @"
                    var GMapsProperties = {};
                ");

            string js;

            if (enableStore)
            {
                js = Store.JS();
                RegisterCommonScript("Store", js);
            }


            if (enableGetGMapElementById)
            {
                js =
                @"
                    function getGMapElementById(mapId, GMapElementId)
                    {
                        var _mapId = typeof(mapId) == 'string' ? mapId : mapId.getContainer().id;
                        var overlayArray = GMapsProperties[_mapId]['overlayArray'];
                        for (var i = 0; i < overlayArray.length; i++)
                        {
                            if (overlayArray[i].id == GMapElementId) 
                            {
                                return overlayArray[i];
                            }
                        }

                        return null;
                    }
               
                    function removeGMapElementById(mapId, GMapElementId)
                    {
                        var _mapId = typeof(mapId) == 'string' ? mapId : mapId.getContainer().id;
                        var overlayArray = GMapsProperties[_mapId]['overlayArray'];
                        for (var i = 0; i < overlayArray.length; i++)
                        {
                            if (overlayArray[i].id == GMapElementId) 
                            {
                                overlayArray.splice(i, 1);
                                return;
                            }
                        }
                    }
                ";
                RegisterCommonScript("enableGetGMapElementById", js);
            }

            
            if (enableServerEvents)
            {
                // The serverEvent and ajaxSend helpers used by the listeners that CreateAJAX adds.
                RegisterCommonScript("enableServerEvents", CreateAJAXAux());

                if (hasUpdateProgressMessage)
                {
                    RegisterCommonScript("GMaps_hasUpdateProgressMessage", GControl.GetGMapsUpdateProgressControl());
                }
            }
            // GUnload runs when the window unloads.
            RegisterCommonScript("addEvent", @"                
                    function addEvent(el, ev, fn) 
                    {
                        if (el.addEventListener) 
                            el.addEventListener(ev, fn, false);
                        else if (el.attachEvent) 
                            el.attachEvent('on' + ev, fn);
                        else 
                            el['on' + ev] = fn;
                    } 
                    addEvent(window,'unload',GUnload);
                ");

            if (enableGDirection || enableGeoCoding)
            {
                // Shared Enter-key handler for the geocoder and direction text boxes. Enter
                // returns false so the form is not submitted, and the callers run the search
                // instead.
                RegisterCommonScript("enableGDirectionORenableGeoCoding", @"
                        function keyPress_tb__XX(tb, evt)
                        {
                            var keyCode;
                            var ie = document.all;
                            if (ie) keyCode = event.keyCode;
                            else keyCode = evt.which ? evt.which : evt.charCode;
                            if (keyCode == 13)
                            {                        
                                if (ie && event.keyCode)
                                {
                                    event.keyCode = 9;
                                }
                                return false;
                            }
                            else 
                            {
                                return true;
                            }
                        }
                ");
            }
            
            if (ClientScriptProxy.Current.IsMsAjax)
            {
                // On MS Ajax pages the maps are unloaded before each partial-page request starts.
                RegisterCommonScript("GUnloadIfIsMsAJAX", @"if(typeof(Sys)!='undefined'){if (Sys.WebForms&&Sys.WebForms.PageRequestManager&&Sys.WebForms.PageRequestManager.getInstance()) Sys.WebForms.PageRequestManager.getInstance().add_initializeRequest(function() {GUnload();});}");
            }
        }

        private void RegisterCommonScript(string key, string value)
        {
            ClientScriptProxy.Current.RegisterStartupScript(Page, Page.GetType(), key, Subgurim.Web.GMapHelper.Minimize(value, true), true);
        }

        /// <summary>
        /// Creates the control javascript.
        /// </summary>
        private void CreateControlJavascript()
        {
            string javascript = BuildJavascriptCore();
            string startupJavascript;


            // On a postback the load function is scheduled after 200 ms instead of being attached
            // to the window load event.
            if (Page.IsPostBack)
            {
                startupJavascript = string.Format("setTimeout('{0}', 200);", getGMapLoadFunctionName());
            }
            else
            {
                startupJavascript = Subgurim.Web.GMapHelper.Minimize(JavascriptInitialization(), true);
            }

            string javascriptFinal = javascript + startupJavascript;

            ClientScriptProxy.Current.RegisterStartupScript(Page, Page.GetType(), GMap_Id, javascriptFinal, true);
        }

        /// <summary>
        /// Creates the core javascript properties.
        /// </summary>
        /// <returns>The building javascript properties.</returns>
        private string BuildJavascriptCore()
        {
            StringBuilder headScript = new StringBuilder();
            StringBuilder bodyScript = new StringBuilder();

            headScript.Append(CreateCurrentGMapJavascriptProperties());

            // The map object is a global variable named after GMap_Id, so GMap_Id must be a valid
            // JavaScript identifier.
            headScript.AppendFormat("var {0};", GMap_Id);

            if (enableGeoCoding)
            {
                headScript.AppendFormat("var geocoder_{0};", GMap_Id);
            }

            // Must run before GenerateJavascriptManager, because it adds listeners that
            // CreateListeners emits there.
            headScript.Append(CreateJavascriptArrays());

            headScript.AppendFormat("function {0}", getGMapLoadFunctionName());

            headScript.Append("{if (GBrowserIsCompatible()){");
            // Load returns quietly when the map's div is not in the DOM.
            headScript.AppendFormat("var mapDOM = document.getElementById('{0}'); if (!mapDOM) return;", GMap_Id);
            headScript.AppendFormat("{0} = new GMap2(mapDOM{1});", GMap_Id, BuildGMapOptions());

            if (enableGeoCoding)
            {
                headScript.AppendFormat("geocoder_{0} = new GClientGeocoder();", GMap_Id);
            }

            if (enableStore)
            {
                headScript.AppendFormat("var store = new Store('{0}'); ", HiddenFieldStoreId);
            }

            // Script that must live outside the load function (movement helpers, custom JS)
            // collects in bodyScript and is appended after the function.
            headScript.Append(GenerateJavascriptManager(ref bodyScript));

            headScript.Append("}}");
            headScript.Append(bodyScript);

            return headScript.ToString();
        }

        /// <summary>
        /// Creates the page loading javascript.
        /// </summary>
        /// <returns>The JavaScript Function to call for the map to be initialized.</returns>
        private string JavascriptInitialization()
        {
            return string.Format(@"
                addEvent(window,'load',load_{0});
                    ", GMap_Id);
        }

        /// <summary>
        /// Creates the current GMap div.
        /// </summary>
        /// <returns>Add the div to the GMap.</returns>
        private string CreateDiv()
        {
            StringBuilder sbOut = new StringBuilder();


            if (enableGeoCoding)
            {
                sbOut.Append(CreateGeoCode());
            }
            if (enableGDirection)
            {
                sbOut.Append(CreateGDirection());
            }

            // The outer div carries ClientID and UniqueID. The map is built in the inner div with
            // id GMap_Id, which is the element the load function looks up.
            sbOut.AppendFormat(@"<div id=""{0}"" name=""{1}"" style=""width:{2}; height:{3};"">",
                ClientID,
                UniqueID,
                Width,
                Height);

            sbOut.AppendFormat(@"<div id=""{0}"" style=""width:{1}; height:{2};font-size: 12px; font-family: Arial; background-color: #dcdcdc;"">", GMap_Id, Width, Height);

            sbOut.AppendFormat(@"<div style=""font-size: 12px; font-family: Arial; background-color: #dcdcdc;width:{0}; height:{1};"">", Width, Height);
            NonProfessionalDivMessage(sbOut);
            sbOut.Append(@"</div>");

            sbOut.Append(@"</div>");
            sbOut.Append(@"</div>");

            // Hidden fields render after the map container.
            sbOut.Append(CreateHiddenControls());

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GDirection.
        /// </summary>
        /// <returns>A string with the GDirection input controls.</returns>
        private string CreateGDirection()
        {
            StringBuilder gDirectionDiv = new StringBuilder();
            #region Auto generate GDirection controls
            // Inputs are generated only when autoGenerate is set. Otherwise the page must provide
            // elements with the configured ids.
            if (gDirection.autoGenerate)
            {
                gDirectionDiv.AppendFormat(@"
                {0}<input type=""text"" id=""{1}"" onkeypress=""return Subgurim_GDirection{6}(this, event);""></input>
                {2}<input type=""text"" id=""{3}"" onkeypress=""return Subgurim_GDirection{6}(this, event);""></input>
                <input type=""button"" value=""{4}"" id=""{5}"">
            ",
                    gDirection.fromText, gDirection.fromElementId,
                    gDirection.toText, gDirection.toElementId,
                    gDirection.buttonText, gDirection.buttonElementId,
                    GMap_Id);
            }
            #endregion

            #region Inject GDirection events manager

            // The shared GDirection script is registered once per page. The per-map wiring below
            // uses a key that includes GMap_Id.
            if (!ClientScriptProxy.Current.IsStartupScriptRegistered(Page, Page.GetType(),
                    "Subgurim_GDirection"))
            {
                ClientScriptProxy.Current.RegisterStartupScript(Page, Page.GetType(), "Subgurim_GDirection",
                                                                GMapHelper.Minimize(GDirection.JS(), false), true);
            }

            string myJS = @"
                var gDirectionButton{0} = document.getElementById('{1}');
                var gDirectionFrom{0} = document.getElementById('{1}');
                var gDirectionTo{0} = document.getElementById('{2}');

                gDirectionButton{0}.onclick = function() {{ Subgurim_GDirection_load({0}, '{4}', '{2}', '{3}', '{5}', {6}, {7}, {8}, {9}, '{10}'); }};

                function Subgurim_GDirection{0}(tb, evt) 
                {{ 
                    var bRet = keyPress_tb__XX(tb, evt);
                    if (!bRet)
                    {{
                        Subgurim_GDirection_load({0}, '{4}', '{2}', '{3}', '{5}', {6}, {7}, {8}, {9}, '{10}'); 
                    }}
                    return bRet;
                }}

                ";

            myJS = string.Format(myJS,
                GMap_Id, gDirection.buttonElementId, gDirection.fromElementId, gDirection.toElementId,
                gDirection.divElementId, gDirection.locale, gDirection.preserveViewport ? "true" : "false",
                gDirection.travelMode, gDirection.avoidHighways ? "true" : "false", gDirection.clearMap ? "true" : "false",
                gDirection.errorMessage);

            ClientScriptProxy.Current.RegisterStartupScript(Page, Page.GetType(), GMap_Id + "creaGDirection",
                                                            GMapHelper.Minimize(myJS, true), true);
            #endregion
            return GMapHelper.Minimize(gDirectionDiv.ToString(), true);
        }

        /// <summary>
        /// Creates the GeoCoder.
        /// </summary>
        /// <returns>A string with the GeoCode divs and input controls.</returns>
        private string CreateGeoCode()
        {
            StringBuilder geoCodingDiv = new StringBuilder();
            geoCodingDiv.AppendFormat(@"

                <script type=""text/javascript"">
                    function {0}buscarSitio()
                    {{
                        var q = document.getElementById('{1}');
                        {5}
                        {2}.getLocations(q.value, {3});
                    }}

                    function {3}(response)
                    {{
                        if (!response || response.Status.code != 200) 
                    {{
                        alert({4});
                    }}
                    else
                    {{
                        var place = response.Placemark[0];
                        var point = new GLatLng(place.Point.coordinates[1], place.Point.coordinates[0]);

                ", GMap_Id,
                GMap_Id + "_q",
                "geocoder_" + GMap_Id,
                "addAddressToMap_" + GMap_Id,
                geoCoding.showErrorCode ? "response.Status.code" : string.Format("'{0}'", geoCoding.errorText),
                geoCoding.GetOptions("geocoder_" + GMap_Id));

            // The geocoder callback uses only the first placemark; coordinates[1] is latitude and
            // [0] longitude.
            geoCodingDiv.AppendFormat("{0}.setCenter(point);", GMap_Id);

            GMarker gMarker = new GMarker();
            gMarker.javascript_GLatLng = "point";
            // centermap only centers the map. infowindow opens the address in a window on a marker
            // at the point. Every other mode shows a map blow-up.
            if (geoCoding.show != GeoCoding.ShowEnum.centermap)
            {
                if (geoCoding.show == GeoCoding.ShowEnum.infowindow)
                {
                    GInfoWindow gInfoWindow = new GInfoWindow();
                    gInfoWindow.gMarker = gMarker;
                    gInfoWindow.opened = true;
                    gInfoWindow.javascript = "place.address";
                    geoCodingDiv.Append(gInfoWindow.ToString(GMap_Id));
                }
                else if (geoCoding.show == GeoCoding.ShowEnum.mapBlowUp)
                {
                    GShowMapBlowUp gShowMapBlowUp = new GShowMapBlowUp(gMarker);
                    geoCodingDiv.Append(gShowMapBlowUp.ToString(GMap_Id));
                }
                else
                {
                    GShowMapBlowUp gShowMapBlowUp = new GShowMapBlowUp(gMarker);
                    geoCodingDiv.Append(gShowMapBlowUp.ToString(GMap_Id));
                }
            }
            if (!String.IsNullOrEmpty(geoCoding.jsCallback)){
                 geoCodingDiv.AppendFormat("var callback = {0}; callback();",geoCoding.jsCallback);
            }
            geoCodingDiv.Append(@"}");
            geoCodingDiv.Append(@"}");

            geoCodingDiv.AppendFormat(@"
                function {0}geoCodingKeyPress_tb__XX(tb, evt)
                {{
                    var bRet = keyPress_tb__XX(tb, evt);
                    if (!bRet)
                    {{
                        {0}buscarSitio();
                    }}
                    return bRet;
                }}

            ", GMap_Id);




            geoCodingDiv.Append(@"</script>");

            geoCodingDiv.Append(@"<div class=""subgurim_geocoding"">");

            geoCodingDiv.AppendFormat(@"{0}: ", geoCoding.infoText);

            geoCodingDiv.AppendFormat(@"<input type=""text"" id=""{0}"" size=""40"" onkeypress=""return {1}geoCodingKeyPress_tb__XX(this, event);"" />", GMap_Id + "_q", GMap_Id);
            geoCodingDiv.AppendFormat(@"<input type=""button"" id=""{0}"" value=""{2}"" onclick=""{3}buscarSitio({1}); "" />", GMap_Id + "_find", GMap_Id + "_q", geoCoding.buttonText, GMap_Id);

            geoCodingDiv.Append(@"</div>");

            return geoCodingDiv.ToString();
        }

        /// <summary>
        /// Creates the hidden controls.
        /// </summary>
        /// <returns>Returns the form with a hidden control.</returns>
        private string CreateHiddenControls()
        {
            StringBuilder hiddenControls = new StringBuilder();

            // Same names LoadPostData reads. They stay empty until the client listeners write to
            // them.
            if (enablePostBackPersistence)
            {
                hiddenControls.AppendFormat(@"<input type=""hidden"" id=""{0}"" name=""{0}""></input>", HiddenFieldEventSufix + (int)eventID.move);
                hiddenControls.AppendFormat(@"<input type=""hidden"" id=""{0}"" name=""{0}""></input>", HiddenFieldEventSufix + (int)eventID.maptype);
                hiddenControls.AppendFormat(@"<input type=""hidden"" id=""{0}"" name=""{0}""></input>", HiddenFieldEventSufix + (int)eventID.zoom);
            }
            if (enableStore)
            {
                // Pre-filled so the client Store starts from the server's content.
                hiddenControls.AppendFormat(@"<input type=""hidden"" id=""{0}"" name=""{0}"" value=""{1}""></input>", HiddenFieldStoreId, Store.GetString());
            }

            return hiddenControls.ToString();
        }

        /// <summary>
        /// Creates the javascript array.
        /// </summary>
        /// <returns>Returns the code with the JavaScript arrays used in the map building.</returns>
        private string CreateJavascriptArrays()
        {
            if (enableGetGMapElementById)
            {
                StringBuilder sbOut = new StringBuilder();
                // Keeps GMapsProperties[id].overlayArray in step with the map's overlays (add,
                // remove, clear), so getGMapElementById can search it.
                GListener GListener1 = new GListener(GMap_Id,
                     GListener.Event.addoverlay, string.Format(@"function(overlay) {{ if(overlay) {{ GMapsProperties['{0}']['overlayArray'].push(overlay); }} }}", GMap_Id));

                GListener GListener2 = new GListener(GMap_Id,
                                            GListener.Event.removeoverlay, string.Format(@"function(overlay) {{ removeGMapElementById('{0}',overlay.id) }}", GMap_Id));


                GListener GListener3 = new GListener(GMap_Id,
                                            GListener.Event.clearoverlays, string.Format(@"function() {{ GMapsProperties['{0}']['overlayArray'] = new Array(); }}", GMap_Id));

                addListener(GListener1);
                addListener(GListener3);
                addListener(GListener2);
                return Subgurim.Web.GMapHelper.Minimize(sbOut.ToString(), true);
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates the GMap JS properties (name, Key, width, height, etc.).
        /// </summary>
        /// <returns>The string with the javascript properties specified as a JS Array.</returns>
        private string CreateCurrentGMapJavascriptProperties()
        {
            StringBuilder sbOut = new StringBuilder();
            //Set a JS array for every map in the page
            sbOut.AppendFormat(
                @"
                    GMapsProperties['{0}'] = {{}};
                    var GMapsProperties_{0} = GMapsProperties['{0}'];
                    GMapsProperties_{0}['enableStore'] = {1};
                    GMapsProperties_{0}['overlayArray'] = new Array();
                ", GMap_Id, enableStore.ToString().ToLower());

            if (enableServerEvents)
            {
                sbOut.AppendFormat(@"GMapsProperties_{0}['ajaxUpdateProgressMessage'] = '{1}';", GMap_Id, ajaxUpdateProgressMessage);

                if (serverEventsType == ServerEventsTypeEnum.AspNetPostBack)
                {
                    sbOut.AppendFormat(@"GMapsProperties_{0}['UniqueID'] = '{1}';", GMap_Id, UniqueID);

                    // The return value is discarded. The call makes the page emit __doPostBack,
                    // which the client uses in AspNetPostBack mode.
                    this.Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                }
            }

            return Subgurim.Web.GMapHelper.Minimize(sbOut.ToString(), false);
        }

        /// <summary>
        /// Convert the Map options in a string readable.
        /// </summary>
        /// <returns>The options from the map.</returns>
        private string BuildGMapOptions()
        {
            JSONCollection jsonCollection = new JSONCollection();

            GMapOptionsMapTypes(jsonCollection);
            GMapOptionsCustomCursor(jsonCollection);
            GMapOptionsGoogleBarOptions(jsonCollection);
            GMapOptionsOthers(jsonCollection);

            return jsonCollection.ToString();
        }

        /// <summary>
        /// Builds the google bar options.
        /// </summary>
        /// <param name="collection">The collection.</param>
        private void GMapOptionsGoogleBarOptions(JSONCollection collection)
        {
            collection.Add("googleBarOptions", this.gGoogleBarOptions, this.gGoogleBarOptions != null);
        }

        /// <summary>
        /// Sets the GMap options of the custom cursors.
        /// </summary>
        /// <param name="jsonCollection">The JSON collection.</param>
        private void GMapOptionsCustomCursor(JSONCollection jsonCollection)
        {
            if (gCustomCursor != null)
            {
                // cursor.none means unset, and that option is left out.
                jsonCollection.Add("draggableCursor", gCustomCursor.draggableCursor, gCustomCursor.draggableCursor != cursor.none, typeof(string));
                jsonCollection.Add("draggingCursor", gCustomCursor.draggingCursor, gCustomCursor.draggingCursor != cursor.none, typeof(string));
            }
        }


        /// <summary>
        /// Sets the GMapOptions of the MapTypes.
        /// </summary>
        /// <param name="jsonCollection">The JSON collection.</param>
        private void GMapOptionsMapTypes(JSONCollection jsonCollection)
        {
            // Only subclasses pass map types in the GMap2 options. The base GMap adds them after
            // creation in CreateGMapTypes, which uses the opposite test.
            if (this.GetType() != typeof(GMap)) //Is a Professional GMap
            {
                string mapTypeValues;
                if (mapTypes != null && mapTypes.Count > 0)
                {
                    mapTypeValues = JSONCollection.ToJSONArrayFromICollection(mapTypes.Values);
                }
                else
                {
                    mapTypeValues = GGenericType.defaultType(GetType());
                }

                jsonCollection.Add("mapTypes", mapTypeValues);
            }
        }

        /// <summary>
        /// Sets the others GMap options.
        /// </summary>
        /// <param name="jsonCollection">The json collection.</param>
        private void GMapOptionsOthers(JSONCollection jsonCollection)
        {
            if (isProfessional) //Is a Professional GMap
            {
                jsonCollection.Add("backgroundColor", GMapHelper.GetStringFromColor(this.BackColor), this.BackColor != Color.Empty, typeof(string));
            }
        }

        /// <summary>
        /// Generates the core of the Javascript manager.
        /// </summary>
        /// <param name="sbOut">The StringBuilder out to store the Javascript code.</param>
        /// <returns>The JavaScript code with the map builder manager.</returns>
        internal string GenerateJavascriptManager(ref StringBuilder sbOut)
        {
            StringBuilder sb = new StringBuilder();

            // Both calls add listeners, so they must run before GenerateJavascriptCore emits them.
            sb.Append(CreatePostBackHandler());
            CreateAJAX();
            sb.Append(GenerateJavascriptCore(ref sbOut));
            CreateCustomJS(sbOut);

            return sb.ToString();
        }

        /// <summary>
        /// Generates the core javascript function.
        /// </summary>
        /// <param name="sbOut">The StringBuilder out to store the Javascript code.</param>
        /// <returns>The JavaScript core code of the map builder manager.</returns>
        private string GenerateJavascriptCore(ref StringBuilder sbOut)
        {
            StringBuilder sb = new StringBuilder();
            // setCenter comes first because GMap2 needs a center before overlays and controls are
            // added.
            sb.Append(CreateCenter());
            // Listeners on the map are attached first. Listeners on other sources are emitted
            // last, after the overlays they refer to exist.
            sb.Append(CreateListeners(true));
            sb.Append(CreateSeveralProperties());
            sb.Append(CreateGMapTypes());
            sb.Append(CreateCustomOverlays());
            sb.Append(CreateControls());
            sb.Append(CreateGMapUI());
            sb.Append(CreateKeyDragZoom());
            sb.Append(CreateGOverViewMap());
            sb.Append(CreateGHierarchicalMapTypeControl());
            sb.Append(CreateAdsManager());
            sb.Append(CreateMarkers());
            sb.Append(CreateGInfoWindows());
            sb.Append(CreateGInfoWindowTabs());
            sb.Append(CreateGWindowTabbedMaxContent());
            sb.Append(CreateGShowMapBlowUp());
            sb.Append(CreateMovements(ref sbOut));
            sb.Append(CreatePolylines());
            sb.Append(CreatePolygons());
            sb.Append(CreateSnapToRoutes());
            sb.Append(CreateGGroundOverlays());
            sb.Append(CreateGScreenOverlays());
            sb.Append(CreateMarkerManager());
            sb.Append(CreateMarkerClusterer());
            sb.Append(CreateGTileLayerOverlays());
            sb.Append(CreateGLayers());
            sb.Append(CreateGGeoXML());
            sb.Append(CreateListeners(false));
            // The page's inside script, then this request's server-event script, run last in the
            // load function.
            sb.Append(customInsideJS.ToString());
            sb.Append(contextInsideJS.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Creates the GMapUI.
        /// </summary>
        /// <returns></returns>
        private string CreateGMapUI()
        {
            if (this.gMapUI == null) return string.Empty;

            return this.gMapUI.ToString(this.GMap_Id);
        }

        /// <summary>
        /// Creates the AdsManager.
        /// </summary>
        /// <returns></returns>
        private string CreateAdsManager()
        {
            if (this.adsManager == null) return string.Empty;

            return this.adsManager.ToString(this.GMap_Id);
        }

        /// <summary>
        /// Creates the GMapTypes.
        /// </summary>
        /// <returns></returns>
        private string CreateGMapTypes()
        {
            StringBuilder sbOut = new StringBuilder();

            if (this.GetType() == typeof(GMap))
            {
                foreach (string gMapType in mapTypes.Values)
                {
                    sbOut.AppendFormat("{0}.addMapType({1});", GMap_Id, gMapType);
                }
            }

            foreach (GCustomMapType customMapType in customMapTypes)
            {
                sbOut.Append(customMapType.ToString(GMap_Id));
            }

            return sbOut.ToString();

        }

        /// <summary>
        /// Creates the GeoXml overlay.
        /// </summary>
        /// <returns></returns>
        private string CreateGGeoXML()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GGeoXml gGeoXML in gGeoXMLs)
            {
                sbOut.Append(gGeoXML.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the center.
        /// </summary>
        /// <returns></returns>
        private string CreateCenter()
        {
            StringBuilder sbOut = new StringBuilder();

            // UsCulture keeps '.' as the decimal mark: 40.5 stays "40.5", not "40,5", which
            // JavaScript would read as two arguments.
            sbOut.AppendFormat(GMapHelper.UsCulture, "{0}.setCenter(new GLatLng({1}, {2}), {3}, {4});",
                GMap_Id,
                GCenter.lat,
                GCenter.lng,
                GZoom,
                GGenericType.getType(GetType(), (int)mapType));

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the settings for the map.
        /// </summary>
        /// <returns>The string with the Draggable, Zoom, DoubleClick properties</returns>
        private string CreateSeveralProperties()
        {
            StringBuilder sbOut = new StringBuilder();

            if (enableDoubleClickZoom)
            {
                sbOut.AppendFormat("{0}.enableDoubleClickZoom();", GMap_Id);
            }

            if (enableContinuousZoom)
            {
                sbOut.AppendFormat("{0}.enableContinuousZoom();", GMap_Id);
            }

            if (enableGKeyboardHandler)
            {
                sbOut.AppendFormat("new GKeyboardHandler({0});", GMap_Id);
            }
            if (enableGoogleBar)
            {
                sbOut.AppendFormat("{0}.enableGoogleBar();", GMap_Id);
            }
            if (!enableDragging)
            {
                sbOut.AppendFormat("{0}.disableDragging();", GMap_Id);
            }
            if (enableHookMouseWheelToZoom)
            {
                sbOut.AppendFormat("{0}.enableScrollWheelZoom();", GMap_Id);
            }
            if (enableGTrafficOverlay)
            {
                sbOut.AppendFormat("{0}.addOverlay(new GTrafficOverlay());", GMap_Id);
            }
            if (enableRotation)
            {
                sbOut.AppendFormat("{0}.enableRotation();", GMap_Id);
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GCustomOverlays JS.
        /// </summary>
        /// <returns>The javascript with the Custom Overlays generated by the user.</returns>
        private string CreateCustomOverlays()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GCustomOverlay myCustomOverlay in customOverlays)
            {
                sbOut.Append(myCustomOverlay.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the Controls for the map. The overview map control is skipped when a GOverViewMap is set.
        /// </summary>
        /// <returns></returns>
        private string CreateControls()
        {
            StringBuilder sbOut = new StringBuilder();
            bool hasOverViewMap = gOverViewMap != null;

            foreach (KeyValuePair<string, GControl> myControl in GControls)
            {
                // Skips the built-in overview control when a GOverViewMap is configured, so the
                // map does not get two overview maps.
                if (!hasOverViewMap || myControl.Value.name != GControl.GetControl(GControl.preBuilt.GOverviewMapControl))
                {
                    sbOut.Append(myControl.Value.ToString(GMap_Id));
                }
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GListener javascript.
        /// </summary>
        /// <param name="mapListener">if set to <c>true</c> if is a map <see cref="GListener">listener</see> [map listener].</param>
        /// <returns>Returns the javascript code for the listeners.</returns>
        private string CreateListeners(bool mapListener)
        {
            StringBuilder sbOut = new StringBuilder();
            foreach (GListener myGListener in listeners)
            {
                // Partitions by source: true emits listeners whose source is this map, false emits
                // all others, so each listener appears in exactly one pass.
                if ((mapListener && myGListener.source == GMap_Id) || (!mapListener && myGListener.source != GMap_Id))
                {
                    sbOut.Append(myGListener.ToString());
                }
            }

            return Subgurim.Web.GMapHelper.Minimize(sbOut.ToString(), false);
        }

        /// <summary>
        /// Creates the GMarkers.
        /// </summary>
        /// <returns></returns>
        private string CreateMarkers()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GMarker myGMarker in gMarkers)
            {
                sbOut.Append(myGMarker.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the movements.
        /// </summary>
        /// <returns></returns>
        private string CreateMovements(ref StringBuilder sbOut)
        {
            // No movements means no helper functions are emitted either.
            if (movements.Count <= 0)
            {
                return string.Empty;
            }

            // Helpers go into sbOut, outside the load function. Each entry is "a,b,t,pt": after t
            // ms, pt selects panTo(lat, lng); otherwise panDirection(a, b) runs.
            sbOut.AppendFormat("function movement_setTimeout_Aux_{0}(a,b,t,pt)", GMap_Id);
            sbOut.Append("{window.setTimeout(function() {");
            sbOut.Append("if (pt){");
            sbOut.AppendFormat(GMapHelper.UsCulture, "{0}.panTo(new GLatLng(a,b));", GMap_Id);
            sbOut.Append("}else{");
            sbOut.AppendFormat(GMapHelper.UsCulture, "{0}.panDirection(a,b);", GMap_Id);
            sbOut.Append("}");
            sbOut.Append("}");
            sbOut.Append(", t);");
            sbOut.Append("}");

            sbOut.AppendFormat("function movement_setTimeout_{0}(mov)", GMap_Id);
            sbOut.Append("{for (i = 0; i<mov.length; i++){");
            sbOut.Append(@"var _aux = mov[i].split(',');");
            sbOut.AppendFormat("movement_setTimeout_Aux_{0}(_aux[0],_aux[1],_aux[2],_aux[3]);", GMap_Id);
            sbOut.Append("}");
            sbOut.Append("}");

            StringBuilder sb = new StringBuilder();

            sb.Append("var movements = new Array(");
            int movesTime = 0;
            int total = 0;
            int totalGMove = movements.Count;
            // Timeouts are cumulative: deltas 1000, 500 and 2000 give 1000, 1500 and 3500 ms after
            // load, so moves run in list order.
            foreach (GMove myGMove in movements)
            {
                movesTime += myGMove.deltaMiliseconds;
                sb.Append("\"");
                sb.Append(myGMove.ToString(movesTime));
                sb.Append("\"");
                // A comma follows every entry except the last.
                if (++total < totalGMove)
                {
                    sb.Append(",");
                }
            }
            sb.Append(");");
            sb.AppendFormat("movement_setTimeout_{0}(movements);", GMap_Id);
            return sb.ToString();
        }

        /// <summary>
        /// Creates the snap to toutes.
        /// </summary>
        /// <returns></returns>
        private string CreateSnapToRoutes()
        {
            if (snaptoroutes == null)
            {
                return string.Empty;
            }

            StringBuilder sbOut = new StringBuilder();

            foreach (SnapToToute mySnapToToute in snaptoroutes)
            {
                sbOut.Append(mySnapToToute.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the key drag zoom.
        /// </summary>
        /// <returns></returns>
        private string CreateKeyDragZoom()
        {
            if (keyDragZoom == null)
            {
                return string.Empty;
            }

            return keyDragZoom.ToString(GMap_Id);
        }

        /// <summary>
        /// Creates the polylines.
        /// </summary>
        /// <returns></returns>
        private string CreatePolylines()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GPolyline myPolyline in polylines)
            {
                sbOut.Append(myPolyline.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the polygons.
        /// </summary>
        /// <returns></returns>
        private string CreatePolygons()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GPolygon myPolygon in polygons)
            {
                sbOut.Append(myPolygon.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GroundOverlays.
        /// </summary>
        /// <returns></returns>
        private string CreateGGroundOverlays()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GGroundOverlay myGGroundOverlay in gGroundOverlays)
            {
                sbOut.Append(myGGroundOverlay.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GScreenOverlays.
        /// </summary>
        /// <returns></returns>
        private string CreateGScreenOverlays()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GScreenOverlay myGScreenOverlay in gScreenOverlays)
            {
                sbOut.Append(myGScreenOverlay.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GOverViewMap.
        /// </summary>
        /// <returns></returns>
        private string CreateGOverViewMap()
        {
            if (gOverViewMap != null)
            {
                return gOverViewMap.ToString(GMap_Id);
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the GHierarchicalMapTypeControl.
        /// </summary>
        /// <returns></returns>
        private string CreateGHierarchicalMapTypeControl()
        {
            if (this.gHierarchicalMapTypeControl != null)
            {
                return this.gHierarchicalMapTypeControl.ToString(GMap_Id);
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the markerManager.
        /// </summary>
        /// <returns></returns>
        private string CreateMarkerManager()
        {
            if (this.markerManager != null)
            {
                return this.markerManager.ToString(GMap_Id);
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the markerClusterer.
        /// </summary>
        /// <returns></returns>
        private string CreateMarkerClusterer()
        {
            if (this.markerClusterer != null)
            {
                return this.markerClusterer.ToString(GMap_Id);
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the GTileLayerOverlayOverlays.
        /// </summary>
        /// <returns></returns>
        private string CreateGTileLayerOverlays()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GTileLayerOverlay tileLayerOverlay in gTileLayerOverlays)
            {
                sbOut.Append(tileLayerOverlay.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GLayerOverlays.
        /// </summary>
        /// <returns></returns>
        private string CreateGLayers()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GLayer gLayer in gLayers.Values)
            {
                sbOut.Append(gLayer.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the custom JS.
        /// </summary>
        /// <param name="sbOut">The string builder where the output is stored.</param>
        private void CreateCustomJS(StringBuilder sbOut)
        {
            if (customJS.Length > 0)
            {
                // Custom JS runs outside the load function, guarded by GBrowserIsCompatible.
                sbOut.AppendFormat("if (GBrowserIsCompatible()) {{{0}}}", customJS);
            }
        }

        #region AJAX JavaScript Creation
        /// <summary>
        /// Creates the AJAX.
        /// </summary>
        private void CreateAJAX()
        {
            if (enableServerEvents)
            {
                // One click listener serves map, marker, polygon and polyline clicks. It is added
                // when any of those server events has a handler. Other overlay types are always
                // sent by Ajax, and overlays without getLatLng send the map center instead.
                if ((Events[GListener.Event.click.ToString()] != null) ||
                            (Events[event_MarkerClick] != null) ||
                            (Events[event_PolygonClick] != null) ||
                            (Events[event_PolylineClick] != null))
                {
                    addListener(new GListener(GMap_Id,
                     GListener.Event.click, string.Format(@"
                        function(overlay, point)
                        {{
                            var ev = new serverEvent(null, {1}, {0}, {2});
                            if (overlay)
                            {{
                                if (!overlay.gtype || ((overlay.gtype != 'marker') && (overlay.gtype != 'polygon') && (overlay.gtype != 'polyline')))
                                {{
                                    ev.isAspNetPostBack(false);
                                }}
                                try
                                {{
                                    ev.addArg(overlay.getLatLng());
                                    ev.addArg(overlay.id);
                                    ev.addArg(overlay.gtype);
                                }}
                                catch (e)
                                {{
                                    ev.addArg({1}.getCenter());
                                    ev.addArg(overlay.id);
                                    ev.addArg(overlay.gtype);
                                }}
                            }}
                            else if (point)
                            {{
                                ev.addArg(point);
                            }}

                            ev.send();
                        }}
                    ", (int)GListener.Event.click, GMap_Id, isAspNetPostBackServerEventsType.ToString().ToLower())));
                }

                // Each remaining event gets a client listener only when a server handler is
                // attached, so events nobody handles cause no requests.
                if (Events[GListener.Event.tilesloaded.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.tilesloaded, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.send();
                        }}
                    ", (int)GListener.Event.tilesloaded, GMap_Id)));
                }

                if (Events[GListener.Event.movestart.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.movestart, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.send();
                        }}
                    ", (int)GListener.Event.movestart, GMap_Id)));
                }

                if (Events[GListener.Event.moveend.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.moveend, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.send();
                        }}
                    ", (int)GListener.Event.moveend, GMap_Id)));
                }

                if (Events[GListener.Event.dragstart.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.dragstart, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.send();
                        }}
                    ", (int)GListener.Event.dragstart, GMap_Id)));
                }

                if (Events[GListener.Event.dragend.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.dragend, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.send();
                        }}
                    ", (int)GListener.Event.dragend, GMap_Id)));
                }

                if (Events[GListener.Event.maptypechanged.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.maptypechanged, string.Format(@"
                        function()
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            var _type = {1}.getCurrentMapType().getUrlArg();
                            ev.addArg(_type);
                            ev.send();
                        }}
                    ", (int)GListener.Event.maptypechanged, GMap_Id)));
                }

                if (Events[GListener.Event.zoomend.ToString()] != null)
                {
                    addListener(new GListener(GMap_Id,
                        GListener.Event.zoomend, string.Format(@"
                        function(zoom,zoom2)
                        {{
                            var ev = new serverEvent(null, {1}, {0});
                            ev.addArg(zoom);
                            ev.addArg(zoom2);
                            ev.send();
                        }}
                    ", (int)GListener.Event.zoomend, GMap_Id)));
                }
            }
        }

        /// <summary>
        /// Creates the AJAX auxiliary.
        /// </summary>
        /// <returns></returns>
        private string CreateAJAXAux()
        {
            StringBuilder sbOut = new StringBuilder();
            if (enableServerEvents)
            {
                // The client half of the protocol manageEvents reads. send builds
                // "eventId|commonArgs|extraArgs", joining pieces with
                // GAjaxServerEventOtherArgs.separator, which has to be the ';' the server splits
                // on. ajaxSend posts subgurim_Id and subgurim_Args to the current URL and evals
                // the reply. AspNetPostBack mode passes the same string to __doPostBack instead.
                sbOut.AppendFormat(@"

                    function CreateXmlHttp() 
                    {{
                        if (typeof XMLHttpRequest != 'undefined') 
                        {{
                            return new XMLHttpRequest();
                        }} 
                        else if (window.ActiveXObject) 
                        {{
                            var aVersions = [ 'MSXML2.XMLHttp.5.0', 'MSXML2.XMLHttp.4.0','MSXML2.XMLHttp.3.0', 'MSXML2.XMLHttp','Microsoft.XMLHttp'];

                            for (var i = 0; i < aVersions.length; i++) 
                            {{
                                try 
                                {{
                                    var oXmlHttp = new ActiveXObject(aVersions[i]);
                                    return oXmlHttp;
                                }} 
                                catch (oError) {{ }}
                            }}
                        }}
                        throw new Error('XMLHttp object could be created.');
                    }}
        
                    function serverEvent(_eventName, _gmap_Id, _event, _aspNetPostBack)
                    {{
                        if (_gmap_Id)
                        {{
                            this.gmap_Id = _gmap_Id;
                            this.sgmap_Id = _gmap_Id.getContainer().id;
                        }}

                        this.event = _event ? _event : {1};
                        this.eventName = _eventName ? _eventName : '';                

                        this.args = new Array();
                        this.aspNetPostBack = _aspNetPostBack;
                    }}

                    serverEvent.prototype.isAspNetPostBack = function(arg)
                    {{
                        this.aspNetPostBack = arg;
                    }} ;

                    serverEvent.prototype.addArg = function(arg)
                    {{
                        this.args.push(arg);
                    }} ;

                    serverEvent.prototype.send = function()
                    {{
                    if (!this.gmap_Id) return;

                    var delim = '{2}';

                    var _commonArgsArray = new Array();
                    _commonArgsArray.push(this.sgmap_Id);
                    _commonArgsArray.push(this.gmap_Id.getCenter());
                    _commonArgsArray.push(this.gmap_Id.getBounds().getSouthWest());
                    _commonArgsArray.push(this.gmap_Id.getBounds().getNorthEast());
                    _commonArgsArray.push(this.gmap_Id.getZoom());
                    _commonArgsArray.push(this.gmap_Id.getCurrentMapType().getUrlArg());

                    if (GMapsProperties[this.sgmap_Id]['enableStore'])
                    {{
                        _commonArgsArray.push(new Store(this.sgmap_Id +'_Store').GetString());
                    }}

                    var _commonArgs = _commonArgsArray.join(delim);
                    
                    var _args = this.event + '|' + _commonArgs + '|';

                    var total = this.args.length;

                        if (this.eventName != '')
                        {{
                            _args += this.eventName;
                            if (total > 0) {{_args += delim}};
                        }}

                        for (var i = 0; i < total; i++)
                        {{
                            _args += this.args[i];
                            if (i < (total - 1))
                            {{
                                _args += delim;
                            }}
                        }}

                        var infoQuery = '{3}='+this.sgmap_Id+'&{4}='+_args;
                       
                        if (!this.aspNetPostBack)
                        {{
                            ajaxSend(infoQuery, this.sgmap_Id, this.gmap_Id);
                        }}
                        else
                        {{  
                            var gmap_UniqueID = GMapsProperties[this.sgmap_Id]['UniqueID'];
                            __doPostBack(gmap_UniqueID, _args);
                        }}
                    }} ;

                    function ajaxSend(infoQuery, sgmap_Id, gmap_Id)
                    {{
                        var xmlHttp = CreateXmlHttp();

                        var _href = window.location.href;

                        var myControl;
                        var updateProgressMessage = GMapsProperties[sgmap_Id]['ajaxUpdateProgressMessage'];
                        if (updateProgressMessage && updateProgressMessage!='')
                        {{
                            myControl = new GMapsUpdateProgressControl(updateProgressMessage); 
                            gmap_Id.addControl(myControl);
                        }}

                        xmlHttp.onreadystatechange = function() 
                        {{ 
                            if(xmlHttp.readyState == 4 && xmlHttp.status == 200)
                            {{   
                                eval(xmlHttp.responseText); 
                            if (updateProgressMessage)
                            {{
                                gmap_Id.removeControl(myControl);
                            }}

                            }}
                        }} ;

                        xmlHttp.open('POST', _href, true);
                        xmlHttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=ISO-8859-1');
                        xmlHttp.send(infoQuery);
                    }}    
                ", this.GMap_Id, (int)GListener.Event.serverEvent, GAjaxServerEventOtherArgs.separator, serverIdKey, serverArgumentsKey);
            }
            return Subgurim.Web.GMapHelper.Minimize(sbOut.ToString(), true);
        }
        #endregion

        #region GInfoWindow
        /// <summary>
        /// Creates the floating window.
        /// </summary>
        /// <returns></returns>
        private string CreateGInfoWindows()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GInfoWindow myGInfoWindow in gInfoWindows)
            {
                sbOut.Append(myGInfoWindow.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the float window tabs.
        /// </summary>
        /// <returns></returns>
        private string CreateGInfoWindowTabs()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GInfoWindowTabs myGInfoWindowTabs in gInfoWindowTabs)
            {
                sbOut.Append(myGInfoWindowTabs.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the GInfoWindowTabbedMaxContent.
        /// </summary>
        /// <returns></returns>
        private string CreateGWindowTabbedMaxContent()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GInfoWindowTabbedMaxContent myGInfoWindowTabbedMaxContent in ginfoWindowTabbedMaxContent)
            {
                sbOut.Append(myGInfoWindowTabbedMaxContent.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }

        /// <summary>
        /// Creates the show map blow up.
        /// </summary>
        /// <returns></returns>
        private string CreateGShowMapBlowUp()
        {
            StringBuilder sbOut = new StringBuilder();

            foreach (GShowMapBlowUp myGShowMapBlowUp in gShowMapBlowUps)
            {
                sbOut.Append(myGShowMapBlowUp.ToString(GMap_Id));
            }

            return sbOut.ToString();
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
