/*
 * Lays out rows for MyTreeList. It shifts the state image and the data cells left to close the
 * gaps that missing images leave, and it removes the select image from root rows. The auto-filter
 * row is excluded from the left shifts.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

namespace CustomControls
{
    public class MyTreeListViewInfo : TreeListViewInfo
    {
        public MyTreeListViewInfo(TreeList treeList) : base(treeList) { }


        protected override Point GetDataBoundsLocation(TreeListNode node, int top)
        {
            Point pt = base.GetDataBoundsLocation(node, top);
            // Each image index of -1 pulls the data start left by one image width read from RC, so
            // a row with neither index set moves by both widths.
            if (node.StateImageIndex == -1 && node.TreeList.Nodes.AutoFilterNode != node) pt.X -= RC.SelectImageSize.Width;
            if (node.SelectImageIndex == -1 && node.TreeList.Nodes.AutoFilterNode != node) pt.X -= RC.StateImageSize.Width;
            return pt;

        }

        protected override void CalcStateImage(RowInfo ri)
        {
            base.CalcStateImage(ri);
            if (Size.Empty != RC.SelectImageSize && ri.Node.TreeList.Nodes.AutoFilterNode != ri.Node)
                ri.StateImageLocation.X -= RC.SelectImageSize.Width;
        }

        protected override void CalcSelectImage(RowInfo ri)
        {
            base.CalcSelectImage(ri);
            if (ri.Node.Level == 0)
            {
                // TOTALLY KILL SELECTION IMAGE ON PARENTS
                ri.SelectImageLocation = Point.Empty;
            }
        }

    }
}
