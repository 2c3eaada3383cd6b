/*
 * Configures a walking or driving directions form for the map and supplies the client script that
 * runs the request. Server-side properties hold labels, element ids and route options. The static
 * JS() returns a script whose Subgurim_GDirection_load entry point reads the from and to input
 * values, optionally clears the map and result div, and loads a GDirections route with only the
 * options that are set. Errors from the directions service are shown through alert with the
 * configured message.
 */
using System;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class GDirection
    {
        /// <summary>
        /// Defaults to true. Only the four-id constructor turns it off, pairing false with element
        /// ids supplied by the caller.
        /// </summary>
        private bool _autoGenerate = true;
        public bool autoGenerate
        {
            get { return _autoGenerate; }
            set { _autoGenerate = value; }
        }

        private string _fromText = "From: ";
        public string fromText
        {
            get { return _fromText; }
            set { _fromText = value; }
        }

        private string _toText = "To: ";
        public string toText
        {
            get { return _toText; }
            set { _toText = value; }
        }

        private string _buttonText = "Go: ";
        public string buttonText
        {
            get { return _buttonText; }
            set { _buttonText = value; }
        }

        private bool _clearMap = false;
        public bool clearMap
        {
            get { return _clearMap; }
            set { _clearMap = value; }
        }

        private string _errorMessage = ":(";
        public string errorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Each instance takes four separate values from GMapHelper.GUniqueID at construction, one
        /// per element id, unless a constructor overwrites them.
        /// </summary>
        private string _fromElementId = Subgurim.Web.GMapHelper.GUniqueID;
        public string fromElementId
        {
            get { return _fromElementId; }
            set { _fromElementId = value; }
        }

        private string _toElementId = Subgurim.Web.GMapHelper.GUniqueID;
        public string toElementId
        {
            get { return _toElementId; }
            set { _toElementId = value; }
        }

        private string _buttonElementId = Subgurim.Web.GMapHelper.GUniqueID;
        public string buttonElementId
        {
            get { return _buttonElementId; }
            set { _buttonElementId = value; }
        }

        private string _divElementId = Subgurim.Web.GMapHelper.GUniqueID;
        public string divElementId
        {
            get { return _divElementId; }
            set { _divElementId = value; }
        }

        private string _locale = string.Empty;

        public string locale
        {
            get { return _locale; }
            set { _locale = value; }
        }
        private bool _preserveViewport = false;

        public bool preserveViewport
        {
            get { return _preserveViewport; }
            set { _preserveViewport = value; }
        }
        private bool _avoidHighways = false;

        public bool avoidHighways
        {
            get { return _avoidHighways; }
            set { _avoidHighways = value; }
        }

        /// <summary>
        /// Walking is 0. The client script's option builder drops falsy values, so a mode passed
        /// through as 0 is left out of the request options.
        /// </summary>
        public enum GTravelModeEnum
        {
            G_TRAVEL_MODE_WALKING = 0,
            G_TRAVEL_MODE_DRIVING = 1
        }

        private GTravelModeEnum _travelMode = GTravelModeEnum.G_TRAVEL_MODE_DRIVING;

        public GTravelModeEnum travelMode
        {
            get { return _travelMode; }
            set { _travelMode = value; }
        }
        /// <summary>
        /// Leaves every other setting at its initializer. When clearMap is true, the client script
        /// clears overlays and the result div before each route.
        /// </summary>
        public GDirection(bool clearMap)
        {
            this.clearMap = clearMap;
        }

        public GDirection()
        {
        }

        public GDirection(string fromElementId, string toElementId, string buttonElementId, string divElementId)
        {
            this.autoGenerate = false;
            this.fromElementId = fromElementId;
            this.toElementId = toElementId;
            this.buttonElementId = buttonElementId;
            this.divElementId = divElementId;
        }

        public GDirection(string fromText, string toText, string buttonText)
        {
            this.autoGenerate = true;
            this.fromText = fromText;
            this.toText = toText;
            this.buttonText = buttonText;
        }

        /// <summary>
        /// Returns the same fixed script on every call, whatever the instance's settings. Those
        /// settings must reach it as arguments to Subgurim_GDirection_load, which builds the object
        /// and calls load inside a try block and alerts any exception thrown. The error handler
        /// alerts the configured message for every status code except 500.
        /// </summary>
        internal static string JS()
        {
            // The constructor reads the from and to input values when it runs, so the route uses
            // whatever is typed at the moment the load function is called. clearMap is kept only
            // when a map is given. getGDirectionProperties copies locale, preserveViewport,
            // travelMode and avoidHighways only when they are truthy. load copies error and
            // errorMessage into locals before adding the listener, because inside the listener
            // callback this no longer refers to the Subgurim_GDirection object.
            string js = @"
                function Subgurim_GDirection(_map, _divId, _fromId, _toId, _locale, _preserveViewport, _travelMode, _avoidHighways, _clearMap, _errorMessage)
                {
                    if (_divId)
                        this.divId = document.getElementById(_divId);

                    if (_map)
                    {
                         this.map = _map;
                        if (_clearMap)
                        {
                            this.clearMap = _clearMap;
                        }
                    }

                    if (_errorMessage)
                        this.errorMessage = _errorMessage;

                    if (_fromId)
                        this.from = document.getElementById(_fromId).value;

                    if (_toId)
                        this.to = document.getElementById(_toId).value;

                    this.locale = _locale;     
                    this.preserveViewport = _preserveViewport;     
                    this.travelMode = _travelMode;     
                    this.avoidHighways = _avoidHighways;     
                }

                Subgurim_GDirection.prototype.getGDirectionProperties = function()
                {
                    var json = { };

                    if (this.locale) json.locale=this.locale;
                    if (this.preserveViewport) json.preserveViewport=this.preserveViewport;
                    if (this.travelMode) json.travelMode=this.travelMode;
                    if (this.avoidHighways) json.avoidHighways=this.avoidHighways;

                    return json;
                };              

                Subgurim_GDirection.prototype.load = function()
                {  

                    if (this.clearMap)
                    {
                        this.map.clearOverlays();
                        if (this.divId) 
                        {
                            this.divId.innerHTML = '';
                        }
                    }
                    var directions = new GDirections(this.map, this.divId);

                    var _error = this.error;
                    var _errorMessage = this.errorMessage;

                    GEvent.addListener(directions, 'error', function() {_error(directions, _errorMessage);});             
                    directions.load('from: ' + this.from + ' to: ' + this.to, this.getGDirectionProperties());
                };

                Subgurim_GDirection.prototype.error = function(directions, errorMessage)
                {      
                    if (directions.getStatus().code != 500)
                    {
                        alert(errorMessage);
                    }
                };

                function Subgurim_GDirection_load(_map, _divId, _fromId, _toId, _locale, _preserveViewport, _travelMode, _avoidHighways, _clearMap, _errorMessage)
                { 
                    try
                    {
                        var gDir = new Subgurim_GDirection(_map, _divId, _fromId, _toId, _locale, _preserveViewport, _travelMode, _avoidHighways, _clearMap, _errorMessage);
                        gDir.load();
                    }
                    catch (e) { alert('GDirections Error: ' + e); }
                }


                ";
            return js;
        }

    }
}
