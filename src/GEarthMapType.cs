/*
 * Translates the single Earth map type between its enum value and the JavaScript constant written
 * into generated map scripts.
 */
namespace Subgurim.Controles {
    [System.Serializable()]
    public class GEarthMapType
    {
        public static readonly string defaultType = GTypesString.Satellite3D;

        public enum GTypes {
            Satellite3D
        }

        internal struct GTypesString {
            public const string Satellite3D = "G_SATELLITE_3D_MAP";
        }

        private static readonly string[] maptypes = {GTypesString.Satellite3D
        };

        /// <summary>
        /// The enum value indexes maptypes, so the array must list constants in the enum's order;
        /// Satellite3D (0) gives G_SATELLITE_3D_MAP.
        /// </summary>
        internal static string getType(GTypes tipo)
        {
            return maptypes[(int)tipo];
        }

        internal static GTypes getType(string event_MapType)
        {
            // Every string, matched or not, yields Satellite3D; a null argument throws here.
            event_MapType = event_MapType.ToLower();
            GTypes r = GTypes.Satellite3D;

            switch (event_MapType)
            {
                case "":
                    r = GTypes.Satellite3D;
                    break;
                default:
                    break;
            }
            return r;
        }
    }
}
