/*
 * Holds the colours, label and star flag of a labeled marker icon and renders them as a JSON
 * object. Each colour property stores the string form produced by GMapHelper.GetStringFromColor
 * and converts it back on every read. ToString writes those stored strings and leaves out any that
 * were never set.
 */
using System;

using Subgurim.Helpers;
using Subgurim.Web;
using System.Drawing;

namespace Subgurim.Controles
{
    [Serializable]
    public class LabeledMarkerIconOptions : BaseIconOptions
    {
        /// <summary>
        /// Colours are kept as strings so ToString can emit them as they are and detect unset ones
        /// with IsNullOrEmpty.
        /// </summary>
        private string _primaryColor;
        private string _strokeColor;
        private string _starPrimaryColor;
        private string _starStrokeColor;
        /// <summary>
        /// Starts empty rather than null, so an icon with no label omits the key.
        /// </summary>
        private string _label = string.Empty;
        private string _labelColor;
        private bool _addStar;

        public LabeledMarkerIconOptions()
	    {
	    }

        public LabeledMarkerIconOptions(Color primaryColor, Color strokeColor, string label, Color labelColor) : this()
        {
            this.primaryColor = primaryColor;
            this.strokeColor = strokeColor;
            this.label = label;
            this.labelColor = labelColor;
        }

        /// <summary>
        /// Chains through the four-argument constructor, so the primary, stroke and label settings
        /// are assigned before the star settings.
        /// </summary>
        public LabeledMarkerIconOptions(Color primaryColor, Color strokeColor, string label, Color labelColor, bool addStar, Color starPrimaryColor, Color starStrokeColor) : 
            this(primaryColor, strokeColor, label, labelColor)
        {
            this.addStar = addStar;
            this.starPrimaryColor = starPrimaryColor;
            this.starStrokeColor = starStrokeColor;
        }

        /// <summary>
        /// Each read converts the stored string back through GMapHelper.GetColorFromString; no
        /// Color value is cached.
        /// </summary>
        public Color primaryColor
        {
            get { return GMapHelper.GetColorFromString(_primaryColor); }
            set { _primaryColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color strokeColor
        {
            get { return GMapHelper.GetColorFromString(_strokeColor); }
            set { _strokeColor = GMapHelper.GetStringFromColor(value); }
        }

        public Color starPrimaryColor
        {
            get { return GMapHelper.GetColorFromString(_starPrimaryColor); }
            set { _starPrimaryColor = GMapHelper.GetStringFromColor(value); }
        }
        public Color starStrokeColor
        {
            get { return GMapHelper.GetColorFromString(_starStrokeColor); }
            set { _starStrokeColor = GMapHelper.GetStringFromColor(value); }
        }

        public string label
        {
            get { return _label; }
            set { _label = value; }
        }
        public Color labelColor
        {
            get { return GMapHelper.GetColorFromString(_labelColor); }
            set { _labelColor = GMapHelper.GetStringFromColor(value); }
        }
        public bool addStar
        {
            get { return _addStar; }
            set { _addStar = value; }
        }

        /// <summary>
        /// Star colours are written whenever they are set, whatever addStar is, and addStar itself
        /// appears only when true.
        /// </summary>
        public override string ToString()
        {
            JSONCollection jColl = new JSONCollection(false);
            // Reads the backing strings rather than the Color properties, so no second conversion
            // takes place.
            jColl.Add("primaryColor", this._primaryColor, !string.IsNullOrEmpty(this._primaryColor), typeof(string));
            jColl.Add("strokeColor", this._strokeColor, !string.IsNullOrEmpty(this._strokeColor), typeof(string));            
            jColl.Add("starPrimaryColor", this._starPrimaryColor, !string.IsNullOrEmpty(this._starPrimaryColor), typeof(string));
            jColl.Add("starStrokeColor", this._starStrokeColor, !string.IsNullOrEmpty(this._starStrokeColor), typeof(string));
            jColl.Add("labelColor", this._labelColor, !string.IsNullOrEmpty(this._labelColor), typeof(string));
            
            jColl.Add("label", this.label, !string.IsNullOrEmpty(this.label), typeof(string));
            jColl.Add("addStar", this.addStar, this.addStar, typeof(bool));

            return jColl.ToString();
        }
    }
}
