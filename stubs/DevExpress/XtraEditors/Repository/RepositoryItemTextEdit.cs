// Stand-in for the DevExpress text-based repository items (RepositoryItemTextEdit, MemoEdit, ButtonEdit,
// PopupBase, SpinEdit, TimeEdit, DateEdit): mask, password character, buttons and value limits.
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char mPasswordChar;
        private string mNullValuePrompt = string.Empty;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += (Sender, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public MaskProperties Mask { get; private set; }

        public char PasswordChar
        {
            get { return mPasswordChar; }
            set { mPasswordChar = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// Greyed text shown in an empty editor.
        /// </summary>
        public string NullValuePrompt
        {
            get { return mNullValuePrompt; }
            set { mNullValuePrompt = value ?? string.Empty; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles mTextEditStyle = TextEditStyles.Standard;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (Sender, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>
        /// Standard lets the user type; DisableTextEditor shows the text without typing; HideTextEditor shows only
        /// the buttons.
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            get { return mTextEditStyle; }
            set { mTextEditStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// The kind of the button shown when Buttons is empty.
        /// </summary>
        protected internal virtual ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Ellipsis; }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected internal override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Combo; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal mMinValue;
        private decimal mMaxValue;
        private bool mIsFloatValue = true;

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public bool IsFloatValue
        {
            get { return mIsFloatValue; }
            set { mIsFloatValue = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// Lowest value; when MinValue and MaxValue are both 0 the value is not limited.
        /// </summary>
        public decimal MinValue
        {
            get { return mMinValue; }
            set { mMinValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return mMaxValue; }
            set { mMaxValue = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// A number shows in the mask's number format (such as N00), whole when IsFloatValue is off.
        /// </summary>
        public override string GetDisplayText(object EditValue)
        {
            if (IsNullValue(EditValue))
            {
                return string.Empty;
            }
            decimal Value = Convert.ToDecimal(EditValue);
            if (!string.IsNullOrEmpty(Mask.EditMask))
            {
                try
                {
                    return Value.ToString(Mask.EditMask);
                }
                catch (FormatException)
                {
                }
            }
            return IsFloatValue ? Value.ToString() : Value.ToString("0");
        }

        /// <summary>
        /// Value kept inside the limits and made whole when IsFloatValue is off.
        /// </summary>
        internal decimal Constrain(decimal Value)
        {
            if (!IsFloatValue)
            {
                Value = Math.Round(Value);
            }
            if (MinValue != 0 || MaxValue != 0)
            {
                Value = Math.Max(MinValue, Math.Min(MaxValue, Value));
            }
            return Value;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            VistaTimeProperties = new RepositoryItemTimeEdit();
        }

        public override string EditorTypeName
        {
            get { return "DateEdit"; }
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }

        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }

        /// <summary>
        /// A date shows as a short date, or as date and time when it has a time part.
        /// </summary>
        public override string GetDisplayText(object EditValue)
        {
            if (EditValue is DateTime)
            {
                DateTime Value = (DateTime)EditValue;
                return Value.TimeOfDay == TimeSpan.Zero ? Value.ToShortDateString() : Value.ToString("g");
            }
            return base.GetDisplayText(EditValue);
        }
    }
}
