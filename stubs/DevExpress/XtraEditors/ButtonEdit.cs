// Stand-in for DevExpress.XtraEditors.ButtonEdit and SpinEdit: a text editor with buttons at its right. A button
// raises ButtonPressed and ButtonClick with the EditorButton; a spin edit's buttons step its decimal value.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly Panel mButtonPanel;

        public ButtonEdit()
        {
            mButtonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
            Controls.Add(mButtonPanel);
            TextBox.MouseDown += TextBox_MouseDown;
            RebuildButtons();
        }

        public event ButtonPressedEventHandler ButtonPressed;

        public event ButtonPressedEventHandler ButtonClick;

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override bool IsTextEditable
        {
            get { return base.IsTextEditable && Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        /// <summary>
        /// Presses a button as a click on it does.
        /// </summary>
        public void PerformClick(EditorButton Button)
        {
            OnButtonPressed(Button);
            OnClickButton(Button);
        }

        /// <summary>
        /// The buttons shown: Properties.Buttons, or one button of the editor's default kind when there are none.
        /// </summary>
        protected virtual IList<EditorButton> GetShownButtons()
        {
            // An empty Buttons collection still shows one default button in this stub, whereas a
            // DevExpress ButtonEdit whose Buttons were cleared shows no button at all.
            if (Properties.Buttons.Count > 0)
            {
                return Properties.Buttons;
            }
            return new[] { new EditorButton(Properties.DefaultButtonKind) };
        }

        protected virtual void OnButtonPressed(EditorButton Button)
        {
            if (ButtonPressed != null)
            {
                ButtonPressed(this, new ButtonPressedEventArgs(Button));
            }
        }

        protected virtual void OnClickButton(EditorButton Button)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, new ButtonPressedEventArgs(Button));
            }
        }

        /// <summary>
        /// A click on text that cannot be typed in; popup editors open their list.
        /// </summary>
        protected virtual void OnReadOnlyTextClick()
        {
        }

        private void TextBox_MouseDown(object Sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !IsTextEditable && !Properties.ReadOnly)
            {
                OnReadOnlyTextClick();
            }
        }

        protected void RebuildButtons()
        {
            if (mButtonPanel == null)
            {
                return;
            }
            mButtonPanel.Controls.Clear();
            IList<EditorButton> Shown = GetShownButtons();
            for (int i = Shown.Count - 1; i >= 0; i--)
            {
                EditorButton EditorButtonTemp = Shown[i];
                Button ButtonTemp = new EditorButtonControl(EditorButtonTemp) { Width = 20, Dock = DockStyle.Left, TabStop = false, FlatStyle = FlatStyle.Flat };
                ButtonTemp.MouseDown += (Sender, e) =>
                {
                    if (e.Button == MouseButtons.Left && Enabled)
                    {
                        OnButtonPressed(EditorButtonTemp);
                    }
                };
                ButtonTemp.Click += (Sender, e) => OnClickButton(EditorButtonTemp);
                mButtonPanel.Controls.Add(ButtonTemp);
            }
            mButtonPanel.Width = Shown.Count * 20;
            mButtonPanel.Visible = Shown.Count > 0;
            TextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
        }

        protected override void OnPropertiesChanged()
        {
            RebuildButtons();
            base.OnPropertiesChanged();
        }
    }

    /// <summary>
    /// The button showing an EditorButton: its caption, or an arrow for drop-down and spin kinds.
    /// </summary>
    internal class EditorButtonControl : Button
    {
        public EditorButtonControl(EditorButton Button)
        {
            this.Button = Button;
            Text = Button.GetCaption();
            Tag = Button;
        }

        public EditorButton Button { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int X = Width / 2;
            int Y = Height / 2;
            Point[] Arrow;
            switch (Button.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.SpinDown:
                    Arrow = new[] { new Point(X - 4, Y - 2), new Point(X + 4, Y - 2), new Point(X, Y + 2) };
                    break;
                case ButtonPredefines.SpinUp:
                    Arrow = new[] { new Point(X - 4, Y + 2), new Point(X + 4, Y + 2), new Point(X, Y - 2) };
                    break;
                default:
                    return;
            }
            e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, Arrow);
        }
    }

    /// <summary>
    /// A decimal value stepped by its up and down buttons or keys, kept within MinValue and MaxValue.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get { return IsNullValue(EditValue) ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = Properties.Constrain(value); }
        }

        protected override bool CommitsWhileTyping
        {
            get { return false; }
        }

        protected override bool TryParseText(string Text, out object Value)
        {
            decimal Parsed;
            Value = null;
            if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out Parsed))
            {
                return false;
            }
            Value = Properties.Constrain(Parsed);
            return true;
        }

        protected override IList<EditorButton> GetShownButtons()
        {
            return new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) };
        }

        protected override void OnClickButton(EditorButton Button)
        {
            base.OnClickButton(Button);
            // Each click or arrow key always steps the value by 1 in this stub, whereas the
            // DevExpress SpinEdit steps by Properties.Increment.
            Step(Button.Kind == ButtonPredefines.SpinUp ? 1 : -1);
        }

        private void Step(int Direction)
        {
            if (Properties.ReadOnly)
            {
                return;
            }
            CommitEditText();
            Value = Value + Direction;
        }

        private void TextBox_KeyDown(object Sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Step(e.KeyCode == Keys.Up ? 1 : -1);
                e.Handled = true;
            }
        }
    }
}
