// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn, its options and TreeListColumnCollection: a column
// shows the FieldName value of each node's record (through its ColumnEdit when it has one); Visible and
// VisibleIndex place it, SortOrder sorts the tree by it, and a custom summary footer shows in the footer.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowMove = true;
            AllowMoveToCustomizationForm = true;
            AllowSize = true;
            AllowSort = true;
        }

        public bool AllowEdit { get; set; }

        public bool AllowFocus { get; set; }

        public bool AllowMove { get; set; }

        public bool AllowMoveToCustomizationForm { get; set; }

        public bool AllowSize { get; set; }

        public bool AllowSort { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsColumnFilter
    {
        public TreeListOptionsColumnFilter()
        {
            AllowFilter = true;
            AllowAutoFilter = true;
        }

        public bool AllowAutoFilter { get; set; }

        public bool AllowFilter { get; set; }

        /// <summary>
        /// How the auto-filter row's text matches: Contains anywhere, otherwise at the start.
        /// </summary>
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class TreeListColumn : Component
    {
        private bool mVisible;
        private int mVisibleIndex = -1;
        private int mWidth = 75;
        private SortOrder mSortOrder = SortOrder.None;
        private string mCaption;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            OptionsFilter = new TreeListOptionsColumnFilter();
            AppearanceHeader = new AppearanceObject();
            FieldName = string.Empty;
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        /// <summary>
        /// The header text; the field name when no caption is set.
        /// </summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(mCaption) ? FieldName : mCaption; }
            set
            {
                mCaption = value;
                Changed();
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (value && mVisibleIndex < 0)
                {
                    mVisibleIndex = TreeList != null ? TreeList.GetVisibleColumns().Count : 0;
                }
                else if (!value)
                {
                    mVisibleIndex = -1;
                }
                mVisible = value;
                Changed();
            }
        }

        /// <summary>
        /// The column's place among the shown columns; -1 hides it.
        /// </summary>
        public int VisibleIndex
        {
            get { return mVisible ? mVisibleIndex : -1; }
            set
            {
                mVisibleIndex = value;
                mVisible = value >= 0;
                Changed();
            }
        }

        public int Width
        {
            get { return mWidth; }
            set
            {
                mWidth = value;
                Changed();
            }
        }

        public int MinWidth { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public SortOrder SortOrder
        {
            get { return mSortOrder; }
            set
            {
                mSortOrder = value;
                if (TreeList != null)
                {
                    TreeList.OnSortChanged();
                }
            }
        }

        public SummaryItemType SummaryFooter { get; set; }

        /// <summary>
        /// The footer text's format, with {0} for the summary value.
        /// </summary>
        public string SummaryFooterStrFormat { get; set; }

        public ColumnFilterMode FilterMode { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; private set; }

        public TreeListOptionsColumnFilter OptionsFilter { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public TreeList TreeList { get; internal set; }

        /// <summary>
        /// The column's index in the tree list's Columns, which is also its place in an unbound node's values.
        /// </summary>
        public int AbsoluteIndex
        {
            get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); }
        }

        private void Changed()
        {
            if (TreeList != null)
            {
                TreeList.OnColumnsChanged();
            }
        }
    }

    public class TreeListColumnCollection : DXCollection<TreeListColumn>
    {
        private readonly TreeList mTreeList;

        internal TreeListColumnCollection(TreeList TreeList)
        {
            mTreeList = TreeList;
        }

        /// <summary>
        /// Adds a new column and returns it.
        /// </summary>
        public TreeListColumn Add()
        {
            TreeListColumn Column = new TreeListColumn();
            Add(Column);
            return Column;
        }

        public TreeListColumn this[string FieldName]
        {
            get
            {
                foreach (TreeListColumn ColumnTemp in this)
                {
                    if (ColumnTemp.FieldName == FieldName)
                    {
                        return ColumnTemp;
                    }
                }
                return null;
            }
        }

        protected override void OnItemAdded(TreeListColumn Item)
        {
            Item.TreeList = mTreeList;
        }

        protected override void OnItemRemoved(TreeListColumn Item)
        {
            Item.TreeList = null;
        }
    }
}
