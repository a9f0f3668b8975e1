// Stand-in for DevExpress.XtraTreeList.ViewInfo: where a tree list draws its parts. GetDataBoundsLocation gives
// where a node's text starts (after indent, expand button, check box and image slots), CalcStateImage and
// CalcSelectImage place a row's images, and ColumnsInfo holds each column header's bounds and caption rectangle;
// subclasses may move them.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>
    /// The sizes of the image slots a row keeps.
    /// </summary>
    public class ResourceInfo
    {
        public Size SelectImageSize { get; internal set; }

        public Size StateImageSize { get; internal set; }
    }

    public class RowInfo
    {
        public RowInfo(TreeListNode Node, Rectangle Bounds)
        {
            this.Node = Node;
            this.Bounds = Bounds;
        }

        public TreeListNode Node;

        public Rectangle Bounds;

        public Rectangle ButtonBounds;

        public Rectangle CheckBounds;

        public Point StateImageLocation;

        public Point SelectImageLocation;

        public Point DataBoundsLocation;
    }

    /// <summary>
    /// A column header: its bounds, and CaptionRect where its caption is drawn.
    /// </summary>
    public class ColumnInfo : ObjectInfoArgs
    {
        public ColumnInfo(TreeListColumn Column, Rectangle Bounds)
        {
            this.Column = Column;
            this.Bounds = Bounds;
            CaptionRect = new Rectangle(Bounds.Left + 4, Bounds.Top, System.Math.Max(0, Bounds.Width - 8), Bounds.Height);
        }

        public TreeListColumn Column { get; private set; }

        public Rectangle CaptionRect { get; set; }

        public string Caption
        {
            get { return Column.Caption; }
        }
    }

    public class ColumnInfoCollection
    {
        private readonly Dictionary<TreeListColumn, ColumnInfo> mInfos = new Dictionary<TreeListColumn, ColumnInfo>();

        public ColumnInfo this[TreeListColumn Column]
        {
            get
            {
                ColumnInfo Info;
                return Column != null && mInfos.TryGetValue(Column, out Info) ? Info : null;
            }
        }

        internal void Set(TreeListColumn Column, ColumnInfo Info)
        {
            mInfos[Column] = Info;
        }

        internal void Clear()
        {
            mInfos.Clear();
        }
    }

    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList TreeList)
        {
            this.TreeList = TreeList;
            RC = new ResourceInfo();
            ColumnsInfo = new ColumnInfoCollection();
        }

        public TreeList TreeList { get; private set; }

        public ResourceInfo RC { get; private set; }

        public ColumnInfoCollection ColumnsInfo { get; private set; }

        /// <summary>
        /// Where the node's first cell text starts in a row at Top: after its indent, expand button, check box and
        /// the state and select image slots.
        /// </summary>
        protected internal virtual Point GetDataBoundsLocation(TreeListNode Node, int Top)
        {
            int Left = TreeList.GetFirstColumnLeft() + Node.Level * TreeList.TreeLevelWidth + TreeList.TreeLevelWidth;
            if (TreeList.OptionsView.ShowCheckBoxes)
            {
                Left += TreeList.CheckBoxWidth;
            }
            Left += RC.StateImageSize.Width + RC.SelectImageSize.Width;
            return new Point(Left, Top);
        }

        /// <summary>
        /// Places the state image after the check box.
        /// </summary>
        protected internal virtual void CalcStateImage(RowInfo RowInfo)
        {
            int Left = RowInfo.ButtonBounds.Right + (TreeList.OptionsView.ShowCheckBoxes ? TreeList.CheckBoxWidth : 0) + RC.SelectImageSize.Width;
            RowInfo.StateImageLocation = new Point(Left, RowInfo.Bounds.Top + (RowInfo.Bounds.Height - RC.StateImageSize.Height) / 2);
        }

        /// <summary>
        /// Places the select image after the check box.
        /// </summary>
        protected internal virtual void CalcSelectImage(RowInfo RowInfo)
        {
            int Left = RowInfo.ButtonBounds.Right + (TreeList.OptionsView.ShowCheckBoxes ? TreeList.CheckBoxWidth : 0);
            RowInfo.SelectImageLocation = new Point(Left, RowInfo.Bounds.Top + (RowInfo.Bounds.Height - RC.SelectImageSize.Height) / 2);
        }
    }
}
