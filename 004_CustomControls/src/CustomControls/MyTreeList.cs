/*
 * A DevExpress TreeList subclass that paints a check-all box in the header of the first visible
 * column, draws a grey message when the tree has no root nodes, and uses MyTreeListViewInfo for
 * row layout. The box's state comes from IsAllSelected. When the tree shows checkboxes,
 * IsAllSelected reads each node's Checked state, and otherwise its Selected state. Clicking the
 * box calls SelectAll or UnSelectAll, which follow the same rule. Check and selection changes
 * invalidate the header panel so the box repaints. OnLoaded supplies the check edit item the
 * header painting uses and attaches the empty-area handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace CustomControls
{
    public class MyTreeList : DevExpress.XtraTreeList.TreeList
    {
        /// <summary>
        /// Check edit item used only as the template for painting the header check-all box; it is
        /// found or created in OnLoaded and is null until then.
        /// </summary>
        private RepositoryItemCheckEdit checkEdit;

        #region Property - AllowCheckAll
        private bool mAllowCheckAll = true;
        [Description("Display the checkbox to check all nodes.")]
        [DefaultValue(typeof(bool), "true")]
        [Category("Behavior")]
        [Browsable(true)]
        public bool AllowCheckAll
        {
            get { return mAllowCheckAll; }
            // Invalidating here makes the header box appear or vanish at once instead of waiting
            // for another redraw.
            set { mAllowCheckAll = value; Invalidate(); }
        }
        #endregion

        #region Property - EmptyRecordsetText
        private string mEmptyRecordsetText = "No Records Available";
        [Description("Text Displayed When There are no Nodes")]
        [Category("Data")]
        [DefaultValue(typeof(string), null)]
        [Browsable(true)]
        public string EmptyRecordsetText
        {
            get { return mEmptyRecordsetText; }
            set { mEmptyRecordsetText = value; Invalidate(); }
        }
        #endregion /Property - EmptyRecordsetText

        #region Method - MyTreeList_CustomDrawEmptyArea
        private void MyTreeList_CustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            // Nodes holds root nodes only, so the message shows only when the tree has no roots at
            // all.
            if (Nodes.Count > 0) return;
            Font font = new Font("Tahoma", 10, FontStyle.Bold);
            // Measuring with the area width as the limit lets long text wrap instead of running
            // past the empty area.
            SizeF size = e.Graphics.MeasureString(mEmptyRecordsetText, font, e.Bounds.Width);
            // Centers the measured block: for a 400 by 200 area at the origin and text measuring
            // 150 by 16, the point is (125, 92).
            PointF pt = new PointF(e.Bounds.Left + ((e.Bounds.Width - size.Width) / 2), e.Bounds.Top + ((e.Bounds.Height - size.Height) / 2));
            RectangleF rectF = new RectangleF(pt, size);
            e.Graphics.DrawString(mEmptyRecordsetText, font, new SolidBrush(Color.FromArgb(116, 116, 116)), rectF, new StringFormat { Alignment = StringAlignment.Center });
            // Marks the area as painted so the default empty-area drawing does not cover the
            // message.
            e.Handled = true;
        }
        #endregion /Method - MyTreeList_CustomDrawEmptyArea

        #region Method - CreateViewInfo
        protected override DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo CreateViewInfo()
        {
            // Supplying the custom view info is what applies MyTreeListViewInfo's image and data
            // offsets to every row.
            return new MyTreeListViewInfo(this);
        }
        #endregion /Method - CreateViewInfo

        #region Method - OnLoaded
        protected override void OnLoaded()
        {
            base.OnLoaded();
            //Enable Multi Select otherwise MultiSelect.SelectAll() will not work
            this.OptionsSelection.MultiSelect = true;
            //Check to see if Repository Item already exists
            if (checkEdit == null)
            {
                //Assume dev has added the repositor
                checkEdit = RepositoryItems["RepositoryCheckEditCheckAllNodes"] as RepositoryItemCheckEdit;

                //If the Repository Missing, add it
                if (checkEdit == null)
                {
                    // Adding by editor name creates a new check edit item in this tree's
                    // repository; the name set next lets a later lookup find this item instead of
                    // adding another.
                    checkEdit = (RepositoryItemCheckEdit)RepositoryItems.Add("CheckEdit");
                    checkEdit.Name = "RepositoryCheckEditCheckAllNodes";
                }
            }
            this.CustomDrawEmptyArea += new CustomDrawEmptyAreaEventHandler(MyTreeList_CustomDrawEmptyArea);
        }
        #endregion /Method - OnLoaded

        #region Method - RaiseAfterCheckNode
        protected override void RaiseAfterCheckNode(TreeListNode node)
        {
            base.RaiseAfterCheckNode(node);
            // Repaints the column headers so the check-all box tracks the new checked state.
            InvalidateColumnPanel();
        }
        #endregion /Method - RaiseAfterCheckNode

        #region Method - RaiseCustomDrawColumnHeader
        protected override void RaiseCustomDrawColumnHeader(CustomDrawColumnHeaderEventArgs e)
        {
            base.RaiseCustomDrawColumnHeader(e);

            // Only the first visible column gets the box, and only while AllowCheckAll is on;
            // other headers keep the default drawing.
            if (e.Column != null && e.Column.VisibleIndex == 0 && mAllowCheckAll)
            {
                //We not sure where this Checkbox will be painted so we have to garantee no conflict with other  painting
                Rectangle r = new Rectangle(e.Bounds.Left, e.Bounds.Top, 12, 12);
                ColumnInfo columnInfo = e.ObjectArgs as ColumnInfo;

                // A caption that starts less than 18 pixels from the header's left edge moves 18
                // pixels right to clear the 12-pixel box, so a caption at 4 in a header starting
                // at 0 moves to 22.
                if (columnInfo.CaptionRect.Left < e.Bounds.Left + 18)
                {
                    //Push the header a little to the right
                    columnInfo.CaptionRect = new Rectangle(new Point(columnInfo.CaptionRect.Left + 18, columnInfo.CaptionRect.Top), columnInfo.CaptionRect.Size);

                }
                // The header is drawn with the shifted caption first and the box on top, then
                // Handled stops the default drawing from painting over both.
                e.Painter.DrawObject(columnInfo);
                DrawCheckBox(e.Graphics, checkEdit, r, IsAllSelected());
                
                
           
                e.Handled = true;
            }
        }
        #endregion

        #region Method - OnSelectionChanged
        protected override void OnSelectionChanged()
        {
            base.OnSelectionChanged();
            // With checkboxes hidden, IsAllSelected reads Selected, so selection changes must also
            // repaint the header box.
            InvalidateColumnPanel();
        }
        #endregion /Method - OnSelectionChanged

        #region Method - OnMouseUp
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Point downPoint = new Point(e.X, e.Y);
            TreeListHitInfo info = CalcHitInfo(downPoint);
            if (info.Column != null && info.Column.VisibleIndex == 0 && mAllowCheckAll)
            {
                ColumnInfo columnInfo = ViewInfo.ColumnsInfo[info.Column];
                Rectangle r = new Rectangle(columnInfo.Bounds.Left + 3, columnInfo.Bounds.Top + 3, 12, 12);
                // A release inside the 12 by 12 square, 3 pixels in from the header's top-left
                // corner, toggles all nodes, and base handling is skipped for that click.
                if (r.Contains(downPoint))
                {
                    EmbeddedCheckBoxChecked(this);
                }
                else
                {
                    base.OnMouseUp(e);
                }
            }
            else
            {
                base.OnMouseUp(e);
            }
        }
        #endregion

        #region Method - DrawCheckBox
        protected void DrawCheckBox(Graphics g, RepositoryItemCheckEdit edit, Rectangle r, bool Checked)
        {
            if (mAllowCheckAll)
            {
                CheckEditViewInfo info = edit.CreateViewInfo() as CheckEditViewInfo;
                CheckEditPainter painter = edit.CreatePainter() as CheckEditPainter;
                ControlGraphicsInfoArgs args;
                info.EditValue = Checked;
                info.Bounds = r;
                // The view info gets its value and bounds first, then CalcViewInfo lays out the
                // glyph inside r before the painter uses it.
                info.CalcViewInfo(g);
                args = new ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
                painter.Draw(args);
                // The GraphicsCache wraps g only for this one draw and is disposed right after
                // painting.
                args.Cache.Dispose();
            }
            
        }
        #endregion

        #region Method - CheckedNodes
        public List<TreeListNode> CheckedNodes
        {
            get
            {
                // Builds a new list on each read by walking nodes at every depth through AllNodes.
                return this.AllNodes().Where(NodeTemp => NodeTemp.Checked).ToList();
            }
        }
        #endregion /Method - CheckedNodes

        #region Method - IsAllSelected
        public bool IsAllSelected()
        {
            foreach (TreeListNode n in this.AllNodes())
            {
                // Whether the tree shows checkboxes decides the test: Checked when they are shown,
                // Selected when they are not. An empty tree yields true.
                if (n.TreeList.OptionsView.ShowCheckBoxes && !n.Checked) return false;
                if (!n.TreeList.OptionsView.ShowCheckBoxes && !n.Selected) return false;

            }
            return true;
        }
        #endregion /Method - IsAllSelected

        #region Method - EmbeddedCheckBoxChecked
        private void EmbeddedCheckBoxChecked(TreeList tree)
        {
            // Works as a whole-tree toggle: if every node already counts as set, all are cleared;
            // otherwise all are set, even when only one node was missing.
            if (IsAllSelected())
            {
                UnSelectAll();
            }
            else
            {
                SelectAll();
            }
        }
        #endregion /Method - EmbeddedCheckBoxChecked

        #region TREE LIST OPERATIONS

        #region SelectAll
        public void SelectAll()
        {
            // BeginUpdate and EndUpdate batch the per-node changes into one redraw.
            this.BeginUpdate();
            this.NodesIterator.DoOperation(new SelectAllNodesOperation());
            this.EndUpdate();
        }

        private class SelectAllNodesOperation : TreeListOperation
        {
            public override void Execute(TreeListNode node)
            {
                // Applies the same checkbox-or-selection rule as IsAllSelected. Selecting many
                // nodes at once depends on the MultiSelect flag turned on in OnLoaded.
                if (node.TreeList.OptionsView.ShowCheckBoxes)
                {
                    node.Checked = true;
                }
                else
                {
                    node.Selected = true;
                }
            }
        }
        #endregion /SelectAll

        #region UnSelectAll
        public void UnSelectAll()
        {
            this.BeginUpdate();
            this.NodesIterator.DoOperation(new UnSelectAllNodesOperation());
            this.EndUpdate();
        }

        private class UnSelectAllNodesOperation : TreeListOperation
        {
            public override void Execute(TreeListNode node)
            {
                if (node.TreeList.OptionsView.ShowCheckBoxes)
                {
                    node.Checked = false;
                }
                else
                {
                    node.Selected = false;
                }
            }
        }
        #endregion /UnSelectAll

        #endregion /TREE LIST OPERATIONS


    }
}
