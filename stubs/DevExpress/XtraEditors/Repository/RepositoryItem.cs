// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem and RepositoryItemCollection: the settings of an
// editor, shared by the editor control that owns them (its Properties) or used alone by grid and tree columns to
// show a cell's value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool mReadOnly;
        private string mNullText = string.Empty;
        private BorderStyles mBorderStyle = BorderStyles.Default;

        public RepositoryItem()
        {
            AutoHeight = true;
            AllowFocused = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (Sender, e) => OnPropertiesChanged();
        }

        /// <summary>
        /// Raised when a setting that changes what the editor shows or allows is changed.
        /// </summary>
        public event EventHandler PropertiesChanged;

        /// <summary>
        /// Raised when a cell edited with these settings takes a new value.
        /// </summary>
        public event EventHandler EditValueChanged;

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public bool AllowFocused { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return mBorderStyle; }
            set { mBorderStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// Shown in place of an empty value.
        /// </summary>
        public string NullText
        {
            get { return mNullText; }
            set { mNullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>
        /// The registered editor name of these settings.
        /// </summary>
        public virtual string EditorTypeName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The editor control that owns these settings, or null for a repository item used by columns.
        /// </summary>
        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>
        /// Makes an editor control of the registered type working with these settings.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit Editor = EditorRegistrationInfo.Default.Editors[EditorTypeName].CreateEditor();
            Editor.SetProperties(this);
            return Editor;
        }

        /// <summary>
        /// The text shown for a value: NullText for an empty value, else the value's text.
        /// </summary>
        public virtual string GetDisplayText(object EditValue)
        {
            if (IsNullValue(EditValue))
            {
                return string.Empty;
            }
            return Convert.ToString(EditValue);
        }

        /// <summary>
        /// The value for a text typed in a cell edited with these settings: the text itself, unless the settings
        /// show values by other texts.
        /// </summary>
        internal virtual object ParseDisplayText(string Text)
        {
            return Text;
        }

        internal void RaiseEditValueChanged(object Sender)
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(Sender, EventArgs.Empty);
            }
        }

        internal static bool IsNullValue(object Value)
        {
            return Value == null || Value is DBNull;
        }

        protected void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, EventArgs.Empty);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnPropertiesChanged();
        }
    }

    /// <summary>
    /// The repository items of a grid or tree list; Add(name) makes one of a registered editor name.
    /// </summary>
    public class RepositoryItemCollection : DXCollection<RepositoryItem>
    {
        public RepositoryItem Add(string EditorName)
        {
            RepositoryItem Item = EditorRegistrationInfo.Default.Editors[EditorName].CreateRepositoryItem();
            Add(Item);
            return Item;
        }

        public RepositoryItem this[string Name]
        {
            get
            {
                foreach (RepositoryItem ItemTemp in this)
                {
                    if (ItemTemp.Name == Name)
                    {
                        return ItemTemp;
                    }
                }
                return null;
            }
        }
    }
}
