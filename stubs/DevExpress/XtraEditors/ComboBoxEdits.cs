// Stand-in for DevExpress.XtraEditors.ComboBoxEdit, ImageComboBoxEdit and CheckedComboBoxEdit: an image combo
// picks one of its items (the EditValue is the item's Value); a checked combo checks several (the EditValue is the
// flags enum value of the checked items, or their values joined by ", ").
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        /// <summary>
        /// Raised after the EditValueChanged of a new value.
        /// </summary>
        public event EventHandler SelectedValueChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedValueChanged != null)
            {
                SelectedValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Text can never be typed into this stub's ComboBoxEdit; DevExpress lets the user type
        /// into a ComboBoxEdit unless Properties.TextEditStyle disables the text editor.
        /// </summary>
        protected override bool IsTextEditable
        {
            get { return false; }
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        private ListView mList;

        public ImageComboBoxEdit()
        {
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        /// <summary>
        /// The index of the item holding the EditValue, or -1.
        /// </summary>
        public int SelectedIndex
        {
            get { return Properties.FindItemIndex(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        public object SelectedItem
        {
            get
            {
                int Index = SelectedIndex;
                return Index < 0 ? null : Properties.Items[Index];
            }
            set
            {
                ImageComboBoxItem Item = value as ImageComboBoxItem;
                EditValue = Item == null ? null : Item.Value;
            }
        }

        protected override Control GetPopupControl()
        {
            if (mList == null)
            {
                mList = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, HeaderStyle = ColumnHeaderStyle.None };
                mList.Columns.Add(string.Empty, 200);
                mList.MouseClick += (Sender, e) =>
                {
                    ListViewItem Item = mList.GetItemAt(e.X, e.Y);
                    if (Item != null)
                    {
                        SelectedIndex = Item.Index;
                        ClosePopup();
                    }
                };
            }
            mList.BeginUpdate();
            mList.Items.Clear();
            ImageList Images = new ImageList();
            foreach (ImageComboBoxItem ItemTemp in Properties.Items)
            {
                Image Image = Properties.GetSmallImage(ItemTemp);
                ListViewItem ListItem = new ListViewItem(ItemTemp.Description);
                if (Image != null)
                {
                    Images.Images.Add(Image);
                    ListItem.ImageIndex = Images.Images.Count - 1;
                }
                mList.Items.Add(ListItem);
            }
            mList.SmallImageList = Images;
            int Index = SelectedIndex;
            if (Index >= 0)
            {
                mList.Items[Index].Selected = true;
            }
            mList.EndUpdate();
            return mList;
        }

        protected override Size GetPopupSize(Control Content)
        {
            int RowHeight = Font.Height + 4;
            mList.Columns[0].Width = Width - 4;
            return new Size(Width, Math.Max(1, Math.Min(10, Properties.Items.Count)) * RowHeight + 4);
        }

        private void TextBox_KeyDown(object Sender, KeyEventArgs e)
        {
            if (IsPopupOpen || e.Alt || Properties.ReadOnly || Properties.Items.Count == 0 || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down))
            {
                return;
            }
            int Index = SelectedIndex;
            SelectedIndex = e.KeyCode == Keys.Down ? Math.Min(Properties.Items.Count - 1, Index + 1) : Math.Max(0, Index - 1);
            e.Handled = true;
        }
    }

    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private CheckedListBox mList;

        public override string EditorTypeName
        {
            get { return "CheckedComboBoxEdit"; }
        }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        protected override bool IsTextEditable
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the value and checks the items it holds.
        /// </summary>
        public void SetEditValue(object Value)
        {
            EditValue = Value;
            Properties.CheckItems(Value);
        }

        protected override void OnEditValueChanged()
        {
            Properties.CheckItems(EditValue);
            base.OnEditValueChanged();
        }

        protected override Control GetPopupControl()
        {
            if (mList == null)
            {
                mList = new CheckedListBox { CheckOnClick = true, IntegralHeight = false };
            }
            mList.Items.Clear();
            foreach (CheckedListBoxItem ItemTemp in Properties.Items)
            {
                mList.Items.Add(ItemTemp.Description, ItemTemp.CheckState);
            }
            return mList;
        }

        protected override Size GetPopupSize(Control Content)
        {
            return new Size(Width, Math.Max(1, Math.Min(10, Properties.Items.Count)) * (Font.Height + 3) + 6);
        }

        protected override void OnPopupClosed(PopupCloseMode CloseMode)
        {
            if (CloseMode == PopupCloseMode.Cancel)
            {
                return;
            }
            for (int i = 0; i < mList.Items.Count && i < Properties.Items.Count; i++)
            {
                Properties.Items[i].CheckState = mList.GetItemCheckState(i);
            }
            EditValue = Properties.GetCheckedValue();
        }
    }
}
