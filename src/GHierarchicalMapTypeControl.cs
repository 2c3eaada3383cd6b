/*
 * Emits the script that builds a hierarchical map-type control and attaches it to a map object
 * named by the source. The output first declares the control variable under a lazily generated ID.
 * It then clears existing relationships when asked to and appends one addRelationship call per
 * stored relation. It ends with addControl on the source. The order matters, because each later
 * statement refers to the declared variable and clearing must run before relations are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Subgurim.Web;
namespace Subgurim.Controles
{
    [Serializable]
    public class GHierarchicalMapTypeControl
    {
        string _ID = string.Empty;
        /// <summary>
        /// The ID is generated once from GMapHelper.GUniqueID and cached, so the declaration and
        /// every later statement use the same variable name.
        /// </summary>
        public string ID
        {
            get
            {
                if (string.IsNullOrEmpty(_ID))
                {
                    _ID = "hierarchicalMapTypeControl_" + GMapHelper.GUniqueID;
                }
                return _ID;
            }
            set { _ID = value; }
        }

        private bool _clearPreviousRelationShips;
        public bool clearPreviousRelationShips
        {
            get { return _clearPreviousRelationShips; }
            set { _clearPreviousRelationShips = value; }
        }

        List<GHierarchicalMapTypeControlRelation> _hierarchicalMapTypeControlRelations = new List<GHierarchicalMapTypeControlRelation>();
        public List<GHierarchicalMapTypeControlRelation> hierarchicalMapTypeControlRelations
        {
            get { return _hierarchicalMapTypeControlRelations; }
            set { _hierarchicalMapTypeControlRelations = value; }
        }


        public GHierarchicalMapTypeControl()
        {
        }
        /// <summary>
        /// Chains to the params overload, so the relations are added first and the flag is set
        /// afterwards.
        /// </summary>
        public GHierarchicalMapTypeControl(bool clearPreviousRelationShips, params GHierarchicalMapTypeControlRelation[] relations)
            : this(relations)
        {
            this.clearPreviousRelationShips = clearPreviousRelationShips;
        }
        public GHierarchicalMapTypeControl(bool clearPreviousRelationShips)
        {
            this.clearPreviousRelationShips = clearPreviousRelationShips;
        }
        /// <summary>
        /// The relations argument must not be null, because iterating a null array throws a
        /// NullReferenceException. Calling with no arguments selects the parameterless overload
        /// instead.
        /// </summary>
        public GHierarchicalMapTypeControl(params GHierarchicalMapTypeControlRelation[] relations)
        {
            foreach (GHierarchicalMapTypeControlRelation relation in relations)
            {
                hierarchicalMapTypeControlRelations.Add(relation);
            }
        }
        public string ToString(string source)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("var {0} = new GHierarchicalMapTypeControl();", ID);

            if (clearPreviousRelationShips)
            {
                sb.AppendFormat("{0}.clearRelationships();", ID);
            }

            // A relation lacking either type renders an empty string, so it drops out of the
            // script silently.
            foreach (GHierarchicalMapTypeControlRelation relation in hierarchicalMapTypeControlRelations)
            {
                sb.Append(relation.ToString(ID));
            }

            sb.AppendFormat("{0}.addControl({1});", source, ID);

            return sb.ToString();
        }


    }
}
