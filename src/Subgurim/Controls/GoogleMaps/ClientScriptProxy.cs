/*
 * Gives controls one entry point for registering scripts, includes, resources and hidden fields.
 * Each Register method asks HasScriptManager. When the answer is true, it looks up the matching
 * static ScriptManager method once, caches its MethodInfo in a static field and invokes it;
 * otherwise it calls the same-named Page.ClientScript method. The ScriptManager type and the
 * method caches are static and shared by all requests, while Current and the async-postback flag
 * live in HttpContext.Items for one request. IsMsAjax runs CheckForMsAjax so the type is found
 * before any reflection call.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Reflection;

namespace Subgurim.Controls.GoogleMaps
{
    /// <summary>
    /// Routes script and hidden-field registration through ScriptManager when the page has one,
    /// so output survives partial-page updates, and falls back to Page.ClientScript otherwise;
    /// ScriptManager is reached only by reflection, so no compile-time reference is needed.
    /// </summary>
    public class ClientScriptProxy
    {
        /// <summary>
        /// Protected, so callers obtain instances through Current, which keeps one per request.
        /// </summary>
        protected ClientScriptProxy()
        {
        }


        /// <summary>
        /// Static and written only by CheckForMsAjax, so the result of one scan is seen by every
        /// request.
        /// </summary>
        private static bool _IsMsAjax = false;
        public bool IsMsAjax
        {
            get
            {
                // scriptManagerType stays null after a scan that finds nothing, so in that case
                // each read scans the loaded assemblies again.
                if (scriptManagerType == null)
                {
                    CheckForMsAjax();
                }
                return _IsMsAjax;
            }
        }

        public static ClientScriptProxy Current
        {
            get
            {
                // Needs a live HttpContext; the first read in a request creates the instance, and
                // later reads in the same request return it.
                if (HttpContext.Current.Items["__ClientScriptProxy__GoogleMaps"] == null)
                {
                    HttpContext.Current.Items["__ClientScriptProxy__GoogleMaps"] = new ClientScriptProxy();
                }

                return HttpContext.Current.Items["__ClientScriptProxy__GoogleMaps"] as ClientScriptProxy;
            }
        }

        public bool IsInAsyncPostBack
        {
            get
            {
                if (IsMsAjax)
                {
                    // Computed once per request and stored in Items, since the handler and its
                    // ScriptManager stay the same throughout the request.
                    if (HttpContext.Current.Items["IsInAsyncPostBack__GoogleMaps"] == null)
                    {
                        bool isInAsyncPostBack = false;
                        Page page = HttpContext.Current.Handler as Page;
                        // A handler that is not a Page, or a page without a ScriptManager, leaves
                        // the flag false.
                        object scriptManager = page != null ? GetScriptManager(page) : null;
                        if (scriptManager != null)
                        {
                            // Read through reflection because ScriptManager is not referenced at
                            // compile time.
                            isInAsyncPostBack = Convert.ToBoolean(scriptManagerType.GetProperty("IsInAsyncPostBack").GetValue(scriptManager, null));
                        }
                        HttpContext.Current.Items["IsInAsyncPostBack__GoogleMaps"] = isInAsyncPostBack;
                    }
                    return Convert.ToBoolean(HttpContext.Current.Items["IsInAsyncPostBack__GoogleMaps"]);
                }
                else
                {
                    return false;
                }
            }
        }

        private static Type scriptManagerType = null;
        /// <summary>
        /// Taken from the same assembly as scriptManagerType; it is null when that assembly has no
        /// UpdatePanel type.
        /// </summary>
        internal static Type updatePanelType = null;

        public static bool CheckForMsAjax()
        {
            //locate System.Web.Extensions assembly
            Assembly systemWebExtAssembly = null;
            string asmFullName;
            // Only assemblies already loaded into the AppDomain are seen, so one that has not been
            // loaded yet counts as absent; the first whose full name starts with the prefix wins.
            foreach (Assembly item in AppDomain.CurrentDomain.GetAssemblies())
            {
                asmFullName = item.FullName;
                if (asmFullName.StartsWith("System.Web.Extensions"))
                {
                    systemWebExtAssembly = item;
                    break;
                }
            }

            //no reference to System.Web.Extensions
            if (systemWebExtAssembly == null)
            {
                // Leaves _IsMsAjax and scriptManagerType untouched, so a later call scans again.
                return false;
            }

            //get the "System.Web.UI.ScriptManager" type
            scriptManagerType = systemWebExtAssembly.GetType("System.Web.UI.ScriptManager");
            if (scriptManagerType != null)
            {
                updatePanelType = systemWebExtAssembly.GetType("System.Web.UI.UpdatePanel");
                _IsMsAjax = true;
                return true;
            }
            else
            {
                _IsMsAjax = false;
                return false;
            }
        }

        private static MethodInfo GetCurrentMethod;
        /// <summary>
        /// The page's ScriptManager, or null when it has none.
        /// </summary>
        private object GetScriptManager(Page page)
        {
            // Assumes scriptManagerType is set; callers reach this only after IsMsAjax has
            // returned true.
            if (GetCurrentMethod == null)
            {
                GetCurrentMethod = scriptManagerType.GetMethod("GetCurrent", new Type[] { typeof(Page) });
            }
            // GetCurrent is static, so the target is null; the result is the page's ScriptManager
            // or null.
            return GetCurrentMethod != null ? GetCurrentMethod.Invoke(null, new object[] { page }) : null;
        }

        /// <summary>
        /// ScriptManager's static methods emit scripts only on a page that has a ScriptManager (Mono's
        /// drop them otherwise); any other page registers through Page.ClientScript.
        /// </summary>
        private bool HasScriptManager(Control control)
        {
            // IsMsAjax is tested first, so GetScriptManager never runs with a null
            // scriptManagerType.
            return IsMsAjax && GetScriptManager(control.Page) != null;
        }

        private static MethodInfo RegisterClientScriptBlockMethod;
        public void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
        {
            if (HasScriptManager(control))
            {
                if (RegisterClientScriptBlockMethod == null)
                {
                    // Looked up by exact parameter types; the cached MethodInfo is then reused for
                    // every later call.
                    RegisterClientScriptBlockMethod = scriptManagerType.GetMethod("RegisterClientScriptBlock", new Type[] { typeof(Control), typeof(Type), typeof(string), typeof(string), typeof(bool) });                    
                }
                RegisterClientScriptBlockMethod.Invoke(null, new object[] { control, type, key, script, addScriptTags });
            }
            else
            {
                control.Page.ClientScript.RegisterClientScriptBlock(type, key, script, addScriptTags);
            }
        }

        private static MethodInfo RegisterStartupScriptMethod;
        public void RegisterStartupScript(Control control, Type type, string key, string script, bool addStartupTags)
        {
            if (HasScriptManager(control))
            {
                if (RegisterStartupScriptMethod == null)
                {
                    RegisterStartupScriptMethod = scriptManagerType.GetMethod("RegisterStartupScript", new Type[] { typeof(Control), typeof(Type), typeof(string), typeof(string), typeof(bool) });                    
                }
                RegisterStartupScriptMethod.Invoke(null, new object[] { control, type, key, script, addStartupTags });
            }
            else
            {
                control.Page.ClientScript.RegisterStartupScript(type, key, script, addStartupTags);
            }
        }

        private static MethodInfo RegisterClientScriptIncludeMethod;
        public void RegisterClientScriptInclude(Control control, Type type, string key, string url)
        {
            if (HasScriptManager(control))
            {
                if (RegisterClientScriptIncludeMethod == null)
                {
                    RegisterClientScriptIncludeMethod = scriptManagerType.GetMethod("RegisterClientScriptInclude", new Type[] { typeof(Control), typeof(Type), typeof(string), typeof(string) });                    
                }
                RegisterClientScriptIncludeMethod.Invoke(null, new object[] { control, type, key, url });
            }
            else
            {
                control.Page.ClientScript.RegisterClientScriptInclude(type, key, url);
            }
        }

        private static MethodInfo RegisterClientScriptResourceMethod;
        public void RegisterClientScriptResource(Control control, Type type, string resourceName)
        {
            if (HasScriptManager(control))
            {
                if (RegisterClientScriptResourceMethod == null)
                {
                    RegisterClientScriptResourceMethod = scriptManagerType.GetMethod("RegisterClientScriptResource", new Type[] { typeof(Control), typeof(Type), typeof(string) });                    
                }
                RegisterClientScriptResourceMethod.Invoke(null, new object[] { control, type, resourceName });
            }
            else
            {
                control.Page.ClientScript.RegisterClientScriptResource(type, resourceName);
            }
        }

        public string GetWebResourceUrl(Control control, Type type, string resourceName)
        {
            // Always goes through Page.ClientScript; unlike the register methods, it has no
            // ScriptManager branch.
            return control.Page.ClientScript.GetWebResourceUrl(type, resourceName);
        }

        /// <summary>
        /// It also register a control as a dependancy for the Hidden Field. But there is no "RegisterControl" parameter. 
        /// Rather the hidden field is associated with the current control.
        /// Register a hidden field with the Page. When an UpdatePanel that contains this control refreshes, 
        /// all registered hidden fields for this control that are being tracked must already be in the page. 
        /// Typically, only add a tracked hidden field dynamically when the UpdatePanel triggers its first refresh.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="hiddenFieldName"></param>
        /// <param name="hiddenFieldInitialValue"></param>
        private static MethodInfo RegisterHiddenFieldMethod;
        /// <summary>
        /// With a ScriptManager the field is tied to the control passed in; without one it is
        /// registered page-wide.
        /// </summary>
        public void RegisterHiddenField(Control control, string hiddenFieldName, string hiddenFieldInitialValue)
        {
            if (HasScriptManager(control))
            {
                if (RegisterHiddenFieldMethod == null)
                {
                    RegisterHiddenFieldMethod = scriptManagerType.GetMethod("RegisterHiddenField", new Type[] { typeof(Control), typeof(string), typeof(string) });                    
                }
                RegisterHiddenFieldMethod.Invoke(null, new object[] { control, hiddenFieldName, hiddenFieldInitialValue });
            }
            else
            {
                control.Page.ClientScript.RegisterHiddenField(hiddenFieldName, hiddenFieldInitialValue);
            }
        }

        public bool IsStartupScriptRegistered(Control control, Type type, string key)
        {
            // With a ScriptManager this returns false without checking anything, so it cannot be
            // used there to detect an earlier registration.
            if (HasScriptManager(control))
            {
                return false;
            }
            else
            {
                return control.Page.ClientScript.IsStartupScriptRegistered(type, key);
            }
        }
    }
}
