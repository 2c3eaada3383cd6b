/*
 * Abstract base for map controls, giving each instance a lazily generated ID and a preInitJS
 * script string that starts empty.
 */
using Subgurim.Helpers;
using Subgurim.Web;
using System.Web.UI;

namespace Subgurim.Controles
{
    [System.Serializable]
    public abstract class IGControl
    {
        private string _ID = string.Empty;
        private string _preInitJs = string.Empty;

        public virtual string ID
        {
            // Setting an empty ID makes the next read generate a fresh one.
            get { return string.IsNullOrEmpty(_ID) ? _ID = "ig_" + GMapHelper.GUniqueID : _ID; }
            set { _ID = value; }
        }

        public string preInitJS
        {
            get { return _preInitJs; }
            set { _preInitJs = value; }
        }
    }
}
