/*
 * Configures a snapshot control for the map and renders it as a script constructor call with a
 * JSON-style options object. Constructing an instance registers the packed client script that
 * defines the control. ToString passes each option with a flag that is true only when the value
 * differs from its default, except format, which is always written.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class SnapShotControl : IGControl
    {
        public SnapShotControl()
        {
            // Registered in the constructor, so creating the object is enough to add the script
            // resource.
            AddJavascriptFileResource();
        }

        public static string JavascriptFileKey = "snapshotcontrol_packed";
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        private string _buttonLabelHtml;
        public string buttonLabelHtml
        {
            get { return _buttonLabelHtml; }
            set { this._buttonLabelHtml = value; }
        }

        /// <summary>
        /// Defaults to gif, the first member of the enum, when never set.
        /// </summary>
        private SnapShotControlImageFormatEnum _format;
        public SnapShotControlImageFormatEnum format
        {
            get { return _format; }
            set { this._format = value; }
        }

        public enum SnapShotControlImageFormatEnum
        {
            gif,
            jpg,
            jpg_baseline,
            png8,
            png32
        }

        private bool _hidden;
        public bool hidden
        {
            get { return _hidden; }
            set { this._hidden = value; }
        }

        private string _language;
        public string language
        {
            get { return _language; }
            set { this._language = value; }
        }

        private SnapShotControlValidMapTypesEnum _maptype;
        public SnapShotControlValidMapTypesEnum maptype
        {
            get { return _maptype; }
            set { this._maptype = value; }
        }

        /// <summary>
        /// none is the default and counts as no map type being chosen.
        /// </summary>
        public enum SnapShotControlValidMapTypesEnum
        {
            none,
            roadmap,
            satellite,
            hybrid,
            terrain
        }

        private bool _mobile;
        public bool mobile
        {
            get { return _mobile; }
            set { this._mobile = value; }
        }

        /// <summary>
        /// Starts true, unlike the other booleans here, which start false.
        /// </summary>
        private bool _useAutoDetectMarker = true;
        public bool useAutoDetectMarker
        {
            get { return _useAutoDetectMarker; }
            set { this._useAutoDetectMarker = value; }
        }

        private bool _usePolylineEncode;
        public bool usePolylineEncode
        {
            get { return _usePolylineEncode; }
            set { this._usePolylineEncode = value; }
        }

        public override string ToString()
        {
            var sb = new JSONCollection(false);

            sb.Add("buttonLabelHtml", buttonLabelHtml, !string.IsNullOrEmpty(buttonLabelHtml), typeof(string));
            // Passed without a flag, so the format is always written, gif included when it was
            // never set.
            sb.Add("format", format, typeof(string));
            sb.Add("hidden", hidden, hidden, typeof(bool));
            sb.Add("language", language, !string.IsNullOrEmpty(language), typeof(string));
            // The flag is false for none, so an unset map type is marked as not set.
            sb.Add("maptype", maptype, maptype != SnapShotControlValidMapTypesEnum.none, typeof(string));
            sb.Add("mobile", mobile, mobile, typeof(bool));
            // The flag is the negation, so it is true only when the default true has been switched
            // off.
            sb.Add("useAutoDetectMarker", useAutoDetectMarker, !useAutoDetectMarker, typeof(bool));
            sb.Add("usePolylineEncode", usePolylineEncode, usePolylineEncode, typeof(bool));

            // The collection's text becomes the single argument, giving new
            // SnapShotControl({...}).
            return string.Format("new SnapShotControl({0})", sb);
        }
    }
}
