/*
 * A GMap variant limited to sky map types. Its mapType hides the base property and stores a
 * GSkyMapType in view state, overloads taking a plain GMapType throw, and sky types are registered
 * in the inherited mapTypes dictionary.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections.Generic;

namespace Subgurim.Controles
{
    [DefaultProperty("Key")]
    [ToolboxData("<{0}:GSkyMap runat=server></{0}:GSkyMap>")]
    [DefaultEvent("Click")]
    public class GSkyMap : GMap
    {
        public GSkyMap() { }

        public GSkyMap(string GMap_Id) : base(GMap_Id) { }

        [Category("GoogleMaps.Subgurim.NET")]
        [TypeConverter(typeof(GSkyMapType.GTypes))]
        [Bindable(true)]
        [Description("Select one of the many map types")]

        public new GSkyMapType.GTypes mapType
        {
            get
            {
                // With nothing stored under the inherited key, the map type reads as Sky_Visible.
                if (this.ViewState[MapTypeViewstateKey] != null)
                    return (GSkyMapType.GTypes)this.ViewState[MapTypeViewstateKey];
                return GSkyMapType.GTypes.Sky_Visible;
            }
            set { this.ViewState[MapTypeViewstateKey] = value; }
        }

        public override void Add(GMapType.GTypes maptype)
        {
            addMapType(maptype);
        }

        public override void addMapType(GMapType.GTypes maptype)
        {
            // Thrown for every GMapType, including through the Add overload above.
            throw new System.Exception("A GMapType cannot be added to a GSkyMap. You must add a GSkyMapType");
        }

        public virtual void Add(GSkyMapType.GTypes maptype) { addMapType(maptype); }
        public virtual void addMapType(GSkyMapType.GTypes maptype)
        {
            if (base.mapTypes.Count == 0)
                base.mapTypes = new Dictionary<string, string>();

            // Keyed by the enum name, so adding a type twice overwrites its entry with the same
            // constant from GSkyMapType.getType.
            base.mapTypes[maptype.ToString()] = GSkyMapType.getType(maptype);
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
        }
    }
}
