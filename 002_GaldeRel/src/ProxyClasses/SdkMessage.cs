using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'SdkMessage'.<br />
    /// A message (request) of the platform that plug-in steps can be registered on.
    /// </summary>
    public class SdkMessage : BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static SdkMessage()
        {
            RegsterProxyType(typeof(SdkMessage), "sdkmessage");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public SdkMessage() :
                base(new Microsoft.Xrm.Sdk.Entity("sdkmessage"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public SdkMessage(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<SdkMessage>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Name of the message.
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>("name"); }
            set { SetPropertyValue("name", value); }
        }

        /// <summary>
        /// Date and time the message was last modified.
        /// </summary>
        public System.Nullable<System.DateTime> ModifiedOn
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("modifiedon"); }
        }
        #endregion
        public static class Properties
        {
            public const string Name = "name";
            public const string ModifiedOn = "modifiedon";
        }
    }
}
