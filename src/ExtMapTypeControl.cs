/*
 * Describes an extension map-type control and writes the script that creates it. Every constructor
 * chains down to the parameterless one, which registers the control's script file under
 * JavascriptFileKey, so a control built any way has its script registered. The flags are then
 * written by ToString as an options object inside "new ExtMapTypeControl(...)".
 * GControl.ToString(string) places that text in the map's addControl call.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class ExtMapTypeControl : IGControl
    {
        /// <summary>
        /// Key handed to GMapHelper.AddJavascriptFileResource. Being static and public, a change
        /// here affects every instance created afterwards.
        /// </summary>
        public static string JavascriptFileKey = "extmaptypecontrol_packed";

        private bool _showTraffic = false;
        public bool showTraffic { get { return _showTraffic; } set { _showTraffic = value; } }

        private bool _showTrafficKey = false;
        public bool showTrafficKey { get { return _showTrafficKey; } set { _showTrafficKey = value; } }

        private bool _showMore = false;
        public bool showMore { get { return _showMore; } set { _showMore = value; } }

        private bool _showSave = false;
        public bool showSave { get { return _showSave; } set { _showSave = value; } }

        private bool _useMapTypes = false;
        public bool useMapTypes { get { return _useMapTypes; } set { _useMapTypes = value; } }

        /// <summary>
        /// -1 is the default. ToString passes posRight &gt;= 0 as the condition for "posRight", so
        /// that condition is false at this default.
        /// </summary>
        private int _posRight = -1;
        public int posRight { get { return _posRight; } set { _posRight = value; } }

        public ExtMapTypeControl()
        {
            // Each other constructor reaches this line through its this(...) chain, so it runs
            // once per instance.
            AddJavascriptFileResource();
        }

        public ExtMapTypeControl(bool showTraffic, bool showTrafficKey) : this()
        {
            this.showTraffic = showTraffic;
            this.showTrafficKey = showTrafficKey;
        }

        public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, bool showMapTypes) : this(showTraffic, showTrafficKey)
        {
            this.useMapTypes = showMapTypes;
        }

        public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, bool showMapTypes, bool showMore, bool showSave) : this(showTraffic, showTrafficKey, showMapTypes)
        {
            this.showMore = showMore;
            this.showSave = showSave;
        }

        public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, int posRight) : this(showTraffic, showTrafficKey)
        {
            this.posRight = posRight;
        }

        public ExtMapTypeControl(bool showTraffic, bool showTrafficKey, int posRight, bool showMore, bool showSave) : this(showTraffic, showTrafficKey, posRight)
        {
            this.showMore = showMore;
            this.showSave = showSave;
        }

        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        public override string ToString()
        {
            JSONCollection js = new JSONCollection(false);
            js.Add("showTraffic", showTraffic, showTraffic, typeof(bool));
            js.Add("showTrafficKey", showTrafficKey, showTrafficKey, typeof(bool));
            js.Add("showMore", showMore, showMore, typeof(bool));
            js.Add("showSave", showSave, showSave, typeof(bool));

            // useMapTypes and posRight are mutually exclusive in the output. When useMapTypes is
            // true, only "useMapTypes" is added and posRight is not written at all. Otherwise
            // "posRight" is added with the condition posRight >= 0; for example, posRight 5 gives
            // true and posRight -1 gives false.
            if (useMapTypes)
                js.Add("useMapTypes", useMapTypes, useMapTypes, typeof(bool));
            else
                js.Add("posRight", posRight, posRight >= 0);

            return string.Format("new ExtMapTypeControl({0})", js);
        }
    }
}
