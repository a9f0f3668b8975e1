using System;
using System.Collections.Generic;
using System.Linq;
using GaldeRel.CRM_Solution_Manager;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'UserQuery'.<br />
    /// Saved view shows specific columns, a filter or criteria and sorted by specific columns.
    /// </summary>
    public class SavedView: BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static SavedView()
        {
            // This registers SavedView against "userquery", the same name the default constructor
            // passes to Entity.
            RegsterProxyType(typeof(SavedView), "userquery");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public SavedView() :
                base(new Microsoft.Xrm.Sdk.Entity("userquery"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public SavedView(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<SavedView>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// <para>'AdvancedGroupBy'.<br />
        /// Group By aggregation</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
        public string AdvancedGroupBy
        {
            get { return GetPropertyValue<string>("advancedgroupby"); }
            set { SetPropertyValue("advancedgroupby", value); }
        }

        /// <summary>
        /// <para>'ColumnSetXML'.<br />
        /// XML schema defining column names and order as well as their widths in the grid. This information is used to create the list control and export data to Microsoft Excel page.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
        public string ColumnSetXML
        {
            get { return GetPropertyValue<string>("columnsetxml"); }
            set { SetPropertyValue("columnsetxml", value); }
        }

        /// <summary>
        /// <para>'CreatedBy'.<br />
        /// Unique identifier of the user who created the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference CreatedBy
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdby"); }
        }

        /// <summary>
        /// <para>'CreatedBy_Delegate'.<br />
        /// Unique identifier of the delegate user who created the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference CreatedBy_Delegate
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdonbehalfby"); }
        }

        /// <summary>
        /// <para>'CreatedOn'.<br />
        /// Date and time when the record was created.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Location: Userdefined, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? CreatedOn
        {
            get { return GetPropertyValue<DateTime?>("createdon"); }
        }

        /// <summary>
        /// <para>'Description'.<br />
        /// Description of the view and its purpose for internal use.</para>
        /// <para>Type: String, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
        public string Description
        {
            get { return GetPropertyValue<string>("description"); }
            set { SetPropertyValue("description", value); }
        }

        /// <summary>
        /// <para>'FetchXml'.<br />
        /// XML schema defining query, filter and sort conditions used to load records.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
        public string FetchXML
        {
            get { return GetPropertyValue<string>("fetchxml"); }
            set { SetPropertyValue("fetchxml", value); }
        }

        /// <summary>
        /// <para>'LastModified'.<br />
        /// Date and time when the record was modified.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Location: Userdefined, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? LastModified
        {
            // The property is named LastModified, but it reads the "modifiedon" column.
            get { return GetPropertyValue<DateTime?>("modifiedon"); }
        }

        /// <summary>
        /// <para>'LayoutXml'.<br />
        /// XML schema defining the layout of the view, including column names and order, column widths, sort order, and fetch information.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
        public string LayoutXML
        {
            get { return GetPropertyValue<string>("layoutxml"); }
            set { SetPropertyValue("layoutxml", value); }
        }

        /// <summary>
        /// <para>'ModifiedBy'.<br />
        /// Unique identifier of the user who modified the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ModifiedBy
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedby"); }
        }

        /// <summary>
        /// <para>'ModifiedBy_Delegate'.<br />
        /// Unique identifier of the delegate user who modified the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ModifiedBy_Delegate
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedonbehalfby"); }
        }

        /// <summary>
        /// <para>'Name'.<br />
        /// Name of the saved view.</para>
        /// <para>Type: String, Format: Text, Location: Userdefined, Required Level: ApplicationRequired</para>
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>("name"); }
            set { SetPropertyValue("name", value); }
        }

        /// <summary>
        /// <para>'OwnerId'.<br />
        /// Owner Id</para>
        /// <para>Type: Owner, Location: Userdefined, Required Level: SystemRequired, Targets: systemuser, team</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference Owner
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("ownerid"); }
            set { SetPropertyValue("ownerid", value); }
        }

        /// <summary>
        /// <para>'OwningBusinessUnit'.<br />
        /// Unique identifier for Business Unit associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: SystemRequired, Targets: businessunit</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningBusinessUnit
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningbusinessunit"); }
        }

        /// <summary>
        /// <para>'OwningTeam'.<br />
        /// Unique identifier for Team associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: team</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningTeam
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningteam"); }
        }

        /// <summary>
        /// <para>'OwningUser'.<br />
        /// Unique identifier for User associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningUser
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owninguser"); }
        }

        /// <summary>
        /// <para>'ParentQueryId'.<br />
        /// Unique identifier for the parent saved view (reference to the SavedView entity).</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: userquery</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ParentQuery
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("parentqueryid"); }
            set { SetPropertyValue("parentqueryid", value); }
        }

        /// <summary>
        /// <para>'QueryType'.<br />
        /// Option for Identifies type of saved view. ad hoc or personal or system</para>
        /// <para>Type: Int, Format: None, Location: Userdefined, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? QueryType
        {
            // This is a plain nullable int, not an option set, so no enum limits the values
            // written here.
            get { return GetPropertyValue<int?>("querytype"); }
            set { SetPropertyValue("querytype", value); }
        }

        /// <summary>
        /// <para>'ReturnedTypeCode'.<br />
        /// Type of entity returned by the fetch query.</para>
        /// <para>Type: EntityName, Location: Userdefined, Required Level: None, Targets: none</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.OptionSetValue ReturnedType
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("returnedtypecode"); }
            set { SetPropertyValue("returnedtypecode", value); }
        }

        /// <summary>
        /// <para>'StateCode'.<br />
        /// Active/Inactive status of the view.</para>
        /// <para>Type: State, Default: Active, Location: Userdefined, Required Level: None</para>
        /// </summary>
        public eStatus Status
        {
            get
            {
                var value = StatusOptionSetValue;
                // A missing "statecode" reads as Active (0). It has no setter, so the state
                // changes only through SetState.
                return ((value == null) ? eStatus.Active : (eStatus)(value.Value));
            }
        }
        public Microsoft.Xrm.Sdk.OptionSetValue StatusOptionSetValue
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("statecode"); }
        }

        /// <summary>
        /// <para>'StatusCode'.<br />
        /// Reason for the active/inactive status.</para>
        /// <para>Type: Status, Location: Userdefined, Required Level: None</para>
        /// </summary>
        public eStatusReason StatusReason
        {
            get
            {
                var value = StatusReasonOptionSetValue;
                // A missing "statuscode" gives default(eStatusReason), which is 0 and is not a
                // declared member.
                return ((value == null) ? default(eStatusReason) : (eStatusReason)(value.Value));
            }
        }
        public Microsoft.Xrm.Sdk.OptionSetValue StatusReasonOptionSetValue
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("statuscode"); }
        }

        /// <summary>
        /// <para>'ConditionalFormatting'.<br />
        /// Conditional FormattingUsed to store user interface element that allows user to format display of data based on some condition</para>
        /// <para>Type: Memo, Format: Text, Location: System, Required Level: None</para>
        /// </summary>
        public string UserGroupBy
        {
            // The property is named UserGroupBy, but it reads and writes the
            // "conditionalformatting" column.
            get { return GetPropertyValue<string>("conditionalformatting"); }
            set { SetPropertyValue("conditionalformatting", value); }
        }

        /// <summary>
        /// <para>'VersionNumber'.<br />
        /// Version Number</para>
        /// <para>Type: BigInt, Format: None, Location: Userdefined, Required Level: None, Min Value: -9223372036854775808, Max Value: 9223372036854775807</para>
        /// </summary>
        public long? VersionNumber
        {
            // The metadata calls this a BigInt, so it is read as long?.
            get { return GetPropertyValue<long?>("versionnumber"); }
        }
        #endregion
        #region uniqueidentifiers
        /// <summary>
        /// Returns the collection of Dynamics CRM related Systemjob records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Systemjob records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Bulk Delete Failure records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Bulk Delete Failure records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
        }
        
        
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
        #region SetState
        public enum eStatus
        {
            Active = 0,
            Inactive = 1,
        }
        /// <summary>
        /// The reason numbers are not in member order: Active_Active is 1, Inactive_Inactive is 2,
        /// All_Active is 3. The prefix of each name gives the state it belongs with. For example,
        /// Inactive_Inactive goes with eStatus.Inactive.
        /// </summary>
        public enum eStatusReason
        {
            Active_Active = 1,
            All_Active = 3,
            Inactive_Inactive = 2,
        }
        /// <summary>
        /// Sets the Status to either Active or InActive, as well as the Status Reason.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="State">Must be Active or Inactive</param>
        public void SetState(Microsoft.Xrm.Sdk.IOrganizationService Service, eStatus State, eStatusReason Status)
        {
            // This passes the raw integers of both enums to ExtensionMethods.SetState. No check is
            // made here that the reason belongs with the state. For example, (Inactive,
            // Active_Active) sends 1 and 1 unchanged.
            ExtensionMethods.SetState(Service, this, (int)State, (int)Status);
        }
        #endregion
        /// <summary>
        /// These constants must stay equal to the strings used in the properties above. The two are
        /// not linked, so a rename has to be made in both places.
        /// </summary>
        public static class Properties
        {
        /// <summary>
        /// <para>'AdvancedGroupBy'.<br />
        /// Group By aggregation</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
            public const string AdvancedGroupBy = "advancedgroupby";

        /// <summary>
        /// <para>'ColumnSetXML'.<br />
        /// XML schema defining column names and order as well as their widths in the grid. This information is used to create the list control and export data to Microsoft Excel page.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
            public const string ColumnSetXML = "columnsetxml";

        /// <summary>
        /// <para>'CreatedBy'.<br />
        /// Unique identifier of the user who created the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string CreatedBy = "createdby";

        /// <summary>
        /// <para>'CreatedBy_Delegate'.<br />
        /// Unique identifier of the delegate user who created the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string CreatedBy_Delegate = "createdonbehalfby";

        /// <summary>
        /// <para>'CreatedOn'.<br />
        /// Date and time when the record was created.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Location: Userdefined, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string CreatedOn = "createdon";

        /// <summary>
        /// <para>'Description'.<br />
        /// Description of the view and its purpose for internal use.</para>
        /// <para>Type: String, Format: Text, Location: Userdefined, Required Level: None</para>
        /// </summary>
            public const string Description = "description";

        /// <summary>
        /// <para>'FetchXml'.<br />
        /// XML schema defining query, filter and sort conditions used to load records.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
            public const string FetchXML = "fetchxml";

        /// <summary>
        /// <para>'LastModified'.<br />
        /// Date and time when the record was modified.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Location: Userdefined, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string LastModified = "modifiedon";

        /// <summary>
        /// <para>'LayoutXml'.<br />
        /// XML schema defining the layout of the view, including column names and order, column widths, sort order, and fetch information.</para>
        /// <para>Type: Memo, Format: Text, Location: Userdefined, Required Level: SystemRequired</para>
        /// </summary>
            public const string LayoutXML = "layoutxml";

        /// <summary>
        /// <para>'ModifiedBy'.<br />
        /// Unique identifier of the user who modified the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string ModifiedBy = "modifiedby";

        /// <summary>
        /// <para>'ModifiedBy_Delegate'.<br />
        /// Unique identifier of the delegate user who modified the record.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string ModifiedBy_Delegate = "modifiedonbehalfby";

        /// <summary>
        /// <para>'Name'.<br />
        /// Name of the saved view.</para>
        /// <para>Type: String, Format: Text, Location: Userdefined, Required Level: ApplicationRequired</para>
        /// </summary>
            public const string Name = "name";

        /// <summary>
        /// <para>'OwnerId'.<br />
        /// Owner Id</para>
        /// <para>Type: Owner, Location: Userdefined, Required Level: SystemRequired, Targets: systemuser, team</para>
        /// </summary>
            public const string Owner = "ownerid";

        /// <summary>
        /// <para>'OwningBusinessUnit'.<br />
        /// Unique identifier for Business Unit associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: SystemRequired, Targets: businessunit</para>
        /// </summary>
            public const string OwningBusinessUnit = "owningbusinessunit";

        /// <summary>
        /// <para>'OwningTeam'.<br />
        /// Unique identifier for Team associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: team</para>
        /// </summary>
            public const string OwningTeam = "owningteam";

        /// <summary>
        /// <para>'OwningUser'.<br />
        /// Unique identifier for User associated with the owner.</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string OwningUser = "owninguser";

        /// <summary>
        /// <para>'ParentQueryId'.<br />
        /// Unique identifier for the parent saved view (reference to the SavedView entity).</para>
        /// <para>Type: Lookup, Location: Userdefined, Required Level: None, Targets: userquery</para>
        /// </summary>
            public const string ParentQuery = "parentqueryid";

        /// <summary>
        /// <para>'QueryType'.<br />
        /// Option for Identifies type of saved view. ad hoc or personal or system</para>
        /// <para>Type: Int, Format: None, Location: Userdefined, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string QueryType = "querytype";

        /// <summary>
        /// <para>'ReturnedTypeCode'.<br />
        /// Type of entity returned by the fetch query.</para>
        /// <para>Type: EntityName, Location: Userdefined, Required Level: None, Targets: none</para>
        /// </summary>
            public const string ReturnedType = "returnedtypecode";

        /// <summary>
        /// <para>'StateCode'.<br />
        /// Active/Inactive status of the view.</para>
        /// <para>Type: State, Default: Active, Location: Userdefined, Required Level: None</para>
        /// </summary>
            public const string Status = "statecode";

        /// <summary>
        /// <para>'StatusCode'.<br />
        /// Reason for the active/inactive status.</para>
        /// <para>Type: Status, Location: Userdefined, Required Level: None</para>
        /// </summary>
            public const string StatusReason = "statuscode";

        /// <summary>
        /// <para>'ConditionalFormatting'.<br />
        /// Conditional FormattingUsed to store user interface element that allows user to format display of data based on some condition</para>
        /// <para>Type: Memo, Format: Text, Location: System, Required Level: None</para>
        /// </summary>
            public const string UserGroupBy = "conditionalformatting";

        /// <summary>
        /// <para>'VersionNumber'.<br />
        /// Version Number</para>
        /// <para>Type: BigInt, Format: None, Location: Userdefined, Required Level: None, Min Value: -9223372036854775808, Max Value: 9223372036854775807</para>
        /// </summary>
            public const string VersionNumber = "versionnumber";

        }
    }
}
