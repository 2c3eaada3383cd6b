using System;

namespace Subgurim.Controles
{
    /// <summary>
    /// Script of the user's own overlay; the placeholder [[[MAP]]] in it stands for the map.
    /// </summary>
    [Serializable]
    public class GCustomOverlay
    {
        public const string MapPlaceholder = "[[[MAP]]]";

        private string _text = string.Empty;
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public GCustomOverlay()
        {
        }

        public GCustomOverlay(string text)
        {
            this.text = text;
        }

        public string ToString(string source)
        {
            return text.Replace(MapPlaceholder, source);
        }
    }
}
