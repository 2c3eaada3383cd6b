using System.Web.UI;

namespace Subgurim.Controls.GoogleMaps
{
    /// <summary>
    /// Answers partial-rendering questions from the page's ScriptManager and UpdatePanels, found
    /// by reflection through ClientScriptProxy, so no compile-time reference is needed.
    /// </summary>
    internal static class AjaxEmulator
    {
        internal static bool IsInAsyncPostBack(Page page)
        {
            return ClientScriptProxy.Current.IsInAsyncPostBack;
        }

        /// <summary>
        /// True when an UpdatePanel holding the control is being rendered in this partial update.
        /// </summary>
        internal static bool IsControlInPartialRendering(Control control)
        {
            if (!ClientScriptProxy.Current.IsMsAjax) return false;

            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (ClientScriptProxy.updatePanelType.IsInstanceOfType(parent)
                    && (bool)ClientScriptProxy.updatePanelType.GetProperty("IsInPartialRendering").GetValue(parent, null))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
