/*
 * Serializable pair of cursor choices, one for a draggable overlay at rest and one while it is
 * dragged; the parameterless constructor leaves both at the enum's first member, none.
 */
using System;

namespace Subgurim.Controles
{
    [Serializable]
	public class GCustomCursor
	{
        private cursor _draggableCursor;
	    public cursor draggableCursor {
	        get { return _draggableCursor; }
	        set { _draggableCursor = value; }
	    }

        private cursor _draggingCursor;
	    public cursor draggingCursor {
	        get { return _draggingCursor; }
	        set { _draggingCursor = value; }
	    }

	    public GCustomCursor()
	    {
        }
	    public GCustomCursor(cursor draggableCursor, cursor draggingCursor)
		{
			this.draggableCursor = draggableCursor;
            this.draggingCursor = draggingCursor;
		}	
	}

    /// <summary>
    /// Used inside GOverlay to set cursors 
    /// </summary> 
    public enum cursor { none, auto, crosshair, Default, pointer, hand, wait, text, help, move }
}
