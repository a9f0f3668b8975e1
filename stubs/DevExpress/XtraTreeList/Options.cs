// Stand-in for the DevExpress.XtraTreeList option and appearance classes: behaviour (expanding, indeterminate
// checks, filtering), view (check boxes, columns, lines, auto-filter row, summary footer), selection, menus,
// filter mode, and the row appearances.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The properties of each option class here only store the value and tell the tree list
    /// nothing. DevExpress option classes raise a change notification when a value changes, and the
    /// control updates itself in answer.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            AllowExpandOnDblClick = true;
            ResizeNodes = true;
        }

        public bool AllowExpandOnDblClick { get; set; }

        public bool AllowIndeterminateCheckState { get; set; }

        public bool DragNodes { get; set; }

        /// <summary>
        /// FilterNode is raised and the auto-filter row filters only when this is on.
        /// </summary>
        public bool EnableFiltering { get; set; }

        public bool ResizeNodes { get; set; }
    }

    public class TreeListOptionsView
    {
        public TreeListOptionsView()
        {
            ShowColumns = true;
            ShowFocusedFrame = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowIndicator = true;
        }

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowCheckBoxes { get; set; }

        public bool ShowColumns { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowFocusedFrame { get; set; }

        public bool ShowHorzLines { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowSummaryFooter { get; set; }

        public bool ShowVertLines { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public TreeListOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
        }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public TreeListOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
        }

        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public TreeListAppearanceCollection()
        {
            Empty = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            Row = new AppearanceObject();
            SelectedRow = new AppearanceObject();
        }

        public AppearanceObject Empty { get; private set; }

        public AppearanceObject FocusedCell { get; private set; }

        public AppearanceObject FocusedRow { get; private set; }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject SelectedRow { get; private set; }
    }
}
