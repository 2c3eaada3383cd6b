/*
 * Maps between the map-type enumeration, the constant names written into generated map script, and
 * the short codes that arrive with client map-type events. The enum's integer values index the
 * name table directly, so the two must stay in the same order. Short codes are matched
 * case-insensitively, and any unknown code falls back to the normal type.
 */
using System;

namespace Subgurim.Controles {
    [Serializable]
    public class GMapType {
        public static readonly string defaultType = "G_DEFAULT_MAP_TYPES";

        /// <summary>
        /// Position matters: entry n is the name for the GTypes member whose value is n.
        /// </summary>
        private static readonly string[] maptypes = new string[]
        {
            "G_NORMAL_MAP",
            "G_SATELLITE_MAP",
            "G_HYBRID_MAP",
            "G_PHYSICAL_MAP",
            "G_MAPMAKER_NORMAL_MAP",
            "G_MAPMAKER_HYBRID_MAP"
        };


        public enum GTypes {
            Normal = 0,
            Satellite = 1,
            Hybrid = 2,
            Physical = 3,
            MapMaker_Normal = 4,
            MapMaker_Hybrid = 5
        }

        /// <summary>
        /// Short codes matched by getType(string); "gm" and "gh" are distinct from "m" and "h"
        /// because the switch compares whole strings.
        /// </summary>
        internal struct GTypesString {
            public const string Hybrid = "h";
            public const string MapMaker_Hybrid = "gh";
            public const string Normal = "m";
            public const string MapMaker_Normal = "gm";
            public const string Satellite = "k";
            public const string Physical = "p";
        }


        /// <summary>
        /// Casts the enum to its index, e.g. Satellite (1) gives "G_SATELLITE_MAP"; a value outside
        /// 0 to 5 throws IndexOutOfRangeException.
        /// </summary>
        internal static string getType(GTypes tipo) {
            return maptypes[(int) tipo];
        }

        internal static GTypes getType(string event_MapType) {
            // Lowercasing makes "K" and "k" both map to Satellite; a null code throws here.
            event_MapType = event_MapType.ToLower();

            GTypes type = GTypes.Normal;

            switch (event_MapType) {
                case GTypesString.Hybrid:
                    type = GTypes.Hybrid;
                    break;
                case GTypesString.MapMaker_Hybrid:
                    type = GTypes.MapMaker_Hybrid;
                    break;
                case GTypesString.Normal:
                    type = GTypes.Normal;
                    break;
                case GTypesString.MapMaker_Normal:
                    type = GTypes.MapMaker_Normal;
                    break;
                case GTypesString.Satellite:
                    type = GTypes.Satellite;
                    break;
                case GTypesString.Physical:
                    type = GTypes.Physical;
                    break;
            }

            return type;
        }
    }
}
