using System;
using System.Collections.Generic;
using System.Text;


namespace Subgurim.Controles
{
    [System.Serializable]
    public class GCopyrightCollection:List<GCopyright>
    {

        private string _ID=string.Empty;

        public string ID
        {
            get
            {
                // Stored on first read, so the declaration and every addCopyright call use the
                // same variable name.
                if (string.IsNullOrEmpty(this._ID))
                {
                    this._ID="GCopyrightCollection_" + Subgurim.Web.GMapHelper.GUniqueID;
                }
                return this._ID;
            }
            set
            {
                this._ID=value;
            }
        }
        private string copyrightPrefix;

        public GCopyrightCollection()
        {
        }

        public GCopyrightCollection(string CopyrightPrefix)
        {
            this.CopyrightPrefix=CopyrightPrefix;
        }

        public string CopyrightPrefix
        {
            get
            {
                return this.copyrightPrefix;
            }
            set
            {
                this.copyrightPrefix=value;
            }
        }

        public override string ToString()
        {
            StringBuilder builder=new StringBuilder();
            // An empty list renders as an empty string, with no declaration, so callers get no
            // variable to refer to.
            if(this.Count>0)
            {
                builder.AppendFormat("var {0} = new GCopyrightCollection('{1}');", this.ID, this.CopyrightPrefix);
                for(int i=0; i<this.Count; i++)
                {
                    // Each item is inserted through its own ToString, in list order, after the
                    // declaration it depends on.
                    builder.AppendFormat("{0}.addCopyright({1});", this.ID, this[i]);
                }
            }
            return builder.ToString();
        }
    }
}
