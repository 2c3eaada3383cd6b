/*
 * Holds tri-state settings for a map UI options object and renders them as JavaScript assignments
 * onto an existing object. Every property is a nullable bool. A null value emits nothing, so the
 * client value is left untouched, while true or false produces one statement. Statements cover map
 * types, zoom behaviour, keyboard and controls, written in that fixed order.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class GMapUIOptions
    {
        /// <summary>
        /// null means not set; ToString skips the setting entirely.
        /// </summary>
        private bool? _maptypesNormal;
        public bool? maptypes_normal
        {
            get { return _maptypesNormal; }
            set { _maptypesNormal = value; }
        }

        private bool? _maptypesSatellite;
        public bool? maptypes_satellite
        {
            get { return _maptypesSatellite; }
            set { _maptypesSatellite = value; }
        }

        private bool? _maptypesHybrid;
        public bool? maptypes_hybrid
        {
            get { return _maptypesHybrid; }
            set { _maptypesHybrid = value; }
        }

        private bool? _maptypesPhysical;
        public bool? maptypes_physical
        {
            get { return _maptypesPhysical; }
            set { _maptypesPhysical = value; }
        }

        private bool? _zoomScrollwheel;
        public bool? zoom_scrollwheel
        {
            get { return _zoomScrollwheel; }
            set { _zoomScrollwheel = value; }
        }

        private bool? _zoomDoubleclick;
        public bool? zoom_doubleclick
        {
            get { return _zoomDoubleclick; }
            set { _zoomDoubleclick = value; }
        }

        private bool? _keyboard;
        public bool? keyboard
        {
            get { return _keyboard; }
            set { _keyboard = value; }
        }

        private bool? _controlsLargemapcontrol3D;
        public bool? controls_largemapcontrol3d
        {
            get { return _controlsLargemapcontrol3D; }
            set { _controlsLargemapcontrol3D = value; }
        }

        private bool? _controlsSmallzoomcontrol3D;
        public bool? controls_smallzoomcontrol3d
        {
            get { return _controlsSmallzoomcontrol3D; }
            set { _controlsSmallzoomcontrol3D = value; }
        }

        private bool? _controlsMaptypecontrol;
        public bool? controls_maptypecontrol
        {
            get { return _controlsMaptypecontrol; }
            set { _controlsMaptypecontrol = value; }
        }

        private bool? _controlsMenumaptypecontrol;
        public bool? controls_menumaptypecontrol
        {
            get { return _controlsMenumaptypecontrol; }
            set { _controlsMenumaptypecontrol = value; }
        }

        private bool? _controlsScalecontrol;
        public bool? controls_scalecontrol
        {
            get { return _controlsScalecontrol; }
            set { _controlsScalecontrol = value; }
        }

        /// <summary>
        /// source names the client object. Each statement assigns to a nested member such as
        /// source.zoom.scrollwheel, so the maptypes, zoom and controls sub-objects must already
        /// exist on it, or the script fails at run time. With every property null, the result is an
        /// empty string.
        /// </summary>
        public string ToString(string source)
        {
            StringBuilder builder = new StringBuilder();

            if (this.maptypes_normal != null)
                builder.AppendFormat("{0}.maptypes.normal={1};", source, this.maptypes_normal.ToString().ToLower());

            if (this.maptypes_satellite != null)
                builder.AppendFormat("{0}.maptypes.satellite={1};", source, this.maptypes_satellite.ToString().ToLower());

            if (this.maptypes_hybrid != null)
                builder.AppendFormat("{0}.maptypes.hybrid={1};", source, this.maptypes_hybrid.ToString().ToLower());

            if (this.maptypes_physical != null)
                builder.AppendFormat("{0}.maptypes.physical={1};", source, this.maptypes_physical.ToString().ToLower());



            // Zoom settings go to the zoom sub-object. For example, zoom_scrollwheel true with
            // source "ui" writes ui.zoom.scrollwheel=true;
            if (this.zoom_scrollwheel != null)
                builder.AppendFormat("{0}.zoom.scrollwheel={1};", source, this.zoom_scrollwheel.ToString().ToLower());

            if (this.zoom_doubleclick != null)
                builder.AppendFormat("{0}.zoom.doubleclick={1};", source, this.zoom_doubleclick.ToString().ToLower());

            // keyboard is the only setting written directly on source rather than on a sub-object.
            if (this.keyboard != null)
                builder.AppendFormat("{0}.keyboard={1};", source, this.keyboard.ToString().ToLower());



            // The five control flags are written to source.controls, each separately and only when
            // set. Setting both largemapcontrol3d and smallzoomcontrol3d therefore emits two
            // statements.
            if (this.controls_largemapcontrol3d != null)
                builder.AppendFormat("{0}.controls.largemapcontrol3d={1};", source, this.controls_largemapcontrol3d.ToString().ToLower());

            if (this.controls_smallzoomcontrol3d != null)
                builder.AppendFormat("{0}.controls.smallzoomcontrol3d={1};", source, this.controls_smallzoomcontrol3d.ToString().ToLower());

            if (this.controls_maptypecontrol != null)
                builder.AppendFormat("{0}.controls.maptypecontrol={1};", source, this.controls_maptypecontrol.ToString().ToLower());

            if (this.controls_menumaptypecontrol != null)
                builder.AppendFormat("{0}.controls.menumaptypecontrol={1};", source, this.controls_menumaptypecontrol.ToString().ToLower());

            if (this.controls_scalecontrol != null)
                builder.AppendFormat("{0}.controls.scalecontrol={1};", source, this.controls_scalecontrol.ToString().ToLower());

            return builder.ToString();
        }
    }
}
