/*
 * Describes one parent-to-child link between map types and renders it as an addRelationship call
 * on a given control variable. Setting either type property also caches its script name, taken
 * from GMapType.getType, in a private string. ToString reads those cached strings rather than the
 * enums. It returns nothing until both names are present, then builds a comma-separated argument
 * list. The optional label and default flag are appended as further arguments.
 */
using System;
using System.Web;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    [Serializable]
    public class GHierarchicalMapTypeControlRelation
    {
        GMapType.GTypes _parentType;
        /// <summary>
        /// The setter keeps stringParentType in step with the enum. A relation created with the
        /// parameterless constructor has null strings until the type is assigned through this
        /// property.
        /// </summary>
        public GMapType.GTypes parentType
        {
            get { return _parentType; }
            set
            {
                _parentType = value;
                this.stringParentType = GMapType.getType(value);
            }
        }
        /// <summary>
        /// Caches the script name for the parent type. Only the parentType setter writes it.
        /// </summary>
        string _stringParentType;
        private string stringParentType
        {
            get { return _stringParentType; }
            set { _stringParentType = value; }
        }
        GMapType.GTypes _childType;
        public GMapType.GTypes childType
        {
            get { return _childType; }
            set
            {
                _childType = value;
                this.stringChildType = GMapType.getType(value);
            }
        }
        /// <summary>
        /// Caches the script name for the child type. Only the childType setter writes it.
        /// </summary>
        string _stringChildType;
        private string stringChildType
        {
            get { return _stringChildType; }
            set { _stringChildType = value; }
        }
        string _childText;
        public string childText
        {
            get { return _childText; }
            set { _childText = value; }
        }
        bool _isDefault;
        public bool isDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }


        public GHierarchicalMapTypeControlRelation()
        {
        }
        public GHierarchicalMapTypeControlRelation(GMapType.GTypes parentType, GMapType.GTypes childType)
        {
            this.parentType = parentType;
            this.childType = childType;
        }
        public GHierarchicalMapTypeControlRelation(GMapType.GTypes parentType, GMapType.GTypes childType, string childText)
            : this(parentType, childType)
        {
            this.childText = childText;
        }
        public GHierarchicalMapTypeControlRelation(GMapType.GTypes parentType, GMapType.GTypes childType, string childText, bool isDefault)
            : this(parentType, childType, childText)
        {
            this.isDefault = isDefault;
        }
        public string ToString(string source)
        {
            // If either cached name is missing, the relation emits nothing at all. This also
            // applies when getType yields an empty string for the type.
            if (string.IsNullOrEmpty(stringParentType) || string.IsNullOrEmpty(stringChildType))
            {
                return string.Empty;
            }
            else
            {
                // Items are joined with commas. For example, a child label of Night followed by
                // isDefault true gives source.addRelationship(parent,child,'Night',true);.
                AdvancedCollection ac = new AdvancedCollection();
                ac.NameValuesSeparator = ",";
                ac.Add(stringParentType);
                ac.Add(stringChildType);

                // Arguments are positional, so a missing text is written as null when isDefault
                // follows it, e.g. addRelationship(P,C,null,true).
                if (!string.IsNullOrEmpty(childText))
                {
                    // JavaScriptStringEncode escapes quotes and backslashes in the label, so they
                    // cannot end the single-quoted literal.
                    ac.Add(string.Format("'{0}'", HttpUtility.JavaScriptStringEncode(childText)));
                }

                // Only true is written explicitly; false is the script default.
                if (isDefault)
                {
                    if (string.IsNullOrEmpty(childText)) ac.Add("null");
                    ac.Add("true");
                }

                return string.Format("{0}.addRelationship({1});", source, ac);
            }
        }

    }
}
