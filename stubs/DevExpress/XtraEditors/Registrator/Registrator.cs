// Stand-in for DevExpress.XtraEditors.Registrator: the table that ties an editor name to its editor control and
// repository item types, so that an editor's Properties and a repository's CreateEditor make the right types, and
// RepositoryItems.Add("CheckEdit") makes a check-edit item.
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Registrator
{
    public enum EditImageIndexes
    {
        TextEdit,
        LookUpEdit,
        RadioGroup
    }

    /// <summary>
    /// Names the static method that registers a custom repository item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string RegisterMethodName)
        {
            this.RegisterMethodName = RegisterMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }

    public class EditorClassInfo
    {
        /// <summary>
        /// This stub keeps only the name and the two types; the view info type, painter,
        /// design-time flag and image index passed in are ignored, where DevExpress keeps them on
        /// the info.
        /// </summary>
        public EditorClassInfo(string Name, Type EditorType, Type PropertiesType, Type ViewInfoType, BaseEditPainter Painter, bool DesignTimeVisible, EditImageIndexes ImageIndex)
        {
            this.Name = Name;
            this.EditorType = EditorType;
            this.PropertiesType = PropertiesType;
        }

        public string Name { get; private set; }

        public Type EditorType { get; private set; }

        public Type PropertiesType { get; private set; }

        public RepositoryItem CreateRepositoryItem()
        {
            return (RepositoryItem)Activator.CreateInstance(PropertiesType);
        }

        public BaseEdit CreateEditor()
        {
            return (BaseEdit)Activator.CreateInstance(EditorType);
        }
    }

    /// <summary>
    /// The registered editors by name; adding a name again replaces its entry.
    /// </summary>
    public class EditorInfoCollection
    {
        private readonly Dictionary<string, EditorClassInfo> mInfos = new Dictionary<string, EditorClassInfo>();

        public void Add(EditorClassInfo Info)
        {
            lock (mInfos)
            {
                mInfos[Info.Name] = Info;
            }
        }

        public EditorClassInfo this[string Name]
        {
            get
            {
                lock (mInfos)
                {
                    EditorClassInfo Info;
                    if (!mInfos.TryGetValue(Name, out Info))
                    {
                        throw new ArgumentException("No editor is registered as '" + Name + "'.");
                    }
                    return Info;
                }
            }
        }
    }

    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo mDefault = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            // Only these twelve editors are registered in this stub; DevExpress also registers its
            // other built-in editors, such as ComboBoxEdit.
            Editors = new EditorInfoCollection();
            Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit));
            Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
            Register("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
            Register("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
            Register("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox));
            Register("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit));
            Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit));
            Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit));
            Register("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit));
            Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
            Register("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup));
            Register("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit));
        }

        public static EditorRegistrationInfo Default
        {
            get { return mDefault; }
        }

        public EditorInfoCollection Editors { get; private set; }

        private void Register(string Name, Type EditorType, Type PropertiesType)
        {
            Editors.Add(new EditorClassInfo(Name, EditorType, PropertiesType, null, null, true, EditImageIndexes.TextEdit));
        }
    }
}
