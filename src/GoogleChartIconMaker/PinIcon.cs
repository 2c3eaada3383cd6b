/*
 * Two chart icon makers. PinIcon fills the base class's options with an icon and a fill color.
 * XPinIcon puts a pin shape before those and a star fill color after them, and also adds the shape
 * to the shadow options. Each chooses its chart style through its chst override.
 */
using System.Drawing;
using Subgurim.Web;

namespace Subgurim.Controles.GoogleChartIconMaker
{
    public class PinIcon : GoogleChartIconMaker
    {
        private PinIcons _icon;
        private Color _fillColor;

        protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_pin_icon; } }

        public PinIcons icon { get { return _icon; } set { _icon = value; } }
        public Color fillColor { get { return _fillColor; } set { _fillColor = value; } }

        /// <summary>
        /// Leaves icon at WC, the enum's first member, and fillColor at default(Color).
        /// </summary>
        public PinIcon() : base() { }

        public PinIcon(PinIcons icon, Color fillColor)
        {
            this.icon = icon;
            this.fillColor = fillColor;
        }

        protected override void FillOptions()
        {
            options.Add(icon);
            options.Add(GMapHelper.GetStringFromColor(fillColor, false));
        }
    }

    public class XPinIcon : PinIcon
    {
        private PinShapes _shape;
        private Color _starFillColor;

        protected override GoogleChartIconMaker.chstEnum chst { get { return GoogleChartIconMaker.chstEnum.d_map_xpin_icon; } }
        public PinShapes shape { get { return _shape; } set { _shape = value; } }
        public Color starFillColor { get { return _starFillColor; } set { _starFillColor = value; } }

        public XPinIcon() : base() { }

        public XPinIcon(PinShapes shape, PinIcons icon, Color fillColor, Color starFillColor) : base(icon, fillColor)
        {
            this.shape = shape;
            this.starFillColor = starFillColor;
        }

        /// <summary>
        /// Replaces PinIcon.FillOptions rather than calling it, so icon and fillColor are added
        /// here again, after shape. Any change to the base order has to be repeated here.
        /// </summary>
        protected override void FillOptions()
        {
            options.Add(shape);
            options.Add(icon);
            options.Add(GMapHelper.GetStringFromColor(fillColor, false));
            options.Add(GMapHelper.GetStringFromColor(starFillColor, false));

            // The shadow gets the shape alone, with no icon or colors.
            shadowoptions.Add(shape);
        }
    }

    /// <summary>
    /// Members are passed directly to options.Add by both PinIcon and XPinIcon.
    /// </summary>
    public enum PinIcons
    {
        WC,
        WCfemale,
        WCmale,
        accomm,
        airport,
        baby,
        bar,
        bicycle,
        bus,
        cafe,
        camping,
        car,
        caution,
        cinema,
        computer,
        corporate,
        dollar,
        euro,
        fire,
        flag,
        floral,
        helicopter,
        home,
        info,
        landslide,
        legal,
        location,
        locomotive,
        medical,
        mobile,
        motorcycle,
        music,
        parking,
        pet,
        petrol,
        phone,
        picnic,
        postal,
        pound,
        repair,
        restaurant,
        sail,
        school,
        scissors,
        ship,
        shoppingbag,
        shoppingcart,
        ski,
        snack,
        snow,
        sport,
        swim,
        taxi,
        train,
        truck,
        wheelchair,
        yen
    }

    public enum PinShapes { pin_star, pin, pin_sleft, pin_sright }
}
