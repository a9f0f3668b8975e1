// Stand-in for DevExpress.XtraGrid.GridControl and ViewRepositoryCollection: shows its DataSource through its
// MainView (a GridView drawing the rows in a DataGridView), with a "Loading..." panel the view can show.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : DXCollection<BaseView>
    {
    }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private object mDataSource;
        private BaseView mMainView;
        private readonly Label mLoadingPanel;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.FixedSingle
            };
            mLoadingPanel = new Label { Text = "Loading...", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Info, Visible = false, Size = new Size(120, 32) };
            Controls.Add(Grid);
            Controls.Add(mLoadingPanel);
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
        }

        /// <summary>
        /// Docks the inner controls once the control exists (Mono lays out a plain Control's docked children only
        /// when asked).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        /// <summary>
        /// The DataGridView the main view draws its rows in.
        /// </summary>
        internal DataGridView Grid { get; private set; }

        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                if (mMainView != null)
                {
                    mMainView.RefreshData();
                }
            }
        }

        public BaseView MainView
        {
            get { return mMainView; }
            set
            {
                mMainView = value;
                if (mMainView != null)
                {
                    mMainView.GridControl = this;
                    mMainView.RefreshData();
                }
            }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public bool ShowOnlyPredefinedDetails { get; set; }

        /// <summary>
        /// Reads the data source's rows again (after the program changed them).
        /// </summary>
        public void RefreshDataSource()
        {
            if (mMainView != null)
            {
                mMainView.RefreshData();
            }
        }

        internal void SetLoadingPanelVisible(bool Visible)
        {
            mLoadingPanel.Location = new Point(Math.Max(0, (Width - mLoadingPanel.Width) / 2), Math.Max(0, (Height - mLoadingPanel.Height) / 2));
            mLoadingPanel.Visible = Visible;
            if (Visible)
            {
                mLoadingPanel.BringToFront();
                mLoadingPanel.Refresh();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshDataSource();
        }
    }
}
