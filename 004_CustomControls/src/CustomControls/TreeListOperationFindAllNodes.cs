/*
 * A TreeList operation that appends each node it runs on to a list, in visit order.
 * NeedsVisitChildren always returns true so the iterator descends into every child, and Nodes
 * exposes the collected list.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList;

namespace CustomControls
{
    public class TreeListOperationFindAllNodes : TreeListOperation
    {
        private List<TreeListNode> mAllNodes;

        public TreeListOperationFindAllNodes()
        {
            mAllNodes = new List<TreeListNode>();
        }

        public override void Execute(TreeListNode node)
        {
            mAllNodes.Add(node);
        }

        public override bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }

        public List<TreeListNode> Nodes
        {
            get { return mAllNodes; }
        }
    }
}
