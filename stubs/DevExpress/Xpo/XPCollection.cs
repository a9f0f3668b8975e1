// Stand-in for DevExpress.Xpo.XPCollection<T>: the objects of a session that meet a criteria, loaded when first
// read; the collection of an association, read anew each time, whose Add sets the added object's reference to the
// owner; or, with loading disabled, a list that starts empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Every member goes through Objects, which filters the session's objects by the owner
    /// reference on each read, or else caches the criteria's result once, so objects made later
    /// stay out. It has only Count, an indexer, Add and enumeration, unlike DevExpress's
    /// XPCollection, which is also an IList with Remove.
    /// </summary>
    public class XPCollection<T> : IEnumerable<T> where T : class
    {
        private readonly Session mSession;
        private readonly CriteriaOperator mCriteria;
        private readonly XPBaseObject mOwner;
        private readonly PropertyInfo mOwnerReference;
        private List<T> mObjects;

        public XPCollection(Session Session, CriteriaOperator Criteria)
        {
            mSession = Session;
            mCriteria = Criteria;
        }

        public XPCollection(Session Session, bool LoadingEnabled)
        {
            mSession = Session;
            if (!LoadingEnabled)
            {
                mObjects = new List<T>();
            }
        }

        /// <summary>
        /// The objects whose reference of the same association name points at the owner.
        /// </summary>
        internal XPCollection(Session Session, XPBaseObject Owner, string PropertyName)
        {
            mSession = Session;
            mOwner = Owner;
            string Association = ((AssociationAttribute)Attribute.GetCustomAttribute(Owner.GetType().GetProperty(PropertyName), typeof(AssociationAttribute))).Name;
            mOwnerReference = typeof(T).GetProperties().First(Property => Property.PropertyType.IsInstanceOfType(Owner)
                && Attribute.GetCustomAttribute(Property, typeof(AssociationAttribute)) is AssociationAttribute
                && ((AssociationAttribute)Attribute.GetCustomAttribute(Property, typeof(AssociationAttribute))).Name == Association);
        }

        private List<T> Objects
        {
            get
            {
                if (mOwner != null)
                {
                    return mSession.GetObjects<T>(ObjectTemp => mOwnerReference.GetValue(ObjectTemp, null) == mOwner);
                }
                if (mObjects == null)
                {
                    mObjects = mSession.GetObjects<T>(ObjectTemp => mCriteria == null || mCriteria.Fit(ObjectTemp));
                }
                return mObjects;
            }
        }

        public int Count
        {
            get { return Objects.Count; }
        }

        public T this[int Index]
        {
            get { return Objects[Index]; }
        }

        public void Add(T Item)
        {
            if (mOwner != null)
            {
                mOwnerReference.SetValue(Item, mOwner, null);
            }
            else
            {
                Objects.Add(Item);
            }
        }

        public void AddRange(IEnumerable<T> Items)
        {
            foreach (T ItemTemp in Items.ToList())
            {
                Add(ItemTemp);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
