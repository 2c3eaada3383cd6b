namespace Subgurim.Helpers
{
    /// <summary>
    /// The arguments of a script call, written with their parentheses: "(a,b,c)".
    /// </summary>
    public class MethodAttributesCollection : AdvancedCollection
    {
        public MethodAttributesCollection()
        {
            this.StartOfCollection = "(";
            this.NameValuesSeparator = ",";
            this.EndOfCollection = ")";
        }
    }
}
