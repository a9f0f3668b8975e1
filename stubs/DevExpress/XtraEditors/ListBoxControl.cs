// Stand-in for DevExpress.XtraEditors.ListBoxControl: a list box showing the items of its DataSource through
// DisplayMember; a plain list that the program adds to or removes from is shown again when the application is
// next idle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private object mDataSource;
        private readonly List<object> mShown = new List<object>();

        public ListBoxControl()
        {
            IntegralHeight = false;
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Only stored here; nothing in this stub reads it, whereas a DevExpress style controller
        /// sets the look of the controls that name it.
        /// </summary>
        public IStyleController StyleController { get; set; }

        public new object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                Reload();
            }
        }

        private IEnumerable SourceItems
        {
            get
            {
                IListSource ListSource = mDataSource as IListSource;
                return ListSource != null ? ListSource.GetList() : mDataSource as IEnumerable;
            }
        }

        private void Reload()
        {
            object Selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            mShown.Clear();
            if (SourceItems != null)
            {
                foreach (object ItemTemp in SourceItems)
                {
                    mShown.Add(ItemTemp);
                    Items.Add(ItemTemp);
                }
            }
            if (Selected != null && Items.Contains(Selected))
            {
                SelectedItem = Selected;
            }
            EndUpdate();
        }

        private void Application_Idle(object Sender, EventArgs e)
        {
            IEnumerable Source = SourceItems;
            if (Source == null || IsDisposed)
            {
                return;
            }
            int Index = 0;
            foreach (object ItemTemp in Source)
            {
                if (Index >= mShown.Count || !ReferenceEquals(mShown[Index], ItemTemp))
                {
                    Reload();
                    return;
                }
                Index++;
            }
            if (Index != mShown.Count)
            {
                Reload();
            }
        }

        protected override void Dispose(bool Disposing)
        {
            Application.Idle -= Application_Idle;
            base.Dispose(Disposing);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
