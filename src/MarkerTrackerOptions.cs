/*
 * Settings for a marker tracker that render as a JSON object holding only the values that were
 * set. Numeric fields start at -1 to mean unset, and ToString passes each Add a condition that is
 * true only for set values, so unset numbers, empty strings and the default quickPanEnabled of
 * true are all left out.
 */
using System.Drawing;
using System;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class MarkerTrackerOptions
    {
        private double _iconScale = -1;
        public double iconScale
        {
            get { return _iconScale; }
            set
            {
                // Clamped to the range 0 to 1: 1.5 becomes 1 and -0.2 becomes 0, so once set it is
                // never negative and is always emitted.
                _iconScale = value < 0 ? 0 : (value > 1 ? 1 : value);
            }
        }

        /// <summary>
        /// No clamping here; a negative value set by the caller is treated as unset and omitted.
        /// </summary>
        private int _padding = -1;
        public int padding
        {
            get { return _padding; }
            set { _padding = value; }
        }

        private string _color;
        public Color color
        {
            // The color is stored as a string through GMapHelper, and ToString writes that string
            // rather than the Color.
            get { return GMapHelper.GetColorFromString(_color); }
            set { _color = GMapHelper.GetStringFromColor(value); }
        }

        private int _weight = -1;
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        private int _length = -1;
        public int length
        {
            get { return _length; }
            set { _length = value; }
        }

        private double _opacity = -1;
        public double opacity
        {
            get { return _opacity; }
            set
            {
                // Same clamp as iconScale: any value set here lands in 0 to 1 and is emitted.
                _opacity = value < 0 ? 0 : (value > 1 ? 1 : value);
            }
        }

        private string _updateEvent;
        public string updateEvent
        {
            get { return _updateEvent; }
            set { _updateEvent = value; }
        }

        private string _panEvent;
        public string panEvent
        {
            get { return _panEvent; }
            set { _panEvent = value; }
        }

        private bool _quickPanEnabled = true;
        public bool quickPanEnabled
        {
            get { return _quickPanEnabled; }
            set { _quickPanEnabled = value; }
        }

        private GMarkerOptions _gMarkerOptions = new GMarkerOptions();
        public GMarkerOptions gMarkerOptions
        {
            get { return _gMarkerOptions; }
            set { _gMarkerOptions = value; }
        }

        public override string ToString()
        {
            JSONCollection json = new JSONCollection(false);
            json.Add("iconScale", iconScale, iconScale >= 0);
            json.Add("padding", padding, padding >= 0);
            json.Add("color", _color, !string.IsNullOrEmpty(_color), typeof (string));
            json.Add("weight", weight, weight >= 0);
            json.Add("length", length, length >= 0);
            json.Add("opacity", opacity, opacity >= 0);
            json.Add("updateEvent", updateEvent, !string.IsNullOrEmpty(updateEvent), typeof(string));
            json.Add("panEvent", panEvent, !string.IsNullOrEmpty(panEvent), typeof(string));
            // Emitted only when false, because true is the default.
            json.Add("quickPanEnabled", quickPanEnabled, !quickPanEnabled, typeof(bool));
            
            JSONCollection jsonMarkerOptions = gMarkerOptions.GetJSONCollection();
            // The nested marker options are written as an object starting with "{", and are
            // included only when they hold at least one element.
            jsonMarkerOptions.StartOfCollection = "{";

            json.Add("gmarkerOptions", jsonMarkerOptions, jsonMarkerOptions.HasElements);
            
            return json.ToString();
        }
    }
}
