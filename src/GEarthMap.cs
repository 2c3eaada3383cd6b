/*
 * A map control limited to Earth map types. Its mapType is kept in view state, and adding a plain
 * GMapType is refused with an exception, while GEarthMapType values go into the inherited mapTypes
 * dictionary.
 */
#region Using directives

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

#endregion

namespace Subgurim.Controles
{
    #region GMap
    [
    DefaultProperty("Key"),
    ToolboxData("<{0}:GEarthMap runat=server></{0}:GEarthMap>"),
    DefaultEvent("Click")
    ]
    public class GEarthMap : GMap
    {
        [
        Category("GoogleMaps.Subgurim.NET"),
        Bindable(true),
        TypeConverter(typeof(GEarthMapType.GTypes)),
        Description("Select one of the many map types")
        ]
        public GEarthMapType.GTypes mapType {
            // Falls back to Satellite3D until a value has been written under the inherited
            // MapTypeViewstateKey.
            get {
                if(ViewState[MapTypeViewstateKey]!=null){
                    return (GEarthMapType.GTypes)ViewState[MapTypeViewstateKey];
                }else
                    return GEarthMapType.GTypes.Satellite3D;
            }
            set {
                ViewState[MapTypeViewstateKey]=value;
            }
        }

        public GEarthMap()
            : base()
        {
        }

        public GEarthMap(string GMap_Id)
            : base(GMap_Id)
        {
        }

        /// <summary>
        /// Do not use this method with GEarthMap <see cref="GMap"/>.<see cref="GMap.Add(GMapType.GTypes)"/> GMapType parameter
        /// </summary>
        public override void Add(GMapType.GTypes maptype)
        {
            // Routes to the override below, so this call always throws.
            addMapType(maptype);
        }

        /// <summary>
        /// Because this overrides the GMapType overload, callers holding a GMap reference hit this
        /// exception too. An argument of type GEarthMapType.GTypes selects the overload below
        /// instead.
        /// </summary>
        public override void addMapType(GMapType.GTypes maptype)
        {
            throw new Exception("A GMapType cannot be added to a GEarthMap. You must add a GEarthMapType");
        }

        public virtual void Add(GEarthMapType.GTypes maptype){
            addMapType(maptype);
        }
        /// <summary>
        /// Entries are keyed by enum name, so adding the same type twice overwrites one entry. An
        /// empty collection is replaced by a new Dictionary before the first insert, and the stored
        /// value comes from GEarthMapType.getType.
        /// </summary>
        public virtual void addMapType(GEarthMapType.GTypes maptype)
        {
            if(mapTypes.Count==0) {
                mapTypes=new System.Collections.Generic.Dictionary<string, string>();
            }
            mapTypes[maptype.ToString()]=GEarthMapType.getType(maptype);
        }
    }
    #endregion
}
