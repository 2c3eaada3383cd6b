/*
 * Hold the settings of the two icon kinds and write each set as one object for the icon-maker
 * calls. Colors are stored only as the strings GMapHelper makes from a Color, and the Color
 * properties convert on each read and write. ToString therefore writes the stored strings
 * directly. Sizes count as set only above zero.
 */
using System;
using System.Drawing;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// Options of MapIconMaker.createMarkerIcon. Colors are kept as strings, as in
    /// LabeledMarkerIconOptions; unset values are left out.
    /// </summary>
    [Serializable]
    public class MarkerIconOptions : BaseIconOptions
    {
        private int _width;
        private int _height;
        private string _primaryColor;
        private string _cornerColor;
        private string _strokeColor;

        public MarkerIconOptions()
        {
        }

        /// <summary>
        /// The fields for cornerColor and strokeColor stay null here, so ToString leaves them out.
        /// </summary>
        public MarkerIconOptions(int width, int height, Color primaryColor) : this()
        {
            this.width = width;
            this.height = height;
            this.primaryColor = primaryColor;
        }

        public int width { get { return _width; } set { _width = value; } }
        public int height { get { return _height; } set { _height = value; } }

        public Color primaryColor
        {
            // A new Color is rebuilt from the stored string on every read.
            get { return GMapHelper.GetColorFromString(_primaryColor); }
            set { _primaryColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color cornerColor
        {
            get { return GMapHelper.GetColorFromString(_cornerColor); }
            set { _cornerColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color strokeColor
        {
            get { return GMapHelper.GetColorFromString(_strokeColor); }
            set { _strokeColor = GMapHelper.GetStringFromColor(value); }
        }

        public override string ToString()
        {
            JSONCollection jColl = new JSONCollection(false);
            // Width 0 or below is dropped. For example, width 32 and height 0, with only
            // primaryColor set to a non-empty string, writes just the width and primaryColor
            // entries.
            jColl.Add("width", width, width > 0);
            jColl.Add("height", height, height > 0);
            // The private string is written rather than the Color property, so the value is not
            // converted back and forth.
            jColl.Add("primaryColor", _primaryColor, !string.IsNullOrEmpty(_primaryColor), typeof(string));
            jColl.Add("cornerColor", _cornerColor, !string.IsNullOrEmpty(_cornerColor), typeof(string));
            jColl.Add("strokeColor", _strokeColor, !string.IsNullOrEmpty(_strokeColor), typeof(string));
            return jColl.ToString();
        }
    }

    /// <summary>
    /// Options of MapIconMaker.createFlatIcon.
    /// </summary>
    [Serializable]
    public class FlatIconOptions : BaseIconOptions
    {
        public enum ShapeEnum { circle, roundrect }

        private int _width;
        private int _height;
        private string _primaryColor;
        private string _shadowColor;
        private string _label;
        private string _labelColor;
        private int _labelSize;
        /// <summary>
        /// _shape has no unset state. Its default is circle, the first member of the enum.
        /// </summary>
        private ShapeEnum _shape;

        public FlatIconOptions()
        {
        }

        /// <summary>
        /// shadowColor and labelSize are not set by this constructor, so ToString leaves them out.
        /// </summary>
        public FlatIconOptions(int width, int height, Color primaryColor, string label, Color labelColor, ShapeEnum shape) : this()
        {
            this.width = width;
            this.height = height;
            this.primaryColor = primaryColor;
            this.label = label;
            this.labelColor = labelColor;
            this.shape = shape;
        }

        public int width { get { return _width; } set { _width = value; } }
        public int height { get { return _height; } set { _height = value; } }
        public string label { get { return _label; } set { _label = value; } }
        public int labelSize { get { return _labelSize; } set { _labelSize = value; } }
        public ShapeEnum shape { get { return _shape; } set { _shape = value; } }

        public Color primaryColor
        {
            get { return GMapHelper.GetColorFromString(_primaryColor); }
            set { _primaryColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color shadowColor
        {
            get { return GMapHelper.GetColorFromString(_shadowColor); }
            set { _shadowColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color labelColor
        {
            get { return GMapHelper.GetColorFromString(_labelColor); }
            set { _labelColor = GMapHelper.GetStringFromColor(value); }
        }

        public override string ToString()
        {
            JSONCollection jColl = new JSONCollection(false);
            jColl.Add("width", width, width > 0);
            jColl.Add("height", height, height > 0);
            jColl.Add("primaryColor", _primaryColor, !string.IsNullOrEmpty(_primaryColor), typeof(string));
            jColl.Add("shadowColor", _shadowColor, !string.IsNullOrEmpty(_shadowColor), typeof(string));
            // label is a plain string and is left out when it is null or empty.
            jColl.Add("label", label, !string.IsNullOrEmpty(label), typeof(string));
            jColl.Add("labelColor", _labelColor, !string.IsNullOrEmpty(_labelColor), typeof(string));
            // A labelSize of 0, which is the default, is not written.
            jColl.Add("labelSize", labelSize, labelSize > 0);
            // This entry has no condition, so shape is always written as its enum name, circle or
            // roundrect, with the type string.
            jColl.Add("shape", shape, typeof(string));
            return jColl.ToString();
        }
    }
}
