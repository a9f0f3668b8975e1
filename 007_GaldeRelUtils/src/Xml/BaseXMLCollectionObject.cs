using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace GaldeRel.Xml
{
    public class CollectionItemEventArgs<T> : EventArgs
    {
        public CollectionItemEventArgs(T Item)
        {
            this.Item = Item;
        }

        public T Item { get; private set; }
    }

    /// <summary>
    /// A list of objects kept in the child element CollectionName of its parent's element; the
    /// items are that element's children, and each item's Parent is the collection.
    /// </summary>
    public class BaseXMLCollectionObject<T> : BaseXMLObject, IList<T> where T : BaseXMLObject
    {
        #region Member Variables

        private readonly List<T> mItems = new List<T>();

        #endregion Member Variables

        #region Events

        public event EventHandler<CollectionItemEventArgs<T>> ItemAdded;

        public event EventHandler<CollectionItemEventArgs<T>> ItemRemoved;

        #endregion Events

        #region Constructors

        /// <summary>
        /// The collection element is created when the parent has none; the items already in it are
        /// loaded through LoadObjects.
        /// </summary>
        public BaseXMLCollectionObject(BaseXMLObject Parent, string CollectionName)
            : base(Parent, GetCollectionElement(Parent, CollectionName))
        {
            LoadObjects();
        }

        private static XElement GetCollectionElement(BaseXMLObject Parent, string CollectionName)
        {
            XElement CollectionElement = Parent.Element.Element(CollectionName);
            if (CollectionElement == null)
            {
                CollectionElement = new XElement(CollectionName);
                Parent.Element.Add(CollectionElement);
            }
            return CollectionElement;
        }

        /// <summary>
        /// Builds an item over each child element: of the class in T's namespace that the element
        /// is named after when that class is a T, else of T itself.
        /// </summary>
        protected virtual void LoadObjects()
        {
            foreach (XElement ChildElement in Element.Elements().ToList())
            {
                Type ItemType = typeof(T).Assembly.GetType(typeof(T).Namespace + "." + ChildElement.Name.LocalName);
                if (ItemType == null || !typeof(T).IsAssignableFrom(ItemType) || ItemType.IsAbstract)
                {
                    ItemType = typeof(T);
                }
                Add((T)CreateObject(ItemType, this, ChildElement));
            }
        }

        #endregion Constructors

        #region List Methods

        /// <summary>
        /// Moves the item's element into the collection element (a loaded item's element is
        /// already there) and makes the collection its parent.
        /// </summary>
        public void Add(T Item)
        {
            BaseXMLCollectionObject<T> OldCollection = Item.Parent as BaseXMLCollectionObject<T>;
            if (OldCollection != null && OldCollection != this)
            {
                OldCollection.Remove(Item);
            }
            if (Item.Element.Parent != Element)
            {
                if (Item.Element.Parent != null)
                {
                    Item.Element.Remove();
                }
                Element.Add(Item.Element);
            }
            Item.Parent = this;
            mItems.Add(Item);
            ItemAdded?.Invoke(this, new CollectionItemEventArgs<T>(Item));
        }

        public void AddRange(IEnumerable<T> Items)
        {
            foreach (T Item in Items.ToList())
            {
                Add(Item);
            }
        }

        /// <summary>
        /// Removes the item and its element; anything that is not an item of this collection is
        /// ignored.
        /// </summary>
        public bool Remove(object Item)
        {
            T TypedItem = Item as T;
            if (TypedItem == null || !mItems.Remove(TypedItem))
            {
                return false;
            }
            if (TypedItem.Element.Parent == Element)
            {
                TypedItem.Element.Remove();
            }
            ItemRemoved?.Invoke(this, new CollectionItemEventArgs<T>(TypedItem));
            return true;
        }

        public void RemoveAt(int Index)
        {
            Remove(mItems[Index]);
        }

        public void Clear()
        {
            foreach (T Item in mItems.ToList())
            {
                Remove(Item);
            }
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public T this[int Index]
        {
            get { return mItems[Index]; }
            set
            {
                RemoveAt(Index);
                Insert(Index, value);
            }
        }

        public int IndexOf(T Item)
        {
            return mItems.IndexOf(Item);
        }

        public void Insert(int Index, T Item)
        {
            Add(Item);
            mItems.Remove(Item);
            mItems.Insert(Index, Item);
            if (Index + 1 < mItems.Count)
            {
                Item.Element.Remove();
                mItems[Index + 1].Element.AddBeforeSelf(Item.Element);
            }
        }

        public bool Contains(T Item)
        {
            return mItems.Contains(Item);
        }

        public void CopyTo(T[] Array, int Index)
        {
            mItems.CopyTo(Array, Index);
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<T>.Remove(T Item)
        {
            return Remove(Item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion List Methods
    }

    /// <summary>
    /// An item of a BaseXMLCollectionObject that can take itself out of its collection.
    /// </summary>
    public class BaseXMLCollectionItemObject<T> : BaseXMLObject where T : BaseXMLObject
    {
        public BaseXMLCollectionItemObject(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public void Remove()
        {
            BaseXMLCollectionObject<T> Collection = Parent as BaseXMLCollectionObject<T>;
            if (Collection != null)
            {
                Collection.Remove(this);
            }
        }
    }

    /// <summary>
    /// The children of the parent's element that have the given name, each wrapped as a T, with no
    /// collection element around them.
    /// </summary>
    public class BaseCollection<T> : ReadOnlyCollection<T> where T : BaseXMLObject
    {
        public BaseCollection(BaseXMLObject Parent, string ElementName)
            : base(Parent.Element.Elements(ElementName).Select(ChildElement => (T)BaseXMLObject.CreateObject(typeof(T), Parent, ChildElement)).ToList())
        {
        }
    }
}
