/*
 * Describes one client-side event binding and renders it as a GEvent.addListener call. The event
 * is chosen from the Event enum and stored as its name string. source and handler are raw
 * JavaScript expressions inserted without quotes.
 */
using System;

namespace Subgurim.Controles
{

    [System.Serializable]
    public class GListener
    {
        private string _source = string.Empty;
        public string source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Javascript function to fire as handle to event
        /// </summary>
        private string _handler;

        public string handler
        {
            get { return _handler.Trim(); }
            set { _handler = value; }
        }

        private string _my_sEvent;

        /// <summary>
        /// Public and directly settable, so an event name outside the enum can also be used.
        /// </summary>
        public string my_sEvent
        {
            get { return _my_sEvent; }
            set { _my_sEvent = value; }
        }

        /// <summary>
        /// Write-only bridge used by the constructor. It stores the enum member's name, such as
        /// "click" for Event.click, in my_sEvent.
        /// </summary>
        private Event my_Event
        {
            set { my_sEvent = getEvent(value); }
        }

        public enum Event
        {
            addmaptype,
            removemaptype,
            click,
            movestart,
            move,
            moveend,
            zoomend,
            maptypechanged,
            infowindowopen,
            infowindowbeforeclose,
            infowindowclose,
            addoverlay,
            removeoverlay,
            clearoverlays,
            mouseover,
            mouseout,
            mousemove,
            dragstart,
            drag,
            dragend,
            dblclick,
            singlerightclick,
            serverEvent,
            tilesloaded,
            closeclick,
            maximizeclick,
            maximizeend,
            restoreclick,
            restoreend
        }

        public GListener()
        {
        }

        public GListener(string source, Event my_Event, string handler)
        {
            this.source = source;
            this.my_Event = my_Event;
            this.handler = handler;
        }


        private static string getEvent(Event my_Event)
        {
            return (my_Event.ToString("F"));
        }

        public override string ToString()
        {
            // Example: source "map", Event.click and handler " onClick " render
            // GEvent.addListener(map, "click", onClick); because the handler getter trims
            // surrounding spaces.
            return string.Format("GEvent.addListener({0}, \"{1}\", {2});", source, my_sEvent, handler);
        }
    }
}
