/*
 * Decides whether an encrypted key is valid for the site serving the current request. An empty key
 * always fails, and a request to localhost always passes before the request URL is read. Otherwise
 * the key is decrypted and compared, ignoring case, with the last two dot-separated labels of the
 * URL's authority and then of its host.
 */
using System.Text.RegularExpressions;
using Subgurim.Web;

namespace Subgurim.Controles
{
    internal class Commercial
    {
        internal static bool profesional(string encr)
        {
            if (string.IsNullOrEmpty(encr))
                return false;

            if (GMapHelper.IsInLocalHost())
                return true;

            System.Uri uri = GMaps.Classes.Helpers.PageContext.Request.Url;
            // Authority keeps any port while Host drops it, so "x.y.z:81" reduces to "y.z:81" here
            // and to "y.z" on the next line; a key matching either form passes.
            string authority = GetCustomUrl(uri.Authority);
            string hostAthority = GetCustomUrl(uri.Host);

            return authority.Equals(SecurityHelper.Decrypt(encr), System.StringComparison.InvariantCultureIgnoreCase) || hostAthority.Equals(SecurityHelper.Decrypt(encr), System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// For "x.y.z" the last dot is at 3, the prefix "x.y" has its last dot at 1, and
        /// Substring(2) gives "y.z"; with one dot or none the input comes back unchanged.
        /// </summary>
        private static string GetCustomUrl(string customUrl)
        {
            int dots = Regex.Matches(customUrl, "\\.").Count;
            //keep only the last two dot-separated parts
            if (dots > 1)
            {
                int Last = customUrl.LastIndexOf('.');
                string url = customUrl.Substring(0, Last);
                int firstDot = url.LastIndexOf('.');
                customUrl = customUrl.Substring(firstDot + 1);
            }
            return customUrl;
        }
    }
}
