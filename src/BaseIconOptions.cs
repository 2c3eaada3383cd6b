/*
 * Icon options base whose every construction registers the MapIconMaker script resource.
 */
using Subgurim.Web;

namespace Subgurim.Controles {

    [System.Serializable]
    public class BaseIconOptions 
    {
        public BaseIconOptions() 
        {
            MapIconMaker.AddJavascriptFileResource();
        }
    }
}
