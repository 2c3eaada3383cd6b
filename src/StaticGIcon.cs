/*
 * Describes a marker icon for a static map image and renders it as name-value pairs joined by '|',
 * with ':' between each name and its value.
 */
using System;
using System.Web;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class StaticGIcon
    {
        private string _url;
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        private bool _shadow = true;
        public bool shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        public StaticGIcon()
        {
        }

        public StaticGIcon(string url)
        {
            this.url = url;
        }

        public StaticGIcon(string url, bool shadow)
            : this(url)
        {
            this.shadow = shadow;
        }

        public override string ToString()
        {
            Subgurim.Helpers.AdvancedCollection col = new Subgurim.Helpers.AdvancedCollection();

            col.NameValuesSeparator = "|";
            col.NameValueSeparator = ":";

            // UrlEncode turns ':' and '|' inside the URL into escapes, so they cannot be read as
            // separators.
            col.Add("icon", HttpUtility.UrlEncode(this.url));
            // shadow defaults to true, so its flag is true only when shadow is off, and the value
            // is written as false.
            col.Add("shadow", shadow.ToString().ToLower(), !shadow, typeof(bool));

            return col.ToString();
        }


    }
}
