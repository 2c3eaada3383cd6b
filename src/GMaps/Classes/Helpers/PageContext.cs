/*
 * Static shortcuts to the current ASP.NET request's objects through HttpContext.Current, plus
 * typed query-string readers and URL helpers. Every member reads the context afresh on each call,
 * so each needs a live request context.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Caching;

namespace GMaps.Classes.Helpers
{
    /// <summary>
    /// Provides quick access to HttpContext-related information.
    /// </summary>
    static class PageContext
    {

        public static int QueryStringAsInt(string key, int defaultValue)
        {
            int temp;
            // TryParse fails on a missing key (null), on text like "abc", and on a value beyond
            // int range. So ?page=7 gives 7, while ?page=abc gives defaultValue.
            if (!int.TryParse(Request.QueryString[key], out temp))
                temp = defaultValue;
            
            return temp;
        }

        public static string QueryStringAsString(string key, string defaultValue)
        {
            // A missing key and an empty value such as ?q= both give defaultValue.
            return (string.IsNullOrEmpty(Request.QueryString[key]) ? 
                (defaultValue) :
                Request.QueryString[key]);
        }

        public static HttpContext Context
        {
            get { return HttpContext.Current; }
        }

        public static HttpServerUtility Server
        {
            get { return Context.Server; }
        }

        public static HttpRequest Request
        {
            get { return Context.Request; }
        }

        public static HttpResponse Response
        {
            get { return Context.Response; }
        }

        public static Cache Cache
        {
            get { return Context.Cache; }
        }

        public static HttpSessionState Session
        {
            get { return Context.Session; }
        }

        public static HttpApplicationState Application
        {
            get { return Context.Application; }
        }

        public static string AbsoluteUri
        {
            get
            {
                string absoluteUri = string.Empty;

                // Returns an empty string rather than null when there is no request or URL.
                if ((Request != null) && (Request.Url != null))
                {
                    absoluteUri = Request.Url.AbsoluteUri;
                }

                return absoluteUri;
            }
        }

        public static string Host
        {
            get
            {
                string host = string.Empty;

                if ((Request != null) && (Request.Url != null))
                {
                    host = Request.Url.Host;
                }

                return host;
            }
        }

        public static bool IsLocalhost
        {
            get
            {
                return Host.Equals("localhost", StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }
}
