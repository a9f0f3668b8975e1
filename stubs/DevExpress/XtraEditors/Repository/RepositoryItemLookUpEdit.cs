// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit: a lookup's data source, its display and
// value members and the columns of its drop-down. The editor's value is a row's ValueMember (the row itself when
// ValueMember is empty) and it shows that row's DisplayMember.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object mDataSource;
        private string mDisplayMember = string.Empty;
        private string mValueMember = string.Empty;
        private List<object> mRows;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
            Columns.CollectionChanged += (Sender, e) => OnPropertiesChanged();
            DropDownRows = 7;
            ShowHeader = true;
            ShowFooter = true;
        }

        public override string EditorTypeName
        {
            get { return "LookUpEdit"; }
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        /// <summary>
        /// A list, an enumerable or a list source (such as a DataTable) whose items are the lookup's rows.
        /// </summary>
        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                mRows = null;
                OnPropertiesChanged();
            }
        }

        public string DisplayMember
        {
            get { return mDisplayMember; }
            set { mDisplayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return mValueMember; }
            set { mValueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public int DropDownRows { get; set; }

        public int PopupWidth { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowHeader { get; set; }

        /// <summary>
        /// The rows of the data source, read afresh when the data source is set.
        /// </summary>
        public IList<object> GetRows()
        {
            if (mRows == null)
            {
                mRows = new List<object>();
                object Source = mDataSource;
                IListSource ListSource = Source as IListSource;
                if (ListSource != null)
                {
                    Source = ListSource.GetList();
                }
                IEnumerable Enumerable = Source as IEnumerable;
                if (Enumerable != null && !(Source is string))
                {
                    foreach (object RowTemp in Enumerable)
                    {
                        mRows.Add(RowTemp);
                    }
                }
            }
            return mRows;
        }

        /// <summary>
        /// Reads a field of a row; false when the row has no such field.
        /// </summary>
        public static bool TryGetFieldValue(object Row, string FieldName, out object Value)
        {
            Value = null;
            if (Row == null || string.IsNullOrEmpty(FieldName))
            {
                return false;
            }
            PropertyDescriptor Property = TypeDescriptor.GetProperties(Row).Find(FieldName, true);
            if (Property == null)
            {
                return false;
            }
            Value = Property.GetValue(Row);
            return true;
        }

        public object GetRowValue(object Row)
        {
            object Value;
            if (string.IsNullOrEmpty(mValueMember) || !TryGetFieldValue(Row, mValueMember, out Value))
            {
                return Row;
            }
            return Value;
        }

        public string GetRowDisplayText(object Row)
        {
            object Value;
            if (Row == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(mDisplayMember) || !TryGetFieldValue(Row, mDisplayMember, out Value))
            {
                return Convert.ToString(Row);
            }
            return Convert.ToString(Value);
        }

        /// <summary>
        /// The index of the row whose value equals Value, or -1.
        /// </summary>
        public int FindRowIndex(object Value)
        {
            if (IsNullValue(Value))
            {
                return -1;
            }
            IList<object> Rows = GetRows();
            for (int i = 0; i < Rows.Count; i++)
            {
                if (object.Equals(GetRowValue(Rows[i]), Value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The value of the row shown by that text; the text itself when no row shows it.
        /// </summary>
        internal override object ParseDisplayText(string Text)
        {
            object Row = GetRows().FirstOrDefault(RowTemp => GetRowDisplayText(RowTemp) == Text);
            return Row == null ? Text : GetRowValue(Row);
        }

        public override string GetDisplayText(object EditValue)
        {
            int Index = FindRowIndex(EditValue);
            if (Index < 0)
            {
                return IsNullValue(EditValue) ? string.Empty : Convert.ToString(EditValue);
            }
            return GetRowDisplayText(GetRows()[Index]);
        }
    }
}
