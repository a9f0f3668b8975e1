/*
 * Adds AllNodes to any TreeList, returning a flat list of every node the tree's nodes iterator
 * visits, gathered by TreeListOperationFindAllNodes.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CustomControls
{
    public static class TreeListExtensionMethods
    {
        public static List<TreeListNode> AllNodes(this TreeList TreeList)
        {
            TreeListOperationFindAllNodes _operationFindAllNodes = new TreeListOperationFindAllNodes();
            TreeList.NodesIterator.DoOperation(_operationFindAllNodes);
            return _operationFindAllNodes.Nodes;
        }
    }
}
