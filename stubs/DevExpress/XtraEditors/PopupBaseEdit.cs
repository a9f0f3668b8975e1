// Stand-in for DevExpress.XtraEditors.PopupBaseEdit, PopupContainerEdit, PopupContainerControl and DateEdit: a
// button edit whose drop-down button (or Alt+Down, F4) opens a popup under it, raising Popup when it opens and
// Closed when it closes.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown mDropDown;
        private ToolStripControlHost mHost;
        private PopupCloseMode mCloseMode;

        public PopupBaseEdit()
        {
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public event EventHandler Popup;

        public event ClosedEventHandler Closed;

        public bool IsPopupOpen { get; private set; }

        public void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled)
            {
                return;
            }
            Control Content = GetPopupControl();
            if (Content == null)
            {
                return;
            }
            if (mHost == null || mHost.Control != Content)
            {
                mDropDown = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, Margin = Padding.Empty };
                mHost = new ToolStripControlHost(Content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                mDropDown.Items.Add(mHost);
                mDropDown.Closed += DropDown_Closed;
                // Disposed with the editor on the UI thread; left to the finaliser Mono's toolkit fails.
                GC.SuppressFinalize(mHost);
                GC.SuppressFinalize(mDropDown);
            }
            Size PopupSize = GetPopupSize(Content);
            Content.Visible = true;
            Content.Size = PopupSize;
            mHost.Size = PopupSize;
            mDropDown.Size = PopupSize;
            mCloseMode = PopupCloseMode.Normal;
            IsPopupOpen = true;
            mDropDown.Show(this, new Point(0, Height));
            OnPopup();
        }

        public void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal);
        }

        protected void ClosePopup(PopupCloseMode CloseMode)
        {
            mCloseMode = CloseMode;
            if (mDropDown != null && IsPopupOpen)
            {
                mDropDown.Close();
            }
        }

        private void DropDown_Closed(object Sender, ToolStripDropDownClosedEventArgs e)
        {
            if (!IsPopupOpen)
            {
                return;
            }
            IsPopupOpen = false;
            OnPopupClosed(mCloseMode);
            if (Closed != null)
            {
                Closed(this, new ClosedEventArgs(mCloseMode));
            }
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && mDropDown != null)
            {
                mDropDown.Dispose();
                mDropDown = null;
                mHost = null;
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// The control shown in the popup, filled for the current value; null shows no popup.
        /// </summary>
        protected virtual Control GetPopupControl()
        {
            return null;
        }

        protected virtual Size GetPopupSize(Control Content)
        {
            return new Size(Math.Max(Width, Content.Width), Content.Height);
        }

        protected virtual void OnPopup()
        {
            if (Popup != null)
            {
                Popup(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Takes what was chosen in the popup unless it was cancelled.
        /// </summary>
        protected virtual void OnPopupClosed(PopupCloseMode CloseMode)
        {
        }

        protected override void OnButtonPressed(EditorButton Button)
        {
            base.OnButtonPressed(Button);
            if (Button.Kind == ButtonPredefines.Combo || Button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen)
                {
                    ClosePopup();
                }
                else
                {
                    ShowPopup();
                }
            }
        }

        protected override void OnReadOnlyTextClick()
        {
            ShowPopup();
        }

        private void TextBox_KeyDown(object Sender, KeyEventArgs e)
        {
            if ((e.Alt && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                ShowPopup();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && IsPopupOpen)
            {
                ClosePopup(PopupCloseMode.Cancel);
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// A panel holding what a PopupContainerEdit drops down; it stays hidden where the designer put it.
    /// </summary>
    public class PopupContainerControl : Panel, System.ComponentModel.ISupportInitialize
    {
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null && !(Parent is ToolStrip))
            {
                Visible = false;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName
        {
            get { return "PopupContainerEdit"; }
        }

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        protected override Control GetPopupControl()
        {
            return Properties.PopupControl;
        }
    }

    /// <summary>
    /// A date picked from a calendar or typed; the value is a DateTime.
    /// </summary>
    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar mCalendar;

        public override string EditorTypeName
        {
            get { return "DateEdit"; }
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool CommitsWhileTyping
        {
            get { return false; }
        }

        protected override bool TryParseText(string Text, out object Value)
        {
            DateTime Parsed;
            Value = null;
            if (!DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out Parsed))
            {
                return false;
            }
            Value = Parsed;
            return true;
        }

        protected override Control GetPopupControl()
        {
            if (mCalendar == null)
            {
                // The popup is a WinForms MonthCalendar, where DevExpress's DateEdit drops down
                // its own calendar control.
                mCalendar = new MonthCalendar { MaxSelectionCount = 1 };
                mCalendar.DateSelected += (Sender, e) =>
                {
                    EditValue = e.Start.Date;
                    ClosePopup();
                };
            }
            if (EditValue is DateTime)
            {
                mCalendar.SetDate((DateTime)EditValue);
            }
            return mCalendar;
        }

        protected override Size GetPopupSize(Control Content)
        {
            return Content.PreferredSize;
        }
    }
}
