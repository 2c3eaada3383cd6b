using System;
using Subgurim.Web;

namespace Subgurim.Controles
{
    /// <summary>
    /// Zooms to a box dragged with a key held down. The map always holds one; it writes nothing
    /// until a key is chosen.
    /// </summary>
    [Serializable]
    public class KeyDragZoom
    {
        public static string JavascriptFileKey = "keydragzoom_packed";

        public enum KeyEnum { none, shift, ctrl, alt }

        private KeyEnum _key = KeyEnum.none;
        public KeyEnum key
        {
            get { return _key; }
            set { _key = value; }
        }

        public KeyDragZoom()
        {
        }

        public KeyDragZoom(KeyEnum key)
        {
            this.key = key;
        }

        public string ToString(string source)
        {
            if (key == KeyEnum.none) return string.Empty;

            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
            return string.Format("{0}.enableKeyDragZoom({{key:'{1}'}});", source, key);
        }
    }
}
