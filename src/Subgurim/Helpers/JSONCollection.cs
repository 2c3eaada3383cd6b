/*
 * Sets AdvancedCollection's separators so it renders JSON object text, by default prefixed with a
 * comma so it can follow earlier items. Also adds a helper that joins strings into a JSON array.
 */
using System;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Collections;

namespace Subgurim.Helpers {
    public class JSONCollection:AdvancedCollection
    {
        public JSONCollection():this (true) {}
        public JSONCollection(bool addInitialComma) : base ()
        {
            StartOfCollection = addInitialComma ? ",{" : "{";
            NameValueSeparator = ":";
            NameValuesSeparator = ",";
            EndOfCollection = "}";
        }

        /// <summary>
        /// Strings are appended raw and unquoted, and null or empty ones are skipped; e.g. {"1",
        /// "", "'a'"} gives [1,'a'].
        /// </summary>
        public static string ToJSONArrayFromICollection(ICollection<string> collection)
        {
            StringBuilder json = new StringBuilder();
            int i = 0;

            json.Append("[");

            foreach (string s in collection)
            {
                if (!String.IsNullOrEmpty(s))
                {
                    // i counts only written items, so a comma precedes all but the first.
                    if (i++ > 0)
                        json.Append(",");

                    json.Append(s);
                }
            }


            json.Append("]");
            return json.ToString();
        }

    }
    
}
