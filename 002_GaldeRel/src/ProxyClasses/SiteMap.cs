using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'SiteMap'.<br />
    /// The entity that stores all information on site map (navigation within the Microsoft Dynamics CRM application.
    /// </summary>
    public class SiteMap: BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static SiteMap()
        {
            // This registers SiteMap against "sitemap" before first use. The string must stay
            // equal to the one in the default constructor.
            RegsterProxyType(typeof(SiteMap), "sitemap");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public SiteMap() :
                base(new Microsoft.Xrm.Sdk.Entity("sitemap"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public SiteMap(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<SiteMap>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// <para>'ComponentState'.<br />
        /// Indicates whether the solution component is part of an unmanaged or managed solution.</para>
        /// <para>Type: Status, Default: Published, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
        public eComponentState ComponentState
        {
            get
            {
                var value = ComponentStateOptionSetValue;
                // A missing "componentstate" reads as Published (0). Values outside the enum range
                // are cast without any check.
                return ((value == null) ? eComponentState.Published : (eComponentState)(value.Value));
            }
        }
        public Microsoft.Xrm.Sdk.OptionSetValue ComponentStateOptionSetValue
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("componentstate"); }
        }
        #endregion
        #region uniqueidentifiers
        /// <summary>
        /// Returns the collection of Dynamics CRM related Customer Alignment Base records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Customer Alignment Base records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
        }
        #endregion
        #region enums
        public enum eComponentState
        {
            Published = 0,
            Unpublished = 1,
            Deleted = 2,
            DeletedUnpublished = 3,
        }
        #endregion
        public static class Properties
        {
        /// <summary>
        /// <para>'ComponentState'.<br />
        /// Indicates whether the solution component is part of an unmanaged or managed solution.</para>
        /// <para>Type: Status, Default: Published, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
            public const string ComponentState = "componentstate";

        }
    }
}
