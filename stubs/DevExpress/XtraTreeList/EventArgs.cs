// Stand-in for the DevExpress.XtraTreeList event arguments and handlers: node checking, focus, sorting, filtering,
// custom summaries, custom drawing, and the virtual-mode requests of TreeList.IVirtualTreeListData.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode Node)
        {
            this.Node = Node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    /// <summary>
    /// Raised before the user checks a node; clearing CanCheck refuses it.
    /// </summary>
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode Node, CheckState PrevState, CheckState State) : base(Node)
        {
            this.PrevState = PrevState;
            this.State = State;
            CanCheck = true;
        }

        public CheckState PrevState { get; private set; }

        public CheckState State { get; set; }

        public bool CanCheck { get; set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode OldNode, TreeListNode Node) : base(Node)
        {
            this.OldNode = OldNode;
        }

        public TreeListNode OldNode { get; private set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    /// <summary>
    /// Lets a handler order two nodes; left unset, the sorted column's values decide.
    /// </summary>
    public class CompareNodeValuesEventArgs : EventArgs
    {
        private int mResult;

        public CompareNodeValuesEventArgs(TreeListNode Node1, TreeListNode Node2, TreeListColumn Column, object NodeValue1, object NodeValue2, SortOrder SortOrder)
        {
            this.Node1 = Node1;
            this.Node2 = Node2;
            this.Column = Column;
            this.NodeValue1 = NodeValue1;
            this.NodeValue2 = NodeValue2;
            this.SortOrder = SortOrder;
        }

        public TreeListNode Node1 { get; private set; }

        public TreeListNode Node2 { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object NodeValue1 { get; private set; }

        public object NodeValue2 { get; private set; }

        public SortOrder SortOrder { get; private set; }

        public int Result
        {
            get { return mResult; }
            set
            {
                mResult = value;
                IsResultSet = true;
            }
        }

        /// <summary>
        /// Tells a Result of zero that a handler set apart from a Result that no handler set. Any
        /// set of Result, even to the same value, makes it true.
        /// </summary>
        internal bool IsResultSet { get; private set; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    /// <summary>
    /// Asks whether a node passes the filter; a handler sets Node.Visible and Handled to decide itself.
    /// </summary>
    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode Node) : base(Node)
        {
        }

        public bool Handled { get; set; }
    }

    public delegate void GetCustomSummaryValueEventHandler(object sender, GetCustomSummaryValueEventArgs e);

    public class GetCustomSummaryValueEventArgs : EventArgs
    {
        public GetCustomSummaryValueEventArgs(TreeListColumn Column)
        {
            this.Column = Column;
        }

        public TreeListColumn Column { get; private set; }

        public object CustomValue { get; set; }
    }

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics Graphics, Rectangle Bounds)
        {
            this.Graphics = Graphics;
            this.Bounds = Bounds;
        }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        /// <summary>
        /// Set by a handler that drew the part itself, so that the default drawing is skipped.
        /// </summary>
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);

    public class CustomDrawColumnHeaderEventArgs : CustomDrawEventArgs
    {
        public CustomDrawColumnHeaderEventArgs(Graphics Graphics, Rectangle Bounds, TreeListColumn Column, ObjectInfoArgs ObjectArgs, ObjectPainter Painter) : base(Graphics, Bounds)
        {
            this.Column = Column;
            this.ObjectArgs = ObjectArgs;
            this.Painter = Painter;
        }

        public TreeListColumn Column { get; private set; }

        public ObjectInfoArgs ObjectArgs { get; private set; }

        public ObjectPainter Painter { get; private set; }
    }

    public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);

    public class CustomDrawEmptyAreaEventArgs : CustomDrawEventArgs
    {
        public CustomDrawEmptyAreaEventArgs(Graphics Graphics, Rectangle Bounds) : base(Graphics, Bounds)
        {
        }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>
    /// Carries no cell value, unlike DevExpress's CustomDrawNodeCellEventArgs, which also gives the
    /// drawn cell's CellValue; a handler here sees only the CellText.
    /// </summary>
    public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(Graphics Graphics, Rectangle Bounds, TreeListNode Node, TreeListColumn Column, string CellText, AppearanceObject Appearance) : base(Graphics, Bounds)
        {
            this.Node = Node;
            this.Column = Column;
            this.CellText = CellText;
            this.Appearance = Appearance;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public string CellText { get; set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    public class CustomDrawNodeCheckBoxEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(Graphics Graphics, Rectangle Bounds, TreeListNode Node, ObjectInfoArgs ObjectArgs) : base(Graphics, Bounds)
        {
            this.Node = Node;
            this.ObjectArgs = ObjectArgs;
        }

        public TreeListNode Node { get; private set; }

        public ObjectInfoArgs ObjectArgs { get; private set; }
    }

    /// <summary>
    /// A virtual-mode request for a record's children (set Children).
    /// </summary>
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object Node)
        {
            this.Node = Node;
        }

        public object Node { get; private set; }

        public IList Children { get; set; }
    }

    /// <summary>
    /// A virtual-mode request for a record's value in a column (set CellData).
    /// </summary>
    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object Node, TreeListColumn Column)
        {
            this.Node = Node;
            this.Column = Column;
        }

        public object Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object CellData { get; set; }
    }

    /// <summary>
    /// A virtual-mode request to store a value edited in a column.
    /// </summary>
    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object Node, TreeListColumn Column, object OldCellData, object NewCellData)
        {
            this.Node = Node;
            this.Column = Column;
            this.OldCellData = OldCellData;
            this.NewCellData = NewCellData;
        }

        public object Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object OldCellData { get; private set; }

        public object NewCellData { get; private set; }

        public bool Cancel { get; set; }
    }
}
