using System;

namespace Subgurim.Controles
{
    [Serializable]
	public class GCopyright
	{
        private string id;
        public string ID
        {
            get {return id;}
            set {id = value;}
        }

        private GLatLngBounds _bounds;
        public GLatLngBounds bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        private int _minZoom;
        public int minZoom
        {
            get { return _minZoom; }
            // Negative values are stored as 0, so -3 becomes 0.
            set { _minZoom = value < 0 ? 0 : value; }
        }

        private string _text;
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public GCopyright(string ID, GLatLngBounds bounds, int minZoom, string text)
		{
            this.ID = ID;
            this.bounds = bounds;
            this.minZoom = minZoom;
            this.text = text;
		}

        public override string ToString()
        {
            // Bounds is formatted through its own ToString; ID and text are wrapped in single
            // quotes.
            return string.Format("new GCopyright('{0}', {1}, {2}, '{3}')", ID, bounds, minZoom, text);
        }
    }
}
