// Stand-in for DevExpress.XtraEditors.LookUpEdit: picks a row of Properties.DataSource from a drop-down list
// showing the lookup's columns. The EditValue is the row's ValueMember (the row itself without one) and the
// editor shows its DisplayMember; a column whose field the rows lack is filled through GetNotInListValue.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : PopupBaseEdit
    {
        private ListView mList;

        public LookUpEdit()
        {
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public event GetNotInListValueEventHandler GetNotInListValue;

        public override string EditorTypeName
        {
            get { return "LookUpEdit"; }
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        /// <summary>
        /// Typing into the text is never allowed in this stub, whereas a DevExpress LookUpEdit by
        /// default lets the user type to search the rows.
        /// </summary>
        protected override bool IsTextEditable
        {
            get { return false; }
        }

        /// <summary>
        /// The value of a row's field, asked through GetNotInListValue when the row has no such field.
        /// </summary>
        public object GetColumnValue(object Row, int RecordIndex, string FieldName)
        {
            object Value;
            if (RepositoryItemLookUpEdit.TryGetFieldValue(Row, FieldName, out Value))
            {
                return Value;
            }
            GetNotInListValueEventArgs Args = new GetNotInListValueEventArgs(FieldName, RecordIndex);
            if (GetNotInListValue != null)
            {
                GetNotInListValue(this, Args);
            }
            return Args.Value;
        }

        protected override Control GetPopupControl()
        {
            if (mList == null)
            {
                mList = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, GridLines = false };
                mList.MouseClick += (Sender, e) =>
                {
                    ListViewItem Item = mList.GetItemAt(e.X, e.Y);
                    if (Item != null)
                    {
                        ChooseRow(Item.Tag);
                    }
                };
                mList.KeyDown += (Sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter && mList.SelectedItems.Count > 0)
                    {
                        ChooseRow(mList.SelectedItems[0].Tag);
                    }
                    else if (e.KeyCode == Keys.Escape)
                    {
                        ClosePopup(PopupCloseMode.Cancel);
                    }
                };
            }
            FillList();
            return mList;
        }

        private void FillList()
        {
            mList.BeginUpdate();
            mList.Items.Clear();
            mList.Columns.Clear();
            List<LookUpColumnInfo> Columns = Properties.Columns.Where(ColumnTemp => ColumnTemp.Visible).ToList();
            if (Columns.Count == 0)
            {
                Columns.Add(new LookUpColumnInfo(Properties.DisplayMember, Properties.DisplayMember));
            }
            foreach (LookUpColumnInfo ColumnTemp in Columns)
            {
                mList.Columns.Add(ColumnTemp.Caption ?? ColumnTemp.FieldName, Math.Max(60, ColumnTemp.Width * 6));
            }
            mList.HeaderStyle = Properties.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            IList<object> Rows = Properties.GetRows();
            List<ListViewItem> Items = new List<ListViewItem>();
            for (int i = 0; i < Rows.Count; i++)
            {
                ListViewItem Item = null;
                foreach (LookUpColumnInfo ColumnTemp in Columns)
                {
                    string Text = string.IsNullOrEmpty(ColumnTemp.FieldName) ? Properties.GetRowDisplayText(Rows[i]) : Convert.ToString(GetColumnValue(Rows[i], i, ColumnTemp.FieldName));
                    if (Item == null)
                    {
                        Item = new ListViewItem(Text) { Tag = Rows[i] };
                    }
                    else
                    {
                        Item.SubItems.Add(Text);
                    }
                }
                Items.Add(Item);
            }
            int SortColumn = Columns.FindIndex(ColumnTemp => ColumnTemp.SortOrder != ColumnSortOrder.None);
            if (SortColumn >= 0)
            {
                // Rows are ordered by their shown text, compared as strings ignoring case, so
                // numbers sort as text: "10" comes before "9".
                Items.Sort((Item1, Item2) => string.Compare(Item1.SubItems[SortColumn].Text, Item2.SubItems[SortColumn].Text, StringComparison.CurrentCultureIgnoreCase));
                if (Columns[SortColumn].SortOrder == ColumnSortOrder.Descending)
                {
                    Items.Reverse();
                }
            }
            mList.Items.AddRange(Items.ToArray());
            foreach (ListViewItem ItemTemp in mList.Items)
            {
                if (object.Equals(Properties.GetRowValue(ItemTemp.Tag), EditValue))
                {
                    ItemTemp.Selected = true;
                    ItemTemp.EnsureVisible();
                }
            }
            mList.EndUpdate();
        }

        protected override Size GetPopupSize(Control Content)
        {
            int Width = Properties.PopupWidth > 0 ? Properties.PopupWidth : Math.Max(this.Width, mList.Columns.Cast<ColumnHeader>().Sum(ColumnTemp => ColumnTemp.Width) + 4);
            int RowHeight = Font.Height + 4;
            int Rows = Math.Max(1, Math.Min(Properties.DropDownRows, mList.Items.Count));
            return new Size(Width, Rows * RowHeight + (Properties.ShowHeader ? RowHeight + 4 : 4));
        }

        private void ChooseRow(object Row)
        {
            EditValue = Properties.GetRowValue(Row);
            ClosePopup();
        }

        private void TextBox_KeyDown(object Sender, KeyEventArgs e)
        {
            if (IsPopupOpen || e.Alt || Properties.ReadOnly || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down))
            {
                return;
            }
            IList<object> Rows = Properties.GetRows();
            if (Rows.Count == 0)
            {
                return;
            }
            int Index = Properties.FindRowIndex(EditValue);
            Index = e.KeyCode == Keys.Down ? Math.Min(Rows.Count - 1, Index + 1) : Math.Max(0, Index - 1);
            EditValue = Properties.GetRowValue(Rows[Index]);
            e.Handled = true;
        }
    }
}
