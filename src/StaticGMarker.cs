/*
 * Describes one marker of a static map image and renders it as the value of a markers parameter.
 * The style part comes first, taken either from a custom icon's text or from the size, color and
 * label settings. The point follows, separated by '|' when there is a style part.
 */
using System;
using System.Web;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable()]
    public class StaticGMarker
    {
        private GLatLng _point;
        /// <summary>
        /// The defaults mean "not set": normal size, no color and a space as the label are all left
        /// out of ToString's output.
        /// </summary>
        private SizeEnum _size = SizeEnum.normal;
        private StaticGMarker.ColorEnum _color = ColorEnum.none;
        private char _alpha_character = ' ';
        private StaticGIcon _icon;

        public GLatLng point
        {
            get { return _point; }
            set { _point = value; }
        }

        public SizeEnum size
        {
            get { return _size; }
            set { _size = value; }
        }

        public ColorEnum color
        {
            get { return _color; }
            set { _color = value; }
        }

        public char alpha_character
        {
            get { return _alpha_character; }
            set { _alpha_character = value; }
        }

        public StaticGIcon icon
        {
            get { return _icon;  }
            set { _icon = value; }
        }

        public StaticGMarker()
        {
        }

        public StaticGMarker(GLatLng point)
        {
            this.point = point;
        }

        public StaticGMarker(GLatLng point, StaticGIcon icon)
            :this(point)
        {
            this.icon = icon;
        }

        public StaticGMarker(GLatLng point, SizeEnum size, ColorEnum color)
            :this(point)
        {
            this.size = size;
            this.color = color;
        }

        public StaticGMarker(GLatLng point, SizeEnum size, ColorEnum color, char alpha_character)
            : this(point, size, color)
        {
            this.alpha_character = alpha_character;
        }

        public override string ToString()
        {
            AdvancedCollection staticGMarkers = new AdvancedCollection();
            staticGMarkers.NameValuesSeparator = "|";
            staticGMarkers.NameValueSeparator = ":";

            string markers;
            // An icon with a non-empty url replaces the whole style part, and size, color and
            // label are then ignored.
            if (icon != null && !String.IsNullOrEmpty(icon.url))
            {
                markers = icon.ToString();
            }
            else
            {
                // The style collection puts ':' inside each pair and '|' between pairs, so small,
                // red and 'a' give something like size:small|color:red|label:A; the label is
                // uppercased.
                staticGMarkers.Add("size", size.ToString(), size != SizeEnum.normal);
                staticGMarkers.Add("color", color, color != ColorEnum.none);
                staticGMarkers.Add("label", Convert.ToString(alpha_character).ToUpper(), alpha_character != ' ');
                markers = staticGMarkers.ToString();
            }

            AdvancedCollection responseValue = new AdvancedCollection();
            responseValue.NameValuesSeparator = "|";
            // The leading '|' is set only when there is a style part, so a plain marker yields
            // only the point text.
            if (!String.IsNullOrEmpty(markers))
            {
                responseValue.StartOfCollection = "|";
            }
            // point is dereferenced without a check, so a marker needs a point before ToString is
            // called.
            responseValue.Add(point.ToString());
            return markers + responseValue;
        }

        public enum ColorEnum
        {
            none,
            black,
            brown,
            green,
            purple,
            yellow,
            blue,
            gray,
            orange,
            red,
            white
        }

        /// <summary>
        /// normal is the default and is not written; the other names are sent as they are.
        /// </summary>
        public enum SizeEnum
        {
            tiny,
            small,
            mid,
            normal
        }
    }
}
