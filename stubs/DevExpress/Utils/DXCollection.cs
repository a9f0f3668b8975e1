// Stand-in helper for the DevExpress collections (items, buttons, columns): a list that tells its owner when it
// changes and takes AddRange, as the designers call it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public class DXCollection<T> : Collection<T>
    {
        public event EventHandler CollectionChanged;

        private int mUpdating;

        public void AddRange(IEnumerable<T> NewItems)
        {
            mUpdating++;
            try
            {
                foreach (T ItemTemp in NewItems)
                {
                    Add(ItemTemp);
                }
            }
            finally
            {
                mUpdating--;
            }
            OnCollectionChanged();
        }

        protected override void InsertItem(int Index, T Item)
        {
            base.InsertItem(Index, Item);
            OnItemAdded(Item);
            OnCollectionChanged();
        }

        protected override void RemoveItem(int Index)
        {
            T Item = this[Index];
            base.RemoveItem(Index);
            OnItemRemoved(Item);
            OnCollectionChanged();
        }

        protected override void SetItem(int Index, T Item)
        {
            base.SetItem(Index, Item);
            OnItemAdded(Item);
            OnCollectionChanged();
        }

        protected override void ClearItems()
        {
            List<T> Old = new List<T>(this);
            base.ClearItems();
            foreach (T ItemTemp in Old)
            {
                OnItemRemoved(ItemTemp);
            }
            OnCollectionChanged();
        }

        protected virtual void OnItemAdded(T Item)
        {
        }

        protected virtual void OnItemRemoved(T Item)
        {
        }

        protected void OnCollectionChanged()
        {
            if (mUpdating == 0 && CollectionChanged != null)
            {
                CollectionChanged(this, EventArgs.Empty);
            }
        }
    }
}
