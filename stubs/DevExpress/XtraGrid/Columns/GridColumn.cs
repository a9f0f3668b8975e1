// Stand-in for DevExpress.XtraGrid.Columns: GridColumn (the FieldName shown, or an unbound column filled by
// CustomUnboundColumnData), its options, the column and sort-info collections, and FixedStyle.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowGroup = DefaultBoolean.Default;
            AllowSort = DefaultBoolean.Default;
        }

        public bool AllowEdit { get; set; }

        public bool AllowFocus { get; set; }

        public bool ReadOnly { get; set; }

        public DefaultBoolean AllowGroup { get; set; }

        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowFilter = true;
        }

        public bool AllowFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private bool mVisible;
        private int mVisibleIndex = -1;
        private ColumnSortOrder mSortOrder = ColumnSortOrder.None;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            AppearanceHeader = new AppearanceObject();
            FieldName = string.Empty;
            Width = 75;
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (value && mVisibleIndex < 0)
                {
                    mVisibleIndex = View != null ? View.Columns.Count(ColumnTemp => ColumnTemp.Visible) : 0;
                }
                else if (!value)
                {
                    mVisibleIndex = -1;
                }
                mVisible = value;
                Changed();
            }
        }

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

        public int Width { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>
        /// Only Left has an effect in this stub: the view freezes such a column at the left edge.
        /// Right leaves the column scrolling with the rest, unlike DevExpress, which pins it to the
        /// right edge.
        /// </summary>
        public FixedStyle Fixed { get; set; }

        public ColumnSortMode SortMode { get; set; }

        public ColumnSortOrder SortOrder
        {
            get { return mSortOrder; }
            set
            {
                mSortOrder = value;
                if (View != null)
                {
                    View.OnSortChanged(this);
                }
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Bound shows the row's FieldName; any other type asks CustomUnboundColumnData for the value.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>
        /// The grid view in this stub never reads AppearanceHeader, so header fonts and colours set
        /// here do not show, as they would in DevExpress.
        /// </summary>
        public AppearanceObject AppearanceHeader { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        /// <summary>
        /// Nothing in this stub filters rows, so AllowFilter changes nothing, unlike DevExpress,
        /// where it controls the column's filter button.
        /// </summary>
        public OptionsColumnFilter OptionsFilter { get; private set; }

        public GridView View { get; internal set; }

        private void Changed()
        {
            if (View != null)
            {
                View.OnColumnsChanged();
            }
        }
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        private readonly GridView mView;

        internal GridColumnCollection(GridView View)
        {
            mView = View;
        }

        public GridColumn Add()
        {
            GridColumn Column = new GridColumn();
            Add(Column);
            return Column;
        }

        public GridColumn this[string FieldName]
        {
            get { return this.FirstOrDefault(ColumnTemp => ColumnTemp.FieldName == FieldName); }
        }

        protected override void OnItemAdded(GridColumn Item)
        {
            Item.View = mView;
        }

        protected override void OnItemRemoved(GridColumn Item)
        {
            Item.View = null;
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn Column, ColumnSortOrder SortOrder)
        {
            this.Column = Column;
            this.SortOrder = SortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>
    /// The view's sorting: columns in the order they sort by (the first GroupCount of them group the rows).
    /// </summary>
    public class GridColumnSortInfoCollection : DXCollection<GridColumnSortInfo>
    {
    }

    public class GridColumnReadOnlyCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> mColumns;

        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> Columns)
        {
            mColumns = Columns.ToList();
        }

        public int Count
        {
            get { return mColumns.Count; }
        }

        public GridColumn this[int Index]
        {
            get { return mColumns[Index]; }
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return mColumns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
