/*
 * Wraps a CRM Entity with logical name systemform in typed properties backed by the base class's
 * GetPropertyValue and SetPropertyValue. The static constructor passes the type and logical name
 * to RegsterProxyType before first use. FormType and ComponentState translate stored
 * OptionSetValue integers to enums and fall back to a default when the attribute is missing.
 * Paired overloads use this form's Id to query one-to-many related records through an organization
 * service: system jobs, bulk delete failures and child forms.
 */
namespace CRM_Solution_Manager_Common.ProxyClasses {
	public class SystemForm : BaseProxyClass {
		public static class Properties {
			public const string ComponentState = "componentstate";
			public const string DefaultForm = "isdefault";
			public const string Description = "description";
			public const string FormType = "type";
			public const string Name = "name";
			public const string ParentForm = "ancestorformid";
			public const string RecordOverwriteTime = "overwritetime";
			/// <summary>
			/// State is bound to the ismanaged attribute, not to a state field, and the matching
			/// property below is read-only.
			/// </summary>
			public const string State = "ismanaged";
		}
		static SystemForm() {
			RegsterProxyType(typeof(SystemForm), "systemform");
		}
		public SystemForm() : base(new Microsoft.Xrm.Sdk.Entity("systemform")) {
		}
		public SystemForm(Microsoft.Xrm.Sdk.Entity Original) : base(Original) {
		}
		public static string GetLogicalName() {
			return GetLogicalName<SystemForm>();
		}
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
		public System.Nullable<bool> DefaultForm {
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
		/// <summary>
		/// Reads default to Dashboard (0) when type is absent, so a missing value and a real
		/// dashboard look the same here; check FormTypeOptionSetValue for null to tell them apart.
		/// Setting Main stores new OptionSetValue(2) under type.
		/// </summary>
		public eType FormType {
			get {
				if ((FormTypeOptionSetValue != null)) {
					return ((eType)(FormTypeOptionSetValue.Value));
				}
				else {
					return eType.Dashboard;
				}
			}
			set {
				FormTypeOptionSetValue = new Microsoft.Xrm.Sdk.OptionSetValue(((int)(value)));
			}
		}
		public Microsoft.Xrm.Sdk.OptionSetValue FormTypeOptionSetValue {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("type");
			}
			set {
				SetPropertyValue("type", value);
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
		public Microsoft.Xrm.Sdk.EntityReference ParentForm {
			get {
				return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("ancestorformid");
			}
			set {
				SetPropertyValue("ancestorformid", value);
			}
		}
		public System.Nullable<System.DateTime> RecordOverwriteTime {
			get {
				return GetPropertyValue<System.Nullable<System.DateTime>>("overwritetime");
			}
		}
		/// <summary>
		/// Returns the ismanaged flag, matching the Properties constant State.
		/// </summary>
		public System.Nullable<bool> State {
			get {
				return GetPropertyValue<System.Nullable<bool>>("ismanaged");
			}
		}
		/// <summary>
		/// Looks up asyncoperation records whose regardingobjectid holds this form's Id. The next
		/// overload does the same with a ColumnSet in place of column names.
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
		}
		/// <summary>
		/// Finds forms whose ancestorformid is this form's Id, which is the reverse direction of
		/// ParentForm.
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemForms(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "systemform", "ancestorformid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemForms(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns) {
			return GetRelatedOneToManyEntities(Service, Id, "systemform", "ancestorformid", Columns);
		}
		public enum eComponentState {
			Published = 0,
			Unpublished = 1,
			Deleted = 2,
			DeletedUnpublished = 3,
		}
		/// <summary>
		/// Integers stored in type. The numbering jumps from 6 to 100, so a cast of an unlisted
		/// value such as 7 yields an unnamed enum value rather than an error.
		/// </summary>
		public enum eType {
			Dashboard = 0,
			AppointmentBook = 1,
			Main = 2,
			MiniCampaignBO = 3,
			Preview = 4,
			Mobile = 5,
			Quick = 6,
			Other = 100,
			MainBackup = 101,
			AppointmentBookBackup = 102,
		}
	}
}
