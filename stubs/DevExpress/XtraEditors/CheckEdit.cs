// Stand-in for DevExpress.XtraEditors.CheckEdit: a check box whose EditValue is true or false. Checked and
// CheckedChanged follow it, so data binding on "Checked" or "EditValue" works; the caption is Properties.Caption.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox mCheckBox;
        private bool mSettingBox;
        private EventHandler mCheckedChanged;

        public CheckEdit()
        {
            mCheckBox = new CheckBox { Dock = DockStyle.Fill, AutoCheck = true };
            Controls.Add(mCheckBox);
            mCheckBox.CheckedChanged += CheckBox_CheckedChanged;
            ForwardEvents(mCheckBox);
            EditValue = false;
        }

        public event EventHandler CheckedChanged
        {
            add { mCheckedChanged += value; }
            remove { mCheckedChanged -= value; }
        }

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        [Bindable(true)]
        public bool Checked
        {
            // Checked is true only when EditValue is the boolean true in this stub, and the box
            // has no grayed state; DevExpress compares EditValue with Properties.ValueChecked,
            // ValueUnchecked and ValueGrayed, which need not be booleans.
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        internal override int LayoutHeight
        {
            get { return Properties.AutoHeight ? Math.Max(19, Font.Height + 6) : -1; }
        }

        protected override Control FocusTarget
        {
            get { return mCheckBox; }
        }

        private void CheckBox_CheckedChanged(object Sender, EventArgs e)
        {
            if (mSettingBox)
            {
                return;
            }
            if (Properties.ReadOnly || !ChangeEditValue(mCheckBox.Checked))
            {
                UpdateDisplay();
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            RaiseBindable(mCheckedChanged);
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (mCheckBox == null)
            {
                return;
            }
            mSettingBox = true;
            try
            {
                mCheckBox.Checked = Checked;
                mCheckBox.Text = Properties.Caption;
                if (Properties.Appearance.Options.UseFont)
                {
                    mCheckBox.Font = Properties.Appearance.Font;
                }
            }
            finally
            {
                mSettingBox = false;
            }
        }
    }
}
