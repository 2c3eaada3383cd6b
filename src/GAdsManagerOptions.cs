/*
 * Describes the settings of an ads manager and renders them as a JSON object. Constructors chain
 * so each one sets its extra values on top of a simpler overload. In ToString, -1 sentinels and
 * the Bottom_Right default decide which numeric and position entries are written, and the channel
 * is written only when non-empty. The style is always written as one of two identifier strings.
 */
using System;
using Subgurim.Helpers;
namespace Subgurim.Controles
{
    [Serializable]
    public class GAdsManagerOptions
    {
        public int maxAdsOnMap
        {
            get { return _maxAdsOnMap; }
            set { _maxAdsOnMap = value; }
        }
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        public int minZoomLevel
        {
            get { return _minZoomLevel; }
            set { _minZoomLevel = value; }
        }
        public GControlPosition.position position
        {
            get { return _position; }
            set { _position = value; }
        }
        public enum GAdsManagerStyleEnum
        {
            icon,
            adunit
        }
        /// <summary>
        /// -1 marks both integers as unset, but they are emitted under different tests. maxAdsOnMap
        /// is written only when &gt; 0, so 0 is dropped, while minZoomLevel is written when &gt;=
        /// 0, so 0 is kept.
        /// </summary>
        private int _maxAdsOnMap = -1;
        private string _channel;
        private int _minZoomLevel = -1;
        /// <summary>
        /// Bottom_Right is the default, and position is written only when it differs, wrapped in a
        /// GControlPosition.
        /// </summary>
        private GControlPosition.position _position = GControlPosition.position.Bottom_Right;
        public GAdsManagerStyleEnum style
        {
            get { return _style; }
            set { _style = value; }
        }
        private GAdsManagerStyleEnum _style;
        /// <summary>
        /// Maps the enum to the identifier written under "style". Any value outside the two
        /// members, such as a cast integer, falls through to the icon string.
        /// </summary>
        private string styleString
        {
            get
            {
                switch (style)
                {
                    case GAdsManagerStyleEnum.icon:
                        {
                            return "G_ADSMANAGER_STYLE_ICON ";
                        }
                    case GAdsManagerStyleEnum.adunit:
                        {
                            return "G_ADSMANAGER_STYLE_ADUNIT";
                        }
                }
                return "G_ADSMANAGER_STYLE_ICON ";
            }
        }
        public GAdsManagerOptions()
        {
        }
        public GAdsManagerOptions(GAdsManagerStyleEnum style)
            : this()
        {
            this.style = style;
        }
        public GAdsManagerOptions(int minZoomLevel, int maxAdsOnMap)
            : this()
        {
            this.maxAdsOnMap = maxAdsOnMap;
            this.minZoomLevel = minZoomLevel;
        }
        /// <summary>
        /// Chains through the zoom/count overload and then sets the style. No overload takes both a
        /// style and a channel.
        /// </summary>
        public GAdsManagerOptions(GAdsManagerStyleEnum style, int minZoomLevel, int maxAdsOnMap)
            : this(minZoomLevel, maxAdsOnMap)
        {
            this.style = style;
        }
        public GAdsManagerOptions(int minZoomLevel, int maxAdsOnMap, string channel)
            : this(minZoomLevel, maxAdsOnMap)
        {
            this.channel = channel;
        }
        public string ToString()
        {
            JSONCollection jsonCollection = new JSONCollection();
            jsonCollection.Add("channel", channel, !string.IsNullOrEmpty(channel), typeof(string));
            // With the defaults, this gives a collection holding only the style entry. For
            // example, new GAdsManagerOptions(5, 0) writes minZoomLevel 5 but not maxAdsOnMap.
            jsonCollection.Add("maxAdsOnMap", maxAdsOnMap, maxAdsOnMap > 0);
            jsonCollection.Add("minZoomLevel", minZoomLevel, minZoomLevel >= 0);
            jsonCollection.Add("position", new GControlPosition(position), position != GControlPosition.position.Bottom_Right);
            jsonCollection.Add("style", styleString);
            return jsonCollection.ToString();
        }
    }
}
