/*
 * Holds optional settings for a drag-zoom control and renders them as a JSON object literal for a
 * client-side constructor. Every entry is conditional, and each kind of value has its own rule for
 * when it is written. Strings are written when non-empty and booleans when true. overlayRemoveTime
 * is written when it is zero or more, and minDragSize when it is above zero. An instance left
 * entirely at its defaults therefore renders as an empty collection.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class DragZoomOtherOptions
    {
        /// <summary>
        /// The HTML and style strings start as empty rather than null. ToString skips a property
        /// holding either an empty string or null.
        /// </summary>
        private string _buttonHTML = string.Empty;
        private string _buttonStartingStyle = string.Empty;
        public string buttonHTML
        {
            get { return _buttonHTML; }
            set { _buttonHTML = value; }
        }
        public string buttonStartingStyle
        {
            get { return _buttonStartingStyle; }
            set { _buttonStartingStyle = value; }
        }
        private string _buttonStyle = string.Empty;
        public string buttonStyle
        {
            get { return _buttonStyle; }
            set { _buttonStyle = value; }
        }
        private string _buttonZoomingHTML = string.Empty;
        public string buttonZoomingHTML
        {
            get { return _buttonZoomingHTML; }
            set { _buttonZoomingHTML = value; }
        }
        private string _buttonZoomingStyle = string.Empty;
        public string buttonZoomingStyle
        {
            get { return _buttonZoomingStyle; }
            set { _buttonZoomingStyle = value; }
        }
        private string _backButtonHTML = string.Empty;
        public string backButtonHTML
        {
            get { return _backButtonHTML; }
            set { _backButtonHTML = value; }
        }
        private string _backButtonStyle = string.Empty;
        public string backButtonStyle
        {
            get { return _backButtonStyle; }
            set { _backButtonStyle = value; }
        }
        /// <summary>
        /// The three booleans default to false and are written only when true, so false never
        /// appears explicitly in the output.
        /// </summary>
        private bool _backButtonEnabled;
        public bool backButtonEnabled
        {
            get { return _backButtonEnabled; }
            set { _backButtonEnabled = value; }
        }
        /// <summary>
        /// -1 is the not-set sentinel. Because ToString tests for &gt;= 0, zero is a real value: 0
        /// emits overlayRemoveTime:0, while -1 or any other negative omits the key.
        /// </summary>
        private int _overlayRemoveTime = -1;
        public int overlayRemoveTime
        {
            set { _overlayRemoveTime = value; }
            get { return _overlayRemoveTime; }
        }
        private bool _stickyZoomEnabled;
        public bool stickyZoomEnabled
        {
            get { return _stickyZoomEnabled; }
            set { _stickyZoomEnabled = value; }
        }
        private bool _rightMouseZoomOutEnabled;
        public bool rightMouseZoomOutEnabled
        {
            get { return _rightMouseZoomOutEnabled; }
            set { _rightMouseZoomOutEnabled = value; }
        }
        /// <summary>
        /// Defaults to 0. ToString writes this value only when it is positive, so 0 and negative
        /// values are omitted.
        /// </summary>
        private int _minDragSize;
        public int minDragSize { get { return _minDragSize; } set { _minDragSize = value; } }
        public override string ToString()
        {
            JSONCollection jsonCollection = new JSONCollection(false);
            jsonCollection.Add("buttonHTML", buttonHTML, !string.IsNullOrEmpty(buttonHTML), typeof(string));
            jsonCollection.Add("buttonStartingStyle", buttonStartingStyle, !string.IsNullOrEmpty(buttonStartingStyle), typeof(string));
            jsonCollection.Add("buttonStyle", buttonStyle, !string.IsNullOrEmpty(buttonStyle), typeof(string));
            jsonCollection.Add("buttonZoomingHTML", buttonZoomingHTML, !string.IsNullOrEmpty(buttonZoomingHTML), typeof(string));
            jsonCollection.Add("buttonZoomingStyle", buttonZoomingStyle, !string.IsNullOrEmpty(buttonZoomingStyle), typeof(string));
            jsonCollection.Add("backButtonHTML", backButtonHTML, !string.IsNullOrEmpty(backButtonHTML), typeof(string));
            jsonCollection.Add("backButtonStyle", backButtonStyle, !string.IsNullOrEmpty(backButtonStyle), typeof(string));
            jsonCollection.Add("backButtonEnabled", backButtonEnabled, backButtonEnabled, typeof(bool));
            // The two integer entries are added without a type argument, unlike the string and
            // boolean entries.
            jsonCollection.Add("overlayRemoveTime", overlayRemoveTime, this.overlayRemoveTime >= 0);
            jsonCollection.Add("stickyZoomEnabled", stickyZoomEnabled, stickyZoomEnabled, typeof(bool));
            jsonCollection.Add("rightMouseZoomOutEnabled", rightMouseZoomOutEnabled, rightMouseZoomOutEnabled, typeof(bool));
            jsonCollection.Add("minDragSize", minDragSize, this.minDragSize > 0);
            // Returns only the object literal, with no constructor wrapper, so the caller embeds
            // it as an argument.
            return jsonCollection.ToString();
        }
    }
}
