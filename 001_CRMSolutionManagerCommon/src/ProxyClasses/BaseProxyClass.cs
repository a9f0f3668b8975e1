using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using System.Dynamic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// Base of the early-bound proxies: a typed view over an Entity whose properties read and write
    /// its attributes. Each proxy registers its type under its entity's logical name.
    /// </summary>
    public class BaseProxyClass
    {
        private static readonly Dictionary<Type, string> mLogicalNames = new Dictionary<Type, string>();

        private Entity mEntity;
        private readonly HashSet<string> mChangedAttributes = new HashSet<string>();

        public BaseProxyClass(Entity Entity)
        {
            mEntity = Entity;
        }

        public Entity Entity
        {
            get { return mEntity; }
        }

        public Guid Id
        {
            get { return mEntity.Id; }
            set { mEntity.Id = value; }
        }

        /// <summary>
        /// A missing attribute reads as default(T).
        /// </summary>
        protected T GetPropertyValue<T>(string LogicalName)
        {
            if (mEntity.Attributes.Contains(LogicalName) && mEntity[LogicalName] != null)
            {
                return (T)mEntity[LogicalName];
            }
            return default(T);
        }

        /// <summary>
        /// A value that differs from the one held marks the proxy dirty; Save sends only those.
        /// </summary>
        public void SetPropertyValue(string LogicalName, object Value)
        {
            object Current = mEntity.Attributes.Contains(LogicalName) ? mEntity[LogicalName] : null;
            if (!AreEqual(Current, Value))
            {
                mChangedAttributes.Add(LogicalName);
            }
            mEntity[LogicalName] = Value;
        }

        private static bool AreEqual(object Current, object Value)
        {
            if (Current is BooleanManagedProperty && Value is BooleanManagedProperty)
            {
                return ((BooleanManagedProperty)Current).Value == ((BooleanManagedProperty)Value).Value;
            }
            if (Current is OptionSetValue && Value is OptionSetValue)
            {
                return ((OptionSetValue)Current).Value == ((OptionSetValue)Value).Value;
            }
            if (Current is EntityReference && Value is EntityReference)
            {
                return ((EntityReference)Current).Id == ((EntityReference)Value).Id;
            }
            return Equals(Current, Value) || (string.Empty.Equals(Current) && Value == null) || (Current == null && string.Empty.Equals(Value));
        }

        public bool IsDirty
        {
            get { return mChangedAttributes.Count > 0; }
        }

        /// <summary>
        /// Creates the record when it has no id yet, else updates the attributes set since it was
        /// loaded or last saved.
        /// </summary>
        public void Save(IOrganizationService Service)
        {
            if (Id == Guid.Empty)
            {
                Id = Service.Create(mEntity);
            }
            else if (IsDirty)
            {
                Entity Changes = new Entity(mEntity.LogicalName) { Id = Id };
                foreach (string LogicalName in mChangedAttributes)
                {
                    Changes[LogicalName] = mEntity[LogicalName];
                }
                Service.Update(Changes);
            }
            mChangedAttributes.Clear();
        }

        public EntityReference ToEntityReference()
        {
            return new EntityReference(mEntity.LogicalName, Id);
        }

        /// <summary>
        /// Wraps the entity in the proxy registered for its logical name, or in a plain
        /// BaseProxyClass when none is.
        /// </summary>
        public static BaseProxyClass CreateProxyType(Entity Entity)
        {
            Type ProxyType;
            lock (mLogicalNames)
            {
                ProxyType = mLogicalNames.Where(Pair => Pair.Value == Entity.LogicalName).Select(Pair => Pair.Key).FirstOrDefault();
            }
            if (ProxyType == null)
            {
                return new BaseProxyClass(Entity);
            }
            return (BaseProxyClass)Activator.CreateInstance(ProxyType, Entity);
        }

        public static void RegsterProxyType(Type ProxyType, string LogicalName)
        {
            lock (mLogicalNames)
            {
                mLogicalNames[ProxyType] = LogicalName;
            }
        }

        /// <summary>
        /// Runs the proxy's static constructor, which registers it, before looking its name up.
        /// </summary>
        public static string GetLogicalName<T>() where T : BaseProxyClass
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
            lock (mLogicalNames)
            {
                string LogicalName;
                return mLogicalNames.TryGetValue(typeof(T), out LogicalName) ? LogicalName : null;
            }
        }

        /// <summary>
        /// The ChildEntity records whose LookupField points at the record with the given id.
        /// </summary>
        public static List<Entity> GetRelatedOneToManyEntities(IOrganizationService Service, Guid Id, string ChildEntity, string LookupField, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, ChildEntity, LookupField, new ColumnSet(Columns));
        }

        public static List<Entity> GetRelatedOneToManyEntities(IOrganizationService Service, Guid Id, string ChildEntity, string LookupField, ColumnSet Columns)
        {
            QueryExpression Query = new QueryExpression(ChildEntity);
            Query.ColumnSet = Columns;
            Query.Criteria.AddCondition(LookupField, ConditionOperator.Equal, Id);
            return Service.RetrieveMultiple(Query).Entities.ToList();
        }
    }

    /// <summary>
    /// Says whether a limit check concerns text or a number.
    /// </summary>
    public enum eErrorType
    {
        Text,
        Number
    }

    /// <summary>
    /// Tells what to do when text breaks a rule: skip it, join it, or throw.
    /// </summary>
    public enum eTextOptions
    {
        Ignore,
        Concatenate,
        ThrowError
    }

    /// <summary>
    /// Sets, for each of the min and max bounds, whether a value outside it is corrected, ignored
    /// or thrown.
    /// </summary>
    public enum eNumberOptions
    {
        Ignore,
        CorrectMinIgnoreMax,
        CorrectMinThrowMax,
        CorrectMaxIgnoreMin,
        CorrectMaxThrowMin,
        CorrectMinAndMax,
        ThrowError
    }
}
