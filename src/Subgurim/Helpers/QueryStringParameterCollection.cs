/*
 * An AdvancedCollection preset with query-string separators: "?" before the first pair, "=" inside
 * each pair and "&" between pairs.
 */
namespace Subgurim.Helpers
{
    public class QueryStringParameterCollection : AdvancedCollection
    {
        public QueryStringParameterCollection()
        {
            this.StartOfCollection = "?";
            this.NameValueSeparator = "=";
            this.NameValuesSeparator = "&";
        }
    }
}
