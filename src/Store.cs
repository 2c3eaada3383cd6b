/*
 * A string dictionary that round-trips through a hidden form field. Entries are flattened as
 * key~_~value pairs joined by ~~~, and text in that format is parsed back into entries. JS()
 * supplies the matching browser-side Store, which reads and writes the same field with the same
 * separators, so server and client share one format. Merge folds in another store without
 * overwriting keys already present.
 */
using System;
using Subgurim.Helpers;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

namespace Subgurim.Controles {
    
    public class Store:Dictionary<string, string>
    {
        /// <summary>
        /// original source from hidden
        /// </summary>
        public string OriginalSource { get { return originalSource; } set { originalSource = value; } }
        private string originalSource = string.Empty;

        public Store() { }
        /// <summary>
        /// Records the raw text and parses it at once.
        /// </summary>
        public Store(string originalSource) { this.OriginalSource = originalSource;FillFromString(originalSource); }

        internal string GetString()
        {
            AdvancedCollection storeProperties = new AdvancedCollection(); 
            // These separators must match those in JS(), or the browser and server will split each
            // other's text wrongly.
            storeProperties.NameValueSeparator = "~_~";
            storeProperties.NameValuesSeparator = "~~~";

            foreach (KeyValuePair<string, string> kvp in this)
                storeProperties.Add(kvp.Key, kvp.Value);
                        
            // Trim removes every leading and trailing ? character from the collection's text.
            return storeProperties.ToString().Trim('?');
        }

        internal void FillFromString(string stringStore)
        {            
            this.OriginalSource = stringStore;
            AdvancedCollection store = new AdvancedCollection(); 
            store.NameValueSeparator = "~_~";
            store.NameValuesSeparator = "~~~";
            store.FillFromString(stringStore);

            NameValueCollection keys = store.NameValueCollection;

            // Dictionary.Add throws ArgumentException for a key already present, so filling a
            // store that already holds one of the parsed keys fails.
            for (int i = 0; i < keys.Count; i++)
                this.Add(keys.GetKey(i), keys[i]);

        }

        /// <summary>
        /// In the client code, Remove stores an empty value and GetString skips empty keys and
        /// values, so removed keys vanish from the field; e.g. {a:'1', b:'', c:'3'} saves as
        /// a~_~1~~~c~_~3.
        /// </summary>
        public static string JS()
        {
            return @"
    function Store(id)
    {
        if (!id) return;
        
        this.nameValueSeparator = '~_~';
        this.nameValuesSeparator = '~~~';

        this.id = id;
        this.s = {};   
             
        this.hidden = document.getElementById(this.id);
        
        this.FillFromHidden();
    }
    
    Store.prototype.Get = function(key) { return this.s[key]; } ;
    
    Store.prototype.Set = function (key, value) { this.s[key] = value; this.SaveHidden(); } ;

    Store.prototype.Remove = function (key) { this.s[key] = ''; this.SaveHidden(); } ;
    
    Store.prototype.SaveHidden = function ()
        {
            this.hidden.value = this.GetString();
        } ;

    Store.prototype.GetString = function ()
        {
            var hiddenValue = '';
            for (key in this.s)
            {                
                var value = this.s[key];               
             
                if (key && value && (key != '') && (value != ''))
                    hiddenValue += key + this.nameValueSeparator + value + this.nameValuesSeparator;
            }
            hiddenValue = hiddenValue.substring(0, hiddenValue.length - this.nameValuesSeparator.length);

            return hiddenValue;
        } ;
        
    Store.prototype.FillFromHidden = function ()
        {
            var keyValueArray = this.hidden.value.split(this.nameValuesSeparator);
            for (var i=0; i<keyValueArray.length; i++)
            {
                var keyValue = keyValueArray[i].split(this.nameValueSeparator);

                var key = keyValue[0];
                var value = keyValue[1];

                if (key && value && (key != '') && (value != ''))
                    this.s[key] = value;       
            }
        } ;";
        }

        internal void Merge(Store store)
        {
            // Existing keys win: this {a:1} merged with {a:2, b:3} gives {a:1, b:3}.
            foreach (KeyValuePair<string, string> kvp in store)
            {
                if (!this.ContainsKey(kvp.Key)) this.Add(kvp.Key, kvp.Value);
            }
        }
    }


}
