// Stand-in for DevExpress.XtraEditors.ControlNavigator and its interfaces: record navigation buttons (first,
// previous page, next page, last...) that ask an INavigatableControl which actions are enabled and run them, with
// the text "Record n of m".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType
    {
        First,
        PrevPage,
        Prev,
        Next,
        NextPage,
        Last,
        Append,
        Remove,
        Edit,
        EndEdit,
        CancelEdit
    }

    public enum NavigatorButtonsTextLocation
    {
        None,
        Begin,
        Center,
        End
    }

    /// <summary>
    /// What a navigator shows buttons for.
    /// </summary>
    public interface INavigatableControl
    {
        void AddNavigator(INavigatorOwner Owner);

        void RemoveNavigator(INavigatorOwner Owner);

        bool IsActionEnabled(NavigatorButtonType Type);

        void DoAction(NavigatorButtonType Type);

        int Position { get; }

        int RecordCount { get; }
    }

    /// <summary>
    /// A navigator, told to refresh its buttons when the navigated data changes.
    /// </summary>
    public interface INavigatorOwner
    {
        void RefreshButtons();
    }

    /// <summary>
    /// Keeps the navigators of an INavigatableControl and refreshes them.
    /// </summary>
    public class NavigatableControlHelper
    {
        private readonly List<INavigatorOwner> mOwners = new List<INavigatorOwner>();

        public void AddNavigator(INavigatorOwner Owner)
        {
            if (!mOwners.Contains(Owner))
            {
                mOwners.Add(Owner);
            }
        }

        public void RemoveNavigator(INavigatorOwner Owner)
        {
            mOwners.Remove(Owner);
        }

        public void UpdateButtons()
        {
            foreach (INavigatorOwner OwnerTemp in mOwners.ToArray())
            {
                OwnerTemp.RefreshButtons();
            }
        }
    }

    public class NavigatorButton
    {
        private bool mVisible = true;

        internal NavigatorButton(NavigatorButtons Owner, NavigatorButtonType ButtonType, string Caption)
        {
            this.Owner = Owner;
            this.ButtonType = ButtonType;
            this.Caption = Caption;
        }

        internal NavigatorButtons Owner { get; private set; }

        public NavigatorButtonType ButtonType { get; private set; }

        public string Caption { get; private set; }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                Owner.OnChanged();
            }
        }
    }

    public class NavigatorButtons
    {
        private readonly List<NavigatorButton> mButtons = new List<NavigatorButton>();
        private readonly Action mChanged;

        internal NavigatorButtons(Action Changed)
        {
            mChanged = Changed;
            First = Make(NavigatorButtonType.First, "|<");
            PrevPage = Make(NavigatorButtonType.PrevPage, "<<");
            Prev = Make(NavigatorButtonType.Prev, "<");
            Next = Make(NavigatorButtonType.Next, ">");
            NextPage = Make(NavigatorButtonType.NextPage, ">>");
            Last = Make(NavigatorButtonType.Last, ">|");
            Append = Make(NavigatorButtonType.Append, "+");
            Remove = Make(NavigatorButtonType.Remove, "-");
            Edit = Make(NavigatorButtonType.Edit, "e");
            EndEdit = Make(NavigatorButtonType.EndEdit, "\u2713");
            CancelEdit = Make(NavigatorButtonType.CancelEdit, "x");
        }

        public NavigatorButton First { get; private set; }

        public NavigatorButton PrevPage { get; private set; }

        public NavigatorButton Prev { get; private set; }

        public NavigatorButton Next { get; private set; }

        public NavigatorButton NextPage { get; private set; }

        public NavigatorButton Last { get; private set; }

        public NavigatorButton Append { get; private set; }

        public NavigatorButton Remove { get; private set; }

        public NavigatorButton Edit { get; private set; }

        public NavigatorButton EndEdit { get; private set; }

        public NavigatorButton CancelEdit { get; private set; }

        internal IList<NavigatorButton> All
        {
            get { return mButtons; }
        }

        private NavigatorButton Make(NavigatorButtonType Type, string Caption)
        {
            NavigatorButton Button = new NavigatorButton(this, Type, Caption);
            mButtons.Add(Button);
            return Button;
        }

        internal void OnChanged()
        {
            mChanged();
        }
    }

    public class ControlNavigator : BaseControl, INavigatorOwner
    {
        private readonly FlowLayoutPanel mPanel;
        private readonly Label mText;
        private INavigatableControl mNavigatableControl;
        private NavigatorButtonsTextLocation mTextLocation = NavigatorButtonsTextLocation.None;

        public ControlNavigator()
        {
            mPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            mText = new Label { AutoSize = true, Margin = new Padding(4, 3, 4, 0) };
            Controls.Add(mPanel);
            Buttons = new NavigatorButtons(RebuildButtons);
            RebuildButtons();
        }

        public NavigatorButtons Buttons { get; private set; }

        public NavigatorButtonsTextLocation TextLocation
        {
            get { return mTextLocation; }
            set
            {
                mTextLocation = value;
                RebuildButtons();
            }
        }

        public INavigatableControl NavigatableControl
        {
            get { return mNavigatableControl; }
            set
            {
                if (mNavigatableControl == value)
                {
                    return;
                }
                if (mNavigatableControl != null)
                {
                    mNavigatableControl.RemoveNavigator(this);
                }
                mNavigatableControl = value;
                if (mNavigatableControl != null)
                {
                    mNavigatableControl.AddNavigator(this);
                }
                RefreshButtons();
            }
        }

        /// <summary>
        /// Enables each button as the navigated control allows and shows its position.
        /// </summary>
        public void RefreshButtons()
        {
            foreach (Control ControlTemp in mPanel.Controls)
            {
                NavigatorButton ButtonTemp = ControlTemp.Tag as NavigatorButton;
                if (ButtonTemp != null)
                {
                    ControlTemp.Enabled = mNavigatableControl != null && mNavigatableControl.IsActionEnabled(ButtonTemp.ButtonType);
                }
            }
            mText.Text = mNavigatableControl == null ? string.Empty : string.Format("Record {0} of {1}", mNavigatableControl.Position + 1, mNavigatableControl.RecordCount);
        }

        /// <summary>
        /// Runs a button's action.
        /// </summary>
        private void DoAction(NavigatorButtonType Type)
        {
            if (mNavigatableControl != null && mNavigatableControl.IsActionEnabled(Type))
            {
                mNavigatableControl.DoAction(Type);
            }
        }

        private void RebuildButtons()
        {
            if (mPanel == null)
            {
                return;
            }
            mPanel.Controls.Clear();
            if (mTextLocation == NavigatorButtonsTextLocation.Begin)
            {
                mPanel.Controls.Add(mText);
            }
            foreach (NavigatorButton ButtonTemp in Buttons.All)
            {
                if (!ButtonTemp.Visible)
                {
                    continue;
                }
                NavigatorButton Target = ButtonTemp;
                Button Control = new Button { Text = ButtonTemp.Caption, Tag = ButtonTemp, Size = new Size(26, 19), Margin = Padding.Empty, FlatStyle = FlatStyle.Flat, TabStop = false };
                Control.Click += (Sender, e) => DoAction(Target.ButtonType);
                mPanel.Controls.Add(Control);
            }
            // Center is laid out like End in this stub, with the text after every button;
            // DevExpress places Center text between the navigation buttons.
            if (mTextLocation == NavigatorButtonsTextLocation.End || mTextLocation == NavigatorButtonsTextLocation.Center)
            {
                mPanel.Controls.Add(mText);
            }
            RefreshButtons();
        }
    }
}
