/*
 * Wraps a CRM Entity whose logical name is savedqueryvisualization in typed properties. Each
 * property reads or writes one attribute through the base class's GetPropertyValue and
 * SetPropertyValue, using a fixed attribute name. The static constructor hands the type and
 * logical name to RegsterProxyType before any instance or static member is used. Properties with
 * only a getter expose attributes this class never writes. The ComponentState property turns the
 * stored OptionSetValue integer into an enum, and the GetUserEntityInstanceData overloads fetch
 * related records through an organization service.
 */
namespace CRM_Solution_Manager_Common.ProxyClasses {
	public class SystemChart : BaseProxyClass {
		/// <summary>
		/// Attribute names for callers to use, for example in column lists. The getters and setters
		/// below spell the same strings as literals, so a renamed constant must be matched there by
		/// hand.
		/// </summary>
		public static class Properties {
			public const string ComponentState = "componentstate";
			public const string CreatedBy = "createdby";
			public const string CreatedBy_Delegate = "createdonbehalfby";
			public const string CreatedOn = "createdon";
			public const string DataXML = "datadescription";
			public const string DefaultChart = "isdefault";
			public const string Description = "description";
			public const string IsManaged = "ismanaged";
			public const string ModifiedBy = "modifiedby";
			public const string ModifiedBy_Delegate = "modifiedonbehalfby";
			public const string ModifiedOn = "modifiedon";
			public const string Name = "name";
			public const string Organization = "organizationid";
			public const string PresentationXML = "presentationdescription";
			public const string PrimaryTypeCode = "primaryentitytypecode";
			public const string RecordOverwriteTime = "overwritetime";
			public const string VersionNumber = "versionnumber";
			public const string WebResource = "webresourceid";
		}
		/// <summary>
		/// Runs once, before the first instance is created or any static member such as
		/// GetLogicalName is called, so the registration is in place for every later use of the
		/// type.
		/// </summary>
		static SystemChart() {
			RegsterProxyType(typeof(SystemChart), "savedqueryvisualization");
		}
		/// <summary>
		/// Starts from an empty Entity with the matching logical name, so a new chart has no
		/// attributes until setters fill them.
		/// </summary>
		public SystemChart() : base(new Microsoft.Xrm.Sdk.Entity("savedqueryvisualization")) {
		}
		/// <summary>
		/// Wraps an Entity that already exists, such as one returned by a query, instead of
		/// creating a new one.
		/// </summary>
		public SystemChart(Microsoft.Xrm.Sdk.Entity Original) : base(Original) {
		}
		public static string GetLogicalName() {
			return GetLogicalName<SystemChart>();
		}
		/// <summary>
		/// Falls back to Published when the componentstate attribute is absent. Otherwise the
		/// integer is cast directly, so a stored 1 becomes Unpublished and a value outside 0 to 3
		/// passes through as an unnamed enum value.
		/// </summary>
		public eComponentState ComponentState {
			get {
				if ((ComponentStateOptionSetValue != null)) {
					return ((eComponentState)(ComponentStateOptionSetValue.Value));
				}
				else {
					return eComponentState.Published;
				}
			}
		}
		public Microsoft.Xrm.Sdk.OptionSetValue ComponentStateOptionSetValue {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("componentstate");
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdby");
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy_Delegate {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdonbehalfby");
			}
		}
		public System.Nullable<System.DateTime> CreatedOn {
			get {
				return GetPropertyValue<System.Nullable<System.DateTime>>("createdon");
			}
		}
		/// <summary>
		/// Unlike the audit fields above, this one has a setter, so callers can replace the data
		/// description on the wrapped entity.
		/// </summary>
		public string DataXML {
			get {
				return GetPropertyValue<string>("datadescription");
			}
			set {
				SetPropertyValue("datadescription", value);
			}
		}
		public System.Nullable<bool> DefaultChart {
			get {
				return GetPropertyValue<System.Nullable<bool>>("isdefault");
			}
			set {
				SetPropertyValue("isdefault", value);
			}
		}
		public string Description {
			get {
				return GetPropertyValue<string>("description");
			}
			set {
				SetPropertyValue("description", value);
			}
		}
		public System.Nullable<bool> IsManaged {
			get {
				return GetPropertyValue<System.Nullable<bool>>("ismanaged");
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedby");
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy_Delegate {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedonbehalfby");
			}
		}
		public System.Nullable<System.DateTime> ModifiedOn {
			get {
				return GetPropertyValue<System.Nullable<System.DateTime>>("modifiedon");
			}
		}
		public string Name {
			get {
				return GetPropertyValue<string>("name");
			}
			set {
				SetPropertyValue("name", value);
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference Organization {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("organizationid");
			}
		}
		public string PresentationXML {
			get {
				return GetPropertyValue<string>("presentationdescription");
			}
			set {
				SetPropertyValue("presentationdescription", value);
			}
		}
		public Microsoft.Xrm.Sdk.OptionSetValue PrimaryTypeCode {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("primaryentitytypecode");
			}
			set {
				SetPropertyValue("primaryentitytypecode", value);
			}
		}
		public System.Nullable<System.DateTime> RecordOverwriteTime {
			get {
				return GetPropertyValue<System.Nullable<System.DateTime>>("overwritetime");
			}
		}
		public System.Nullable<int> VersionNumber {
			get {
				return GetPropertyValue<System.Nullable<int>>("versionnumber");
			}
		}
		public Microsoft.Xrm.Sdk.EntityReference WebResource {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("webresourceid");
			}
			set {
				SetPropertyValue("webresourceid", value);
			}
		}
		/// <summary>
		/// Returns the userentityinstancedata records whose objectid attribute holds this chart's
		/// Id, limited to the named columns. The overload below takes a prepared ColumnSet instead.
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
		}
		/// <summary>
		/// Named values for the integers stored in componentstate. Published is zero and is also
		/// the fallback used by ComponentState.
		/// </summary>
		public enum eComponentState {
			Published = 0,
			Unpublished = 1,
			Deleted = 2,
			DeletedUnpublished = 3,
		}
	}
}
