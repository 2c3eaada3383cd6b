/*
 * Holds one information-window tab made of a label, HTML content and optional script, and renders
 * it as a "new GInfoWindowTab(...)" expression. All three values start as empty strings. The HTML
 * and script pass through GMapHelper.PrepareJavascript before being embedded.
 */
using System;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class GInfoWindowTab
    {
        private string _html = string.Empty;
        public string html
        {
            get { return _html; }
            set { _html = value; }
        }
        private string _javascript = string.Empty;
        public string javascript
        {
            get { return _javascript; }
            set { _javascript = value; }
        }
        private string _label = string.Empty;
        public string label
        {
            get { return _label; }
            set { _label = value; }
        }
        public GInfoWindowTab()
        {
        }
        public GInfoWindowTab(string label, string html)
        {
            this.label = label;
            this.html = html;
        }
        public override string ToString()
        {
            // Both values are prepared with the same false argument. The HTML result is placed
            // inside single quotes and the script result after a plus sign.
            string preparedHtml = GMapHelper.PrepareJavascript(html, false);
            string preparedJavascript = GMapHelper.PrepareJavascript(javascript, false);
            // The label is escaped for its double quotes; script is concatenated after the HTML
            // with + only when non-empty.
            return string.Format("new GInfoWindowTab(\"{0}\", '{1}'{2})", System.Web.HttpUtility.JavaScriptStringEncode(label), preparedHtml, !string.IsNullOrEmpty(preparedJavascript) ? ("+" + preparedJavascript) : string.Empty);
        }
    }
}
