using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'View'.<br />
    /// A system view of an entity's records: its query and the grid layout that shows it.
    /// </summary>
    public class View : BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static View()
        {
            RegsterProxyType(typeof(View), "savedquery");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public View() :
                base(new Microsoft.Xrm.Sdk.Entity("savedquery"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public View(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<View>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Name of the view.
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>("name"); }
            set { SetPropertyValue("name", value); }
        }

        /// <summary>
        /// Logical name of the entity the view returns.
        /// </summary>
        public string ReturnedType
        {
            get { return GetPropertyValue<string>("returnedtypecode"); }
            set { SetPropertyValue("returnedtypecode", value); }
        }

        /// <summary>
        /// Type of the query; 0 is a view of records.
        /// </summary>
        public System.Nullable<int> QueryType
        {
            get { return GetPropertyValue<System.Nullable<int>>("querytype"); }
            set { SetPropertyValue("querytype", value); }
        }

        /// <summary>
        /// FetchXML query of the view.
        /// </summary>
        public string FetchXML
        {
            get { return GetPropertyValue<string>("fetchxml"); }
            set { SetPropertyValue("fetchxml", value); }
        }

        /// <summary>
        /// Grid layout: the columns the view shows.
        /// </summary>
        public string LayoutXML
        {
            get { return GetPropertyValue<string>("layoutxml"); }
            set { SetPropertyValue("layoutxml", value); }
        }
        #endregion
        public static class Properties
        {
            public const string Name = "name";
            public const string ReturnedType = "returnedtypecode";
            public const string QueryType = "querytype";
            public const string FetchXML = "fetchxml";
            public const string LayoutXML = "layoutxml";
        }
    }
}
