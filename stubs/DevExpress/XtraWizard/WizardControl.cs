// Stand-in for DevExpress.XtraWizard: WizardControl shows one page at a time with Back, Next (Finish on the last
// page) and Cancel buttons. Next raises SelectedPageChanging, whose handler may redirect (Page) or stop (Cancel) the
// move, then SelectedPageChanged; Back returns to the page visited before (Stacked) or the page before; Finish
// raises FinishClick and, unless cancelled, closes the form with OK; Cancel closes it with Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum Direction
    {
        Forward,
        Backward
    }

    public enum NavigationMode
    {
        Sequential,
        Stacked
    }

    public enum WizardStyle
    {
        Wizard97,
        WizardAero
    }

    public class BaseWizardPage : Panel
    {
        private bool mAllowNext = true;

        public BaseWizardPage()
        {
            Visible = false;
        }

        public bool AllowNext
        {
            get { return mAllowNext; }
            set
            {
                mAllowNext = value;
                UpdateOwner();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateOwner();
        }

        private void UpdateOwner()
        {
            WizardControl Owner = Parent as WizardControl;
            if (Owner != null)
            {
                Owner.UpdateButtons();
            }
        }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    /// <summary>
    /// The last page: its Next button finishes the wizard.
    /// </summary>
    public class CompletionWizardPage : BaseWizardPage
    {
    }

    public class WizardPageCollection : DXCollection<BaseWizardPage>
    {
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage PrevPage, BaseWizardPage Page, Direction Direction)
        {
            this.PrevPage = PrevPage;
            this.Page = Page;
            this.Direction = Direction;
        }

        public BaseWizardPage PrevPage { get; private set; }

        /// <summary>
        /// The page to go to; a handler may set another.
        /// </summary>
        public BaseWizardPage Page { get; set; }

        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage PrevPage, BaseWizardPage Page, Direction Direction)
        {
            this.PrevPage = PrevPage;
            this.Page = Page;
            this.Direction = Direction;
        }

        public BaseWizardPage PrevPage { get; private set; }

        public BaseWizardPage Page { get; private set; }

        public Direction Direction { get; private set; }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 48;
        private const int FooterHeight = 44;
        private readonly Button mBackButton;
        private readonly Button mNextButton;
        private readonly Button mCancelButton;
        private readonly Stack<BaseWizardPage> mHistory = new Stack<BaseWizardPage>();
        private BaseWizardPage mSelectedPage;

        public WizardControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Pages = new WizardPageCollection();
            Pages.CollectionChanged += (Sender, e) => OnPagesChanged();
            mBackButton = new Button { Text = "< Back", Size = new Size(75, 23) };
            mNextButton = new Button { Text = "Next >", Size = new Size(75, 23) };
            mCancelButton = new Button { Text = "Cancel", Size = new Size(75, 23) };
            mBackButton.Click += (Sender, e) => GoBack();
            mNextButton.Click += (Sender, e) => GoNext();
            mCancelButton.Click += (Sender, e) => Cancel();
            Controls.Add(mBackButton);
            Controls.Add(mNextButton);
            Controls.Add(mCancelButton);
            NavigationMode = NavigationMode.Sequential;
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

        public event WizardPageChangingEventHandler SelectedPageChanging;

        public event WizardPageChangedEventHandler SelectedPageChanged;

        public event CancelEventHandler FinishClick;

        public WizardPageCollection Pages { get; private set; }

        public NavigationMode NavigationMode { get; set; }

        /// <summary>
        /// WizardStyle is only stored in this stub, which draws the same header and footer for both
        /// values, whereas in DevExpress it switches the wizard between its Wizard 97 and Aero
        /// layouts.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }

        public Image TitleImage { get; set; }

        public BaseWizardPage SelectedPage
        {
            get { return mSelectedPage; }
            set
            {
                if (value == null || value == mSelectedPage || !Pages.Contains(value))
                {
                    return;
                }
                Direction Way = mSelectedPage == null || Pages.IndexOf(value) > Pages.IndexOf(mSelectedPage) ? Direction.Forward : Direction.Backward;
                MoveTo(value, Way);
            }
        }

        private bool IsLastPage
        {
            get { return mSelectedPage is CompletionWizardPage || Pages.IndexOf(mSelectedPage) == Pages.Count - 1; }
        }

        private void OnPagesChanged()
        {
            foreach (BaseWizardPage PageTemp in Pages)
            {
                if (PageTemp.Parent != this)
                {
                    Controls.Add(PageTemp);
                }
            }
            if (mSelectedPage == null || !Pages.Contains(mSelectedPage))
            {
                mSelectedPage = Pages.FirstOrDefault();
                mHistory.Clear();
            }
            ShowSelected();
        }

        private void GoNext()
        {
            if (mSelectedPage == null || !mSelectedPage.AllowNext)
            {
                return;
            }
            if (IsLastPage)
            {
                Finish();
                return;
            }
            MoveTo(Pages[Pages.IndexOf(mSelectedPage) + 1], Direction.Forward);
        }

        private void GoBack()
        {
            if (mSelectedPage == null)
            {
                return;
            }
            BaseWizardPage Target = NavigationMode == NavigationMode.Stacked && mHistory.Count > 0 ? mHistory.Peek() : Pages.ElementAtOrDefault(Pages.IndexOf(mSelectedPage) - 1);
            if (Target != null)
            {
                MoveTo(Target, Direction.Backward);
            }
        }

        private void MoveTo(BaseWizardPage Target, Direction Way)
        {
            BaseWizardPage Previous = mSelectedPage;
            WizardPageChangingEventArgs Changing = new WizardPageChangingEventArgs(Previous, Target, Way);
            if (SelectedPageChanging != null)
            {
                SelectedPageChanging(this, Changing);
            }
            if (Changing.Cancel || Changing.Page == null || Changing.Page == Previous)
            {
                return;
            }
            if (Way == Direction.Forward)
            {
                if (Previous != null)
                {
                    mHistory.Push(Previous);
                }
            }
            else if (mHistory.Count > 0 && mHistory.Peek() == Changing.Page)
            {
                mHistory.Pop();
            }
            mSelectedPage = Changing.Page;
            ShowSelected();
            if (SelectedPageChanged != null)
            {
                SelectedPageChanged(this, new WizardPageChangedEventArgs(Previous, mSelectedPage, Way));
            }
        }

        private void Finish()
        {
            CancelEventArgs Args = new CancelEventArgs();
            if (FinishClick != null)
            {
                FinishClick(this, Args);
            }
            if (Args.Cancel)
            {
                return;
            }
            CloseForm(DialogResult.OK);
        }

        private void Cancel()
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult Result)
        {
            Form Owner = FindForm();
            if (Owner != null)
            {
                Owner.DialogResult = Result;
                Owner.Close();
            }
        }

        private void ShowSelected()
        {
            foreach (BaseWizardPage PageTemp in Pages)
            {
                PageTemp.Visible = PageTemp == mSelectedPage;
            }
            UpdateButtons();
            PerformLayout();
            Invalidate();
        }

        internal void UpdateButtons()
        {
            mBackButton.Enabled = mSelectedPage != null && (NavigationMode == NavigationMode.Stacked ? mHistory.Count > 0 : Pages.IndexOf(mSelectedPage) > 0);
            mNextButton.Enabled = mSelectedPage != null && mSelectedPage.AllowNext;
            mNextButton.Text = mSelectedPage != null && IsLastPage ? "Finish" : "Next >";
            Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle Content = new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - HeaderHeight - FooterHeight));
            if (mSelectedPage != null)
            {
                mSelectedPage.Bounds = Content;
            }
            int Top = ClientSize.Height - FooterHeight + (FooterHeight - mNextButton.Height) / 2;
            mCancelButton.Location = new Point(ClientSize.Width - 12 - mCancelButton.Width, Top);
            mNextButton.Location = new Point(mCancelButton.Left - 8 - mNextButton.Width, Top);
            mBackButton.Location = new Point(mNextButton.Left - 4 - mBackButton.Width, Top);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int Left = 12;
            if (TitleImage != null)
            {
                e.Graphics.DrawImage(TitleImage, new Rectangle(Left, (HeaderHeight - 16) / 2, 16, 16));
                Left += 24;
            }
            string Title = mSelectedPage != null ? mSelectedPage.Text : Text;
            using (Font TitleFont = new Font(Font.FontFamily, Font.Size + 3))
            {
                TextRenderer.DrawText(e.Graphics, Title, TitleFont, new Rectangle(Left, 0, ClientSize.Width - Left, HeaderHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - FooterHeight, ClientSize.Width, ClientSize.Height - FooterHeight);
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
