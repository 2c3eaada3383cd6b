/*
 * Base for the map web controls: it works out the configuration the rendered map needs and holds
 * shared rendering helpers. Keys are looked up lazily from the control's ViewState, then from
 * application settings, then from properties set on the control, and most results are cached back
 * into ViewState so later reads skip the lookup. KeyStart and GMap_Id together give the name used
 * for the map in generated JavaScript, and a flag in the per-request context items lets the first
 * map on a request use its plain ID while later maps use ClientID. The license check behind
 * isProfessional decides whether the attribution text and the HTML comment banners are written by
 * the helper methods.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Subgurim.Controls.GoogleMaps;
using Subgurim.Util.Premier;



namespace Subgurim.Controles
{
    public abstract class BaseGMap : DataBoundControl, INamingContainer
    {
        /// <summary>
        /// Names of application settings; managerKey also prefixes the commercial setting name read
        /// in CommercialKey, giving managerKey + "_Commercial".
        /// </summary>
        protected const string managerKey = "googlemaps.subgurim.net";
        protected const string googlemapsapipremierKey = "googlemaps_api_premier";
        protected const string googlemapsapipremierPrivateKey = "googlemaps_api_premier_privatekey";

        /// <summary>
        /// Lookup order is the application setting named by managerKey, then WebConfigGoogleKey,
        /// then the Key property. When all of them are empty it returns an empty string without
        /// caching, so a Key set later is still found on the next read.
        /// </summary>
        internal string GoogleKey
        {
            get
            {
                if (ViewState["GoogleKey"] == null)
                {

                    string sKey = System.Configuration.ConfigurationManager.AppSettings.Get(managerKey);
                    if (string.IsNullOrEmpty(sKey))
                    {
                        sKey = WebConfigGoogleKey;
                        if (string.IsNullOrEmpty(sKey))
                        {
                            if (string.IsNullOrEmpty(Key))
                            {
                                return string.Empty;
                            }
                            sKey = Key;
                        }
                    }
                    // Going through the setter stores the result in ViewState, so the lookup chain
                    // only runs while that entry is null.
                    GoogleKey = sKey;
                }
                return (string) ViewState["GoogleKey"];
            }
            set
            {
                ViewState["GoogleKey"] = value;
            }
        }

        /// <summary>
        /// Base part of the JavaScript map name, computed once per control instance and kept in
        /// _KeyStart.
        /// </summary>
        protected string KeyStart
        {
            get
            {
                // With no request context, as in the designer, ClientID is returned and nothing is
                // cached.
                if (GMaps.Classes.Helpers.PageContext.Context == null) return ClientID;//for design time
                if (string.IsNullOrEmpty(_KeyStart))
                {
                    // The first map to compute this on a request finds no flag in the context
                    // items and uses its plain ID; any later map on the same request sees the flag
                    // and uses ClientID instead.
                    _KeyStart = GMaps.Classes.Helpers.PageContext.Context.Items["IsThisTheFirstGMapLoadedKey"] == null ? ID : ClientID;
                    // The flag is set to false rather than removed, because only its presence
                    // matters to the null test above.
                    GMaps.Classes.Helpers.PageContext.Context.Items["IsThisTheFirstGMapLoadedKey"] = false;
                }
                return _KeyStart;

            }
            set
            {
                _KeyStart = value;
            }
        }

        /// <summary>
        /// Returns the ViewState copy when it already has a Client. Otherwise it fills Client and,
        /// if present, PrivateKey from application settings and stores the result. It stays null
        /// when there is no client setting, and EnsureGoogleKey treats that as no premier
        /// configuration.
        /// </summary>
        [Browsable(false)]
        public GoogleMapsApiPremier GoogleMapsApiPremier
        {
            get
            {
                GoogleMapsApiPremier gapp = ViewState["GoogleMapsApiPremierViewstateKey"] as GoogleMapsApiPremier;
                if (gapp == null || gapp.Client == null)
                {
                    string sClientKey = System.Configuration.ConfigurationManager.AppSettings.Get(googlemapsapipremierKey);
                    if (!string.IsNullOrEmpty(sClientKey))
                    {
                        // An existing object that lacks a Client is reused, so any other values
                        // already on it are kept.
                        if (gapp == null) gapp = new GoogleMapsApiPremier();
                        gapp.Client = sClientKey;

                        string sPrivateKey = System.Configuration.ConfigurationManager.AppSettings.Get(googlemapsapipremierPrivateKey);
                        if (!string.IsNullOrEmpty(sPrivateKey))
                        {
                            gapp.PrivateKey = sPrivateKey;
                        }
                        GoogleMapsApiPremier = gapp;
                    }
                }
                return gapp;
            }
            set
            {
                ViewState["GoogleMapsApiPremierViewstateKey"] = value;
            }
        }




        /// <summary>
        /// returns the GMap load javascript function name
        /// </summary>
        public string getGMapLoadFunctionName()
        {
            // Example: a GMap_Id of "subgurim_GMap1" gives "load_subgurim_GMap1()". The
            // parentheses are part of the returned text, so the result is a call expression and
            // not a bare function name.
            return getGMapLoadFunctionName(GMap_Id);
        }

        /// <summary>
        /// returns the GMap load javascript function name
        /// </summary>
        public static string getGMapLoadFunctionName(string GMap_Id)
        {
            return string.Format("load_{0}()", GMap_Id);
        }

        /// <summary>
        /// An empty value means not yet computed; GMap_Id and KeyStart fill these lazily.
        /// </summary>
        protected string _GMap_Id = string.Empty;
        protected string _KeyStart = string.Empty;

        /// <summary>
        /// Gets the GMap ID used in javascript render.
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [Description("GMap Id used in javascript render. You can take it to make your own js functions")]
        [Browsable(false)]
        public string GMap_Id
        {
            get
            {
                // Built lazily from KeyStart, so the first read also triggers the request-context
                // flag logic there.
                if (string.IsNullOrEmpty(_GMap_Id)) _GMap_Id = "subgurim_" + KeyStart;
                return _GMap_Id;
            }
            protected set
            {
                _GMap_Id = value;
                // Keeps KeyStart in step with the id: setting "subgurim_map2" makes KeyStart
                // "map2". Replace removes every occurrence of the prefix, not only a leading one.
                KeyStart = _GMap_Id.Replace("subgurim_", "");
            }
        }


        /// <summary>
        /// Returns the Solution Key, if is comercial
        /// </summary>
        [Browsable(false)]
        public static string WebConfigGoogleKey
        {
            get
            {
                // Reads the same application setting that GoogleKey checks first.
                return System.Configuration.ConfigurationManager.AppSettings.Get(managerKey);
            }
        }

        /// <summary>
        /// Gets or sets the key
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue("")]
        [Description("You can take the google Key at: http://www.google.com/apis/maps/")]
        [Bindable(true)]
        public string Key
        {
            get
            {
                return ViewState["Key"] == null ? string.Empty : ViewState["Key"].ToString();
            }
            set
            {
                ViewState["Key"] = value;
            }
        }

        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue("")]
        [Description("GoogleMaps.Subgurim.NET Comercial Key. Buy it at: http://googlemaps.subgurim.net, it's really cheap ;)")]
        [Bindable(true)]
        public string CommercialKey
        {
            get
            {
                // Lookup order is the ViewState entry, then the setting managerKey +
                // "_Commercial", then a setting whose name is the _commercialKey value, then
                // _commercialKey itself.
                if (ViewState["ComercialKey"] != null)
                {
                    return ViewState["ComercialKey"].ToString();
                }

                string sKey = System.Configuration.ConfigurationManager.AppSettings.Get(managerKey + "_Commercial");
                if (string.IsNullOrEmpty(sKey))
                {
                    sKey = System.Configuration.ConfigurationManager.AppSettings.Get(_commercialKey);
                    if (string.IsNullOrEmpty(sKey))
                    {
                        sKey = _commercialKey;
                    }
                }

                // An empty result is cached as well, so after the first read the settings are not
                // consulted again, and the setter below, which only changes _commercialKey, has
                // effect only before that first read.
                ViewState["ComercialKey"] = sKey;

                return ViewState["ComercialKey"].ToString();
            }
            set
            {
                _commercialKey = value;
            }
        }

        protected string _commercialKey = string.Empty;
        protected bool _isProfessional;

        protected bool isProfessional
        {
            get
            {
                // Only a true result is cached; while the check returns false, every read calls
                // Commercial.profesional again.
                if (_isProfessional) return true;
                this.isProfessional = Commercial.profesional(CommercialKey);
                return _isProfessional;
            }
            set
            {
                _isProfessional = value;
            }

        }

        /// <summary>
        /// Gets or sets the language
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue("")]
        [Description("Choose the language on which the control should run.")]
        [Bindable(true)]
        public string Language
        {
            get
            {
                return ViewState["Language"] == null ? string.Empty : ViewState["Language"].ToString();
            }
            set
            {
                ViewState["Language"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the version
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue("2.x")]
        [Description("Choose the version on which the control should run. By default it meets the official GoogleMaps last version")]
        [Bindable(true)]
        public string Version
        {
            get
            {
                // With nothing stored the getter returns "2".
                return ViewState["Version"] == null ? "2" : ViewState["Version"].ToString();
            }
            set
            {
                ViewState["Version"] = value;
            }
        }


        /// <summary>
        /// The map width
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue(typeof (Unit), "500px")]
        [Description("The map width")]
        [Browsable(true)]
        [TypeConverter(typeof (UnitConverter))]
        public override Unit Width
        {
            get
            {
                // Width and Height use their own ViewState keys with pixel defaults of 500 and
                // 300; getBoundsZoomLevel in AdvancedBaseGMap passes their Value.
                return (ViewState["GoogleMapsWidth"] == null ? Unit.Pixel(500) : (Unit) ViewState["GoogleMapsWidth"]);
            }
            set
            {
                ViewState["GoogleMapsWidth"] = value;
            }
        }

        /// <summary>
        /// The map height
        /// </summary>
        [Category("GoogleMaps.Subgurim.NET")]
        [DefaultValue(typeof (Unit), "300px")]
        [Description("The map height")]
        [Browsable(true)]
        [TypeConverter(typeof (UnitConverter))]
        public override Unit Height
        {
            get
            {
                return (ViewState["GoogleMapsHeight"] == null ? Unit.Pixel(300) : (Unit) ViewState["GoogleMapsHeight"]);
            }
            set
            {
                ViewState["GoogleMapsHeight"] = value;
            }
        }

        protected void EnsureGoogleKey()
        {
            // Throws only when there is neither a resolved key nor a premier configuration; either
            // one alone is enough.
            if (string.IsNullOrEmpty(GoogleKey) && GoogleMapsApiPremier == null) throw new Exception("You need to set the GoogleMaps API Key on http://www.google.com/apis/maps/");
        }

        protected static string GetAPI()
        {

            // Static markup whose script asks for confirmation before navigating to the key
            // sign-up page, followed by plain text about getting a key.
            return @"

                <script type=""text/javascript"">

                if (confirm('You need the GMaps API Key, do you want to get it now?'))
                {
                    location.href='http://www.google.com/apis/maps/';
                }
                </script>

                GoogleMaps by <a href=""http://googlemaps.subgurim.net"">GoogleMaps.Subgurim.NET</a>
                You need a GKey: http://www.google.com/apis/maps/signup.html
            ";
        }

        protected void NonProfessionalDivMessage(StringBuilder sb)
        {
            if (!isProfessional)
            {
                string sLang = string.Empty;
                // Equals is an exact, case-sensitive match against this list: Language "fr" yields
                // the prefix "fr.", while "FR", "es" or an empty Language yield no prefix.
                foreach (string sLi in new string[] {"en", "fr", "nl", "sv", "it", "pl", "de", "pt-br", "vi", "ru", "hu", "cs", "id", "tr", "th", "be", "ar"})
                {
                    if (Language.Equals(sLi))
                    {
                        sLang = sLi;
                        break;
                    }
                }
                // The dot turns the language code into a subdomain prefix for both links in the
                // format string below.
                if (!string.IsNullOrEmpty(sLang)) sLang += ".";

                sb.AppendFormat("Powered By Subgurim (http://{0}googlemaps.subgurim.net). <a href=\"http://{0}googlemaps.subgurim.net\" title=\"Google Maps ASP.NET\"><strong>Google Maps</strong></a> ASP.NET", sLang);
                // At design time two extra lines about buying a license are added after the
                // attribution.
                if (DesignMode)
                {
                    sb.Append("<br />Remember that purchasing the licences will help the Google Maps for ASP.NET project.");
                    sb.Append("<br />Recuerda que comprando las licencias ayudarás al proyecto de Google Maps para ASP.NET.");
                }
            }
        }

        /// <summary>
        /// Writes an HTML comment banner after the map output when not licensed, ending with a
        /// blank line.
        /// </summary>
        protected void NonProfesionalHiddenHtmlSufix(HtmlTextWriter output)
        {
            if (!isProfessional)
            {
                output.WriteLine("<!--");
                output.WriteLine("////////******* http://googlemaps.subgurim.net ********///////");
                output.WriteLine("////////******* GOOGLE MAP CONTROL FOR ASP.NET BY SUBGURIM ********///////");
                output.WriteLine("-->");
                output.WriteLine();
            }
        }

        /// <summary>
        /// Same banner as the suffix but with its two text lines swapped, starting with a blank
        /// line.
        /// </summary>
        protected void NonProfesionalHiddenHtmlPrefix(HtmlTextWriter output)
        {
            if (!isProfessional)
            {
                output.WriteLine();
                output.WriteLine("<!--");
                output.WriteLine("////////******* GOOGLE MAP CONTROL FOR ASP.NET BY SUBGURIM ********///////");
                output.WriteLine("////////******* http://googlemaps.subgurim.net ********///////");
                output.WriteLine("-->");
            }
        }


        /// <summary>
        /// True only on an asynchronous postback in which this control is not part of the partial
        /// rendering, so callers can tell when this control lies outside the region being
        /// refreshed.
        /// </summary>
        protected bool IsInPartialRenderingAndItsNotMyUpdatePanel()
        {
            return Page.IsPostBack
                   && AjaxEmulator.IsInAsyncPostBack(Page)
                   && !AjaxEmulator.IsControlInPartialRendering(this);

        }



        protected static string CreateDesignView()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<br />Remember that purchasing the licences will help the Google Maps for ASP.NET project.");
            sb.Append("<br />Recuerda que comprando las licencias ayudarás al proyecto de Google Maps para ASP.NET.");
            // The placeholder is always 500 by 300 pixels, whatever Width and Height are set to.
            return string.Format("<div style=\"width:500px;height:300px;font-size: 12px; font-family: Arial; background-color: #dcdcdc;\">{0}</div>", sb);
        }
    }
}
