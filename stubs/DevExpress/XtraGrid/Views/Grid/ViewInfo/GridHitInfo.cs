// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo: what a point of a grid is over.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridColumn Column { get; internal set; }

        public bool InColumnPanel { get; internal set; }

        public bool InRow { get; internal set; }

        public bool InRowCell { get; internal set; }

        public int RowHandle { get; internal set; }
    }
}
