using System;
using System.Text;

namespace Subgurim.Controles
{
    /// <summary>
    /// A control on the map: one the map service builds (preBuilt) or an extension control
    /// (IGControl), at its default position or at the one given.
    /// </summary>
    [Serializable]
    public class GControl
    {
        public enum preBuilt
        {
            GOverviewMapControl,
            MapTypeControl,
            ScaleControl
        }

        private string _name;
        private IGControl _extControl;
        private GControlPosition _position;

        /// <summary>
        /// The script constructor of a prebuilt control, or the ID of an extension control. The map
        /// keeps one control per name.
        /// </summary>
        public string name
        {
            get { return _name; }
        }

        public GControlPosition position
        {
            get { return _position; }
            set { _position = value; }
        }

        public GControl(preBuilt control)
        {
            _name = GetControl(control);
        }

        public GControl(preBuilt control, GControlPosition position) : this(control)
        {
            this.position = position;
        }

        public GControl(IGControl extControl)
        {
            _extControl = extControl;
            _name = extControl.ID;
        }

        public GControl(IGControl extControl, GControlPosition position) : this(extControl)
        {
            this.position = position;
        }

        /// <summary>
        /// The script constructor of a prebuilt control, e.g. MapTypeControl gives "GMapTypeControl".
        /// </summary>
        public static string GetControl(preBuilt control)
        {
            string sControl = control.ToString();
            return sControl.StartsWith("G") ? sControl : "G" + sControl;
        }

        public string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            string control;
            if (_extControl != null)
            {
                sb.Append(_extControl.preInitJS);
                control = _extControl.ToString();
            }
            else
            {
                control = string.Format("new {0}()", name);
            }
            sb.AppendFormat("{0}.addControl({1}{2});", source, control, position != null ? "," + position : string.Empty);
            return sb.ToString();
        }

        /// <summary>
        /// Script of the control that shows the update-progress message while a server event runs.
        /// </summary>
        public static string GetGMapsUpdateProgressControl()
        {
            return @"
                function GMapsUpdateProgressControl(message) { this.message = message; }
                GMapsUpdateProgressControl.prototype = new GControl();
                GMapsUpdateProgressControl.prototype.initialize = function(map)
                {
                    var div = document.createElement('div');
                    div.style.backgroundColor = 'white';
                    div.style.border = '1px solid black';
                    div.style.padding = '2px';
                    div.style.fontSize = '12px';
                    div.innerHTML = this.message;
                    map.getContainer().appendChild(div);
                    return div;
                };
                GMapsUpdateProgressControl.prototype.getDefaultPosition = function()
                {
                    return new GControlPosition(G_ANCHOR_TOP_RIGHT, new GSize(7, 7));
                };
            ";
        }
    }

    /// <summary>
    /// A corner of the map and an offset from it.
    /// </summary>
    [Serializable]
    public class GControlPosition
    {
        public enum position
        {
            Top_Left,
            Top_Right,
            Bottom_Left,
            Bottom_Right
        }

        private position _anchor;
        private GSize _offset = new GSize(10, 10);

        public position anchor
        {
            get { return _anchor; }
            set { _anchor = value; }
        }

        public GSize offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public GControlPosition(position anchor)
        {
            this.anchor = anchor;
        }

        public GControlPosition(position anchor, GSize offset) : this(anchor)
        {
            this.offset = offset;
        }

        /// <summary>
        /// E.g. "new GControlPosition(G_ANCHOR_TOP_LEFT,new GSize(10,10))".
        /// </summary>
        public override string ToString()
        {
            return string.Format("new GControlPosition(G_ANCHOR_{0},{1})", anchor.ToString().ToUpper(), offset.ToString("new"));
        }
    }
}
