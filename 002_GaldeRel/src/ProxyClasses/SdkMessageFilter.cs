using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'SdkMessageFilter'.<br />
    /// The entities a message can be processed for, as pairs of primary and secondary entity.
    /// </summary>
    public class SdkMessageFilter : BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static SdkMessageFilter()
        {
            RegsterProxyType(typeof(SdkMessageFilter), "sdkmessagefilter");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public SdkMessageFilter() :
                base(new Microsoft.Xrm.Sdk.Entity("sdkmessagefilter"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public SdkMessageFilter(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<SdkMessageFilter>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// The message the filter belongs to.
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference SDKMessageID
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("sdkmessageid"); }
            set { SetPropertyValue("sdkmessageid", value); }
        }

        /// <summary>
        /// Logical name of the primary entity.
        /// </summary>
        public string PrimaryObjectTypeCode
        {
            get { return GetPropertyValue<string>("primaryobjecttypecode"); }
            set { SetPropertyValue("primaryobjecttypecode", value); }
        }

        /// <summary>
        /// Logical name of the secondary entity, "none" when there is none.
        /// </summary>
        public string SecondaryObjectTypeCode
        {
            get { return GetPropertyValue<string>("secondaryobjecttypecode"); }
            set { SetPropertyValue("secondaryobjecttypecode", value); }
        }

        /// <summary>
        /// Date and time the filter was last modified.
        /// </summary>
        public System.Nullable<System.DateTime> ModifiedOn
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("modifiedon"); }
        }
        #endregion
        public static class Properties
        {
            public const string SDKMessageID = "sdkmessageid";
            public const string PrimaryObjectTypeCode = "primaryobjecttypecode";
            public const string SecondaryObjectTypeCode = "secondaryobjecttypecode";
            public const string ModifiedOn = "modifiedon";
        }
    }
}
