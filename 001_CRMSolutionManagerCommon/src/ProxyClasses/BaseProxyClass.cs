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

        public void SetPropertyValue(string LogicalName, object Value)
        {
            mEntity[LogicalName] = Value;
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
