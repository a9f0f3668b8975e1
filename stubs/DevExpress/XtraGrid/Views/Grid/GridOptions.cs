// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView and GridOptionsSelection: what a grid view shows
// (headers, indicator, lines, odd-row colour, auto column width) and how selection is drawn.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private readonly Action mChanged;
        private bool mColumnAutoWidth = true;
        private bool mEnableAppearanceOddRow;
        private bool mShowColumnHeaders = true;
        private bool mShowIndicator = true;
        private DefaultBoolean mShowHorizontalLines = DefaultBoolean.Default;
        private DefaultBoolean mShowVerticalLines = DefaultBoolean.Default;

        internal GridOptionsView(Action Changed)
        {
            mChanged = Changed;
            ShowGroupPanel = true;
            ShowGroupExpandCollapseButtons = true;
        }

        public bool ColumnAutoWidth
        {
            get { return mColumnAutoWidth; }
            set { mColumnAutoWidth = value; mChanged(); }
        }

        public bool EnableAppearanceOddRow
        {
            get { return mEnableAppearanceOddRow; }
            set { mEnableAppearanceOddRow = value; mChanged(); }
        }

        public bool ShowColumnHeaders
        {
            get { return mShowColumnHeaders; }
            set { mShowColumnHeaders = value; mChanged(); }
        }

        public bool ShowIndicator
        {
            get { return mShowIndicator; }
            set { mShowIndicator = value; mChanged(); }
        }

        public DefaultBoolean ShowHorizontalLines
        {
            get { return mShowHorizontalLines; }
            set { mShowHorizontalLines = value; mChanged(); }
        }

        public DefaultBoolean ShowVerticalLines
        {
            get { return mShowVerticalLines; }
            set { mShowVerticalLines = value; mChanged(); }
        }

        /// <summary>
        /// ShowFilterPanelMode, ShowGroupPanel and ShowGroupExpandCollapseButtons are only stored
        /// and raise no change. The view here draws no filter or group panel, unlike DevExpress,
        /// which shows them.
        /// </summary>
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowGroupPanel { get; set; }

        public bool ShowGroupExpandCollapseButtons { get; set; }
    }

    public class GridOptionsSelection
    {
        public GridOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
            EnableAppearanceHideSelection = true;
        }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool EnableAppearanceHideSelection { get; set; }
    }
}
