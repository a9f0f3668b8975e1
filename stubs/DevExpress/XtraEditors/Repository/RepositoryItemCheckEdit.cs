// Stand-in for the DevExpress repository items of check edits, radio groups and picture edits.
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string mCaption = "Check";

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// A view info to draw a check box with, outside any editor.
        /// </summary>
        public BaseEditViewInfo CreateViewInfo()
        {
            return new CheckEditViewInfo(this);
        }

        public BaseEditPainter CreatePainter()
        {
            return new CheckEditPainter();
        }

        public override string GetDisplayText(object EditValue)
        {
            return EditValue is bool && (bool)EditValue ? "Checked" : "Unchecked";
        }
    }

    /// <summary>
    /// A radio group's items, laid out in Columns columns (0 stacks them in one column).
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int mColumns;

        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += (Sender, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName
        {
            get { return "RadioGroup"; }
        }

        public RadioGroupItemCollection Items { get; private set; }

        public int Columns
        {
            get { return mColumns; }
            set { mColumns = value; OnPropertiesChanged(); }
        }

        public override string GetDisplayText(object EditValue)
        {
            foreach (RadioGroupItem ItemTemp in Items)
            {
                if (object.Equals(ItemTemp.Value, EditValue))
                {
                    return ItemTemp.Description;
                }
            }
            return base.GetDisplayText(EditValue);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        /// <summary>
        /// ShowMenu starts false in this stub and changes nothing; in DevExpress it starts true and
        /// gives the picture its context menu.
        /// </summary>
        public bool ShowMenu { get; set; }

        public bool ShowScrollBars { get; set; }
    }
}
