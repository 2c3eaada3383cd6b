/*
 * Carries a named client event and its string arguments for a server-side AJAX event, on top of
 * the map and centre data held by the base class. Arguments arrive either as one separator-joined
 * string or as the tail of an array that is already split.
 */
using System;

namespace Subgurim.Controles
{

    public class GAjaxServerEventOtherArgs : GAjaxServerEventArgs
    {
        /// <summary>
        /// Static, so all instances share it; the eventArgs getter splits the stored string on this
        /// character.
        /// </summary>
        internal static char separator = ';';

        private string[] _eventArgs;

        private string _eventName;
        public string eventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }

        private string _s_eventArgs;

        private string s_eventArgs
        {
            get { return _s_eventArgs; }
            set { _s_eventArgs = value; }
        }

        public string[] eventArgs
        {
            get
            {
                // When no array was set, as after the first two constructors, each read splits the
                // stored string again. For example, "a;b" yields {"a","b"}, and changes to the
                // returned array are not kept. An assigned array takes precedence over the string.
                if (this._eventArgs == null)
                    return this._s_eventArgs.Split(separator);
                else
                    return this._eventArgs;
            }
            set { this._eventArgs = value; }
        }

        public GAjaxServerEventOtherArgs(string map, GLatLng center, string eventName, string s_eventArgs)
            : base(map, center)
        {
            this.s_eventArgs = s_eventArgs;
            this.eventName = eventName;
        }

        public GAjaxServerEventOtherArgs(string map, string sCenter, string eventName, string s_eventArgs)
            : base(map, sCenter)
        {
            this.s_eventArgs = s_eventArgs;
            this.eventName = eventName;
        }

        /// <summary>
        /// extraArgs[0] is the event name and must exist; the remaining items become eventArgs in
        /// order, and with none eventArgs is empty.
        /// </summary>
        public GAjaxServerEventOtherArgs(string[] commonArgs, string[] extraArgs)
            : base(commonArgs)
        {
            // For {"click","1","2"} this gives eventName "click" and eventArgs {"1","2"}.
            this.eventName = extraArgs[0];
            if (extraArgs.Length > 1)
            {
                this._eventArgs = new string[extraArgs.Length - 1];
                for (int i = 1; i < extraArgs.Length; i++)
                {
                    this._eventArgs[i - 1] = extraArgs[i];
                }
            }
            else
            {
                this._eventArgs = new string[0];
            }
        }

    }
}
