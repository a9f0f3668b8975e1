// Stand-in for the DevExpress repository items of list editors (RepositoryItemImageComboBox,
// RepositoryItemPopupContainerEdit, RepositoryItemCheckedComboBoxEdit): their items, images and popup control.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
    }

    /// <summary>
    /// An image combo's items: the editor's value is an item's Value and it shows the item's Description.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox()
        {
            Items = new ImageComboBoxItemCollection();
            Items.CollectionChanged += (Sender, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public ImageComboBoxItemCollection Items { get; private set; }

        /// <summary>
        /// An ImageCollection or ImageList the items' ImageIndex points into.
        /// </summary>
        public object SmallImages { get; set; }

        public object LargeImages { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public int FindItemIndex(object Value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (object.Equals(Items[i].Value, Value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The small image of an item, or null.
        /// </summary>
        public System.Drawing.Image GetSmallImage(ImageComboBoxItem Item)
        {
            if (Item == null || Item.ImageIndex < 0)
            {
                return null;
            }
            ImageCollection Collection = SmallImages is SharedImageCollection ? ((SharedImageCollection)SmallImages).ImageSource : SmallImages as ImageCollection;
            if (Collection != null && Item.ImageIndex < Collection.Images.Count)
            {
                return Collection.Images[Item.ImageIndex];
            }
            ImageList List = SmallImages as ImageList;
            if (List != null && Item.ImageIndex < List.Images.Count)
            {
                return List.Images[Item.ImageIndex];
            }
            return null;
        }

        public override string GetDisplayText(object EditValue)
        {
            int Index = FindItemIndex(EditValue);
            return Index < 0 ? base.GetDisplayText(EditValue) : Items[Index].Description;
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName
        {
            get { return "PopupContainerEdit"; }
        }

        /// <summary>
        /// The control shown in the drop-down.
        /// </summary>
        public PopupContainerControl PopupControl { get; set; }

        public bool PopupSizeable { get; set; }

        public bool ShowPopupCloseButton { get; set; }

        public bool ShowPopupShadow { get; set; }
    }

    /// <summary>
    /// A checked combo's items. With SetFlags the items are a flags enum's values and the editor's value is the
    /// enum value of the checked items; otherwise it is the checked values joined by ", ".
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.CollectionChanged += (Sender, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName
        {
            get { return "CheckedComboBoxEdit"; }
        }

        public CheckedListBoxItemCollection Items { get; private set; }

        /// <summary>
        /// The flags enum the items stand for, or null.
        /// </summary>
        public Type FlagsType { get; private set; }

        /// <summary>
        /// Fills the items with the values of a flags enum.
        /// </summary>
        public void SetFlags(Type EnumType)
        {
            FlagsType = EnumType;
            Items.Clear();
            List<CheckedListBoxItem> NewItems = new List<CheckedListBoxItem>();
            foreach (string NameTemp in Enum.GetNames(EnumType))
            {
                NewItems.Add(new CheckedListBoxItem(Enum.Parse(EnumType, NameTemp), NameTemp));
            }
            Items.AddRange(NewItems);
        }

        /// <summary>
        /// The editor value for the checked items.
        /// </summary>
        public object GetCheckedValue()
        {
            List<CheckedListBoxItem> Checked = Items.Where(ItemTemp => ItemTemp.CheckState == CheckState.Checked).ToList();
            if (FlagsType != null)
            {
                ulong Bits = 0;
                foreach (CheckedListBoxItem ItemTemp in Checked)
                {
                    Bits |= Convert.ToUInt64(ItemTemp.Value);
                }
                return Enum.ToObject(FlagsType, Bits);
            }
            return string.Join(", ", Checked.Select(ItemTemp => Convert.ToString(ItemTemp.Value)));
        }

        /// <summary>
        /// Checks the items that Value holds: the flags set in an enum value, or the values listed in a string.
        /// </summary>
        public void CheckItems(object Value)
        {
            List<string> Listed = null;
            ulong Bits = 0;
            bool IsFlags = FlagsType != null && Value != null && !(Value is string) && !(Value is DBNull);
            if (IsFlags)
            {
                Bits = Convert.ToUInt64(Value);
            }
            else
            {
                Listed = Convert.ToString(Value).Split(',').Select(PartTemp => PartTemp.Trim()).ToList();
            }
            foreach (CheckedListBoxItem ItemTemp in Items)
            {
                bool IsChecked;
                if (IsFlags)
                {
                    ulong ItemBits = Convert.ToUInt64(ItemTemp.Value);
                    IsChecked = ItemBits == 0 ? Bits == 0 : (Bits & ItemBits) == ItemBits;
                }
                else
                {
                    IsChecked = Listed.Contains(Convert.ToString(ItemTemp.Value));
                }
                ItemTemp.CheckState = IsChecked ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// With SetFlags, the enum value of the items named in the text (as GetDisplayText lists them).
        /// </summary>
        internal override object ParseDisplayText(string Text)
        {
            if (FlagsType == null)
            {
                return Text;
            }
            List<string> Named = Text.Split(',').Select(PartTemp => PartTemp.Trim()).ToList();
            ulong Bits = 0;
            foreach (CheckedListBoxItem ItemTemp in Items.Where(ItemTemp => Named.Contains(ItemTemp.Description)))
            {
                Bits |= Convert.ToUInt64(ItemTemp.Value);
            }
            return Enum.ToObject(FlagsType, Bits);
        }

        public override string GetDisplayText(object EditValue)
        {
            if (IsNullValue(EditValue))
            {
                return string.Empty;
            }
            if (FlagsType != null && !(EditValue is string))
            {
                ulong Bits = Convert.ToUInt64(EditValue);
                return string.Join(", ", Items.Where(ItemTemp =>
                {
                    ulong ItemBits = Convert.ToUInt64(ItemTemp.Value);
                    return ItemBits == 0 ? Bits == 0 : (Bits & ItemBits) == ItemBits;
                }).Select(ItemTemp => ItemTemp.Description));
            }
            return Convert.ToString(EditValue);
        }
    }
}
