/*
 * Holds the three option objects of a drag-to-zoom map control and renders them as a JavaScript
 * constructor call. Both constructors register the dragzoom_packed script resource. The
 * parameterized one does so by chaining to the default one before it assigns its arguments.
 */
using System;
using Subgurim.Web;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable()]
    public class DragZoomControl:IGControl
    {
        private DragZoomBoxStyleOptions _dragZoomBoxStyleOptions = new DragZoomBoxStyleOptions();
        public DragZoomBoxStyleOptions dragZoomBoxStyleOptions
        {
            get { return _dragZoomBoxStyleOptions; }
            set { _dragZoomBoxStyleOptions = value; }
        }

        private DragZoomOtherOptions _dragZoomOtherOptions = new DragZoomOtherOptions();
        public DragZoomOtherOptions dragZoomOtherOptions
        {
            get { return _dragZoomOtherOptions; }
            set { _dragZoomOtherOptions = value; }
        }

        private DragZoomCallbacks _dragZoomCallbacks = new DragZoomCallbacks();
        public DragZoomCallbacks dragZoomCallbacks
        {
            get { return _dragZoomCallbacks; }
            set { _dragZoomCallbacks = value; }
        }

        public DragZoomControl()
        {
            AddJavascriptFileResource();
        }

        /// <summary>
        /// Arguments are stored as given; a null one makes ToString throw when it calls ToString on
        /// that option object.
        /// </summary>
        public DragZoomControl(DragZoomBoxStyleOptions dragZoomBoxStyleOptions, DragZoomOtherOptions dragZoomOtherOptions, DragZoomCallbacks dragZoomCallbacks):this()
        {
            this.dragZoomBoxStyleOptions = dragZoomBoxStyleOptions;
            this.dragZoomOtherOptions = dragZoomOtherOptions;
            this.dragZoomCallbacks = dragZoomCallbacks;
        }

        /// <summary>
        /// The key is a settable static field, so changing it changes what every later registration
        /// requests.
        /// </summary>
        public static string JavascriptFileKey = "dragzoom_packed";

        public static void AddJavascriptFileResource()
        {
            GMapHelper.AddJavascriptFileResource(JavascriptFileKey);
        }

        public override string ToString()
        {
            MethodAttributesCollection mac = new MethodAttributesCollection();
            string gDragZoomBoxStyleOptions = dragZoomBoxStyleOptions.ToString();
            string gDragZoomCallbacks = dragZoomCallbacks.ToString();
            string gDragZoomOtherOptions = dragZoomOtherOptions.ToString();

            // Empty option text becomes {} so each argument keeps its position; the order passed
            // is box style, other options, callbacks, not the order in which the strings were
            // computed.
            mac.Add((string.IsNullOrEmpty(gDragZoomBoxStyleOptions) ? "{}" : gDragZoomBoxStyleOptions));
            mac.Add((string.IsNullOrEmpty(gDragZoomOtherOptions) ? "{}" : gDragZoomOtherOptions));
            mac.Add((string.IsNullOrEmpty(gDragZoomCallbacks) ? "{}" : gDragZoomCallbacks));
            
            // The collection's text follows the constructor name with nothing placed between them.
            return string.Format("new DragZoomControl{0}", mac);
        }
    }
}
