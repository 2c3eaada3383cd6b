/*
 * Writes its items as a script array literal: adding 1 and 2 gives [1,2].
 */
namespace Subgurim.Helpers
{
    public class JSArrayCollection : Subgurim.Helpers.AdvancedCollection
    {
        public JSArrayCollection()
            : base()
        {
            this.StartOfCollection = "[";
            this.NameValuesSeparator = ",";
            this.EndOfCollection = "]";
        }
    }
}
