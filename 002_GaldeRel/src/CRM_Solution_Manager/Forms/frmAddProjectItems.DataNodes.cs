/*
 * Builds an in-memory tree of nodes for a DevExpress TreeList in virtual mode, where each node
 * hands the tree its child list and its per-column cell values through the VirtualTree callbacks.
 * Parent and child links are kept in both directions: setting Parent adds the node to the parent's
 * list, and AddNode goes through that setter. Subclasses attach a CRM record or entity metadata,
 * plus an already-linked file, and fill a Description column. The static helpers read name, mime
 * type and display names from report records and entity metadata.
 */
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmAddProjectItems : DevExpress.XtraEditors.XtraForm
    {
        private static string GetReportName(Microsoft.Xrm.Sdk.Entity ReportTemp) {
            return GaldeRel.Crm.Common2011.Helpers.Extensions.Attribute<string>(ReportTemp, "name");
        }
        /// <summary>
        /// True when the "mimetype" attribute differs from the literal "application/octet-stream";
        /// the comparison is ordinal and case-sensitive.
        /// </summary>
        private static bool IsReportNotBinary(Microsoft.Xrm.Sdk.Entity ReportTemp) {
            return GaldeRel.Crm.Common2011.Helpers.Extensions.Attribute<string>(ReportTemp, "mimetype") != "application/octet-stream";
        }
        private static bool HasControlDisplayName(GaldeRel.Crm.Common2011.Metadata.EntityMetadata EntityMetaTemp) {
            // Reads the display name through the BaseVisibleMetadataObject cast; both null and
            // empty count as having no control display name.
            return !string.IsNullOrEmpty(((GaldeRel.Crm.Common2011.Metadata.BaseVisibleMetadataObject)EntityMetaTemp).ControlDisplayName);
        }
        private static string GetDisplayName(GaldeRel.Crm.Common2011.Metadata.EntityMetadata EntityMetaTemp) {
            return (string)((GaldeRel.Crm.Common2011.Metadata.BaseVisibleMetadataObject)EntityMetaTemp).DisplayName;
        }
        private static string GetControlDisplayName(GaldeRel.Crm.Common2011.Metadata.EntityMetadata EntityMetaTemp) {
            return ((GaldeRel.Crm.Common2011.Metadata.BaseVisibleMetadataObject)EntityMetaTemp).ControlDisplayName;
        }
        #region Internal Classes

        /// <summary>
        /// Base tree node that holds a name, its children and an optional linked file; the
        /// subclasses differ only in what they attach and which columns they fill.
        /// </summary>
        private class DataNodeBase
        {
            #region Variables

            private Guid mId;
            private DataNodeBase mParent;
            private List<DataNodeBase> mNodes;
            #endregion

            #region Constructors

            public DataNodeBase(string Name)
            {
                this.Name = Name;
                mNodes = new List<DataNodeBase>();
                // Each instance gets a new Guid, so two nodes with the same Name still have
                // distinct Ids, and Ids differ on every run.
                mId = Guid.NewGuid();
            }

            #endregion

            #region Properties

            public string Id
            {
                get
                {
                    return mId.ToString();
                }
            }

            public string ParentId
            {
                get
                {
                    if (Parent != null)
                    {
                        return Parent.Id.ToString();
                    }

                    // Root nodes report an empty ParentId rather than null.
                    return string.Empty;
                }
            }

            public DataNodeBase Parent
            {
                get { return mParent; }
                set
                {
                    // If value already lists this node, nothing changes, and mParent is not
                    // reassigned either; value must not be null, since its Nodes are read before
                    // any check.
                    if (!value.Nodes.Contains(this))
                    {
                        // Throws when this node already appears further down value's subtree,
                        // searched through AllNodes.
                        if (value.AllNodes.Contains(this))
                        {
                            throw new Exception("Adding the node would cause an infinite loop between the parent and chile node.");
                        }

                        mParent = value;
                        value.mNodes.Add(this);
                    }
                }
            }

            public void AddNode(DataNodeBase Node)
            {
                // The setter repeats this membership check, so calling AddNode twice with the same
                // node adds it only once.
                if (!mNodes.Contains(Node))
                {
                    // Setting the parent, will add the node to the parents node collection.
                    Node.Parent = this;
                }
            }

            public void AddNodes(ICollection<DataNodeBase> Nodes)
            {
                foreach (DataNodeBase loopNode in Nodes)
                {
                    AddNode(loopNode);
                }
            }

            public string Name { get; set; }

            /// <summary>
            /// Only the "Name" column is mapped here; for any other column CellData is left as the
            /// tree supplied it.
            /// </summary>
            public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                // Map each column's FieldName to a property
                switch (info.Column.FieldName)
                {
                    case "Name":
                        info.CellData = Name;
                        break;
                }
            }

            /// <summary>
            /// Only populated if a file was already linked to the project
            /// </summary>
            public FileLinkBase ExistingFile { get; set; }

            public ReadOnlyCollection<DataNodeBase> Nodes
            {
                get
                {
                    // A new wrapper is made on each call, but it is a view over the live mNodes
                    // list, so later additions show through it.
                    return new ReadOnlyCollection<DataNodeBase>(mNodes);
                }
            }

            public ReadOnlyCollection<DataNodeBase> AllNodes
            {
                get
                {
                    return new ReadOnlyCollection<DataNodeBase>(GetAllNodes(this));
                }
            }

            /// <summary>
            /// Depth-first pre-order walk: for A with children B (which has child C) and D, the
            /// result is B, C, D. A itself is not included, and each level allocates its own list.
            /// </summary>
            private IList<DataNodeBase> GetAllNodes(DataNodeBase Node)
            {
                List<DataNodeBase> listNodes = new List<DataNodeBase>();

                foreach (DataNodeBase loopNode in Node.Nodes)
                {
                    listNodes.Add(loopNode);
                    listNodes.AddRange(GetAllNodes(loopNode));
                }

                return listNodes;
            }
            #endregion

            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                // Hands the tree the internal list itself, not a copy, so nodes added later appear
                // when the tree next asks for children.
                info.Children = mNodes;
            }
        }

        private class GroupDataNode : DataNodeBase
        {
            public GroupDataNode(string Title)
                : base(Title)
            {

            }
        }

        private class CategoryDataNode : DataNodeBase
        {
            /// <summary>
            /// The node title is the category's display name from ObjectHelper, not the enum name.
            /// </summary>
            public CategoryDataNode(eFileCategory FileCategory)
                : base(ObjectHelper.GetFileCategoryDisplayName(FileCategory))
            {

            }
        }

        private class EntityDataNode : DataNodeBase
        {
            private eResourceType mResourceType;
            /// <summary>
            /// ExistingFile may be null when the record is not yet linked to the project;
            /// ResourceType is fixed at construction and is read-only afterwards.
            /// </summary>
            public EntityDataNode(string Name, Microsoft.Xrm.Sdk.Entity CRMEntity, FileLinkBase ExistingFile, eResourceType ResourceType)
                : base(Name)
            {
                this.CRMEntity = CRMEntity;
                this.ExistingFile = ExistingFile;
                mResourceType = ResourceType;
            }

            public Microsoft.Xrm.Sdk.Entity CRMEntity { get; set; }

            public override void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                // Map each column's FieldName to a property
                switch (info.Column.FieldName)
                {
                    case "Name":
                        info.CellData = Name;
                        break;
                    case "Description":
                        // With no CRM record the Description cell is left untouched rather than
                        // set to empty.
                        if (CRMEntity != null)
                        {
                            info.CellData = CRMEntity.Attribute<string>("description");
                        }
                        break;
                }
            }

            public eResourceType ResourceType
            {
                get { return mResourceType; }
            }
        }

        private class EntityMetadataNode : DataNodeBase
        {
            /// <summary>
            /// Pairs an entity's metadata with any file already linked for it; the node shows Name
            /// and the metadata's Description.
            /// </summary>
            public EntityMetadataNode(string Name, EntityMetadata EntityMetadata, FileLinkBase ExistingFile)
                : base(Name)
            {
                this.EntityMetadata = EntityMetadata;
                this.ExistingFile = ExistingFile;
            }

            public EntityMetadata EntityMetadata { get; set; }

            public override void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                // Map each column's FieldName to a property
                switch (info.Column.FieldName)
                {
                    case "Name":
                        info.CellData = Name;
                        break;
                    case "Description":
                        if (EntityMetadata != null)
                        {
                            // Description is converted to string with an explicit cast; without
                            // metadata the cell is left untouched.
                            info.CellData = (string)EntityMetadata.Description;
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
