/*
 * A map control limited to Moon map types. Its mapType is held in view state, plain GMapType
 * values are refused with an exception, and GMoonMapType values are added to the inherited
 * mapTypes dictionary.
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
    ToolboxData("<{0}:GMoonMap runat=server></{0}:GMoonMap>"),
    DefaultEvent("Click")
    ]
    public class GMoonMap : GMap
    {
        [
        Category("GoogleMaps.Subgurim.NET"),
        Bindable(true),
        TypeConverter(typeof(GMoonMapType.GTypes)),
        Description("Select one of the many map types")
        ]
        public GMoonMapType.GTypes mapType {
            get {
                // Returns Moon_Visible until a value has been written under the inherited
                // MapTypeViewstateKey.
                if(ViewState[MapTypeViewstateKey]!=null){
                    return (GMoonMapType.GTypes)ViewState[MapTypeViewstateKey];
                }else
                    return GMoonMapType.GTypes.Moon_Visible;
            }
            set {
                ViewState[MapTypeViewstateKey]=value;
            }
        }

        public GMoonMap()
            : base()
        {
        }

        public GMoonMap(string GMap_Id)
            : base(GMap_Id)
        {
        }

        /// <summary>
        /// Do not use this method with GMoonMap <see cref="GMap"/>.<see cref="GMap.Add(GMapType.GTypes)"/> GMapType parameter
        /// </summary>
        public override void Add(GMapType.GTypes maptype)
        {
            // Sends the call to the override below, so it always throws.
            addMapType(maptype);
        }

        /// <summary>
        /// Because this is an override, the rejection also applies to calls made through a GMap
        /// reference. Passing a GMoonMapType.GTypes value picks the overload below instead.
        /// </summary>
        public override void addMapType(GMapType.GTypes maptype)
        {
            throw new Exception("A GMapType cannot be added to a GMoonMap. You must add a GMoonMapType");
        }

        public virtual void Add(GMoonMapType.GTypes maptype){
            addMapType(maptype);
        }
        /// <summary>
        /// Keyed by the enum name, so adding the same type twice leaves a single entry. An empty
        /// collection is replaced by a new Dictionary before the first insert, and the value is
        /// taken from GMoonMapType.getType.
        /// </summary>
        public virtual void addMapType(GMoonMapType.GTypes maptype)
        {
            if(mapTypes.Count==0) {
                mapTypes=new System.Collections.Generic.Dictionary<string, string>();
            }
            mapTypes[maptype.ToString()]=GMoonMapType.getType(maptype);
        }
    }
    #endregion
}
