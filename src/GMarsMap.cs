/*
 * A map control limited to Mars map types. Its mapType lives in view state, GMapType values are
 * rejected with an exception, and GMarsMapType values are stored in the inherited mapTypes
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
    ToolboxData("<{0}:GMarsMap runat=server></{0}:GMarsMap>"),
    DefaultEvent("Click")
    ]
    public class GMarsMap : GMap
    {
        [
        Category("GoogleMaps.Subgurim.NET"),
        Bindable(true),
        TypeConverter(typeof(GMarsMapType.GTypes)),
        Description("Select one of the many map types")
        ]
        public GMarsMapType.GTypes mapType {
            // Returns Mars_Visible until a value has been stored under the inherited
            // MapTypeViewstateKey.
            get {
                if(ViewState[MapTypeViewstateKey]!=null){
                    return (GMarsMapType.GTypes)ViewState[MapTypeViewstateKey];
                }else
                    return GMarsMapType.GTypes.Mars_Visible;
            }
            set {
                ViewState[MapTypeViewstateKey]=value;
            }
        }

        public GMarsMap()
            : base()
        {
        }

        public GMarsMap(string GMap_Id)
            : base(GMap_Id)
        {
        }

        /// <summary>
        /// Do not use this method with GMarsMap <see cref="GMap"/>.<see cref="GMap.Add(GMapType.GTypes)"/> GMapType parameter
        /// </summary>
        public override void Add(GMapType.GTypes maptype)
        {
            // Forwards to the override below, so this call always throws.
            addMapType(maptype);
        }

        /// <summary>
        /// Overriding the GMapType overload makes the rejection hold even when called through a
        /// GMap reference. A GMarsMapType.GTypes argument resolves to the overload below instead.
        /// </summary>
        public override void addMapType(GMapType.GTypes maptype)
        {
            throw new Exception("A GMapType cannot be added to a GMarsMap. You must add a GMarsMapType");
        }

        public virtual void Add(GMarsMapType.GTypes maptype){
            addMapType(maptype);
        }
        /// <summary>
        /// The enum name is the key, so repeating a type replaces its entry rather than adding a
        /// second one. An empty collection is swapped for a new Dictionary before the first insert,
        /// and the value comes from GMarsMapType.getType.
        /// </summary>
        public virtual void addMapType(GMarsMapType.GTypes maptype)
        {
            if(mapTypes.Count==0) {
                mapTypes=new System.Collections.Generic.Dictionary<string, string>();
            }
            mapTypes[maptype.ToString()]=GMarsMapType.getType(maptype);
        }
    }
    #endregion
}
