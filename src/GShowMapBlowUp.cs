/*
 * Configures a magnified map view anchored on a marker or a point, building on the inherited
 * Window behaviour. Every constructor chains back to the parameterless one, which sets the
 * inherited who value to "showMapBlowup". The overloads then store the marker or point, an
 * opened-on-load flag, window options and a source event in inherited members. The marker
 * overloads accept a source event, but the point overloads do not. Rendering goes through the
 * inherited two-argument ToString.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class GShowMapBlowUp : Window
    {
        /// <summary>
        /// Each overload reaches this constructor, so who is always "showMapBlowup" unless it is
        /// changed after construction.
        /// </summary>
        public GShowMapBlowUp()
        {
            this.who = "showMapBlowup";
        }
        public GShowMapBlowUp(GMarker gMarker)
            : this()
        {
            this.gMarker = gMarker;
        }
        public GShowMapBlowUp(GMarker gMarker, GListener.Event sourceEvent)
            : this(gMarker)
        {
            this.sourceEvent = sourceEvent;
        }
        /// <summary>
        /// openedOnLoad is stored in the inherited opened member.
        /// </summary>
        public GShowMapBlowUp(GMarker gMarker, bool openedOnLoad)
            : this(gMarker)
        {
            opened = openedOnLoad;
        }
        public GShowMapBlowUp(GMarker gMarker, bool openedOnLoad, GListener.Event sourceEvent)
            : this(gMarker, openedOnLoad)
        {
            this.sourceEvent = sourceEvent;
        }
        public GShowMapBlowUp(GMarker gMarker, GInfoWindowOptions options)
            : this(gMarker)
        {
            this.options = options;
        }
        public GShowMapBlowUp(GMarker gMarker, GInfoWindowOptions options, GListener.Event sourceEvent)
            : this(gMarker, options)
        {
            this.sourceEvent = sourceEvent;
        }
        public GShowMapBlowUp(GMarker gMarker, bool openedOnLoad, GInfoWindowOptions options)
            : this(gMarker, openedOnLoad)
        {
            this.options = options;
        }
        public GShowMapBlowUp(GMarker gMarker, bool openedOnLoad, GInfoWindowOptions options, GListener.Event sourceEvent)
            : this(gMarker, openedOnLoad, options)
        {
            this.sourceEvent = sourceEvent;
        }
        /// <summary>
        /// The point overloads set point instead of gMarker, and none of them takes a source event.
        /// </summary>
        public GShowMapBlowUp(GLatLng point)
            : this()
        {
            this.point = point;
        }
        public GShowMapBlowUp(GLatLng point, bool openedOnLoad)
            : this(point)
        {
            this.opened = openedOnLoad;
        }
        public GShowMapBlowUp(GLatLng point, GInfoWindowOptions options)
            : this(point)
        {
            this.options = options;
        }
        public GShowMapBlowUp(GLatLng point, bool openedOnLoad, GInfoWindowOptions options)
            : this(point, openedOnLoad)
        {
            this.options = options;
        }
        /// <summary>
        /// Delegates to the inherited ToString, passing an empty string as the second argument.
        /// </summary>
        public string ToString(string source)
        {
            return ToString(source, string.Empty);
        }
    }
}
