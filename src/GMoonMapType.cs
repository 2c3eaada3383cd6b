#region Using directives

using System;

#endregion

namespace Subgurim.Controles
{
    [Serializable]
	public class GMoonMapType
	{
        #region GTypes
        public enum GTypes
        {
            Moon_Visible,
            Moon_Elevation
        }

        internal struct GTypesString
        {
            public const string Moon_Elevation = "me";
            public const string Moon_Visible = "mv";
        }
        #endregion
        public static readonly string defaultType = "G_MOON_MAP_TYPES";
		private static readonly string[] maptypes={
			"G_MOON_VISIBLE_MAP",
			"G_MOON_ELEVATION_MAP"
			};
		/// <summary>
		/// Indexes maptypes by enum position, so GTypes and maptypes must stay in the same order.
		/// Moon_Visible comes first, as GMoonMap's default, since the map writes its type by number.
		/// </summary>
		internal static string getType(GTypes tipo){
			return maptypes[(int)tipo];
		}

        /// <summary>
        /// Unknown codes fall back to Moon_Elevation; matching is case-insensitive, and null input
        /// throws.
        /// </summary>
        internal static GTypes getType(string event_MapType)
        {
			event_MapType=event_MapType.ToLower();
			GTypes res=GTypes.Moon_Elevation;
			switch (event_MapType) {
				case "me":
				res=GTypes.Moon_Elevation;
				break;
				case "mv":
				res=GTypes.Moon_Visible;
				break;
			}

			return res;
        }
	}
}
