// Stand-in for DevExpress.XtraEditors.TextEdit and MemoEdit: a text box editor. What the user types becomes the
// EditValue as it is typed (a RegEx mask refuses text that can no longer match); an empty value shows NullText or
// NullValuePrompt greyed.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly TextBox mTextBox;
        private bool mSettingText;
        private bool mTyping;
        private bool mShowingPrompt;
        private bool mTextDirty;
        private string mAcceptedText = string.Empty;

        public TextEdit()
        {
            mTextBox = CreateTextBox();
            mTextBox.Dock = DockStyle.Fill;
            Controls.Add(mTextBox);
            mTextBox.TextChanged += TextBox_TextChanged;
            mTextBox.Enter += TextBox_Enter;
            mTextBox.Leave += TextBox_Leave;
            ForwardEvents(mTextBox);
        }

        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        /// <summary>
        /// The text in the box: what the user is typing, or the display text of the value.
        /// </summary>
        public override string Text
        {
            get
            {
                if (mTextBox == null || mShowingPrompt)
                {
                    return mTextBox == null ? base.Text : string.Empty;
                }
                return mTextBox.Text;
            }
            set
            {
                string NewText = value ?? string.Empty;
                if (!Properties.Mask.IsAcceptable(NewText))
                {
                    return;
                }
                object Value;
                if (value == null)
                {
                    EditValue = null;
                }
                else if (TryParseText(NewText, out Value))
                {
                    EditValue = Value;
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateDisplay();
        }

        internal override int LayoutHeight
        {
            get { return Properties.AutoHeight && !mTextBox.Multiline ? mTextBox.PreferredHeight : -1; }
        }

        protected TextBox TextBox
        {
            get { return mTextBox; }
        }

        protected override Control FocusTarget
        {
            get { return mTextBox; }
        }

        protected virtual TextBox CreateTextBox()
        {
            return new TextBox();
        }

        /// <summary>
        /// True when typed text becomes the value at once; editors that parse text take it when the user leaves.
        /// </summary>
        protected virtual bool CommitsWhileTyping
        {
            get { return true; }
        }

        /// <summary>
        /// The value for typed text; false when the text is not a value.
        /// </summary>
        protected virtual bool TryParseText(string Text, out object Value)
        {
            Value = Text;
            return true;
        }

        /// <summary>
        /// Whether the user may type: not when read-only.
        /// </summary>
        protected virtual bool IsTextEditable
        {
            get { return !Properties.ReadOnly; }
        }

        private void TextBox_TextChanged(object Sender, EventArgs e)
        {
            if (mSettingText || mShowingPrompt)
            {
                return;
            }
            string NewText = mTextBox.Text;
            if (!Properties.Mask.IsAcceptable(NewText))
            {
                RestoreText();
                return;
            }
            if (!CommitsWhileTyping)
            {
                mAcceptedText = NewText;
                mTextDirty = true;
                return;
            }
            object Value;
            mTyping = true;
            try
            {
                if (!TryParseText(NewText, out Value) || !ChangeEditValue(Value))
                {
                    RestoreText();
                    return;
                }
            }
            finally
            {
                mTyping = false;
            }
            mAcceptedText = NewText;
            OnTextChanged(EventArgs.Empty);
        }

        private void RestoreText()
        {
            int Caret = Math.Max(0, mTextBox.SelectionStart - 1);
            SetBoxText(mAcceptedText);
            mTextBox.SelectionStart = Math.Min(Caret, mTextBox.TextLength);
        }

        protected override void CommitEditText()
        {
            if (!mTextDirty)
            {
                return;
            }
            mTextDirty = false;
            object Value;
            if (mTextBox.Text.Length == 0)
            {
                ChangeEditValue(null);
            }
            else if (TryParseText(mTextBox.Text, out Value))
            {
                ChangeEditValue(Value);
            }
            UpdateDisplay();
        }

        private void TextBox_Enter(object Sender, EventArgs e)
        {
            if (mShowingPrompt)
            {
                ShowText(string.Empty, false);
            }
        }

        private void TextBox_Leave(object Sender, EventArgs e)
        {
            CommitEditText();
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (mTextBox == null || mTyping)
            {
                return;
            }
            if (IsNullValue(EditValue) && !mTextBox.Focused)
            {
                string Prompt = Properties.NullText;
                if (string.IsNullOrEmpty(Prompt))
                {
                    Prompt = Properties.NullValuePrompt;
                }
                string Display = GetDisplayText(EditValue);
                if (Display.Length == 0 && !string.IsNullOrEmpty(Prompt))
                {
                    ShowText(Prompt, true);
                    return;
                }
            }
            ShowText(GetDisplayText(EditValue), false);
        }

        private void ShowText(string Text, bool IsPrompt)
        {
            mShowingPrompt = IsPrompt;
            mTextBox.ForeColor = IsPrompt ? SystemColors.GrayText : SystemColors.WindowText;
            if (!IsPrompt)
            {
                mAcceptedText = Text;
                mTextDirty = false;
            }
            SetBoxText(Text);
        }

        private void SetBoxText(string Text)
        {
            if (mTextBox.Text == Text)
            {
                return;
            }
            mSettingText = true;
            try
            {
                mTextBox.Text = Text;
            }
            finally
            {
                mSettingText = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            if (mTextBox != null)
            {
                mTextBox.PasswordChar = Properties.PasswordChar;
                mTextBox.ReadOnly = !IsTextEditable;
                mTextBox.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
                if (Properties.Appearance.Options.UseBackColor)
                {
                    mTextBox.BackColor = Properties.Appearance.BackColor;
                }
                if (Properties.Appearance.Options.UseFont)
                {
                    mTextBox.Font = Properties.Appearance.Font;
                }
            }
            base.OnPropertiesChanged();
        }
    }

    public class MemoEdit : TextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        public bool UseOptimizedRendering { get; set; }

        protected override TextBox CreateTextBox()
        {
            return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, WordWrap = true };
        }
    }
}
