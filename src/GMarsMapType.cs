using System;

namespace Subgurim.Controles
{
    [Serializable]
    public class GMarsMapType
    {
        public enum GTypes
        {
            Mars_Visible,
            Mars_Elevation,
            Mars_Infrared
        }

        /// <summary>
        /// Short codes reported by the client for the current map type.
        /// </summary>
        internal struct GTypesString
        {
            public const string Mars_Elevation = "mre";
            public const string Mars_Visible = "mrv";
            public const string Mars_Infrared = "mri";
        }

        public static readonly string defaultType = "G_MARS_MAP_TYPES";

        /// <summary>
        /// Indexed by the GTypes value, so entries must stay in enum order. Mars_Visible comes first,
        /// as GMarsMap's default, since the map writes its type by number.
        /// </summary>
        private static readonly string[] maptypes = {
            "G_MARS_VISIBLE_MAP",
            "G_MARS_ELEVATION_MAP",
            "G_MARS_INFRARED_MAP"
        };

        internal static string getType(GTypes tipo)
        {
            return maptypes[(int)tipo];
        }

        /// <summary>
        /// Matching is case-insensitive; an unknown code falls back to Mars_Visible.
        /// </summary>
        internal static GTypes getType(string event_MapType)
        {
            switch (event_MapType.ToLower())
            {
                case GTypesString.Mars_Elevation: return GTypes.Mars_Elevation;
                case GTypesString.Mars_Infrared: return GTypes.Mars_Infrared;
                default: return GTypes.Mars_Visible;
            }
        }
    }
}
