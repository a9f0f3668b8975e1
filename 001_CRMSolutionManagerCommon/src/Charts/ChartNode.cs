/*
 * Declares three node classes with empty constructors. Only SeriesNode has behavior: it implements
 * DevExpress's virtual TreeList data interface, answers each child-node request with an empty list
 * so it has no children, and ignores cell value reads and writes.
 */
namespace CRM_Solution_Manager_Common.Charts
{
    class ChartNode
    {
        public ChartNode()
        {
        }
    }

    class RootNode
    {
        public RootNode()
        {
        }
    }

    class SeriesNode : DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
    {
        public SeriesNode()
        {
        }
        

        #region IVirtualTreeListData Members

        public void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
        }

        public void VirtualTreeGetChildNodes(DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo info)
        {
            info.Children = new System.Collections.ArrayList();
        }

        public void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
        }

        #endregion
    }
}
