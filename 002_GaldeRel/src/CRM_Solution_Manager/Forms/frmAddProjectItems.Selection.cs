/*
 * Gathers the checked resource tree nodes that should be imported, computes the tree's custom
 * summary count, supplies publisher columns to the solution lookup, and cancels the dialog.
 * ProcessTreeListNode walks the tree recursively and appends to a list the caller owns. The
 * summary handler recounts the checked nodes on every request and counts entity metadata nodes
 * that share a logical name as one.
 */
namespace CRM_Solution_Manager.Forms
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using CRM_Solution_Manager_Common.ProxyClasses;

    using CustomControls;

    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    #endregion

    public partial class frmAddProjectItems
    {
        #region Processing Methods

        /// <summary>
        /// Depth-first walk: children are visited whether or not this node is checked, so a checked
        /// child under an unchecked parent is still added.
        /// </summary>
        private void ProcessTreeListNode(TreeListNode Node, List<DataNodeBase> ItemsToImport)
        {
            if (Node.CheckState == CheckState.Checked)
            {
                DataNodeBase TreeListData = (DataNodeBase)TreeListResources.GetDataRecordByNode(Node);

                if (TreeListData is EntityDataNode)
                {
                    EntityDataNode TreeListEntityData = (EntityDataNode)TreeListData;

                    // Entity data nodes are queued only when no file exists for them yet and a CRM
                    // entity is attached.
                    if (TreeListEntityData.ExistingFile == null && TreeListEntityData.CRMEntity != null)
                    {
                        ItemsToImport.Add(TreeListData);
                    }
                }
                else if (TreeListData is EntityMetadataNode)
                {
                    if (TreeListData.ExistingFile == null)
                    {
                        ItemsToImport.Add(TreeListData);
                    }
                }
            }

            foreach (TreeListNode ChildNode in Node.Nodes)
            {
                this.ProcessTreeListNode(ChildNode, ItemsToImport);
            }
        }

        #endregion

        private void TreeListResources_GetCustomSummaryValue(object sender, GetCustomSummaryValueEventArgs e)
        {
            List<TreeListNode> AllNodes = TreeListResources.AllNodes();
            // Keeps checked, checkable nodes, but drops top-level nodes that have children, since
            // they only group others.
            List<TreeListNode> NodesList = AllNodes.Where(
                NodeTemp => NodeTemp.CheckState == CheckState.Checked
                    && ((NodeTemp.ParentNode != null || !NodeTemp.HasChildren) && CanCheckNode(NodeTemp))).ToList();
            List<EntityMetadataNode> EntityNodes = NodesList.Where(
                NodeTemp => TreeListResources.GetDataRecordByNode(NodeTemp) is EntityMetadataNode)
                    .Select(NodeTemp => TreeListResources.GetDataRecordByNode(NodeTemp) as EntityMetadataNode).ToList();
            int PluralLength = EntityNodes.Select(NodeTemp => NodeTemp.EntityMetadata.LogicalName).Distinct().Count();

            // Example: five checked nodes, three of them metadata nodes with two distinct logical
            // names, gives (5 - 3) + 2 = 4.
            e.CustomValue = (NodesList.Count - EntityNodes.Count) + PluralLength;
        }

        private void LookUpEditSolution_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            // The record index picks the solution, and its publisher is matched by Id to fill the
            // PublisherName and PublisherPrefix columns.
            Solution Solution = mSolutionContainers[e.RecordIndex];
            Publisher Publisher = mPublishers.Where(PublisherTemp => Solution.Publisher.Id == PublisherTemp.Id).FirstOrDefault();

            if (e.FieldName == "PublisherName")
            {
                e.Value = Publisher.DisplayName;
            }
            else if (e.FieldName == "PublisherPrefix")
            {
                e.Value = Publisher.Prefix;
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller read a cancelled result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
