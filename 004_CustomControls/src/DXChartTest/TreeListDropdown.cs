/*
 * A user control that shows a two-level checkable tree inside the popup of a PopupContainerEdit.
 * It writes the checked child texts into the edit as comma-separated text. DataBind turns each row
 * of DataSource's first table into a child under a root node matched by the parent display field,
 * so DataSource and the four field-name properties must be set first. MouseDown flips Checked
 * itself and keeps parents and children in step. The first column header carries a painted
 * check-all box whose state comes from IsAllSelected and which MouseUp toggles.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace DXChartTest
{
    public partial class TreeListDropdown : UserControl
    {
        internal RepositoryItemCheckEdit checkEdit;

        public TreeListDropdown()
        {
            InitializeComponent();
            treeList1.OptionsSelection.MultiSelect = true;
            // This check edit item serves only as the template for painting the header check-all
            // box.
            checkEdit = (RepositoryItemCheckEdit)treeList1.RepositoryItems.Add("CheckEdit");
        }

        public string ParentDisplayField { get; set; }
        public string ParentValueField { get; set; }
        public string ChildDisplayField { get; set; }
        public string ChildValueField { get; set; }
        public DataSet DataSource { get; set; }

        #region Check All Nodes
        public void CheckAll()
        {
            treeList1.CheckAll();
        }
        #endregion /Check All Nodes

        #region Set Edit Display Text
        public void SetEditValueText()
        {
            lookUpEdit1.EditValue = UpdateEditValue(false);
        }
        #endregion

        #region Get Selected Values from Edit
        public string GetSelectedValues()
        {
            // Walks the same nodes as the display text but reads the second column, the value
            // field, of each checked child.
            return UpdateEditValue(true);
        }
        #endregion

        public void DataBind()
        {
            // Requires DataSource to hold at least one table. Each row adds one child, so a second
            // call adds the children again while reusing the existing parents.
            for (int i = 0; i < DataSource.Tables[0].Rows.Count; i++)
            {
                CreateNode(DataSource.Tables[0].Rows[i]);
            }
        }

        private void lookUpEdit1_Popup(object sender, EventArgs e)
        {
            treeList1.ExpandAll();
        }
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            TreeListHitInfo info = tree.CalcHitInfo(e.Location);
            TreeListNode node = info.Node;
            // Clicks on the expand button are left alone; any other click that hits a row toggles
            // that row's check.
            if (info.HitInfoType != HitInfoType.Button && node != null)
            {
                node.Checked = !node.Checked;

                // A parent passes its new state to its direct children, which covers the whole
                // subtree for the two levels CreateNode builds.
                if (node.HasChildren == true)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        node.Nodes[i].Checked = node.Checked;
                    }
                }
                else
                {
                    // A child node is expected to have a parent, as every child CreateNode builds
                    // does. The parent ends up checked only when all its children are, so
                    // unchecking one of three children unchecks the parent.
                    bool bCheckCountryNode = true;
                    for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                    {
                        if (node.ParentNode.Nodes[i].Checked == false)
                        {
                            bCheckCountryNode = false;
                            break;
                        }
                    }
                    node.ParentNode.Checked = bCheckCountryNode;
                }
            }
            // Repaints the first column header so the check-all box shows the new state.
            tree.InvalidateColumnHeader(colName);
        }

        private void lookUpEdit1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
           lookUpEdit1.EditValue = UpdateEditValue(false);
        }

        private void treeList1_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            //Do not allow to check node
            e.CanCheck = false;
        }
        #region Update Edit Values
        /// <summary>
        /// Only children of root nodes are read, and a checked parent adds nothing itself. With
        /// children A and C checked the result is "A, C"; column 0 gives display text and column 1
        /// the value.
        /// </summary>
        private string UpdateEditValue(bool bReturnValues)
        {
            StringBuilder displayText = new StringBuilder();
            for (int i = 0; i < treeList1.Nodes.Count; i++)
            {
                if (treeList1.Nodes[i].HasChildren)
                {
                    for (int j = 0; j < treeList1.Nodes[i].Nodes.Count; j++)
                    {
                        if (treeList1.Nodes[i].Nodes[j].Checked)
                        {
                            if (displayText.Length > 0)
                            {
                                displayText.Append(", ");
                            }

                            if (bReturnValues == false)
                                displayText.Append(treeList1.Nodes[i].Nodes[j].GetDisplayText(0));
                            else
                                displayText.Append(treeList1.Nodes[i].Nodes[j].GetDisplayText(1));
                        }
                    }
                }
            }
            return displayText.ToString();
        }
        #endregion


        private void CreateNode(DataRow dRow)
        {
            TreeListNode country = null;
            for (int i = 0; i < treeList1.Nodes.Count; i++)
            {
                // Parents are matched by their column-0 text against the row's parent display
                // field in a linear scan, so rows with the same parent text share one node.
                if (treeList1.Nodes[i].GetDisplayText(0) == dRow[ParentDisplayField].ToString())
                {
                    country = treeList1.Nodes[i];
                    break;
                }
            }
            treeList1.BeginUnboundLoad();
            if (country == null)
            {
                // A new parent stores the row's parent display and value texts in columns 0 and 1,
                // taken from the first row that creates it.
                TreeListNode node = treeList1.AppendNode(new object[] { dRow[ParentDisplayField].ToString(), dRow[ParentValueField].ToString()}, null);
                country = node;
            }
            if (country != null)
            {
                treeList1.AppendNode(new object[] { dRow[ChildDisplayField].ToString(), dRow[ChildValueField].ToString() }, country);
            }
            
            
            treeList1.EndUnboundLoad();
        }

        #region Check All Functionality w/ Node Selection
        private void treeList1_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column != null && e.Column.VisibleIndex == 0)
            {
                //We not sure where this Checkbox will be painted so we have to garantee no conflict with other  painting
                Rectangle r = new Rectangle(e.Bounds.Left + 3, e.Bounds.Top + 3, 12, 12);

                ColumnInfo columnInfo = e.ObjectArgs as ColumnInfo;
                // The caption moves 15 pixels right when its left edge, an absolute x, is under
                // 15. This clears a box spanning 3 to 15 when the header starts at 0, so a caption
                // at 4 moves to 19.
                if (columnInfo.CaptionRect.Left < 15)
                {
                    //Push the header a little to the right
                    columnInfo.CaptionRect = new Rectangle(new Point(columnInfo.CaptionRect.Left + 15, columnInfo.CaptionRect.Top), columnInfo.CaptionRect.Size);
                }
                // Draws the header with the moved caption, then the box over it; Handled stops the
                // default drawing from repainting the header.
                e.Painter.DrawObject(columnInfo);
                DrawCheckBox(e.Graphics, checkEdit, r, IsAllSelected((sender as TreeList).Nodes));
                e.Handled = true;
            }
        }


        /// <summary>
        /// Recursive over every depth: true only if each node and all its descendants are checked,
        /// and true for an empty collection.
        /// </summary>
        private bool IsAllSelected(TreeListNodes nodes)
        {
            foreach (TreeListNode item in nodes)
            {
                if (!item.Checked) return false;
                if (!IsAllSelected(item.Nodes)) return false;
            }
            return true;
        }
        protected void DrawCheckBox(Graphics g, RepositoryItemCheckEdit edit, Rectangle r, bool Checked)
        {
            // Builds a fresh check edit view info holding Checked and laid out in r, paints it
            // with a temporary GraphicsCache, then disposes the cache.
            CheckEditViewInfo info = edit.CreateViewInfo() as CheckEditViewInfo;
            CheckEditPainter painter = edit.CreatePainter() as CheckEditPainter;
            ControlGraphicsInfoArgs args;
            info.EditValue = Checked;
            info.Bounds = r;
            info.CalcViewInfo(g);
            args = new ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
            painter.Draw(args);
            args.Cache.Dispose();
        }

        private void treeList1_MouseUp(object sender, MouseEventArgs e)
        {
            TreeList tl = sender as TreeList;
            Point downPoint = new Point(e.X, e.Y);
            TreeListHitInfo info = tl.CalcHitInfo(downPoint);
            if (info.Column != null)
            {
                ColumnInfo columnInfo = tl.ViewInfo.ColumnsInfo[info.Column];
                Rectangle r = new Rectangle(columnInfo.Bounds.Left + 3, columnInfo.Bounds.Top + 3, 12, 12);
                // The click must land in the same 12 by 12 square the header drawing uses, 3
                // pixels in from the column header's top-left corner.
                if (r.Contains(downPoint))
                {
                    EmbeddedCheckBoxChecked(tl);
                }
            }
        }

        private void EmbeddedCheckBoxChecked(TreeList tree)
        {
            if(IsAllSelected(tree.Nodes))
            {
                //The are all selected w/ True state - remove it
                tree.UncheckAll();
            }
            else
            {
                tree.CheckAll();
            }
        }


        private void SelectAll(TreeList tree)
        {
            tree.BeginUpdate();
            // Sets Selected on every node the iterator visits, inside BeginUpdate and EndUpdate so
            // the tree redraws once.
            tree.NodesIterator.DoOperation(new SelectNodeOperation());
            tree.EndUpdate();
        }

        private class SelectNodeOperation : TreeListOperation
        {
            public override void Execute(TreeListNode node)
            {
                node.Selected = true;
            }
        }
        #endregion
    }
}
