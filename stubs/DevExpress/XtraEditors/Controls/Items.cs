// Stand-in for the DevExpress.XtraEditors.Controls item types of lookups, image combos, radio groups and checked
// combos, and their collections.
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// A column of a lookup's drop-down: the row field it shows and its caption.
    /// </summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string FieldName, string Caption)
            : this(FieldName, Caption, 20, FormatType.None, string.Empty, true, HorzAlignment.Default, ColumnSortOrder.None)
        {
        }

        public LookUpColumnInfo(string FieldName, string Caption, int Width, FormatType FormatType, string FormatString, bool Visible, HorzAlignment Alignment, ColumnSortOrder SortOrder)
            : this(FieldName, Caption, Width, FormatType, FormatString, Visible, Alignment, SortOrder, DefaultBoolean.Default)
        {
        }

        /// <summary>
        /// FormatType, Alignment and AllowSort are accepted but dropped, and this stub has no
        /// properties for them; DevExpress's LookUpColumnInfo keeps all three.
        /// </summary>
        public LookUpColumnInfo(string FieldName, string Caption, int Width, FormatType FormatType, string FormatString, bool Visible, HorzAlignment Alignment, ColumnSortOrder SortOrder, DefaultBoolean AllowSort)
        {
            this.FieldName = FieldName;
            this.Caption = Caption;
            this.Width = Width;
            this.FormatString = FormatString;
            this.Visible = Visible;
            this.SortOrder = SortOrder;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public string FormatString { get; set; }

        public bool Visible { get; set; }

        public ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : DXCollection<LookUpColumnInfo>
    {
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string Description, object Value) : this(Description, Value, -1)
        {
        }

        /// <summary>
        /// An item whose value is its description, shown with that image.
        /// </summary>
        public ImageComboBoxItem(string Description, int ImageIndex) : this(Description, Description, ImageIndex)
        {
        }

        public ImageComboBoxItem(string Description, object Value, int ImageIndex)
        {
            this.Description = Description;
            this.Value = Value;
            this.ImageIndex = ImageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : DXCollection<ImageComboBoxItem>
    {
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object Value, string Description) : this(Value, Description, true)
        {
        }

        public RadioGroupItem(object Value, string Description, bool Enabled)
        {
            this.Value = Value;
            this.Description = Description;
            this.Enabled = Enabled;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }
    }

    public class RadioGroupItemCollection : DXCollection<RadioGroupItem>
    {
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object Value, string Description) : this(Value, Description, CheckState.Unchecked)
        {
        }

        public CheckedListBoxItem(object Value, string Description, CheckState CheckState)
        {
            this.Value = Value;
            this.Description = Description;
            this.CheckState = CheckState;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class CheckedListBoxItemCollection : DXCollection<CheckedListBoxItem>
    {
    }
}
