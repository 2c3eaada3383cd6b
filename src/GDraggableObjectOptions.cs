/*
 * Holds the options of a draggable object and turns them into a JSON-style object literal through
 * JSONCollection. Each entry is paired with a flag computed from its value, so options that are
 * not set can be left out.
 */
using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable()]
    public class GDraggableObjectOptions
    {
        /// <summary>
        /// -1 marks the value as not set; ToString pairs left and top with a flag that is true only
        /// for values of zero or more.
        /// </summary>
        private int _left = -1;
        public int left
        {
            get { return _left; }
            set { _left = value; }
        }

        private int _top = -1;
        public int top
        {
            get { return _top; }
            set { _top = value; }
        }

        /// <summary>
        /// Holds an element id, not a script expression; ToString wraps it, so "map" becomes
        /// document.getElementById('map').
        /// </summary>
        private string _container;
        public string container
        {
            get { return _container; }
            set { _container = value; }
        }

        private cursor _draggableCursor;
        public cursor draggableCursor
        {
            get { return _draggableCursor; }
            set { _draggableCursor = value; }
        }

        private cursor _draggingCursor;
        public cursor draggingCursor
        {
            get { return _draggingCursor; }
            set { _draggingCursor = value; }
        }

        private bool _delayDrag;
        public bool delayDrag
        {
            get { return _delayDrag; }
            set { _delayDrag = value; }
        }

        public override string ToString()
        {
            JSONCollection draggableOptionsCollection = new JSONCollection();
            draggableOptionsCollection.Add("left", left, left >= 0);
            draggableOptionsCollection.Add("top", top, top >= 0);
            draggableOptionsCollection.Add("container", String.Format("document.getElementById('{0}')", container), !String.IsNullOrEmpty(container));
            // Cursors are flagged only when they are not cursor.none, and delayDrag is flagged
            // only when it is true.
            draggableOptionsCollection.Add("draggableCursor", draggableCursor, draggableCursor != cursor.none, typeof(string));
            draggableOptionsCollection.Add("draggingCursor", draggingCursor, draggingCursor != cursor.none, typeof(string));
            draggableOptionsCollection.Add("delayDrag", delayDrag, delayDrag, typeof(bool));
            return draggableOptionsCollection.ToString();
        }
    }
}
