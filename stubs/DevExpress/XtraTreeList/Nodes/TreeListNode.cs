// Stand-in for DevExpress.XtraTreeList.Nodes (TreeListNode, TreeListNodes), Nodes.Operations.TreeListOperation
// and TreeListNodesIterator: the nodes of a tree list with their record, check state, expansion, visibility and
// selection, and the walk over every node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private CheckState mCheckState = CheckState.Unchecked;
        private bool mExpanded;
        private bool mVisible = true;

        internal TreeListNode(TreeList TreeList, object Data, TreeListNode ParentNode)
        {
            this.TreeList = TreeList;
            this.Data = Data;
            this.ParentNode = ParentNode;
            Nodes = new TreeListNodes(TreeList, this);
            StateImageIndex = -1;
            SelectImageIndex = -1;
        }

        public TreeList TreeList { get; private set; }

        /// <summary>
        /// The node's record: a data source item, a virtual record, or an unbound node's values.
        /// </summary>
        internal object Data { get; set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; private set; }

        /// <summary>
        /// Here HasChildren only reports whether child nodes are present and cannot be set, unlike
        /// DevExpress, where it can also be set to show a node's expand button before its children
        /// are loaded.
        /// </summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0; }
        }

        /// <summary>
        /// The depth of the node: 0 for a root node.
        /// </summary>
        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        public CheckState CheckState
        {
            get { return mCheckState; }
            set
            {
                mCheckState = value;
                TreeList.InvalidateNode(this);
            }
        }

        public bool Checked
        {
            get { return mCheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                if (mExpanded != value)
                {
                    mExpanded = value;
                    TreeList.OnNodesChanged();
                }
            }
        }

        /// <summary>
        /// False hides the node and its children (filtering sets it).
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    TreeList.OnNodesChanged();
                }
            }
        }

        /// <summary>
        /// Sets Visible without laying the tree out again (the filter does it once for all nodes).
        /// </summary>
        internal void SetVisibleQuietly(bool Value)
        {
            mVisible = Value;
        }

        internal void SetExpandedQuietly(bool Value)
        {
            mExpanded = Value;
        }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set { TreeList.SetSelected(this, value); }
        }

        public int StateImageIndex { get; set; }

        public int SelectImageIndex { get; set; }

        public string GetDisplayText(int ColumnIndex)
        {
            return ColumnIndex >= 0 && ColumnIndex < TreeList.Columns.Count ? GetDisplayText(TreeList.Columns[ColumnIndex]) : string.Empty;
        }

        public string GetDisplayText(string FieldName)
        {
            TreeListColumn Column = TreeList.Columns[FieldName];
            return Column == null ? string.Empty : GetDisplayText(Column);
        }

        public string GetDisplayText(TreeListColumn Column)
        {
            return TreeList.GetDisplayText(this, Column);
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> mNodes = new List<TreeListNode>();
        private TreeListNode mAutoFilterNode;

        internal TreeListNodes(TreeList TreeList, TreeListNode Owner)
        {
            this.TreeList = TreeList;
            this.Owner = Owner;
        }

        public TreeList TreeList { get; private set; }

        internal TreeListNode Owner { get; private set; }

        public int Count
        {
            get { return mNodes.Count; }
        }

        public TreeListNode this[int Index]
        {
            get { return mNodes[Index]; }
        }

        public int IndexOf(TreeListNode Node)
        {
            return mNodes.IndexOf(Node);
        }

        /// <summary>
        /// The node standing for the auto-filter row (of the root nodes while that row is shown), else null.
        /// </summary>
        public TreeListNode AutoFilterNode
        {
            get
            {
                if (Owner != null || !TreeList.OptionsView.ShowAutoFilterRow)
                {
                    return null;
                }
                if (mAutoFilterNode == null)
                {
                    mAutoFilterNode = new TreeListNode(TreeList, null, null);
                }
                return mAutoFilterNode;
            }
        }

        internal void Add(TreeListNode Node)
        {
            Node.ParentNode = Owner;
            mNodes.Add(Node);
        }

        internal void Insert(int Index, TreeListNode Node)
        {
            Node.ParentNode = Owner;
            mNodes.Insert(Math.Max(0, Math.Min(Index, mNodes.Count)), Node);
        }

        internal bool Remove(TreeListNode Node)
        {
            return mNodes.Remove(Node);
        }

        internal void Clear()
        {
            mNodes.Clear();
        }

        internal void Reorder(IEnumerable<TreeListNode> Ordered)
        {
            List<TreeListNode> Copy = new List<TreeListNode>(Ordered);
            mNodes.Clear();
            mNodes.AddRange(Copy);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>
    /// Work done on each node by TreeListNodesIterator.DoOperation.
    /// </summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode Node);

        /// <summary>
        /// Whether the walk goes into the node's children.
        /// </summary>
        public virtual bool NeedsVisitChildren(TreeListNode Node)
        {
            return true;
        }
    }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    public class TreeListNodesIterator
    {
        private readonly TreeList mTreeList;

        internal TreeListNodesIterator(TreeList TreeList)
        {
            mTreeList = TreeList;
        }

        /// <summary>
        /// Runs the operation on every node, parents before their children.
        /// </summary>
        public void DoOperation(TreeListOperation Operation)
        {
            Visit(mTreeList.Nodes, Operation);
        }

        private static void Visit(TreeListNodes Nodes, TreeListOperation Operation)
        {
            foreach (TreeListNode NodeTemp in new List<TreeListNode>(Nodes))
            {
                Operation.Execute(NodeTemp);
                if (Operation.NeedsVisitChildren(NodeTemp))
                {
                    Visit(NodeTemp.Nodes, Operation);
                }
            }
        }
    }
}
