/*
 * Describes an ad manager for the map and renders the JavaScript that creates and enables it. The
 * constructors store a publisher id, a help share and optional options. ToString(source) chooses
 * which publisher id to emit, then writes a declaration and an enable call under a lazily made ID.
 */
using System;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class GAdsManager
    {
        private string _ID;
        public string ID
        {
            // The first read of an unset or empty ID stores a prefixed value from
            // GMapHelper.GUniqueID, so later reads and the rendered script reuse the same name.
            // Assigning null or an empty string makes the next read generate a new one.
            get
            {
                if (String.IsNullOrEmpty(this._ID))
                {
                    this._ID="GAdsManager_" + Web.GMapHelper.GUniqueID;
                }
                return this._ID;
            }
            set
            {
                this._ID=value;
            }
        }

        private string _publisherId;
        public string publisherId
        {
            get
            {
                return this._publisherId;
            }
            set
            {
                this._publisherId=value;
            }
        }

        private GAdsManagerOptions _options=new GAdsManagerOptions();
        public GAdsManagerOptions options
        {
            get
            {
                return this._options;
            }
            set
            {
                this._options=value;
            }
        }

        private HelpSubgurimEnum _helpSubgurim;
        public HelpSubgurimEnum helpSubgurim
        {
            get { return _helpSubgurim; }
            set { _helpSubgurim = value; }
        }
        /// <summary>
        /// Each value is a threshold out of 1000 that ToString compares with the current
        /// millisecond, which runs from 0 to 999.
        /// </summary>
        public enum HelpSubgurimEnum
        {
            NoHelp = 0,
            _25percentHelp = 250,
            _50percentHelp = 500,
            _75percentHelp = 750,
            FullHelp = 1000
        }

        public GAdsManager(string publisherId, HelpSubgurimEnum helpSubgurim)
        {
            this.publisherId=publisherId;
            this.helpSubgurim=helpSubgurim;
        }

        public GAdsManager(string publisherId, HelpSubgurimEnum helpSubgurim, GAdsManagerOptions options)
            : this(publisherId, helpSubgurim)
        {
            this.options=options;
        }

        public string ToString(string source)
        {
            HelpSubgurimEnum help = helpSubgurim;
            string publisherId;
            // The library publisher id is used when the threshold exceeds the millisecond. NoHelp
            // (0) never does, FullHelp (1000) always does, and _50percentHelp (500) does for
            // milliseconds 0 to 499, about half of renderings.
            if ((int)help > DateTime.Now.Millisecond)
            {
                publisherId = Web.GMapHelper.subgurimPublisherId;
            }
            else
            {
                publisherId = this.publisherId;
            }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Declares the manager and enables it in the same script. The options text starts with
            // its own comma (JSONCollection's leading ",{"), so it follows the quoted publisher id.
            builder.AppendFormat("var {0} = new GAdsManager({1},'{2}'{3});", this.ID, source, publisherId, this.options.ToString());
            // enable() must come after the declaration in the same output, because it refers to
            // the variable just declared.
            builder.AppendFormat("{0}.enable();", this.ID);

            return (builder.ToString());
        }
    }
}
