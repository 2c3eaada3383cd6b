/*
 * A list of tile layers that renders each layer's own script, followed by a JavaScript array
 * variable that collects their IDs.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Subgurim.Controles
{
    [System.Serializable]
    public class GTileLayerArray:List<GTileLayer>
    {
        private string _ID=string.Empty;

        public string ID
        {
            get
            {
                // Stored on first read, so repeated ToString calls reuse one variable name.
                if (String.IsNullOrEmpty(this._ID))
                {
                    this._ID="GTileLayerArray_" + Web.GMapHelper.GUniqueID;
                }
                return this._ID;
            }
            set
            {
                this._ID=value;
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder builder=new System.Text.StringBuilder();
            Subgurim.Helpers.AdvancedCollection tileIds = new Subgurim.Helpers.AdvancedCollection();
            tileIds.StartOfCollection = "[";
            tileIds.EndOfCollection = "]";
            tileIds.NameValuesSeparator = ",";

            // Every layer's script is appended before the array line, and the IDs keep list order.
            foreach(GTileLayer tl in this)
            {
                builder.Append(tl);
                tileIds.Add(tl.ID);
            }
            builder.AppendFormat("var {0} = {1};", ID, tileIds);
            return(builder.ToString());
        }
    }
}
