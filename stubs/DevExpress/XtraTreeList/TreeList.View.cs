// Stand-in for DevExpress.XtraTreeList.TreeList (drawing and input): lays out the column headers, the auto-filter
// row, the visible rows (indent, expand button, check box, state image, cells) and the summary footer; raises the
// custom-draw events; hit-tests points; and takes clicks (expand, check, focus, select, sort, filter text), double
// clicks, the wheel and the arrow, space and page keys.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }

        public TreeListColumn Column { get; internal set; }

        public HitInfoType HitInfoType { get; internal set; }
    }

    public partial class TreeList
    {
        internal const int CheckBoxWidth = 18;
        private const int HeaderHeight = 20;
        private VScrollBar mScrollBar;
        private TextBox mFilterEditor;
        private TreeListColumn mFilterColumn;
        private readonly Dictionary<TreeListColumn, string> mAutoFilterTexts = new Dictionary<TreeListColumn, string>();
        private readonly List<RowInfo> mRowInfos = new List<RowInfo>();
        private readonly ObjectPainter mHeaderPainter = new HeaderPainter();
        private List<TreeListNode> mVisibleRows = new List<TreeListNode>();
        private int mTopVisibleNodeIndex;
        private TreeListColumn mPressedColumn;
        private TreeListNode mDragNode;
        private Point mDragStart;
        private Rectangle mHeaderBounds;
        private Rectangle mFilterRowBounds;
        private Rectangle mRowsBounds;
        private Rectangle mFooterBounds;

        private void InitializeView()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            mScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
            mScrollBar.ValueChanged += (Sender, e) => TopVisibleNodeIndex = mScrollBar.Value;
            Controls.Add(mScrollBar);
        }

        /// <summary>
        /// The shown rows: visible nodes whose parents are all expanded, in display order.
        /// </summary>
        internal List<TreeListNode> VisibleRows
        {
            get { return mVisibleRows; }
        }

        private int RowHeight
        {
            get { return Math.Max(18, Font.Height + 5); }
        }

        private int IndicatorWidth
        {
            get { return OptionsView.ShowIndicator ? 12 : 0; }
        }

        /// <summary>
        /// The index of the first row shown.
        /// </summary>
        public int TopVisibleNodeIndex
        {
            get { return mTopVisibleNodeIndex; }
            set
            {
                int Capacity = Math.Max(1, RowCapacity);
                int Top = Math.Max(0, Math.Min(value, mVisibleRows.Count - Capacity));
                if (Top == mTopVisibleNodeIndex)
                {
                    return;
                }
                mTopVisibleNodeIndex = Top;
                UpdateScrollBar();
                Invalidate();
            }
        }

        private int RowCapacity
        {
            get
            {
                CalcBounds();
                return Math.Max(0, mRowsBounds.Height / RowHeight);
            }
        }

        public TreeListNode GetNodeByVisibleIndex(int Index)
        {
            return Index >= 0 && Index < mVisibleRows.Count ? mVisibleRows[Index] : null;
        }

        internal List<TreeListColumn> GetVisibleColumns()
        {
            return Columns.Where(ColumnTemp => ColumnTemp.Visible).OrderBy(ColumnTemp => ColumnTemp.VisibleIndex).ToList();
        }

        internal int GetFirstColumnLeft()
        {
            return IndicatorWidth;
        }

        /// <summary>
        /// Works out the rows again after nodes were added, moved, expanded, hidden or sorted.
        /// </summary>
        internal void OnNodesChanged()
        {
            if (mUpdateCount > 0)
            {
                return;
            }
            List<TreeListNode> Rows = new List<TreeListNode>();
            AddRows(Nodes, Rows);
            mVisibleRows = Rows;
            mSelection.RemoveAll(NodeTemp => NodeTemp.TreeList != this);
            int Top = Math.Max(0, Math.Min(mTopVisibleNodeIndex, mVisibleRows.Count - Math.Max(1, RowCapacity)));
            mTopVisibleNodeIndex = Top;
            UpdateScrollBar();
            Invalidate();
        }

        private static void AddRows(TreeListNodes Level, List<TreeListNode> Rows)
        {
            foreach (TreeListNode NodeTemp in Level)
            {
                if (!NodeTemp.Visible)
                {
                    continue;
                }
                Rows.Add(NodeTemp);
                if (NodeTemp.Expanded)
                {
                    AddRows(NodeTemp.Nodes, Rows);
                }
            }
        }

        private static bool HasVisibleChildren(TreeListNode Node)
        {
            return Node.Nodes.Any(ChildTemp => ChildTemp.Visible);
        }

        private void UpdateScrollBar()
        {
            if (mScrollBar == null)
            {
                return;
            }
            int Capacity = Math.Max(1, RowCapacity);
            bool Needed = mVisibleRows.Count > Capacity;
            mScrollBar.Visible = Needed;
            if (Needed)
            {
                mScrollBar.Minimum = 0;
                mScrollBar.LargeChange = Capacity;
                mScrollBar.SmallChange = 1;
                mScrollBar.Maximum = mVisibleRows.Count - 1;
                mScrollBar.Value = Math.Min(mTopVisibleNodeIndex, mScrollBar.Maximum);
            }
        }

        private void MakeNodeVisible(TreeListNode Node)
        {
            int Index = mVisibleRows.IndexOf(Node);
            if (Index < 0)
            {
                return;
            }
            int Capacity = Math.Max(1, RowCapacity);
            if (Index < mTopVisibleNodeIndex)
            {
                TopVisibleNodeIndex = Index;
            }
            else if (Index >= mTopVisibleNodeIndex + Capacity)
            {
                TopVisibleNodeIndex = Index - Capacity + 1;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        #region Layout

        private void CalcBounds()
        {
            int Width = ClientSize.Width - (mScrollBar != null && mScrollBar.Visible ? mScrollBar.Width : 0);
            int Top = 0;
            mHeaderBounds = new Rectangle(0, 0, Width, OptionsView.ShowColumns ? HeaderHeight : 0);
            Top = mHeaderBounds.Bottom;
            mFilterRowBounds = new Rectangle(0, Top, Width, OptionsView.ShowAutoFilterRow ? RowHeight : 0);
            Top = mFilterRowBounds.Bottom;
            int FooterHeight = OptionsView.ShowSummaryFooter ? HeaderHeight : 0;
            mFooterBounds = new Rectangle(0, ClientSize.Height - FooterHeight, Width, FooterHeight);
            mRowsBounds = new Rectangle(0, Top, Width, Math.Max(0, mFooterBounds.Top - Top));
        }

        /// <summary>
        /// Places the column headers and the shown rows, filling ViewInfo.
        /// </summary>
        private void CalcLayout()
        {
            CalcBounds();
            TreeListViewInfo Info = ViewInfo;
            Info.RC.StateImageSize = GetStateImageSize();
            Info.ColumnsInfo.Clear();
            List<TreeListColumn> Visible = GetVisibleColumns();
            int Available = Math.Max(0, mHeaderBounds.Width - IndicatorWidth);
            int Total = Math.Max(1, Visible.Sum(ColumnTemp => Math.Max(ColumnTemp.Width, ColumnTemp.MinWidth)));
            int Left = IndicatorWidth;
            for (int i = 0; i < Visible.Count; i++)
            {
                int Width = i == Visible.Count - 1 ? Available + IndicatorWidth - Left : Math.Max(Visible[i].Width, Visible[i].MinWidth) * Available / Total;
                Info.ColumnsInfo.Set(Visible[i], new ColumnInfo(Visible[i], new Rectangle(Left, mHeaderBounds.Top, Math.Max(0, Width), Math.Max(mHeaderBounds.Height, 1))));
                Left += Width;
            }
            mRowInfos.Clear();
            int RowTop = mRowsBounds.Top;
            for (int i = mTopVisibleNodeIndex; i < mVisibleRows.Count && RowTop < mRowsBounds.Bottom; i++)
            {
                TreeListNode Node = mVisibleRows[i];
                RowInfo Row = new RowInfo(Node, new Rectangle(0, RowTop, mRowsBounds.Width, RowHeight));
                Row.ButtonBounds = new Rectangle(GetFirstColumnLeft() + Node.Level * TreeLevelWidth, RowTop, TreeLevelWidth, RowHeight);
                Row.CheckBounds = OptionsView.ShowCheckBoxes ? new Rectangle(Row.ButtonBounds.Right, RowTop, CheckBoxWidth, RowHeight) : Rectangle.Empty;
                Row.DataBoundsLocation = Info.GetDataBoundsLocation(Node, RowTop);
                Info.CalcStateImage(Row);
                Info.CalcSelectImage(Row);
                mRowInfos.Add(Row);
                RowTop += RowHeight;
            }
        }

        private Size GetStateImageSize()
        {
            Image First = GetStateImages().FirstOrDefault();
            ImageCollection Collection = GetStateImageCollection();
            if (Collection != null)
            {
                return Collection.ImageSize;
            }
            ImageList List = StateImageList as ImageList;
            if (List != null)
            {
                return List.ImageSize;
            }
            return First != null ? First.Size : Size.Empty;
        }

        private ImageCollection GetStateImageCollection()
        {
            SharedImageCollection Shared = StateImageList as SharedImageCollection;
            return Shared != null ? Shared.ImageSource : StateImageList as ImageCollection;
        }

        private IList<Image> GetStateImages()
        {
            ImageCollection Collection = GetStateImageCollection();
            if (Collection != null)
            {
                return Collection.Images;
            }
            ImageList List = StateImageList as ImageList;
            return List != null ? List.Images.Cast<Image>().ToList() : (IList<Image>)new Image[0];
        }

        #endregion

        #region Hit testing

        public TreeListHitInfo CalcHitInfo(Point Point)
        {
            CalcLayout();
            TreeListHitInfo Hit = new TreeListHitInfo { HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(Point))
            {
                return Hit;
            }
            Hit.HitInfoType = HitInfoType.Empty;
            TreeListColumn Column = GetVisibleColumns().FirstOrDefault(ColumnTemp =>
            {
                ColumnInfo Info = ViewInfo.ColumnsInfo[ColumnTemp];
                return Info != null && Point.X >= Info.Bounds.Left && Point.X < Info.Bounds.Right;
            });
            if (mHeaderBounds.Contains(Point))
            {
                Hit.Column = Column;
                Hit.HitInfoType = HitInfoType.Column;
                return Hit;
            }
            if (mFilterRowBounds.Contains(Point))
            {
                Hit.Column = Column;
                Hit.Node = Nodes.AutoFilterNode;
                Hit.HitInfoType = HitInfoType.AutoFilterRow;
                return Hit;
            }
            if (mFooterBounds.Contains(Point))
            {
                Hit.Column = Column;
                Hit.HitInfoType = HitInfoType.SummaryFooter;
                return Hit;
            }
            RowInfo Row = mRowInfos.FirstOrDefault(RowTemp => RowTemp.Bounds.Contains(Point));
            if (Row == null)
            {
                return Hit;
            }
            Hit.Node = Row.Node;
            Hit.Column = Column;
            Size StateSize = ViewInfo.RC.StateImageSize;
            if (Row.ButtonBounds.Contains(Point) && HasVisibleChildren(Row.Node))
            {
                Hit.HitInfoType = HitInfoType.Button;
            }
            else if (OptionsView.ShowCheckBoxes && Row.CheckBounds.Contains(Point))
            {
                Hit.HitInfoType = HitInfoType.NodeCheckBox;
            }
            else if (Row.Node.StateImageIndex >= 0 && !StateSize.IsEmpty && new Rectangle(Row.StateImageLocation, StateSize).Contains(Point))
            {
                Hit.HitInfoType = HitInfoType.StateImage;
            }
            else
            {
                Hit.HitInfoType = Column != null ? HitInfoType.Cell : HitInfoType.Row;
            }
            return Hit;
        }

        #endregion

        #region Painting

        protected virtual void RaiseCustomDrawColumnHeader(CustomDrawColumnHeaderEventArgs e)
        {
            if (CustomDrawColumnHeader != null)
            {
                CustomDrawColumnHeader(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            CalcLayout();
            Graphics Graphics = e.Graphics;
            Color Back = Appearance.Empty.Options.UseBackColor ? Appearance.Empty.BackColor : SystemColors.Window;
            using (SolidBrush Brush = new SolidBrush(Back))
            {
                Graphics.FillRectangle(Brush, ClientRectangle);
            }
            List<TreeListColumn> Visible = GetVisibleColumns();
            if (OptionsView.ShowColumns)
            {
                Graphics.FillRectangle(SystemBrushes.Control, mHeaderBounds);
                foreach (TreeListColumn ColumnTemp in Visible)
                {
                    ColumnInfo Info = ViewInfo.ColumnsInfo[ColumnTemp];
                    Info.Graphics = Graphics;
                    CustomDrawColumnHeaderEventArgs Args = new CustomDrawColumnHeaderEventArgs(Graphics, Info.Bounds, ColumnTemp, Info, mHeaderPainter);
                    RaiseCustomDrawColumnHeader(Args);
                    if (!Args.Handled)
                    {
                        mHeaderPainter.DrawObject(Info);
                    }
                }
            }
            if (OptionsView.ShowAutoFilterRow)
            {
                PaintFilterRow(Graphics, Visible);
            }
            foreach (RowInfo RowTemp in mRowInfos)
            {
                PaintRow(Graphics, RowTemp, Visible);
            }
            int UsedBottom = mRowInfos.Count > 0 ? mRowInfos[mRowInfos.Count - 1].Bounds.Bottom : mRowsBounds.Top;
            Rectangle Empty = new Rectangle(mRowsBounds.Left, UsedBottom, mRowsBounds.Width, Math.Max(0, mRowsBounds.Bottom - UsedBottom));
            if (Empty.Height > 0)
            {
                CustomDrawEmptyAreaEventArgs Args = new CustomDrawEmptyAreaEventArgs(Graphics, Empty);
                if (CustomDrawEmptyArea != null)
                {
                    CustomDrawEmptyArea(this, Args);
                }
            }
            if (OptionsView.ShowSummaryFooter)
            {
                PaintFooter(Graphics, Visible);
            }
        }

        private void PaintFilterRow(Graphics Graphics, List<TreeListColumn> Visible)
        {
            Graphics.FillRectangle(SystemBrushes.Info, mFilterRowBounds);
            foreach (TreeListColumn ColumnTemp in Visible)
            {
                Rectangle Cell = GetCellBounds(ColumnTemp, mFilterRowBounds);
                string Text;
                mAutoFilterTexts.TryGetValue(ColumnTemp, out Text);
                TextRenderer.DrawText(Graphics, Text ?? string.Empty, Font, Cell, SystemColors.InfoText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                Graphics.DrawRectangle(SystemPens.ControlLight, Cell.Left, Cell.Top, Cell.Width - 1, Cell.Height - 1);
            }
        }

        private Rectangle GetCellBounds(TreeListColumn Column, Rectangle RowBounds)
        {
            ColumnInfo Info = ViewInfo.ColumnsInfo[Column];
            return new Rectangle(Info.Bounds.Left, RowBounds.Top, Info.Bounds.Width, RowBounds.Height);
        }

        private void PaintRow(Graphics Graphics, RowInfo Row, List<TreeListColumn> Visible)
        {
            TreeListNode Node = Row.Node;
            bool IsFocused = Node == mFocusedNode;
            bool IsSelected = mSelection.Contains(Node);
            Color Back = Appearance.Row.Options.UseBackColor ? Appearance.Row.BackColor : SystemColors.Window;
            Color Fore = SystemColors.WindowText;
            if (IsFocused && OptionsSelection.EnableAppearanceFocusedRow)
            {
                Back = Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow.BackColor : SystemColors.Highlight;
                Fore = Appearance.FocusedRow.Options.UseBackColor ? Fore : SystemColors.HighlightText;
            }
            else if (IsSelected && (OptionsSelection.MultiSelect || OptionsSelection.EnableAppearanceFocusedRow))
            {
                Back = Appearance.SelectedRow.Options.UseBackColor ? Appearance.SelectedRow.BackColor : SystemColors.ControlLight;
            }
            using (SolidBrush Brush = new SolidBrush(Back))
            {
                Graphics.FillRectangle(Brush, Row.Bounds);
            }
            if (HasVisibleChildren(Node))
            {
                Rectangle Box = new Rectangle(Row.ButtonBounds.Left + (Row.ButtonBounds.Width - 9) / 2, Row.ButtonBounds.Top + (Row.ButtonBounds.Height - 9) / 2, 8, 8);
                Graphics.FillRectangle(SystemBrushes.Window, Box);
                Graphics.DrawRectangle(SystemPens.ControlDark, Box);
                Graphics.DrawLine(SystemPens.ControlText, Box.Left + 2, Box.Top + 4, Box.Right - 2, Box.Top + 4);
                if (!Node.Expanded)
                {
                    Graphics.DrawLine(SystemPens.ControlText, Box.Left + 4, Box.Top + 2, Box.Left + 4, Box.Bottom - 2);
                }
            }
            if (OptionsView.ShowCheckBoxes)
            {
                ObjectInfoArgs CheckArgs = new ObjectInfoArgs { Bounds = Row.CheckBounds, State = ObjectState.Normal, Graphics = Graphics };
                CustomDrawNodeCheckBoxEventArgs Args = new CustomDrawNodeCheckBoxEventArgs(Graphics, Row.CheckBounds, Node, CheckArgs);
                if (CustomDrawNodeCheckBox != null)
                {
                    CustomDrawNodeCheckBox(this, Args);
                }
                if (!Args.Handled)
                {
                    Rectangle Box = new Rectangle(Row.CheckBounds.Left + 2, Row.CheckBounds.Top + (Row.CheckBounds.Height - 13) / 2, 13, 13);
                    ButtonState State = ButtonState.Flat | ((CheckArgs.State & ObjectState.Disabled) != 0 ? ButtonState.Inactive : ButtonState.Normal);
                    if (Node.CheckState == CheckState.Indeterminate)
                    {
                        ControlPaint.DrawMixedCheckBox(Graphics, Box, State | ButtonState.Checked);
                    }
                    else
                    {
                        ControlPaint.DrawCheckBox(Graphics, Box, State | (Node.Checked ? ButtonState.Checked : ButtonState.Normal));
                    }
                }
            }
            int TextLeft = Row.DataBoundsLocation.X;
            IList<Image> StateImages = GetStateImages();
            if (Node.StateImageIndex >= 0 && Node.StateImageIndex < StateImages.Count && StateImages[Node.StateImageIndex] != null)
            {
                Size StateSize = ViewInfo.RC.StateImageSize;
                Graphics.DrawImage(StateImages[Node.StateImageIndex], new Rectangle(Row.StateImageLocation, StateSize));
                TextLeft = Math.Max(TextLeft, Row.StateImageLocation.X + StateSize.Width + 2);
            }
            for (int i = 0; i < Visible.Count; i++)
            {
                Rectangle Cell = GetCellBounds(Visible[i], Row.Bounds);
                if (i == 0)
                {
                    Cell = new Rectangle(TextLeft, Cell.Top, Math.Max(0, Cell.Right - TextLeft), Cell.Height);
                }
                AppearanceObject CellAppearance = new AppearanceObject();
                CellAppearance.Font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : Font;
                CustomDrawNodeCellEventArgs Args = new CustomDrawNodeCellEventArgs(Graphics, Cell, Node, Visible[i], GetDisplayText(Node, Visible[i]), CellAppearance);
                if (CustomDrawNodeCell != null)
                {
                    CustomDrawNodeCell(this, Args);
                }
                if (!Args.Handled)
                {
                    // Only the Font of the cell appearance is used here. A ForeColor or BackColor
                    // that a CustomDrawNodeCell handler sets on Appearance is ignored in this
                    // stub, unlike DevExpress, which paints the cell with them.
                    TextRenderer.DrawText(Graphics, Args.CellText ?? string.Empty, CellAppearance.Font, Cell, Fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                if (OptionsView.ShowVertLines)
                {
                    Graphics.DrawLine(SystemPens.ControlLight, Cell.Right - 1, Cell.Top, Cell.Right - 1, Cell.Bottom - 1);
                }
            }
            if (OptionsView.ShowHorzLines)
            {
                Graphics.DrawLine(SystemPens.ControlLight, Row.Bounds.Left, Row.Bounds.Bottom - 1, Row.Bounds.Right, Row.Bounds.Bottom - 1);
            }
            if (IsFocused && OptionsView.ShowFocusedFrame && Focused)
            {
                ControlPaint.DrawFocusRectangle(Graphics, Row.Bounds);
            }
        }

        private void PaintFooter(Graphics Graphics, List<TreeListColumn> Visible)
        {
            Graphics.FillRectangle(SystemBrushes.Control, mFooterBounds);
            foreach (TreeListColumn ColumnTemp in Visible)
            {
                object Value;
                if (ColumnTemp.SummaryFooter == SummaryItemType.Custom)
                {
                    GetCustomSummaryValueEventArgs Args = new GetCustomSummaryValueEventArgs(ColumnTemp);
                    if (GetCustomSummaryValue != null)
                    {
                        GetCustomSummaryValue(this, Args);
                    }
                    Value = Args.CustomValue;
                }
                else if (ColumnTemp.SummaryFooter == SummaryItemType.Count)
                {
                    Value = AllNodesList().Count;
                }
                else
                {
                    // This stub draws only Custom and Count footers. Sum, Min, Max and Average
                    // columns stay blank here, unlike DevExpress, which computes those summaries.
                    continue;
                }
                string Text = string.IsNullOrEmpty(ColumnTemp.SummaryFooterStrFormat) ? Convert.ToString(Value) : string.Format(ColumnTemp.SummaryFooterStrFormat, Value);
                TextRenderer.DrawText(Graphics, Text, Font, GetCellBounds(ColumnTemp, mFooterBounds), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// Draws a column header: its background, border and caption (in CaptionRect) with a sort mark.
        /// </summary>
        private class HeaderPainter : ObjectPainter
        {
            public override void DrawObject(ObjectInfoArgs e)
            {
                ColumnInfo Info = e as ColumnInfo;
                Graphics Graphics = e.Graphics;
                if (Info == null || Graphics == null)
                {
                    return;
                }
                Graphics.FillRectangle(SystemBrushes.Control, Info.Bounds);
                ControlPaint.DrawBorder3D(Graphics, Info.Bounds, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                Font Font = Info.Column.TreeList != null ? Info.Column.TreeList.Font : Control.DefaultFont;
                string Mark = Info.Column.SortOrder == SortOrder.Ascending ? " \u25B4" : Info.Column.SortOrder == SortOrder.Descending ? " \u25BE" : string.Empty;
                TextRenderer.DrawText(Graphics, Info.Caption + Mark, Font, Info.CaptionRect, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        #endregion

        #region Input

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs Args = DXMouseEventArgs.GetMouseArgs(e);
            if (CanFocus && !Focused && (mFilterEditor == null || !mFilterEditor.Focused))
            {
                Focus();
            }
            base.OnMouseDown(Args);
            // Only the left button acts, so a right click opens no column or footer menu in this
            // stub. In DevExpress, EnableColumnMenu and EnableFooterMenu show those menus by
            // default.
            if (Args.Handled || e.Button != MouseButtons.Left)
            {
                return;
            }
            TreeListHitInfo Hit = CalcHitInfo(e.Location);
            // A header press here only records the column so that the mouse-up can sort by it.
            // Headers cannot be dragged to resize or reorder columns in this stub, unlike
            // DevExpress.
            mPressedColumn = Hit.HitInfoType == HitInfoType.Column ? Hit.Column : null;
            switch (Hit.HitInfoType)
            {
                case HitInfoType.Button:
                    Hit.Node.Expanded = !Hit.Node.Expanded;
                    break;
                case HitInfoType.NodeCheckBox:
                    SetFocusedNode(Hit.Node);
                    ToggleCheckByUser(Hit.Node);
                    break;
                case HitInfoType.Cell:
                case HitInfoType.Row:
                case HitInfoType.StateImage:
                    if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0)
                    {
                        Hit.Node.Selected = !Hit.Node.Selected;
                    }
                    SetFocusedNode(Hit.Node);
                    mDragNode = Hit.Node;
                    mDragStart = e.Location;
                    break;
                case HitInfoType.AutoFilterRow:
                    if (Hit.Column != null && Hit.Column.OptionsFilter.AllowAutoFilter)
                    {
                        EditAutoFilter(Hit.Column);
                    }
                    break;
            }
        }

        /// <summary>
        /// With DragNodes, dragging a node past the drag size starts a drag and drop of the node (a TreeListNode)
        /// that the tree list's own DragOver and DragDrop handlers can take.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mDragNode == null || e.Button != MouseButtons.Left || !OptionsBehavior.DragNodes)
            {
                return;
            }
            Size DragSize = SystemInformation.DragSize;
            if (Math.Abs(e.X - mDragStart.X) > DragSize.Width / 2 || Math.Abs(e.Y - mDragStart.Y) > DragSize.Height / 2)
            {
                TreeListNode Node = mDragNode;
                mDragNode = null;
                AllowDrop = true;
                DoDragDrop(Node, DragDropEffects.All);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mDragNode = null;
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            TreeListHitInfo Hit = CalcHitInfo(e.Location);
            if (Hit.HitInfoType == HitInfoType.Column && Hit.Column != null && Hit.Column == mPressedColumn && Hit.Column.OptionsColumn.AllowSort)
            {
                SortOrder Next = Hit.Column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                BeginSort();
                foreach (TreeListColumn ColumnTemp in Columns)
                {
                    ColumnTemp.SortOrder = ColumnTemp == Hit.Column ? Next : SortOrder.None;
                }
                EndSort();
            }
            mPressedColumn = null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListHitInfo Hit = CalcHitInfo(e.Location);
            if (OptionsBehavior.AllowExpandOnDblClick && Hit.Node != null && (Hit.HitInfoType == HitInfoType.Cell || Hit.HitInfoType == HitInfoType.Row) && HasVisibleChildren(Hit.Node))
            {
                Hit.Node.Expanded = !Hit.Node.Expanded;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex -= Math.Sign(e.Delta) * 3;
        }

        protected override bool IsInputKey(Keys KeyData)
        {
            switch (KeyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
                default:
                    return base.IsInputKey(KeyData);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || mVisibleRows.Count == 0)
            {
                return;
            }
            int Index = mFocusedNode == null ? -1 : mVisibleRows.IndexOf(mFocusedNode);
            int Page = Math.Max(1, RowCapacity - 1);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    SetFocusedNode(mVisibleRows[Math.Max(0, Index - 1)]);
                    break;
                case Keys.Down:
                    SetFocusedNode(mVisibleRows[Math.Min(mVisibleRows.Count - 1, Index + 1)]);
                    break;
                case Keys.PageUp:
                    SetFocusedNode(mVisibleRows[Math.Max(0, Index - Page)]);
                    break;
                case Keys.PageDown:
                    SetFocusedNode(mVisibleRows[Math.Min(mVisibleRows.Count - 1, Index + Page)]);
                    break;
                case Keys.Home:
                    SetFocusedNode(mVisibleRows[0]);
                    break;
                case Keys.End:
                    SetFocusedNode(mVisibleRows[mVisibleRows.Count - 1]);
                    break;
                case Keys.Left:
                    if (mFocusedNode != null && mFocusedNode.Expanded && HasVisibleChildren(mFocusedNode))
                    {
                        mFocusedNode.Expanded = false;
                    }
                    else if (mFocusedNode != null && mFocusedNode.ParentNode != null)
                    {
                        SetFocusedNode(mFocusedNode.ParentNode);
                    }
                    break;
                case Keys.Right:
                    if (mFocusedNode != null && HasVisibleChildren(mFocusedNode))
                    {
                        mFocusedNode.Expanded = true;
                    }
                    break;
                case Keys.Space:
                    if (mFocusedNode != null && OptionsView.ShowCheckBoxes)
                    {
                        ToggleCheckByUser(mFocusedNode);
                    }
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// Opens a text box over a column's auto-filter cell; its text filters the nodes as it is typed.
        /// </summary>
        private void EditAutoFilter(TreeListColumn Column)
        {
            if (mFilterEditor == null)
            {
                mFilterEditor = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
                mFilterEditor.TextChanged += (Sender, e) =>
                {
                    if (mFilterColumn != null)
                    {
                        mAutoFilterTexts[mFilterColumn] = mFilterEditor.Text;
                        FilterNodes();
                    }
                };
                mFilterEditor.Leave += (Sender, e) => mFilterEditor.Visible = false;
                mFilterEditor.KeyDown += (Sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                    {
                        Focus();
                    }
                };
                Controls.Add(mFilterEditor);
            }
            mFilterColumn = null;
            string Text;
            mAutoFilterTexts.TryGetValue(Column, out Text);
            mFilterEditor.Text = Text ?? string.Empty;
            mFilterColumn = Column;
            mFilterEditor.Bounds = GetCellBounds(Column, mFilterRowBounds);
            mFilterEditor.Visible = true;
            mFilterEditor.Focus();
        }

        #endregion
    }
}
