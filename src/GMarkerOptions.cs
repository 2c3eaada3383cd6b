/*
 * Collects marker options and serializes them as a JSONCollection for script output.
 * GetJSONCollection flags only values that differ from their defaults or matter while dragging,
 * GetProperties adds the icon, and ToString returns the collection's text. The icon's own script
 * goes into a separate builder supplied by the caller, and the options refer to the icon by its
 * ID, so the caller must emit that builder's content too.
 */
using System;
using System.Text;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable()]
    public class GMarkerOptions
    {
        private GIcon _icon;
        public GIcon icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public bool clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public bool draggable
        {
            get { return _draggable; }
            set { _draggable = value; }
        }

        public bool dragCrossMove
        {
            get { return _dragCrossMove; }
            set { _dragCrossMove = value; }
        }

        public bool bouncy
        {
            get { return _bouncy; }
            set { _bouncy = value; }
        }

        /// <summary>
        /// Starts at 1 and is flagged together with the other drag settings, only when draggable is
        /// true.
        /// </summary>
        private int _bounceGravity = 1;
        public int bounceGravity
        {
            get { return _bounceGravity; }
            set { _bounceGravity = value; }
        }

        /// <summary>
        /// Clickable defaults to true, so GetJSONCollection flags it only when it has been set to
        /// false.
        /// </summary>
        private bool _clickable = true;

        private bool _dragCrossMove;
        private bool _bouncy;

        private string _title = string.Empty;

        private bool _draggable;

        public GMarkerOptions()
        {
        }

        public GMarkerOptions(GIcon icon)
        {
            this.icon = icon;
        }
        public GMarkerOptions(GIcon icon, bool clickable)
        {
            this.icon = icon;
            this.clickable = clickable;
        }
        public GMarkerOptions(GIcon icon, string title)
        {
            this.icon = icon;
            this.title = title;
        }
        public GMarkerOptions(GIcon icon, bool clickable, string title)
        {
            this.icon = icon;
            this.clickable = clickable;
            this.title = title;
        }

        /// <summary>
        /// sbIcono receives the icon's script as a side effect; the returned string holds only the
        /// options collection.
        /// </summary>
        public virtual string ToString(ref StringBuilder sbIcono)
        {
            var responseValue = new StringBuilder();
            JSONCollection properties = GetProperties(sbIcono);
            return responseValue + properties.ToString();
        }

        internal JSONCollection GetJSONCollection()
        {
            var responseValue = new JSONCollection();
            responseValue.Add("clickable", clickable, !clickable, typeof(bool));
            responseValue.Add("title", title, !String.IsNullOrEmpty(title), typeof(string));
            responseValue.Add("draggable", draggable, draggable, typeof(bool));
            // dragCrossMove, bouncy and bounceGravity are flagged by draggable, not by their own
            // values, so a marker that is not draggable leaves all three out even when they are
            // set.
            responseValue.Add("dragCrossMove", dragCrossMove, draggable, typeof(bool));
            responseValue.Add("bouncy", bouncy, draggable, typeof(bool));
            responseValue.Add("bounceGravity", bounceGravity, draggable);
            return responseValue;
        }

        protected JSONCollection GetProperties(StringBuilder sbIcono)
        {
            JSONCollection responseValue = GetJSONCollection();
            // The icon is skipped when either the icon or sbIcono is null, so without a builder no
            // icon reference is written.
            if (icon != null)
            {
                if (sbIcono != null)
                {
                    sbIcono.Append(icon.ToString());
                    responseValue.Add("icon", icon.ID);
                }
            }
            return responseValue;
        }

    }
}
