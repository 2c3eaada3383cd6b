/*
 * Maps the single sky map type to its script constant, and a map type code back to the enum.
 */
using System;

namespace Subgurim.Controles
{
    [Serializable]
    public class GSkyMapType
    {
        public static readonly string defaultType = "G_SKY_MAP_TYPES";

        /// <summary>
        /// Indexed by the GTypes value, so it must stay in step with the enum.
        /// </summary>
        private static readonly string[] maptypes = new string[] { "G_SKY_VISIBLE_MAP" };
        internal struct GTypesString
        {
            public const string Sky_Visible = "";
        }
        public enum GTypes { Sky_Visible }

        internal static string getType(GTypes tipo)
        {
            return maptypes[(int)tipo];
        }
        /// <summary>
        /// Every code, known or not, gives Sky_Visible; a null code throws on ToLower.
        /// </summary>
        internal static GTypes getType(string event_MapType)
        {
            event_MapType = event_MapType.ToLower();
            GTypes type = GTypes.Sky_Visible;
            switch (event_MapType)
            {
                case GTypesString.Sky_Visible: type = GTypes.Sky_Visible; break;
            }
            return type;
        }
    }
}
