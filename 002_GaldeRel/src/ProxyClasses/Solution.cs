using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'Solution'.<br />
    /// A solution: the customizations a publisher ships together.
    /// </summary>
    public class Solution : BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static Solution()
        {
            RegsterProxyType(typeof(Solution), "solution");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public Solution() :
                base(new Microsoft.Xrm.Sdk.Entity("solution"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public Solution(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<Solution>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Unique name of the solution.
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>("uniquename"); }
            set { SetPropertyValue("uniquename", value); }
        }

        /// <summary>
        /// Name of the solution as shown to users.
        /// </summary>
        public string DisplayName
        {
            get { return GetPropertyValue<string>("friendlyname"); }
            set { SetPropertyValue("friendlyname", value); }
        }

        /// <summary>
        /// Publisher of the solution.
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference Publisher
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("publisherid"); }
            set { SetPropertyValue("publisherid", value); }
        }

        /// <summary>
        /// Whether the solution is shown outside the platform.
        /// </summary>
        public System.Nullable<bool> IsVisibleOutsidePlatform
        {
            get { return GetPropertyValue<System.Nullable<bool>>("isvisible"); }
            set { SetPropertyValue("isvisible", value); }
        }
        #endregion
        public static class Properties
        {
            public const string Name = "uniquename";
            public const string DisplayName = "friendlyname";
            public const string Publisher = "publisherid";
            public const string IsVisibleOutsidePlatform = "isvisible";
        }
    }
}
