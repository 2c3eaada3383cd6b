/*
 * Maps a map control class to the type helper of its own kind and forwards default and named map
 * type lookups to that helper. Each method compares the given Type against the five map classes in
 * turn. A class outside that set matches nothing, and the result stays string.Empty.
 */
using System;

namespace Subgurim.Controles
{
	internal class GGenericType
	{
        public static string defaultType(Type mapClass)
        {
            string result = string.Empty;
            if (mapClass == typeof(GMap)) result = GMapType.defaultType;
            else if (mapClass == typeof(GMoonMap)) result = GMoonMapType.defaultType;
            else if (mapClass == typeof(GSkyMap)) result = GSkyMapType.defaultType;
            else if (mapClass == typeof(GMarsMap)) result = GMarsMapType.defaultType;
            else if (mapClass == typeof(GEarthMap)) result = GEarthMapType.defaultType;
            return result;
        }

        /// <summary>
        /// The integer is cast to the GTypes enum of the matched kind, so the same number can name
        /// different types for different map classes.
        /// </summary>
        internal static string getType(Type mapClass, int mapType)
        {
            string responseValue = string.Empty;
            if (mapClass == typeof(GMap)) responseValue = GMapType.getType((GMapType.GTypes)mapType);
            else if (mapClass == typeof(GMoonMap)) responseValue = GMoonMapType.getType((GMoonMapType.GTypes)mapType);
            else if (mapClass == typeof(GSkyMap)) responseValue = GSkyMapType.getType((GSkyMapType.GTypes)mapType);
            else if (mapClass == typeof(GMarsMap)) responseValue = GMarsMapType.getType((GMarsMapType.GTypes)mapType);
            else if (mapClass == typeof(GEarthMap)) responseValue = GEarthMapType.getType((GEarthMapType.GTypes)mapType);
            return responseValue;
        }

        /// <summary>
        /// Returns object because the result comes from each kind's string overload of getType;
        /// callers get string.Empty for an unmatched class.
        /// </summary>
        internal static object getType(Type mapClass, string mapType)
        {
            object returnValue = string.Empty;
            if (mapClass == typeof(GMap)) returnValue = GMapType.getType(mapType);
            else if (mapClass == typeof(GMoonMap)) returnValue = GMoonMapType.getType(mapType);
            else if (mapClass == typeof(GSkyMap)) returnValue = GSkyMapType.getType(mapType);
            else if (mapClass == typeof(GMarsMap)) returnValue = GMarsMapType.getType(mapType);
            else if (mapClass == typeof(GEarthMap)) returnValue = GEarthMapType.getType(mapType);
            return returnValue;
        }
    }
}
