// Stand-in for DevExpress.XtraGrid.Views.Base: BaseView (a view of a GridControl's data), the view event
// arguments (focused row changes, unbound column data) and ShowFilterPanelMode.
using System;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl mGridControl;

        public string Name { get; set; }

        /// <summary>
        /// The grid control that shows the view.
        /// </summary>
        public GridControl GridControl
        {
            get { return mGridControl; }
            set
            {
                if (mGridControl == value)
                {
                    return;
                }
                mGridControl = value;
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged()
        {
        }

        /// <summary>
        /// Reads the rows of the grid control's data source again.
        /// </summary>
        public abstract void RefreshData();

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int PrevFocusedRowHandle, int FocusedRowHandle)
        {
            this.PrevFocusedRowHandle = PrevFocusedRowHandle;
            this.FocusedRowHandle = FocusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>
    /// Asks for (IsGetData) or stores (IsSetData) the value of an unbound column in a row.
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn Column, int ListSourceRowIndex, object Row, object Value, bool IsGetData)
        {
            this.Column = Column;
            this.ListSourceRowIndex = ListSourceRowIndex;
            this.Row = Row;
            this.Value = Value;
            this.IsGetData = IsGetData;
        }

        public GridColumn Column { get; private set; }

        public int ListSourceRowIndex { get; private set; }

        public object Row { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }

        public bool IsSetData
        {
            get { return !IsGetData; }
        }
    }
}
