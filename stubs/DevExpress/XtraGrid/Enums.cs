// Stand-in for the DevExpress.XtraGrid enumerations shared with tree list columns (ColumnFilterMode,
// ColumnSortMode).
namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode
    {
        Value,
        DisplayText
    }

    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText
    }
}
