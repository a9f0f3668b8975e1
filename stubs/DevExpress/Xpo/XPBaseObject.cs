// Stand-in for DevExpress XPO's persistent object base classes (DevExpress.Xpo.XPBaseObject, XPCustomObject): an
// object made in a session is new there, and a change made through SetPropertyValue marks it changed, until the
// session commits; GetCollection gives the objects of an association that refer to this one.
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public abstract class XPBaseObject
    {
        private readonly Session mSession;

        protected XPBaseObject(Session Session)
        {
            mSession = Session;
            if (!Session.IsObjectsLoading)
            {
                Session.RegisterNewObject(this);
                AfterConstruction();
            }
        }

        public Session Session
        {
            get { return mSession; }
        }

        internal XPClassInfo ClassInfo
        {
            get { return mSession.Dictionary.GetClassInfo(GetType()); }
        }

        /// <summary>
        /// Called once for a new object, not for one loaded from the data store.
        /// </summary>
        public virtual void AfterConstruction()
        {
        }

        protected bool SetPropertyValue<T>(string PropertyName, ref T PropertyValueHolder, T NewValue)
        {
            if (Equals(PropertyValueHolder, NewValue))
            {
                return false;
            }
            PropertyValueHolder = NewValue;
            mSession.MarkChanged(this);
            return true;
        }

        protected XPCollection<T> GetCollection<T>(string PropertyName) where T : class
        {
            return new XPCollection<T>(mSession, this, PropertyName);
        }
    }

    public class XPCustomObject : XPBaseObject
    {
        public XPCustomObject(Session Session) : base(Session)
        {
        }
    }
}
