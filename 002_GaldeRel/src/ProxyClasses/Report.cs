using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// Contains information that's displayed in reports.
    /// </summary>
    public class Report: BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static Report()
        {
            // The static constructor runs once, before the first use of Report, so the wrapper
            // type is tied to the "report" logical name before any instance is built or any lookup
            // by name takes place. If the string here drifts from the one passed to the Entity
            // constructor below, the registered name and the built entities will disagree.
            RegsterProxyType(typeof(Report), "report");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public Report() :
                base(new Microsoft.Xrm.Sdk.Entity("report"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public Report(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            // The new modifier hides the base GetLogicalName, so calling it through Report gives
            // the name registered for this type and not the base class answer.
            return GetLogicalName<Report>();
        }
        #endregion
        #region Properties

        /// <summary>
        /// <para>Binary data for the report, stored as the Extensible Markup Language (XML) .rdl file.</para>
        /// <para>Type: String, Format: Wave, Required Level: None</para>
        /// </summary>
        public string BodyBinary
        {
            // This reads and writes the "bodybinary" column as a plain string; no encoding or
            // decoding happens in this wrapper.
            get { return GetPropertyValue<string>("bodybinary"); }
            set { SetPropertyValue("bodybinary", value); }
        }

        /// <summary>
        /// <para>Original full text of the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string BodyText
        {
            // This is read-only and maps to "originalbodytext", while BodyText2 maps to
            // "bodytext". The property names do not follow the column names, so check the string
            // and not the name before changing either one.
            get { return GetPropertyValue<string>("originalbodytext"); }
        }

        /// <summary>
        /// <para>Text of the report. Upgraded reports may require parsing on a per instance basis.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string BodyText2
        {
            // This is the writable report text column. Set this one, not BodyText, when changing a
            // report's text.
            get { return GetPropertyValue<string>("bodytext"); }
            set { SetPropertyValue("bodytext", value); }
        }

        /// <summary>
        /// <para>Indicates whether the solution component is part of an unmanaged or managed solution.</para>
        /// <para>Type: Status, Default: Published, Required Level: SystemRequired</para>
        /// </summary>
        public eComponentState ComponentState
        {
            get
            {
                // When the record has no "componentstate" value, for example a new Report built
                // with the default constructor or a record fetched without that column, the getter
                // returns Published (0) and does not throw.
                var value = ComponentStateOptionSetValue;
                // The cast does not check the range, so an option value outside 0 to 3 comes back
                // as an unnamed eComponentState value. For example, 5 gives (eComponentState)5.
                return ((value == null) ? eComponentState.Published : (eComponentState)(value.Value));
            }
        }
        /// <summary>
        /// This is the raw option behind ComponentState. It has no setter, so this wrapper never
        /// writes the component state.
        /// </summary>
        public Microsoft.Xrm.Sdk.OptionSetValue ComponentStateOptionSetValue
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("componentstate"); }
        }


        /// <summary>
        /// <para>Unique identifier of the user who created the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference CreatedBy
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdby"); }
        }

        /// <summary>
        /// <para>Unique identifier of the delegate user who created the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference CreatedBy_Delegate
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdonbehalfby"); }
        }

        /// <summary>
        /// <para>Date and time when the record was created.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? CreatedOn
        {
            get { return GetPropertyValue<DateTime?>("createdon"); }
        }

        /// <summary>
        /// <para>This column is no longer in use.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string CustomReportXML
        {
            get { return GetPropertyValue<string>("customreportxml"); }
        }

        /// <summary>
        /// <para>Stores a query string that will be added as a filter to the user's fetch on the report retrieved. Allows a type of dynamic filter condition to be defined such that the condition will be applied to every data retrieval from this report. The MSCRM application will add a filter condition according to 1) the filter condition string, and 2) The final report retrieval request will associate conditions as follows: finalFilter = this.DefaultFilter + view.filter + query, to control the filter of the data retrieved.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string DefaultFilter
        {
            get { return GetPropertyValue<string>("defaultfilter"); }
            set { SetPropertyValue("defaultfilter", value); }
        }

        /// <summary>
        /// <para>Description of the subject of the record for internal use.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string Description
        {
            get { return GetPropertyValue<string>("description"); }
            set { SetPropertyValue("description", value); }
        }

        /// <summary>
        /// <para>File name.</para>
        /// <para>Type: String, Format: FileName, Required Level: None</para>
        /// </summary>
        public string FileName
        {
            get { return GetPropertyValue<string>("filename"); }
            set { SetPropertyValue("filename", value); }
        }

        /// <summary>
        /// <para>The Extensible Markup Language (XML) response code.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? FileSize_Bytes
        {
            // The name says bytes, but the value is passed through from "filesize" without any
            // unit conversion.
            get { return GetPropertyValue<int?>("filesize"); }
        }

        /// <summary>
        /// <para>No longer in use</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
        public bool? IsCustomReport
        {
            get { return GetPropertyValue<bool?>("iscustomreport"); }
        }

        /// <summary>
        /// <para>Whether the component is managed.</para>
        /// <para>Type: Boolean, Default: False, Required Level: SystemRequired</para>
        /// </summary>
        public bool? IsManaged
        {
            get { return GetPropertyValue<bool?>("ismanaged"); }
        }

        /// <summary>
        /// <para>Information about whether the record is a scheduled report.</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
        public bool? IsScheduledReport
        {
            get { return GetPropertyValue<bool?>("isscheduledreport"); }
        }

        /// <summary>
        /// <para>Language in which the report package will be displayed.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? Language
        {
            // The property is named Language, but it stores the "languagecode" column.
            get { return GetPropertyValue<int?>("languagecode"); }
            set { SetPropertyValue("languagecode", value); }
        }

        /// <summary>
        /// <para>URL for linked report.</para>
        /// <para>Type: String, Format: Url, Required Level: None</para>
        /// </summary>
        public string LinkedReportURL
        {
            // The property is named LinkedReportURL, but it stores the "bodyurl" column.
            get { return GetPropertyValue<string>("bodyurl"); }
            set { SetPropertyValue("bodyurl", value); }
        }

        /// <summary>
        /// <para>MIME (Multi- Purpose Internet Mail Extensions) Header format Content-type for the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string MimeType
        {
            get { return GetPropertyValue<string>("mimetype"); }
            set { SetPropertyValue("mimetype", value); }
        }

        /// <summary>
        /// <para>Unique identifier of the user who modified the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ModifiedBy
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedby"); }
        }

        /// <summary>
        /// <para>Unique identifier of the delegate user who modified the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ModifiedBy_Delegate
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedonbehalfby"); }
        }

        /// <summary>
        /// <para>Date and time when the record was modified.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? ModifiedOn
        {
            get { return GetPropertyValue<DateTime?>("modifiedon"); }
        }

        /// <summary>
        /// <para>Name of the report.</para>
        /// <para>Type: String, Format: Text, Required Level: ApplicationRequired</para>
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>("name"); }
            set { SetPropertyValue("name", value); }
        }

        /// <summary>
        /// <para>The name of the report in SQL Server ReportServer Database.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string NameOnSRS
        {
            get { return GetPropertyValue<string>("reportnameonsrs"); }
        }

        /// <summary>
        /// <para>Owner Id</para>
        /// <para>Type: Owner, Required Level: SystemRequired, Targets: systemuser, team</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference Owner
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("ownerid"); }
            set { SetPropertyValue("ownerid", value); }
        }

        /// <summary>
        /// <para>Unique identifier for Business Unit associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: SystemRequired, Targets: businessunit</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningBusinessUnit
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningbusinessunit"); }
        }

        /// <summary>
        /// <para>Unique identifier for Team associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: team</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningTeam
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningteam"); }
        }

        /// <summary>
        /// <para>Unique identifier for User associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference OwningUser
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owninguser"); }
        }

        /// <summary>
        /// <para>Unique identifier of the base version of the current report that was linked within a parent report.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: report</para>
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference ParentReport
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("parentreportid"); }
            set { SetPropertyValue("parentreportid", value); }
        }

        /// <summary>
        /// <para>Structure containing information for accessing data linked to the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string QueryInfoStructure
        {
            get { return GetPropertyValue<string>("queryinfo"); }
        }

        /// <summary>
        /// <para>For internal use only.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? RecordOverwriteTime
        {
            get { return GetPropertyValue<DateTime?>("overwritetime"); }
        }

        /// <summary>
        /// <para>Date and time when the report was signed</para>
        /// <para>Type: DateTime, Default: DateNow, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
        public DateTime? ReportSignatureDate
        {
            get { return GetPropertyValue<DateTime?>("signaturedate"); }
            set { SetPropertyValue("signaturedate", value); }
        }
        
        /// <summary>
        /// <para>Report Signature Date (UTC)</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? ReportSignatureMajorVersion
        {
            get { return GetPropertyValue<int?>("signaturemajorversion"); }
            set { SetPropertyValue("signaturemajorversion", value); }
        }

        /// <summary>
        /// <para>Report Signature Date (UTC) Minor version</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? ReportSignatureMinorVersion
        {
            get { return GetPropertyValue<int?>("signatureminorversion"); }
            set { SetPropertyValue("signatureminorversion", value); }
        }

        /// <summary>
        /// <para>Select the report type.</para>
        /// <para>Type: Picklist, Default: ReportingServicesReport, Required Level: None</para>
        /// </summary>
        public eReportType ReportType
        {
            get
            {
                // A missing "reporttypecode" gives default(eReportType), which is 0 and matches
                // none of the declared members. A caller cannot tell an empty field apart from an
                // unknown code, so read ReportTypeOptionSetValue for null when that matters.
                var value = ReportTypeOptionSetValue;
                return ((value == null) ? default(eReportType) : (eReportType)(value.Value));
            }
            // Every write builds a new OptionSetValue from the enum's integer. For example,
            // LinkedReport stores 3.
            set { ReportTypeOptionSetValue = new Microsoft.Xrm.Sdk.OptionSetValue((int)value); }
        }
        public Microsoft.Xrm.Sdk.OptionSetValue ReportTypeOptionSetValue
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("reporttypecode"); }
            set { SetPropertyValue("reporttypecode", value); }
        }

        /// <summary>
        /// <para>Structure containing information needed for report schedule.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
        public string ScheduleDefinitionXML
        {
            get { return GetPropertyValue<string>("schedulexml"); }
        }

        /// <summary>
        /// <para>Report Signature Language Code</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? SignatureLanguageCode
        {
            get { return GetPropertyValue<int?>("signaturelcid"); }
            set { SetPropertyValue("signaturelcid", value); }
        }

        /// <summary>
        /// <para>For internal use only.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? TimeZoneRuleVersionNumber
        {
            get { return GetPropertyValue<int?>("timezoneruleversionnumber"); }
            set { SetPropertyValue("timezoneruleversionnumber", value); }
        }

        /// <summary>
        /// <para>Time zone code that was in use when the record was created.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? UTCConversionTimeZoneCode
        {
            get { return GetPropertyValue<int?>("utcconversiontimezonecode"); }
            set { SetPropertyValue("utcconversiontimezonecode", value); }
        }

        /// <summary>
        /// <para>Version number of the report.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
        public int? VersionNumber
        {
            get { return GetPropertyValue<int?>("versionnumber"); }
        }

        /// <summary>
        /// <para>Specifies whether report design is shared by all users or is limited to a single user.</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
        public bool? ViewableBy
        {
            // The property is named ViewableBy, but it is the "ispersonal" flag. true means the
            // report is personal, not shared.
            get { return GetPropertyValue<bool?>("ispersonal"); }
            set { SetPropertyValue("ispersonal", value); }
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
            // Every GetXxx pair below passes this record's Id and a child entity with its lookup
            // column to GetRelatedOneToManyEntities. The two overloads differ only in how the
            // columns are given. Id should be set, that is the record saved or fetched, before
            // these are called.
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
        /// Returns the collection of Dynamics CRM related Dialog session records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetDialogSessions(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "processsession", "regardingobjectid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Dialog session records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetDialogSessions(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "processsession", "regardingobjectid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Replication Backlog records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReplicationBacklogs(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "replicationbacklog", "targetobjectid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Replication Backlog records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReplicationBacklogs(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "replicationbacklog", "targetobjectid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReports(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "report", "parentreportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReports(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "report", "parentreportid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Category records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportRelatedCategories(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportcategory", "reportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Category records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportRelatedCategories(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportcategory", "reportid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Entity records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportRelatedEntities(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportentity", "reportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Entity records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportRelatedEntities(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportentity", "reportid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Link records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportLinks(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportlink", "reportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Link records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportLinks(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportlink", "reportid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Link records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportLinks2(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            // This uses the same "reportlink" entity as GetReportLinks but a different lookup,
            // "linkedreportid". It returns the links that point at this report, not the ones owned
            // by it.
            return GetRelatedOneToManyEntities(Service, Id, "reportlink", "linkedreportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Link records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportLinks2(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportlink", "linkedreportid", Columns);
        }
        
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Visibility records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">Array of column names to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportVisibilities(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportvisibility", "reportid", Columns);
        }
        
        /// <summary>
        /// Returns the collection of Dynamics CRM related Report Visibility records.
        /// </summary>
        /// <param name="Service">IOrganizationService to communicate with Dynamics</param>
        /// <param name="Columns">ColumnSet of Columns to retrieve</param>
        public List<Microsoft.Xrm.Sdk.Entity> GetReportVisibilities(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
        {
            return GetRelatedOneToManyEntities(Service, Id, "reportvisibility", "reportid", Columns);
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
        #region enums
        /// <summary>
        /// The numbers must match the server's "componentstate" option values, because the getter
        /// casts them directly.
        /// </summary>
        public enum eComponentState
        {
            Published = 0,
            Unpublished = 1,
            Deleted = 2,
            DeletedUnpublished = 3,
        }
        /// <summary>
        /// No member is 0, so default(eReportType) from a missing field is never a named value.
        /// </summary>
        public enum eReportType
        {
            ReportingServicesReport = 1,
            OtherReport = 2,
            LinkedReport = 3,
        }
        #endregion
        public static class Properties
        {
        /// <summary>
        /// <para>Binary data for the report, stored as the Extensible Markup Language (XML) .rdl file.</para>
        /// <para>Type: String, Format: Wave, Required Level: None</para>
        /// </summary>
            public const string BodyBinary = "bodybinary";

        /// <summary>
        /// <para>Original full text of the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string BodyText = "originalbodytext";

        /// <summary>
        /// <para>Text of the report. Upgraded reports may require parsing on a per instance basis.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string BodyText2 = "bodytext";

        /// <summary>
        /// <para>Indicates whether the solution component is part of an unmanaged or managed solution.</para>
        /// <para>Type: Status, Default: Published, Required Level: SystemRequired</para>
        /// </summary>
            public const string ComponentState = "componentstate";

        /// <summary>
        /// <para>Unique identifier of the user who created the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string CreatedBy = "createdby";

        /// <summary>
        /// <para>Unique identifier of the delegate user who created the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string CreatedBy_Delegate = "createdonbehalfby";

        /// <summary>
        /// <para>Date and time when the record was created.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string CreatedOn = "createdon";

        /// <summary>
        /// <para>This column is no longer in use.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string CustomReportXML = "customreportxml";

        /// <summary>
        /// <para>Stores a query string that will be added as a filter to the user's fetch on the report retrieved. Allows a type of dynamic filter condition to be defined such that the condition will be applied to every data retrieval from this report. The MSCRM application will add a filter condition according to 1) the filter condition string, and 2) The final report retrieval request will associate conditions as follows: finalFilter = this.DefaultFilter + view.filter + query, to control the filter of the data retrieved.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string DefaultFilter = "defaultfilter";

        /// <summary>
        /// <para>Description of the subject of the record for internal use.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string Description = "description";

        /// <summary>
        /// <para>File name.</para>
        /// <para>Type: String, Format: FileName, Required Level: None</para>
        /// </summary>
            public const string FileName = "filename";

        /// <summary>
        /// <para>The Extensible Markup Language (XML) response code.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string FileSize_Bytes = "filesize";

        /// <summary>
        /// <para>No longer in use</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
            public const string IsCustomReport = "iscustomreport";

        /// <summary>
        /// <para>Whether the component is managed.</para>
        /// <para>Type: Boolean, Default: False, Required Level: SystemRequired</para>
        /// </summary>
            public const string IsManaged = "ismanaged";

        /// <summary>
        /// <para>Information about whether the record is a scheduled report.</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
            public const string IsScheduledReport = "isscheduledreport";

        /// <summary>
        /// <para>Language in which the report package will be displayed.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string Language = "languagecode";

        /// <summary>
        /// <para>URL for linked report.</para>
        /// <para>Type: String, Format: Url, Required Level: None</para>
        /// </summary>
            public const string LinkedReportURL = "bodyurl";

        /// <summary>
        /// <para>MIME (Multi- Purpose Internet Mail Extensions) Header format Content-type for the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string MimeType = "mimetype";

        /// <summary>
        /// <para>Unique identifier of the user who modified the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string ModifiedBy = "modifiedby";

        /// <summary>
        /// <para>Unique identifier of the delegate user who modified the record.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string ModifiedBy_Delegate = "modifiedonbehalfby";

        /// <summary>
        /// <para>Date and time when the record was modified.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string ModifiedOn = "modifiedon";

        /// <summary>
        /// <para>Name of the report.</para>
        /// <para>Type: String, Format: Text, Required Level: ApplicationRequired</para>
        /// </summary>
            public const string Name = "name";

        /// <summary>
        /// <para>The name of the report in SQL Server ReportServer Database.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string NameOnSRS = "reportnameonsrs";

        /// <summary>
        /// <para>Owner Id</para>
        /// <para>Type: Owner, Required Level: SystemRequired, Targets: systemuser, team</para>
        /// </summary>
            public const string Owner = "ownerid";

        /// <summary>
        /// <para>Unique identifier for Business Unit associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: SystemRequired, Targets: businessunit</para>
        /// </summary>
            public const string OwningBusinessUnit = "owningbusinessunit";

        /// <summary>
        /// <para>Unique identifier for Team associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: team</para>
        /// </summary>
            public const string OwningTeam = "owningteam";

        /// <summary>
        /// <para>Unique identifier for User associated with the owner.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: systemuser</para>
        /// </summary>
            public const string OwningUser = "owninguser";

        /// <summary>
        /// <para>Unique identifier of the base version of the current report that was linked within a parent report.</para>
        /// <para>Type: Lookup, Required Level: None, Targets: report</para>
        /// </summary>
            public const string ParentReport = "parentreportid";

        /// <summary>
        /// <para>Structure containing information for accessing data linked to the report.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string QueryInfoStructure = "queryinfo";

        /// <summary>
        /// <para>For internal use only.</para>
        /// <para>Type: DateTime, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string RecordOverwriteTime = "overwritetime";

        /// <summary>
        /// <para>Date and time when the report was signed</para>
        /// <para>Type: DateTime, Default: DateNow, Format: DateAndTime, Required Level: None, Min Value: 1753-01-01T00:00:00Z, Max Value: 9999-12-31T00:00:00Z</para>
        /// </summary>
            public const string ReportSignatureDate = "signaturedate";

        /// <summary>
        /// <para>Report Signature Date (UTC)</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string ReportSignatureMajorVersion = "signaturemajorversion";

        /// <summary>
        /// <para>Report Signature Date (UTC) Minor version</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string ReportSignatureMinorVersion = "signatureminorversion";

        /// <summary>
        /// <para>Select the report type.</para>
        /// <para>Type: Picklist, Default: ReportingServicesReport, Required Level: None</para>
        /// </summary>
            public const string ReportType = "reporttypecode";

        /// <summary>
        /// <para>Structure containing information needed for report schedule.</para>
        /// <para>Type: String, Format: Text, Required Level: None</para>
        /// </summary>
            public const string ScheduleDefinitionXML = "schedulexml";

        /// <summary>
        /// <para>Report Signature Language Code</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string SignatureLanguageCode = "signaturelcid";

        /// <summary>
        /// <para>For internal use only.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string TimeZoneRuleVersionNumber = "timezoneruleversionnumber";

        /// <summary>
        /// <para>Time zone code that was in use when the record was created.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string UTCConversionTimeZoneCode = "utcconversiontimezonecode";

        /// <summary>
        /// <para>Version number of the report.</para>
        /// <para>Type: Int, Format: None, Required Level: None, Min Value: -2147483648, Max Value: 2147483647</para>
        /// </summary>
            public const string VersionNumber = "versionnumber";

        /// <summary>
        /// <para>Specifies whether report design is shared by all users or is limited to a single user.</para>
        /// <para>Type: Boolean, Default: False, Required Level: None</para>
        /// </summary>
            public const string ViewableBy = "ispersonal";

        }
    }
}
