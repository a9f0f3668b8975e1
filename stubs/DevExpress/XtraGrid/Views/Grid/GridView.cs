// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView: the rows of its grid control's data source, sorted by its
// sorted columns (the first GroupCount of them keep groups together), shown in the grid's DataGridView. Cells show
// the columns' FieldName values (or CustomUnboundColumnData's), through a ColumnEdit's display text; editable
// cells write back. Row handles are row indexes in display order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        private readonly List<object> mRows = new List<object>();
        private readonly List<int> mSourceIndexes = new List<int>();
        private readonly List<GridColumn> mSortSequence = new List<GridColumn>();
        private DataGridView mGrid;
        private bool mUpdatingGrid;
        private bool mInitializing;
        private int mSortUpdate;
        private int mFocusedRowHandle = GridControl.InvalidRowHandle;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Columns.CollectionChanged += (Sender, e) => OnColumnsChanged();
            SortInfo = new GridColumnSortInfoCollection();
            SortInfo.CollectionChanged += (Sender, e) => ApplySortInfo();
            OptionsView = new GridOptionsView(ApplyOptions);
            OptionsSelection = new GridOptionsSelection();
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event EventHandler EndSorting;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event EventHandler DoubleClick;

        public event MouseEventHandler MouseMove;

        public event MouseEventHandler MouseUp;

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        /// <summary>
        /// How many of the first sorted columns group the rows.
        /// </summary>
        public int GroupCount { get; set; }

        public int BestFitMaxRowCount { get; set; }

        public int RowCount
        {
            get { return mRows.Count; }
        }

        /// <summary>
        /// Every row is a data row here: groups are runs of rows, not rows of their own.
        /// </summary>
        public int DataRowCount
        {
            get { return mRows.Count; }
        }

        /// <summary>
        /// The sorted columns, in the order they sort by.
        /// </summary>
        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(mSortSequence); }
        }

        public int FocusedRowHandle
        {
            get { return mFocusedRowHandle; }
            set { SetFocusedRow(value, true); }
        }

        public object GetRow(int RowHandle)
        {
            return RowHandle >= 0 && RowHandle < mRows.Count ? mRows[RowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(mFocusedRowHandle);
        }

        public int[] GetSelectedRows()
        {
            if (mGrid == null)
            {
                return new int[0];
            }
            return mGrid.SelectedRows.Cast<DataGridViewRow>().Select(RowTemp => RowTemp.Index).OrderBy(IndexTemp => IndexTemp).ToArray();
        }

        /// <summary>
        /// With no group rows, a visible index is the handle itself. In DevExpress, group rows also
        /// take visible indexes, so the two differ once rows are grouped.
        /// </summary>
        public int GetVisibleIndex(int RowHandle)
        {
            return RowHandle >= 0 && RowHandle < mRows.Count ? RowHandle : -1;
        }

        #region Data

        public override void RefreshData()
        {
            object Previous = GetFocusedRow();
            mRows.Clear();
            mSourceIndexes.Clear();
            object Source = GridControl != null ? GridControl.DataSource : null;
            IListSource ListSource = Source as IListSource;
            if (ListSource != null)
            {
                Source = ListSource.GetList();
            }
            IEnumerable Enumerable = Source as IEnumerable;
            if (Enumerable != null && !(Source is string))
            {
                int Index = 0;
                foreach (object RowTemp in Enumerable)
                {
                    mRows.Add(RowTemp);
                    mSourceIndexes.Add(Index++);
                }
            }
            SortRows();
            SyncGrid();
            int Focus = Previous != null ? mRows.IndexOf(Previous) : -1;
            SetFocusedRow(Focus >= 0 ? Focus : (mRows.Count > 0 ? 0 : GridControl.InvalidRowHandle), true);
        }

        /// <summary>
        /// A row's value in a column: its field, or CustomUnboundColumnData's answer for an unbound column.
        /// </summary>
        private object GetRowCellValue(int RowHandle, GridColumn Column)
        {
            object Row = GetRow(RowHandle);
            if (Row == null || Column == null)
            {
                return null;
            }
            if (Column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs Args = new CustomColumnDataEventArgs(Column, mSourceIndexes[RowHandle], Row, null, true);
                if (CustomUnboundColumnData != null)
                {
                    CustomUnboundColumnData(this, Args);
                }
                return Args.Value;
            }
            PropertyDescriptor Property = FindProperty(Row, Column.FieldName);
            return Property == null ? null : Property.GetValue(Row);
        }

        private void SetRowCellValue(int RowHandle, GridColumn Column, object Value)
        {
            object Row = GetRow(RowHandle);
            if (Row == null)
            {
                return;
            }
            if (Column.UnboundType != UnboundColumnType.Bound)
            {
                if (CustomUnboundColumnData != null)
                {
                    CustomUnboundColumnData(this, new CustomColumnDataEventArgs(Column, mSourceIndexes[RowHandle], Row, Value, false));
                }
                return;
            }
            PropertyDescriptor Property = FindProperty(Row, Column.FieldName);
            if (Property == null || Property.IsReadOnly)
            {
                return;
            }
            Type Target = Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;
            if (Value is string && Column.ColumnEdit != null)
            {
                Value = Column.ColumnEdit.ParseDisplayText((string)Value);
            }
            if (Value != null && !Target.IsInstanceOfType(Value))
            {
                Value = Convert.ChangeType(Value, Target);
            }
            if (object.Equals(Property.GetValue(Row), Value))
            {
                return;
            }
            Property.SetValue(Row, Value);
            if (Column.ColumnEdit != null)
            {
                Column.ColumnEdit.RaiseEditValueChanged(this);
            }
        }

        private static PropertyDescriptor FindProperty(object Row, string FieldName)
        {
            return Row == null || string.IsNullOrEmpty(FieldName) ? null : TypeDescriptor.GetProperties(Row).Find(FieldName, true);
        }

        internal void OnSortChanged(GridColumn Column)
        {
            mSortSequence.Remove(Column);
            if (Column.SortOrder != ColumnSortOrder.None)
            {
                mSortSequence.Add(Column);
            }
            if (mSortUpdate > 0 || mInitializing)
            {
                return;
            }
            SortRows();
            SyncGrid();
            if (EndSorting != null)
            {
                EndSorting(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only columns still in SortInfo are set. A column dropped from SortInfo keeps its sort
        /// order in this stub, whereas DevExpress unsorts it.
        /// </summary>
        private void ApplySortInfo()
        {
            mSortUpdate++;
            foreach (GridColumnSortInfo InfoTemp in SortInfo)
            {
                InfoTemp.Column.SortOrder = InfoTemp.SortOrder;
            }
            mSortUpdate--;
            SortRows();
            SyncGrid();
        }

        /// <summary>
        /// Every sorted column compares by its display text (the ColumnEdit's text, else
        /// Convert.ToString), ignoring case, whatever its SortMode says. DevExpress by default
        /// compares the values themselves, so numbers and dates can order differently here, for
        /// example "10" before "9". Grouping columns sort the same way and make no group rows.
        /// </summary>
        private void SortRows()
        {
            if (mSortSequence.Count == 0 || mRows.Count < 2)
            {
                return;
            }
            List<int> Order = Enumerable.Range(0, mRows.Count).ToList();
            Dictionary<int, string>[] Texts = mSortSequence.Select(ColumnTemp => new Dictionary<int, string>()).ToArray();
            Comparer<int> RowComparer = Comparer<int>.Create((Row1, Row2) =>
            {
                for (int i = 0; i < mSortSequence.Count; i++)
                {
                    int Result = string.Compare(SortText(Row1, i, Texts), SortText(Row2, i, Texts), StringComparison.CurrentCultureIgnoreCase);
                    if (Result != 0)
                    {
                        return mSortSequence[i].SortOrder == ColumnSortOrder.Descending ? -Result : Result;
                    }
                }
                return 0;
            });
            List<int> Sorted = Order.OrderBy(IndexTemp => IndexTemp, RowComparer).ToList();
            List<object> Rows = Sorted.Select(IndexTemp => mRows[IndexTemp]).ToList();
            List<int> SourceIndexes = Sorted.Select(IndexTemp => mSourceIndexes[IndexTemp]).ToList();
            mRows.Clear();
            mRows.AddRange(Rows);
            mSourceIndexes.Clear();
            mSourceIndexes.AddRange(SourceIndexes);
        }

        private string SortText(int RowHandle, int SortIndex, Dictionary<int, string>[] Cache)
        {
            string Text;
            if (!Cache[SortIndex].TryGetValue(RowHandle, out Text))
            {
                GridColumn Column = mSortSequence[SortIndex];
                object Value = GetRowCellValue(RowHandle, Column);
                Text = Column.ColumnEdit != null ? Column.ColumnEdit.GetDisplayText(Value) : Convert.ToString(Value);
                Cache[SortIndex][RowHandle] = Text;
            }
            return Text;
        }

        #endregion

        #region Grid

        protected override void OnGridControlChanged()
        {
            if (mGrid != null)
            {
                DetachGrid();
            }
            mGrid = GridControl != null ? GridControl.Grid : null;
            if (mGrid == null)
            {
                return;
            }
            mGrid.CellValueNeeded += Grid_CellValueNeeded;
            mGrid.CellValuePushed += Grid_CellValuePushed;
            mGrid.CurrentCellChanged += Grid_CurrentCellChanged;
            mGrid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            mGrid.CellContentClick += Grid_CellContentClick;
            mGrid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            mGrid.CellPainting += Grid_CellPainting;
            mGrid.MouseMove += Grid_MouseMove;
            mGrid.MouseUp += Grid_MouseUp;
            mGrid.DoubleClick += Grid_DoubleClick;
            ApplyOptions();
            SyncGrid();
        }

        private void DetachGrid()
        {
            mGrid.CellValueNeeded -= Grid_CellValueNeeded;
            mGrid.CellValuePushed -= Grid_CellValuePushed;
            mGrid.CurrentCellChanged -= Grid_CurrentCellChanged;
            mGrid.CurrentCellDirtyStateChanged -= Grid_CurrentCellDirtyStateChanged;
            mGrid.CellContentClick -= Grid_CellContentClick;
            mGrid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
            mGrid.CellPainting -= Grid_CellPainting;
            mGrid.MouseMove -= Grid_MouseMove;
            mGrid.MouseUp -= Grid_MouseUp;
            mGrid.DoubleClick -= Grid_DoubleClick;
        }

        internal void OnColumnsChanged()
        {
            if (!mInitializing)
            {
                SyncGrid();
            }
        }

        private List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(ColumnTemp => ColumnTemp.Visible).OrderBy(ColumnTemp => ColumnTemp.VisibleIndex).ToList(); }
        }

        /// <summary>
        /// Gives the DataGridView the view's shown columns and row count.
        /// </summary>
        private void SyncGrid()
        {
            if (mGrid == null || mInitializing)
            {
                return;
            }
            mUpdatingGrid = true;
            try
            {
                List<GridColumn> Visible = VisibleColumns;
                bool SameColumns = mGrid.Columns.Count == Visible.Count && Visible.Select((ColumnTemp, i) => mGrid.Columns[i].Tag == ColumnTemp && IsCheckColumn(ColumnTemp) == mGrid.Columns[i] is DataGridViewCheckBoxColumn).All(SameTemp => SameTemp);
                if (!SameColumns)
                {
                    mGrid.RowCount = 0;
                    mGrid.Columns.Clear();
                    foreach (GridColumn ColumnTemp in Visible)
                    {
                        DataGridViewColumn Column = IsCheckColumn(ColumnTemp) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        Column.Tag = ColumnTemp;
                        Column.SortMode = DataGridViewColumnSortMode.Programmatic;
                        mGrid.Columns.Add(Column);
                    }
                }
                foreach (DataGridViewColumn ColumnTemp in mGrid.Columns)
                {
                    GridColumn Source = (GridColumn)ColumnTemp.Tag;
                    // Only a null Caption falls back, and to the raw FieldName, so an empty
                    // Caption gives a blank header. DevExpress treats an empty Caption as unset
                    // and splits the field name into words.
                    ColumnTemp.HeaderText = Source.Caption ?? Source.FieldName;
                    ColumnTemp.ReadOnly = !Source.OptionsColumn.AllowEdit || Source.OptionsColumn.ReadOnly;
                    ColumnTemp.FillWeight = Math.Max(1, Source.Width);
                    if (!OptionsView.ColumnAutoWidth)
                    {
                        ColumnTemp.Width = Math.Max(5, Source.Width);
                    }
                    ColumnTemp.Frozen = Source.Fixed == FixedStyle.Left;
                    ColumnTemp.HeaderCell.SortGlyphDirection = Source.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : Source.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                if (mGrid.Columns.Count > 0)
                {
                    mGrid.RowCount = mRows.Count;
                }
                mGrid.Invalidate();
            }
            finally
            {
                mUpdatingGrid = false;
            }
        }

        private bool IsCheckColumn(GridColumn Column)
        {
            if (Column.ColumnEdit is RepositoryItemCheckEdit)
            {
                return true;
            }
            object Row = mRows.FirstOrDefault();
            PropertyDescriptor Property = Column.UnboundType == UnboundColumnType.Bound ? FindProperty(Row, Column.FieldName) : null;
            return Property != null && (Property.PropertyType == typeof(bool) || Property.PropertyType == typeof(bool?));
        }

        private void ApplyOptions()
        {
            if (mGrid == null)
            {
                return;
            }
            mGrid.RowHeadersVisible = OptionsView.ShowIndicator;
            mGrid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            mGrid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            bool Horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool Vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            mGrid.CellBorderStyle = Horizontal && Vertical ? DataGridViewCellBorderStyle.Single : Horizontal ? DataGridViewCellBorderStyle.SingleHorizontal : Vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            mGrid.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow ? SystemColors.ControlLight : Color.Empty;
        }

        private void Grid_CellValueNeeded(object Sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn Column = mGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            object Value = GetRowCellValue(e.RowIndex, Column);
            if (mGrid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                e.Value = Value is bool && (bool)Value;
            }
            else
            {
                e.Value = Column.ColumnEdit != null ? Column.ColumnEdit.GetDisplayText(Value) : Value;
            }
        }

        private void Grid_CellValuePushed(object Sender, DataGridViewCellValueEventArgs e)
        {
            SetRowCellValue(e.RowIndex, (GridColumn)mGrid.Columns[e.ColumnIndex].Tag, e.Value);
        }

        private void Grid_CurrentCellDirtyStateChanged(object Sender, EventArgs e)
        {
            if (mGrid.IsCurrentCellDirty && mGrid.CurrentCell is DataGridViewCheckBoxCell)
            {
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// A click on a check box writes it at once (Mono's grid raises no dirty-state change for it).
        /// </summary>
        private void Grid_CellContentClick(object Sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && mGrid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && mGrid.IsCurrentCellInEditMode)
            {
                mGrid.EndEdit();
            }
        }

        private void Grid_CurrentCellChanged(object Sender, EventArgs e)
        {
            if (mUpdatingGrid)
            {
                return;
            }
            SetFocusedRow(mGrid.CurrentCell != null ? mGrid.CurrentCell.RowIndex : GridControl.InvalidRowHandle, false);
        }

        private void SetFocusedRow(int RowHandle, bool MoveGrid)
        {
            if (RowHandle != GridControl.InvalidRowHandle && (RowHandle < 0 || RowHandle >= mRows.Count))
            {
                RowHandle = GridControl.InvalidRowHandle;
            }
            if (MoveGrid && mGrid != null && RowHandle >= 0 && mGrid.Columns.Count > 0 && mGrid.RowCount > RowHandle)
            {
                mUpdatingGrid = true;
                try
                {
                    DataGridViewColumn First = mGrid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(ColumnTemp => ColumnTemp.Visible);
                    if (First != null)
                    {
                        mGrid.CurrentCell = mGrid.Rows[RowHandle].Cells[First.Index];
                    }
                }
                finally
                {
                    mUpdatingGrid = false;
                }
            }
            if (RowHandle == mFocusedRowHandle)
            {
                return;
            }
            int Previous = mFocusedRowHandle;
            mFocusedRowHandle = RowHandle;
            if (FocusedRowChanged != null)
            {
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(Previous, RowHandle));
            }
        }

        private void Grid_ColumnHeaderMouseClick(object Sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn Column = mGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            // Each left click toggles this column between ascending and descending and clears the
            // other non-grouping sorts. Shift and Ctrl are ignored here, whereas DevExpress adds
            // the column to the sort on Shift+click and clears its sort on Ctrl+click.
            if (e.Button != MouseButtons.Left || Column == null || Column.OptionsColumn.AllowSort == DefaultBoolean.False)
            {
                return;
            }
            ColumnSortOrder Next = Column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            mSortUpdate++;
            foreach (GridColumn OtherTemp in mSortSequence.Skip(GroupCount).ToList())
            {
                if (OtherTemp != Column)
                {
                    OtherTemp.SortOrder = ColumnSortOrder.None;
                }
            }
            mSortUpdate--;
            Column.SortOrder = Next;
        }

        private void Grid_CellPainting(object Sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            GridColumn Column = mGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItemImageComboBox Combo = Column != null ? Column.ColumnEdit as RepositoryItemImageComboBox : null;
            if (Combo == null)
            {
                return;
            }
            int Index = Combo.FindItemIndex(GetRowCellValue(e.RowIndex, Column));
            Image Image = Index >= 0 ? Combo.GetSmallImage(Combo.Items[Index]) : null;
            if (Image == null)
            {
                return;
            }
            e.PaintBackground(e.CellBounds, true);
            Rectangle Target = new Rectangle(e.CellBounds.Left + (e.CellBounds.Width - Image.Width) / 2, e.CellBounds.Top + (e.CellBounds.Height - Image.Height) / 2, Image.Width, Image.Height);
            e.Graphics.DrawImage(Image, Target);
            e.Handled = true;
        }

        private void Grid_MouseMove(object Sender, MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        private void Grid_MouseUp(object Sender, MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        private void Grid_DoubleClick(object Sender, EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        #endregion

        /// <summary>
        /// What a point of the grid control is over.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point Point)
        {
            GridHitInfo Info = new GridHitInfo();
            if (mGrid == null)
            {
                return Info;
            }
            Point GridPoint = mGrid.PointToClient(GridControl.PointToScreen(Point));
            DataGridView.HitTestInfo Hit = mGrid.HitTest(GridPoint.X, GridPoint.Y);
            GridColumn Column = Hit.ColumnIndex >= 0 && Hit.ColumnIndex < mGrid.Columns.Count ? mGrid.Columns[Hit.ColumnIndex].Tag as GridColumn : null;
            switch (Hit.Type)
            {
                case DataGridViewHitTestType.ColumnHeader:
                    Info.InColumnPanel = true;
                    Info.Column = Column;
                    break;
                case DataGridViewHitTestType.Cell:
                    Info.InRow = true;
                    Info.InRowCell = true;
                    Info.RowHandle = Hit.RowIndex;
                    Info.Column = Column;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    Info.InRow = true;
                    Info.RowHandle = Hit.RowIndex;
                    break;
            }
            return Info;
        }

        /// <summary>
        /// Sizes columns to the rows currently displayed and ignores BestFitMaxRowCount, unlike
        /// DevExpress, which measures up to that many rows.
        /// </summary>
        public void BestFitColumns()
        {
            if (mGrid != null && mGrid.Columns.Count > 0)
            {
                mGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }
        }

        /// <summary>
        /// Groups are shown as runs of rows sorted together, so there is nothing to expand.
        /// </summary>
        public void ExpandAllGroups()
        {
        }

        public void CloseEditor()
        {
            if (mGrid != null && mGrid.IsCurrentCellInEditMode)
            {
                mGrid.EndEdit();
            }
        }

        public void PostEditor()
        {
            if (mGrid != null && mGrid.IsCurrentCellInEditMode)
            {
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        public void RefreshRow(int RowHandle)
        {
            if (mGrid != null && RowHandle >= 0 && RowHandle < mGrid.RowCount)
            {
                mGrid.InvalidateRow(RowHandle);
            }
        }

        public void RefreshRowCell(int RowHandle, GridColumn Column)
        {
            if (mGrid == null || RowHandle < 0 || RowHandle >= mGrid.RowCount)
            {
                return;
            }
            foreach (DataGridViewColumn ColumnTemp in mGrid.Columns)
            {
                if (ColumnTemp.Tag == Column)
                {
                    mGrid.InvalidateCell(ColumnTemp.Index, RowHandle);
                }
            }
        }

        public void ShowLoadingPanel()
        {
            if (GridControl != null)
            {
                GridControl.SetLoadingPanelVisible(true);
            }
        }

        public void HideLoadingPanel()
        {
            if (GridControl != null)
            {
                GridControl.SetLoadingPanelVisible(false);
            }
        }

        public override void BeginInit()
        {
            mInitializing = true;
        }

        public override void EndInit()
        {
            mInitializing = false;
            ApplyOptions();
            RefreshData();
        }
    }
}
