/*
 * Builds the JavaScript constructor expression for a map context-menu control. It combines six
 * boolean switches, which choose the menu entries, with optional label overrides for menu items
 * and direction fields. Constructing an instance registers a packed script resource through
 * GMapHelper, so creating the control is enough to request its script. ToString renders the
 * switches and the labels into two separate JSONCollection instances and places both inside "new
 * ContextMenuControl(...)".
 */
using System;
using System.Linq;
using Subgurim.Helpers;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class ContextMenuControl : IGControl
    {
        /// <summary>
        /// Each of the six switches defaults to true, and ToString writes a switch only when it is
        /// false. A switch left untouched therefore never appears in the output.
        /// </summary>
        public bool centerMap
        {
            set { _centerMap = value; }
            get { return _centerMap; }
        }
        private bool _centerMap = true;
        public bool dirsFrom
        {
            set { _dirsFrom = value; }
            get { return _dirsFrom; }
        }
        private bool _dirsFrom = true;
        public bool dirsTo
        {
            set { _dirsTo = value; }
            get { return _dirsTo; }
        }
        private bool _dirsTo = true;
        public bool whatsHere
        {
            set { _whatsHere = value; }
            get { return _whatsHere; }
        }
        private bool _whatsHere = true;
        public bool zoomIn
        {
            set { _zoomIn = value; }
            get { return _zoomIn; }
        }
        private bool _zoomIn = true;
        public bool zoomOut
        {
            set { _zoomOut = value; }
            get { return _zoomOut; }
        }
        private bool _zoomOut = true;
        /// <summary>
        /// Label overrides start as null. ToString writes a label only when it is non-null and
        /// non-empty, so an unset label or an empty string leaves that key out entirely.
        /// </summary>
        private string _centerMapText;
        private string _dirsFromText;
        private string _dirsToText;
        private string _whatsHereText;
        private string _zoomInText;
        private string _zoomOutText;
        private string _addDestinationText;
        private string _removePointText;
        private string _fromText;
        private string _toText;
        private string _addressText;
        private string _startAddressText;
        private string _endAddressText;
        private string _byCarText;
        private string _avoidHighwaysText;
        private string _dragOrText;
        private string _removeThisPointText;
        private string _getDirectionText;
        private string _directionText;
        private string _previousText;
        private string _nextText;
        public string centerMapText { set { _centerMapText = value; } get { return _centerMapText; } }
        public string dirsFromText { set { _dirsFromText = value; } get { return _dirsFromText; } }
        public string dirsToText { set { _dirsToText = value; } get { return _dirsToText; } }
        public string whatsHereText { set { _whatsHereText = value; } get { return _whatsHereText; } }
        public string zoomInText { set { _zoomInText = value; } get { return _zoomInText; } }
        public string zoomOutText { set { _zoomOutText = value; } get { return _zoomOutText; } }
        public string addDestinationText { set { _addDestinationText = value; } get { return _addDestinationText; } }
        public string removePointText { set { _removePointText = value; } get { return _removePointText; } }
        public string fromText { set { _fromText = value; } get { return _fromText; } }
        public string toText { set { _toText = value; } get { return _toText; } }
        public string addressText { set { _addressText = value; } get { return _addressText; } }
        public string startAddressText { set { _startAddressText = value; } get { return _startAddressText; } }
        public string endAddressText { set { _endAddressText = value; } get { return _endAddressText; } }
        public string byCarText { set { _byCarText = value; } get { return _byCarText; } }
        public string avoidHighwaysText { set { _avoidHighwaysText = value; } get { return _avoidHighwaysText; } }
        public string dragOrText { set { _dragOrText = value; } get { return _dragOrText; } }
        public string removeThisPointText { set { _removeThisPointText = value; } get { return _removeThisPointText; } }
        public string getDirectionText { set { _getDirectionText = value; } get { return _getDirectionText; } }
        public string directionText { set { _directionText = value; } get { return _directionText; } }
        public string previousText { set { _previousText = value; } get { return _previousText; } }
        public string nextText { set { _nextText = value; } get { return _nextText; } }
        /// <summary>
        /// This key is handed to GMapHelper when the script is registered. It is a public,
        /// non-readonly static, so reassigning it changes the key used by every later constructor
        /// call and by AddJavascriptFileResource.
        /// </summary>
        public static string JavascriptFileKey = "contextmenucontrol_packed";
        /// <summary>
        /// The resource is registered on every construction. Creating the control is enough to
        /// request its script, with no separate registration call.
        /// </summary>
        public ContextMenuControl()
        {
            AddJavascriptFileResource();
        }
        /// <summary>
        /// This method is static, so the script can be registered without creating an instance.
        /// </summary>
        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(ContextMenuControl.JavascriptFileKey);
        }
        public override string ToString()
        {
            // The third Add argument is the condition for writing the entry, and here it is the
            // negated flag. For example, with zoomIn set to false and the rest left true, only
            // zoomIn:false is emitted.
            JSONCollection flags = new JSONCollection(false);
            flags.Add("centerMap", centerMap, !centerMap, typeof(bool));
            flags.Add("dirsFrom", dirsFrom, !dirsFrom, typeof(bool));
            flags.Add("dirsTo", dirsTo, !dirsTo, typeof(bool));
            flags.Add("whatsHere", whatsHere, !whatsHere, typeof(bool));
            flags.Add("zoomIn", zoomIn, !zoomIn, typeof(bool));
            flags.Add("zoomOut", zoomOut, !zoomOut, typeof(bool));

            // Keys drop the Text suffix of their properties, so centerMapText is written under
            // "centerMap" and nextText under "next". This collection is created with true, unlike
            // the flags collection.
            JSONCollection texts = new JSONCollection(true);
            texts.Add("centerMap", centerMapText, !string.IsNullOrEmpty(centerMapText), typeof(string));
            texts.Add("dirsFrom", dirsFromText, !string.IsNullOrEmpty(dirsFromText), typeof(string));
            texts.Add("dirsTo", dirsToText, !string.IsNullOrEmpty(dirsToText), typeof(string));
            texts.Add("whatsHere", whatsHereText, !string.IsNullOrEmpty(whatsHereText), typeof(string));
            texts.Add("zoomIn", zoomInText, !string.IsNullOrEmpty(zoomInText), typeof(string));
            texts.Add("zoomOut", zoomOutText, !string.IsNullOrEmpty(zoomOutText), typeof(string));
            texts.Add("addDestination", addDestinationText, !string.IsNullOrEmpty(addDestinationText), typeof(string));
            texts.Add("removePoint", removePointText, !string.IsNullOrEmpty(removePointText), typeof(string));
            texts.Add("from", fromText, !string.IsNullOrEmpty(fromText), typeof(string));
            texts.Add("to", toText, !string.IsNullOrEmpty(toText), typeof(string));
            texts.Add("address", addressText, !string.IsNullOrEmpty(addressText), typeof(string));
            texts.Add("startAddress", startAddressText, !string.IsNullOrEmpty(startAddressText), typeof(string));
            texts.Add("endAddress", endAddressText, !string.IsNullOrEmpty(endAddressText), typeof(string));
            texts.Add("byCar", byCarText, !string.IsNullOrEmpty(byCarText), typeof(string));
            texts.Add("avoidHighways", avoidHighwaysText, !string.IsNullOrEmpty(avoidHighwaysText), typeof(string));
            texts.Add("dragOr", dragOrText, !string.IsNullOrEmpty(dragOrText), typeof(string));
            texts.Add("removeThisPoint", removeThisPointText, !string.IsNullOrEmpty(removeThisPointText), typeof(string));
            texts.Add("getDirection", getDirectionText, !string.IsNullOrEmpty(getDirectionText), typeof(string));
            texts.Add("direction", directionText, !string.IsNullOrEmpty(directionText), typeof(string));
            texts.Add("previous", previousText, !string.IsNullOrEmpty(previousText), typeof(string));
            texts.Add("next", nextText, !string.IsNullOrEmpty(nextText), typeof(string));

            // When all six switches are true the flags collection is empty, and a literal {} is
            // written in its place so the first argument is still an object. The format string
            // adds no separator of its own and puts the texts rendering directly after the flags.
            return string.Format("new ContextMenuControl({0}{1})", flags.HasElements ? flags.ToString() : "{}", texts);
        }
    }
}
