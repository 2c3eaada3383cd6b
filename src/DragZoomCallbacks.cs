/*
 * Holds five optional JavaScript callback strings for drag-zoom interaction and turns them into a
 * JSON fragment. Each property is a plain stored string with no checks, and ToString is the only
 * place they are read together.
 */
namespace Subgurim.Controles
{
    [System.Serializable]
    public class DragZoomCallbacks
    {
        private string _buttonclick;
        public string buttonclick
        {
            get { return _buttonclick; }
            set { _buttonclick = value; }
        }

        private string _dragstart;
        public string dragstart
        {
            get { return _dragstart; }
            set { _dragstart = value; }
        }

        private string _dragging;
        public string dragging
        {
            get { return _dragging; }
            set { _dragging = value; }
        }

        private string _dragend;
        public string dragend
        {
            get { return _dragend; }
            set { _dragend = value; }
        }

        private string _backbuttonclick;
        public string backbuttonclick
        {
            get { return _backbuttonclick; }
            set { _backbuttonclick = value; }
        }

        /// <summary>
        /// Builds the fragment with JSONCollection. Each key is paired with a flag that is true
        /// only when its string is non-empty, so callbacks left null or set to an empty string get
        /// a false flag. Keys are added in a fixed order.
        /// </summary>
        public override string ToString()
        {
            Subgurim.Helpers.JSONCollection builder = new Subgurim.Helpers.JSONCollection(false);

            builder.Add("buttonclick", this.buttonclick, !string.IsNullOrEmpty(this.buttonclick));
            builder.Add("dragstart", this.dragstart, !string.IsNullOrEmpty(this.dragstart));
            builder.Add("dragging", this.dragging, !string.IsNullOrEmpty(this.dragging));
            builder.Add("dragend", this.dragend, !string.IsNullOrEmpty(this.dragend));
            builder.Add("backbuttonclick", this.backbuttonclick, !string.IsNullOrEmpty(this.backbuttonclick));

            return builder.ToString();
        }
    }
}
