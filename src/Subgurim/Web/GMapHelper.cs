/*
 * Gathers static helpers for generating client-side map script from server code. It escapes and
 * minifies script text, validates and converts hex colour strings, and registers script includes
 * and embedded resources on the current page, each under a key so it is emitted once. It also
 * builds the maps API script URL, choosing between a plain key and client-plus-private-key
 * parameters, then signing the URL with HMAC-SHA1 in the second case. A shared atomic counter
 * gives unique element identifiers across all requests.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GMaps.Classes.Helpers;
using Subgurim.Controles;
using Subgurim.Controls.GoogleMaps;
using Subgurim.Helpers;
using Subgurim.Util.Premier;

namespace Subgurim.Web {
    public class GMapHelper {
        /// <summary>
        /// The second argument false ignores user overrides, so number formatting stays fixed.
        /// </summary>
        internal static readonly CultureInfo UsCulture = new CultureInfo("en-US", false);

        /// <summary>
        /// Reading this property advances the counter, so each read yields a new number; the
        /// increment is atomic, so concurrent requests never get the same value.
        /// </summary>
        private static int Counter { get { return System.Threading.Interlocked.Increment(ref _counter) - 1; } }

        private static int _counter;
        /// <summary>
        /// Each read takes a new counter value, e.g. "subgurim_0_", then "subgurim_1_".
        /// </summary>
        internal static string GUniqueID { get { return String.Format("subgurim_{0}_", Counter); } }
        public const string subgurimPublisherId = "pub-0000000000000000";

        /// <summary>
        /// Returns 36 characters: '0' to '9' (codes 48 to 57) followed by 'A' to 'Z' (codes 65 to
        /// 90).
        /// </summary>
        internal static char[] Alphanumeric() {
            const int numerals_a = 48;
            const int numerals_b = 57;
            const int letters_a = 65;
            const int letters_b = 90;
            int n_numerals = numerals_b - numerals_a + 1;
            int n_letters = letters_b - letters_a + 1;
            int n = n_numerals + n_letters;
            char[] cc = new char[n];
            int i = 0;
            for (int j = 0; j < n_numerals; j++) {
                cc[i++] = Convert.ToChar(j + numerals_a);
            }
            for (int j = 0; j < n_letters; j++) {
                cc[i++] = Convert.ToChar(j + letters_a);
            }
            return cc;
        }

        internal static string PrepareJavascript(string inJS, bool ultraMinimize) {
            if (String.IsNullOrEmpty(inJS)) {
                return inJS;
            }

            // Single quotes are escaped before minimizing so the result can sit inside a
            // single-quoted script string.
            return Minimize(inJS.Replace("'", "\\'"), ultraMinimize);
        }

        internal static string Minimize(string inJS, bool ultraMinimize) {
            string js = inJS.Trim();
            js = Regex.Replace(js, @"\s+", " ");
            js = Regex.Replace(js, @"[\r\n\t]", " ");
            if (ultraMinimize) {
                // Drops one whitespace character on each side of the listed punctuation, e.g. "a =
                // b ;" becomes "a=b;".
                js = Regex.Replace(js, @"\s?([{};()=+!',.])\s?", "$1");
            }
            return js;
        }

        /// <summary>
        /// Normalizes to "#RRGGBB" in upper case, e.g. "ff00aa" gives "#FF00AA"; any input not
        /// exactly six hex digits after removing '#' yields "#FF00FF". A null value throws.
        /// </summary>
        internal static string SetColor(string value) {
            string sColor = value.ToUpper().Replace("#", "");
            bool hayError = sColor.Length != 6 || Regex.IsMatch(sColor, "[^A-F0-9]");

            if (hayError) {
                sColor = "FF00FF";
            }

            return "#" + sColor;
        }


        /// <summary>
        /// Same validation as SetColor, but returns a Color: "#1A2B3C" gives R=26, G=43, B=60;
        /// invalid input gives Color.Empty instead of a fallback colour.
        /// </summary>
        internal static Color GetColorFromString(string sColor) {
            sColor = sColor.ToUpper().Replace("#", "");
            bool hayError = sColor.Length != 6 || Regex.IsMatch(sColor, "[^A-F0-9]");

            if (!hayError) {
                int r = int.Parse(sColor.Substring(0, 2), NumberStyles.HexNumber);
                int g = int.Parse(sColor.Substring(2, 2), NumberStyles.HexNumber);
                int b = int.Parse(sColor.Substring(4, 2), NumberStyles.HexNumber);

                return Color.FromArgb(r, g, b);
            }

            return Color.Empty;
        }

        internal static string GetStringFromColor(Color color) {
            return GetStringFromColor(color, true);
        }

        internal static string GetStringFromColor(Color color, bool includeSharp) {
            // Writes only R, G and B as two hex digits each; alpha is dropped, so
            // FromArgb(26,43,60) gives "#1A2B3C".
            return String.Format("{3}{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B, includeSharp ? "#" : string.Empty);
        }

        internal static bool IsInLocalHost() {
            // True for a host of "localhost" or ending in ".local", compared case-insensitively;
            // false when there is no current context or request.
            return PageContext.Context != null && PageContext.Request != null && (PageContext.Request.Url.Host.ToLower().Equals("localhost") || PageContext.Request.Url.Host.ToLower().EndsWith(".local"));
        }

        /// <summary>
        /// Emits a script tag for an embedded resource whose name is built from the key, and only
        /// when the current handler is a Page; the registration check keeps each key to one tag per
        /// page.
        /// </summary>
        internal static void AddJavascriptFileResource(string key) {
            Page page = HttpContext.Current.Handler as Page;

            if (page != null) {
                ClientScriptProxy proxy = ClientScriptProxy.Current;
                if (!proxy.IsStartupScriptRegistered(page, page.GetType(), key)) {
                    proxy.RegisterStartupScript(page, page.GetType(), key,
                        String.Format("<script src=\"{0}\" type=\"text/javascript\"></script>",
                          proxy.GetWebResourceUrl(page, typeof(Subgurim.Controles.GMap), "Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles." + key + ".js")),
                        false);
                }
            }
        }

        public static void RegisterClientScriptGMapsInclude(Page page, string googleKey, string version, string language, GoogleMapsApiPremier premier) {
            ClientScriptProxy proxy = ClientScriptProxy.Current;
            // The fixed key means only the first include registered on a page is kept.
            proxy.RegisterClientScriptInclude(
                page,
                page.GetType(),
                "RegisterClientScriptGMapsIncludeKey1",
                GetScriptSrc(googleKey, premier, version, language)
                );
        }

        /// <summary>
        /// Version defaults to "2" and "hl" is added only for a non-empty language. With a premier
        /// account, the HTTPS host may be chosen and client and sensor replace the key parameter.
        /// </summary>
        public static string GetScriptSrc(String key, GoogleMapsApiPremier premier, String version, String language) {
            String url = "http://maps.google.com/maps";
            QueryStringParameterCollection parameters = new QueryStringParameterCollection();
            parameters.Add("file", "api");
            parameters.Add("v", version ?? "2");
            parameters.Add("hl", language, !String.IsNullOrEmpty(language));

            if (premier != null) {
                if (premier.IsHTTPS) {
                    url = "https://maps-api-ssl.google.com/maps";
                }
                parameters.Add("client", premier.Client);
                parameters.Add("sensor", premier.Sensor.ToString().ToLower());
            } else {
                parameters.Add("key", key);
            }
            // Relies on the collection's string conversion to produce the query part appended to
            // the base URL.
            url += parameters;

            if (premier != null) {
                // A premier URL is signed after the full query is built, since the signature
                // covers the query.
                return GetPremiumHashedSign(url, premier.PrivateKey);
            }
            return url;
        }

        /// <summary>
        /// Renders the control into a string and returns it escaped and minified for use inside
        /// script. A control without an ID is given a unique one first.
        /// </summary>
        public static string RenderControlToJavascriptString(Page page, Control control) {
            StringBuilder strBuilder = new StringBuilder();
            StringWriter strWriter = new StringWriter(strBuilder);
            HtmlTextWriter newHtmlWriter = new HtmlTextWriter(strWriter);

            if (String.IsNullOrEmpty(control.ID)) {
                control.ID = GUniqueID;
            }

            control.Page = page;
            control.RenderControl(newHtmlWriter);

            return PrepareJavascript(strBuilder.ToString(), false);
        }

        /// <summary>
        /// Returns the URL unchanged for an empty key. Otherwise the key is converted from the
        /// URL-safe Base64 alphabet ('-' and '_') to standard Base64 and decoded; a malformed key
        /// throws FormatException.
        /// </summary>
        public static string GetPremiumHashedSign(string url, string keyString) {
            if (String.IsNullOrEmpty(keyString)) {
                return url;
            }
            ASCIIEncoding encoding = new ASCIIEncoding();

            string decodedKeyString = keyString.Replace("-", "+").Replace("_", "/");
            byte[] key = Convert.FromBase64String(decodedKeyString);

            Uri uri = new Uri(url);
            // Only path and query are hashed; scheme and host are not part of the signed bytes.
            byte[] urlBytes = encoding.GetBytes(uri.LocalPath + uri.Query);

            HMACSHA1 algorithm = new HMACSHA1(key);
            byte[] sha1Bytes = algorithm.ComputeHash(urlBytes);
            // The digest is Base64-encoded and switched back to the URL-safe alphabet; the "&"
            // join assumes the URL already has a query.
            string signature = Convert.ToBase64String(sha1Bytes).Replace("+", "-").Replace("/", "_");

            return url + "&signature=" + signature;
        }
    }
}
