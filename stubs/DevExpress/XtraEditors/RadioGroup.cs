// Stand-in for DevExpress.XtraEditors.RadioGroup: radio buttons for Properties.Items. The EditValue is the chosen
// item's Value and SelectedIndex its index; both raise their changed events.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private readonly Panel mPanel;
        private int mSelectedIndex = -1;
        private bool mSettingIndex;
        private bool mSettingButtons;

        public RadioGroup()
        {
            mPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(mPanel);
            mPanel.Resize += (Sender, e) => ArrangeButtons();
        }

        public event EventHandler SelectedIndexChanged;

        public override string EditorTypeName
        {
            get { return "RadioGroup"; }
        }

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count)
                {
                    value = -1;
                }
                bool Accepted;
                mSettingIndex = true;
                try
                {
                    Accepted = ChangeEditValue(value < 0 ? null : Properties.Items[value].Value);
                }
                finally
                {
                    mSettingIndex = false;
                }
                if (Accepted)
                {
                    SetSelectedIndex(value);
                }
            }
        }

        protected override Control FocusTarget
        {
            get { return mSelectedIndex >= 0 && mSelectedIndex < mPanel.Controls.Count ? mPanel.Controls[mSelectedIndex] : null; }
        }

        protected override void OnEditValueChanged()
        {
            if (!mSettingIndex)
            {
                mSelectedIndex = FindIndex(EditValue);
            }
            base.OnEditValueChanged();
            if (!mSettingIndex && SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void SetSelectedIndex(int Index)
        {
            if (mSelectedIndex == Index)
            {
                UpdateDisplay();
                return;
            }
            mSelectedIndex = Index;
            UpdateDisplay();
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private int FindIndex(object Value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (object.Equals(Properties.Items[i].Value, Value))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnPropertiesChanged()
        {
            // Items added after the value was set (as designers do) still show that value's item.
            if (mSelectedIndex < 0 || mSelectedIndex >= Properties.Items.Count || !object.Equals(Properties.Items[mSelectedIndex].Value, EditValue))
            {
                mSelectedIndex = FindIndex(EditValue);
            }
            RebuildButtons();
            base.OnPropertiesChanged();
        }

        private void RebuildButtons()
        {
            if (mPanel == null)
            {
                return;
            }
            mPanel.SuspendLayout();
            mPanel.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioGroupItem ItemTemp = Properties.Items[i];
                int Index = i;
                // Each item is a WinForms RadioButton child control, while DevExpress's RadioGroup
                // paints its items itself. AutoCheck is off, so a click changes nothing until
                // SelectedIndex accepts it and UpdateDisplay sets Checked.
                RadioButton Button = new RadioButton { Text = ItemTemp.Description, Enabled = ItemTemp.Enabled, AutoCheck = false };
                Button.Click += (Sender, e) =>
                {
                    if (!Properties.ReadOnly && Enabled)
                    {
                        SelectedIndex = Index;
                    }
                };
                ForwardEvents(Button);
                mPanel.Controls.Add(Button);
            }
            if (Properties.Appearance.Options.UseBackColor)
            {
                mPanel.BackColor = Properties.Appearance.BackColor;
            }
            mPanel.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            ArrangeButtons();
            mPanel.ResumeLayout();
        }

        private void ArrangeButtons()
        {
            int Count = mPanel.Controls.Count;
            if (Count == 0)
            {
                return;
            }
            int Columns = Properties.Columns > 0 ? Properties.Columns : 1;
            int Rows = (Count + Columns - 1) / Columns;
            int CellWidth = Math.Max(20, mPanel.ClientSize.Width / Columns);
            int CellHeight = Math.Max(Font.Height + 6, Rows > 0 ? mPanel.ClientSize.Height / Rows : 0);
            for (int i = 0; i < Count; i++)
            {
                mPanel.Controls[i].Bounds = new Rectangle((i % Columns) * CellWidth, (i / Columns) * CellHeight, CellWidth, Font.Height + 6);
            }
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (mPanel == null || mSettingButtons)
            {
                return;
            }
            mSettingButtons = true;
            for (int i = 0; i < mPanel.Controls.Count; i++)
            {
                ((RadioButton)mPanel.Controls[i]).Checked = i == mSelectedIndex;
            }
            mSettingButtons = false;
        }
    }
}
