// Stand-in for DevExpress XPO's sessions and data layer (DevExpress.Xpo.Session, UnitOfWork, IDataLayer,
// SimpleDataLayer, XpoDefault): a session loads every stored object of the dictionary's classes when it is first
// asked for one, keeps the objects created in it, answers queries from them, and a unit of work writes the new
// and changed ones back to the data store when it commits. The data layer creates the tables of the dictionary's
// classes before it first reads or writes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public interface IDataLayer
    {
        XPDictionary Dictionary { get; }

        XElement[] SelectData(params string[] TableNames);

        void ModifyData(params XElement[] Tables);
    }

    public class SimpleDataLayer : IDataLayer
    {
        private readonly XPDictionary mDictionary;
        private readonly IDataStore mDataStore;
        private int mClassesInSchema = -1;

        public SimpleDataLayer(XPDictionary Dictionary, IDataStore Provider)
        {
            mDictionary = Dictionary;
            mDataStore = Provider;
        }

        public XPDictionary Dictionary
        {
            get { return mDictionary; }
        }

        public XElement[] SelectData(params string[] TableNames)
        {
            UpdateSchema();
            return mDataStore.SelectData(TableNames);
        }

        public void ModifyData(params XElement[] Tables)
        {
            UpdateSchema();
            mDataStore.ModifyData(Tables);
        }

        /// <summary>
        /// A table a class that can have objects, and the table of the object type records.
        /// </summary>
        private void UpdateSchema()
        {
            XPClassInfo[] Classes = mDictionary.Classes;
            if (Classes.Length != mClassesInSchema)
            {
                XElement ObjectTypes = new XElement("Table", new XAttribute("Name", "XPObjectType"),
                    new XElement("Column", new XAttribute("Name", "TypeName"), new XAttribute("Type", typeof(string).FullName), new XAttribute("Size", 254), new XAttribute("Key", true)),
                    new XElement("Column", new XAttribute("Name", "AssemblyName"), new XAttribute("Type", typeof(string).FullName), new XAttribute("Size", 254)));
                mDataStore.UpdateSchema(Classes.Where(Info => !Info.ClassType.IsAbstract).Select(Info => Info.GetTableSchema()).Concat(new[] { ObjectTypes }).ToArray());
                mClassesInSchema = Classes.Length;
            }
        }
    }

    public class Session
    {
        private readonly IDataLayer mDataLayer;
        private readonly XPDictionary mDictionary;
        private readonly List<XPBaseObject> mObjects = new List<XPBaseObject>();
        private readonly List<XPBaseObject> mChangedObjects = new List<XPBaseObject>();
        private bool mLoaded;

        /// <summary>
        /// A session without a data layer keeps its objects in memory only.
        /// </summary>
        public Session(IDataLayer Layer)
        {
            mDataLayer = Layer;
            mDictionary = Layer != null ? Layer.Dictionary : new ReflectionDictionary();
        }

        public static Session DefaultSession
        {
            get { return XpoDefault.Session; }
        }

        internal XPDictionary Dictionary
        {
            get { return mDictionary; }
        }

        /// <summary>
        /// Set while stored objects are being made: their construction and the setting of their members is no
        /// change.
        /// </summary>
        internal bool IsObjectsLoading { get; private set; }

        /// <summary>
        /// The first object of the type, or of a type derived from it, that meets the criteria, or null.
        /// </summary>
        public T FindObject<T>(CriteriaOperator Criteria)
        {
            return GetObjects<T>(ObjectTemp => Criteria == null || Criteria.Fit(ObjectTemp)).FirstOrDefault();
        }

        /// <summary>
        /// Records the name and assembly of every class of the dictionary.
        /// </summary>
        public void CreateObjectTypeRecords()
        {
            mDataLayer.ModifyData(new XElement("Table", new XAttribute("Name", "XPObjectType"),
                mDictionary.Classes.Select(Info => new XElement("Row", new XElement("TypeName", Info.ClassType.FullName), new XElement("AssemblyName", Info.ClassType.Assembly.GetName().Name)))));
        }

        internal List<T> GetObjects<T>(Func<T, bool> Filter)
        {
            LoadObjects();
            return mObjects.OfType<T>().Where(Filter).ToList();
        }

        internal void RegisterNewObject(XPBaseObject Object)
        {
            XPMemberInfo Key = Object.ClassInfo.KeyMember;
            if (Key != null && Key.Key.AutoGenerate && Key.MemberType == typeof(Guid) && Guid.Empty.Equals(Key.GetValue(Object)))
            {
                Key.SetValue(Object, Guid.NewGuid());
            }
            mObjects.Add(Object);
            MarkChanged(Object);
        }

        internal void MarkChanged(XPBaseObject Object)
        {
            if (!IsObjectsLoading && !mChangedObjects.Contains(Object))
            {
                mChangedObjects.Add(Object);
            }
        }

        /// <summary>
        /// Writes the new and changed objects, one row each, into the tables of their classes.
        /// </summary>
        internal void SaveChangedObjects()
        {
            XElement[] Tables = mChangedObjects.GroupBy(Object => Object.ClassInfo)
                .Select(Objects => new XElement("Table", new XAttribute("Name", Objects.Key.TableName), Objects.Select(GetRow)))
                .ToArray();
            if (Tables.Length > 0 && mDataLayer != null)
            {
                mDataLayer.ModifyData(Tables);
            }
            mChangedObjects.Clear();
        }

        private static XElement GetRow(XPBaseObject Object)
        {
            XElement Row = new XElement("Row");
            foreach (XPMemberInfo Member in Object.ClassInfo.Members)
            {
                object Value = Member.GetValue(Object);
                if (Member.IsReference)
                {
                    Value = Value != null ? ((XPBaseObject)Value).ClassInfo.KeyMember.GetValue(Value) : null;
                }
                else if (Member.Converter != null)
                {
                    Value = Member.Converter.ConvertToStorageType(Value);
                }
                string Text = XPMemberInfo.ToText(Value);
                if (Text != null)
                {
                    Row.Add(new XElement(Member.Name, Text));
                }
            }
            return Row;
        }

        /// <summary>
        /// Makes the stored objects: their values first, then their references to each other by key.
        /// </summary>
        private void LoadObjects()
        {
            if (mLoaded || mDataLayer == null)
            {
                return;
            }
            mLoaded = true;
            XPClassInfo[] Classes = mDictionary.Classes.Where(Info => !Info.ClassType.IsAbstract).ToArray();
            List<Tuple<XPBaseObject, XElement>> Loaded = new List<Tuple<XPBaseObject, XElement>>();
            Dictionary<object, XPBaseObject> ObjectsByKey = new Dictionary<object, XPBaseObject>();
            IsObjectsLoading = true;
            try
            {
                foreach (XElement Table in mDataLayer.SelectData(Classes.Select(Info => Info.TableName).ToArray()))
                {
                    XPClassInfo Info = Classes.First(InfoTemp => InfoTemp.TableName == (string)Table.Attribute("Name"));
                    foreach (XElement Row in Table.Elements("Row"))
                    {
                        XPBaseObject Object = (XPBaseObject)Activator.CreateInstance(Info.ClassType, this);
                        foreach (XPMemberInfo Member in Info.Members.Where(MemberTemp => !MemberTemp.IsReference))
                        {
                            object Value = XPMemberInfo.FromText((string)Row.Element(Member.Name), Member.Converter != null ? Member.Converter.StorageType : Member.MemberType);
                            if (Member.Converter != null)
                            {
                                Value = Member.Converter.ConvertFromStorageType(Value);
                            }
                            if (Value != null || !Member.MemberType.IsValueType)
                            {
                                Member.SetValue(Object, Value);
                            }
                        }
                        mObjects.Add(Object);
                        ObjectsByKey[Info.KeyMember.GetValue(Object)] = Object;
                        Loaded.Add(Tuple.Create(Object, Row));
                    }
                }
                foreach (Tuple<XPBaseObject, XElement> Item in Loaded)
                {
                    foreach (XPMemberInfo Member in Item.Item1.ClassInfo.Members.Where(MemberTemp => MemberTemp.IsReference))
                    {
                        XPBaseObject Target = null;
                        string Text = (string)Item.Item2.Element(Member.Name);
                        if (Text != null)
                        {
                            ObjectsByKey.TryGetValue(XPMemberInfo.FromText(Text, mDictionary.GetClassInfo(Member.MemberType).KeyMember.MemberType), out Target);
                        }
                        Member.SetValue(Item.Item1, Target);
                    }
                }
            }
            finally
            {
                IsObjectsLoading = false;
            }
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork(IDataLayer Layer) : base(Layer)
        {
        }

        public void CommitChanges()
        {
            SaveChangedObjects();
        }
    }

    public static class XpoDefault
    {
        private static Session mSession;

        /// <summary>
        /// The session of objects made without one; a new in-memory session when none is set.
        /// </summary>
        public static Session Session
        {
            get
            {
                if (mSession == null)
                {
                    mSession = new Session(null);
                }
                return mSession;
            }
            set { mSession = value; }
        }

        public static IDataStore GetConnectionProvider(string ConnectionString, AutoCreateOption AutoCreateOption)
        {
            return XmlFileDataStore.Open(ConnectionString);
        }
    }
}
