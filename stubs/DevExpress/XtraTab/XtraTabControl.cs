// Stand-in for DevExpress.XtraTab: XtraTabControl shows the selected one of its pages under a row of tabs (the
// pages with PageVisible); a click on a tab selects that page; ShowTabHeader False hides the row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : Panel
    {
        private bool mPageVisible = true;

        public XtraTabPage()
        {
            Visible = false;
        }

        public bool PageVisible
        {
            get { return mPageVisible; }
            set
            {
                mPageVisible = value;
                XtraTabControl Owner = Parent as XtraTabControl;
                if (Owner != null)
                {
                    Owner.OnPagesChanged();
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Parent != null)
            {
                Parent.Invalidate();
            }
        }
    }

    public class XtraTabPageCollection : DXCollection<XtraTabPage>
    {
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 22;
        private XtraTabPage mSelectedTabPage;
        private DefaultBoolean mShowTabHeader = DefaultBoolean.Default;
        private readonly Dictionary<XtraTabPage, Rectangle> mHeaders = new Dictionary<XtraTabPage, Rectangle>();

        public XtraTabControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            TabPages = new XtraTabPageCollection();
            TabPages.CollectionChanged += (Sender, e) => OnPagesChanged();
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

        public XtraTabPageCollection TabPages { get; private set; }

        public DefaultBoolean ShowTabHeader
        {
            get { return mShowTabHeader; }
            set
            {
                mShowTabHeader = value;
                OnPagesChanged();
            }
        }

        /// <summary>
        /// The page shown; a hidden page cannot be selected.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return mSelectedTabPage; }
            set
            {
                if (value != null && (!TabPages.Contains(value) || !value.PageVisible))
                {
                    return;
                }
                // This stub raises no SelectedPageChanging or SelectedPageChanged event on a
                // change of page, unlike DevExpress XtraTabControl.
                mSelectedTabPage = value;
                OnPagesChanged();
            }
        }

        private bool ShowsHeader
        {
            get { return mShowTabHeader != DefaultBoolean.False; }
        }

        internal void OnPagesChanged()
        {
            foreach (XtraTabPage PageTemp in TabPages)
            {
                if (PageTemp.Parent != this)
                {
                    Controls.Add(PageTemp);
                }
            }
            if (mSelectedTabPage == null || !TabPages.Contains(mSelectedTabPage) || !mSelectedTabPage.PageVisible)
            {
                mSelectedTabPage = TabPages.FirstOrDefault(PageTemp => PageTemp.PageVisible);
            }
            foreach (XtraTabPage PageTemp in TabPages)
            {
                PageTemp.Visible = PageTemp == mSelectedTabPage;
            }
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            mHeaders.Clear();
            int Left = 0;
            foreach (XtraTabPage PageTemp in TabPages.Where(PageTemp => PageTemp.PageVisible))
            {
                int Width = TextRenderer.MeasureText(PageTemp.Text ?? string.Empty, Font).Width + 16;
                mHeaders[PageTemp] = new Rectangle(Left, 0, Width, HeaderHeight);
                Left += Width;
            }
            int Top = ShowsHeader ? HeaderHeight : 0;
            if (mSelectedTabPage != null)
            {
                mSelectedTabPage.Bounds = new Rectangle(1, Top + 1, Math.Max(0, ClientSize.Width - 2), Math.Max(0, ClientSize.Height - Top - 2));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int Top = ShowsHeader ? HeaderHeight : 0;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, Top, ClientSize.Width - 1, ClientSize.Height - Top - 1);
            if (!ShowsHeader)
            {
                return;
            }
            foreach (KeyValuePair<XtraTabPage, Rectangle> HeaderTemp in mHeaders)
            {
                bool Selected = HeaderTemp.Key == mSelectedTabPage;
                e.Graphics.FillRectangle(Selected ? SystemBrushes.Window : SystemBrushes.Control, HeaderTemp.Value);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, HeaderTemp.Value.Left, HeaderTemp.Value.Top, HeaderTemp.Value.Width - 1, HeaderTemp.Value.Height - 1);
                TextRenderer.DrawText(e.Graphics, HeaderTemp.Key.Text, Font, HeaderTemp.Value, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!ShowsHeader)
            {
                return;
            }
            foreach (KeyValuePair<XtraTabPage, Rectangle> HeaderTemp in mHeaders)
            {
                if (HeaderTemp.Value.Contains(e.Location))
                {
                    SelectedTabPage = HeaderTemp.Key;
                    return;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPagesChanged();
        }
    }
}
