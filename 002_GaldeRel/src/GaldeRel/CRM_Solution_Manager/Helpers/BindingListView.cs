/*
 * Keeps a bindable list whose visible items can be narrowed by FilterItem handlers, while a shadow
 * list remembers each added item that has not been removed. Adds reach the shadow list through the
 * ItemAdded change notification, and RemoveItem and ClearItems drop items from both lists.
 * FilterItems and ClearFilter edit the inner Items list directly with notifications suppressed,
 * then raise a single Reset so bound controls refresh once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// A Binding List which supports filtering.
    /// </summary>
    /// <typeparam name="T">The type of object being bound</typeparam>
    internal class BindingListView<T> : BindingList<T>, IBindingListView
    {
        public event FilterItemEventHandler FilterItem;
        private string mFilter;
        /// <summary>
        /// Holds visible and hidden items alike; Items holds only the visible subset.
        /// </summary>
        private List<T> mUnFilteredCollection;

        public BindingListView()
        {
            mUnFilteredCollection = new List<T>();
        }

        #region IBindingListView Members

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotImplementedException();
        }

        public string Filter
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion IBindingListView Members

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Direct Items.Add calls in the filter methods never reach this override, so
                // restored items are not recorded twice.
                mUnFilteredCollection.Add(Items[e.NewIndex]);
            }
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // Offers e.NewObject to the FilterItem handlers before the AddingNew event is raised.
            FilterItemEventArgs<T> args = new FilterItemEventArgs<T>(
                (T)e.NewObject);
            this.OnFilterItem(args);

            // If return true, bypass, don't need to add.
            if (!args.ShouldFilter)
            {
                base.OnAddingNew(e);
            }
        }

        protected override void RemoveItem(int index)
        {
            // Read before the base call, because afterwards the index no longer refers to this
            // item.
            T itemToBeRemoved = Items[index];

            base.RemoveItem(index);

            // Items hidden by FilterItems are taken out with Items.Remove, which bypasses this
            // override, so they stay here to be restored later.
            if (mUnFilteredCollection.Contains(itemToBeRemoved))
            {
                mUnFilteredCollection.Remove(itemToBeRemoved);
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            mUnFilteredCollection.Clear();
        }

        public void ClearFilter()
        {
            // Stops per-item notifications for the direct Items edits below; one Reset follows
            // instead.
            RaiseListChangedEvents = false;

            foreach (T item in mUnFilteredCollection)
            {
                if (!Items.Contains(item))
                {
                    // Restored items go to the end: shadow [a,b,c] with visible [b] becomes
                    // [b,a,c].
                    Items.Add(item);
                }
            }

            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void FilterItems()
        {
            RaiseListChangedEvents = false;

            foreach (T item in mUnFilteredCollection)
            {
                FilterItemEventArgs<T> args = new FilterItemEventArgs<T>(item);

                // With no handler, ShouldFilter stays false, so every remembered item ends up
                // visible.
                OnFilterItem(args);

                // Filter out, so remove it.
                if (!args.ShouldFilter && !this.Items.Contains(item))
                {
                    Items.Add(item);
                }
                else if (args.ShouldFilter && this.Items.Contains(item))
                {
                    // Removes only the first equal element and only from the inner list, leaving
                    // the shadow copy for a later pass.
                    Items.Remove(item);
                }
            }

            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected virtual void OnFilterItem(FilterItemEventArgs<T> e)
        {
            // With no subscriber, ShouldFilter keeps its false default and nothing is hidden.
            if (FilterItem != null)
            {
                FilterItem(this, e);
            }
        }

        public void RemoveFilter()
        {
            throw new NotImplementedException();
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get { throw new NotImplementedException(); }
        }

        public bool SupportsAdvancedSorting
        {
            get { throw new NotImplementedException(); }
        }

        public bool SupportsFiltering
        {
            get { return true; }
        }

        public List<T> UnFilteredCollection
        {
            // Returns the shadow list itself, so edits by callers change what later filter passes
            // restore.
            get { return mUnFilteredCollection; }
        }

        #region Nested type: FilterItemEventArgs

        public class FilterItemEventArgs<T1> : EventArgs
        {
            private T1 mItem;

            public FilterItemEventArgs(T1 Item)
            {
                mItem = Item;
                // An item stays visible unless a handler sets this to true.
                ShouldFilter = false;
            }

            public T1 Item
            {
                get { return mItem; }
            }

            public bool ShouldFilter { get; set; }
        }

        #endregion

        #region Nested type: FilterItemEventHandler

        public delegate void FilterItemEventHandler(object sender,
                                                    FilterItemEventArgs<T>
                                                        e);

        #endregion
    }
}
