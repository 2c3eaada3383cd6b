using System;

namespace Subgurim.Controles
{
    /// <summary>
    /// A listener on a Street View panorama, written as GListener writes one on the map. source
    /// is the panorama's script variable, its GMap_Id.
    /// </summary>
    [Serializable]
    public class GStreetviewListener
    {
        public enum Event
        {
            initialized,
            yawchanged,
            pitchchanged,
            zoomchanged,
            error
        }

        private string _source;
        private Event _event;
        private string _handler;

        public string source { get { return _source; } set { _source = value; } }
        public Event my_Event { get { return _event; } set { _event = value; } }
        public string handler { get { return _handler; } set { _handler = value; } }

        public GStreetviewListener(string source, Event my_Event, string handler)
        {
            this.source = source;
            this.my_Event = my_Event;
            this.handler = handler;
        }

        public override string ToString()
        {
            return string.Format("GEvent.addListener({0}, \"{1}\", {2});", source, my_Event, handler.Trim());
        }
    }
}
