// Stand-in for the DevExpress.XtraTreeList enumerations (FilterMode, ShowFilterPanelMode, SummaryItemType,
// HitInfoType, Data.UnboundColumnType, Columns.AutoFilterCondition).
namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        Standard,
        Smart,
        Extended
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public enum SummaryItemType
    {
        None,
        Count,
        Custom
    }

    /// <summary>
    /// What a point of a tree list is over.
    /// </summary>
    public enum HitInfoType
    {
        None,
        Empty,
        Column,
        AutoFilterRow,
        Row,
        Cell,
        Button,
        NodeCheckBox,
        StateImage,
        SummaryFooter
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum AutoFilterCondition
    {
        Default,
        Like,
        Equals,
        Contains
    }
}
