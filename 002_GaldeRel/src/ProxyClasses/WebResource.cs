/*
 * Wraps a CRM "webresource" Entity in typed properties that read and write its attributes through
 * the base class's GetPropertyValue and SetPropertyValue helpers, keyed by the attribute names in
 * Properties. A static constructor registers the type under the logical name "webresource" with
 * the base class. Option-set attributes are exposed twice: once as the raw OptionSetValue and once
 * cast to a local enum. The Get... methods fetch child records of other entities whose lookup
 * attribute holds this record's Id, accepting columns either as names or as a ColumnSet.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    public class WebResource : BaseProxyClass
    {
        /// <summary>
        /// Registers the proxy type with its logical name; C# runs this before any static member
        /// access or first construction, so GetLogicalName below always sees the registration.
        /// </summary>
        static WebResource()
        {
            BaseProxyClass.RegsterProxyType(typeof(WebResource), "webresource");
        }
        /// <summary>
        /// Starts from a new, empty entity with logical name "webresource", so attributes are set
        /// only as properties are assigned.
        /// </summary>
        public WebResource() : base(new Entity("webresource"))
        {
        }
		
		/// <summary>
		/// Wraps an existing entity; the property accessors read and write its attributes.
		/// </summary>
		public WebResource(Entity Original) : base(Original)
		{
		}

		public static string GetLogicalName()
		{
			return BaseProxyClass.GetLogicalName<WebResource>();
		}

		/// <summary>
		/// The members carry no explicit values, so they number Published 0, Unpublished 1, Deleted
		/// 2 and DeletedUnpublished 3, which is how the cast in ComponentState maps option values.
		/// </summary>
		public enum eComponentState
		{
			Published,
			Unpublished,
			Deleted,
			DeletedUnpublished
		}

		public eComponentState ComponentState
		{
			get
			{
				// With no attribute the state reads as Published; with option value 2 the cast
				// gives Deleted.
				if(ComponentStateOptionSetValue != null)
				return (eComponentState)ComponentStateOptionSetValue.Value;
				return eComponentState.Published;
			}
		}

		public OptionSetValue ComponentStateOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<OptionSetValue> (Properties.ComponentState);
			}
		}

		public EntityReference CreatedBy
		{
			get
			{
				return this.GetPropertyValue<EntityReference> (Properties.CreatedBy);
			}
		}

		/// <summary>
		/// Keyed to "modifiedonbehalfby", per the Properties constant.
		/// </summary>
		public EntityReference CreatedBy_Delegate
		{
			get
			{
				return this.GetPropertyValue<EntityReference> (Properties.CreatedBy_Delegate);
			}
		}

		/// <summary>
		/// Keyed to "createdonbehalfby", per the Properties constant.
		/// </summary>
		public EntityReference CreatedBy_Delegate2
		{
			get
			{
				return this.GetPropertyValue<EntityReference> (Properties.CreatedBy_Delegate2);
			}
		}

		public DateTime? CreatedOn
		{
			get
			{
				return this.GetPropertyValue<DateTime?> (Properties.CreatedOn);
			}
		}

		public string Description
		{
			get
			{
				return this.GetPropertyValue<string> (Properties.Description);
			}
			set
			{
				this.SetPropertyValue (Properties.Description, value);
			}
		}

		public string DisplayName
		{
			get
			{
				return this.GetPropertyValue<string> (Properties.DisplayName);
			}
			set
			{
				this.SetPropertyValue (Properties.DisplayName, value);
			}
		}

		public int? Language
		{
			get
			{
				return this.GetPropertyValue<int?> (Properties.Language);
			}
			set
			{
				this.SetPropertyValue (Properties.Language, value);
			}
		}

		public EntityReference ModifiedBy
		{
			get
			{
				return this.GetPropertyValue<EntityReference> (Properties.ModifiedBy);
			}
		}

		public DateTime? ModifiedOn
		{
			get
			{
				return this.GetPropertyValue<DateTime?> (Properties.ModifiedOn);
			}
		}

		public string Name
		{
			get
			{
				return this.GetPropertyValue<string> (Properties.Name);
			}
			set
			{
				this.SetPropertyValue (Properties.Name, value);
			}
		}

		public EntityReference Organization
		{
			get
			{
				return this.GetPropertyValue<EntityReference> (Properties.Organization);
			}
		}

		public DateTime? RecordOverwriteTime
		{
			get
			{
				return this.GetPropertyValue<DateTime?> (Properties.RecordOverwriteTime);
			}
		}

		public string SilverlightVersion
		{
			get
			{
				return this.GetPropertyValue<string> (Properties.SilverlightVersion);
			}
			set
			{
				this.SetPropertyValue (Properties.SilverlightVersion, value);
			}
		}

		/// <summary>
		/// Values start at 1, so default(eType) is 0 and matches no named member.
		/// </summary>
		public enum eType
		{
			WebPage_HTML = 1,
			StyleSheet_CSS = 2,
			Script_JScript = 3,
			Data_XML = 4,
			PNGFormat = 5,
			JPGFormat = 6,
			GIFFormat = 7,
			Silverlight_XAP = 8,
			StyleSheet_XSL = 9,
			ICOFormat = 10
		}
		public eType Type
		{
			get
			{
				// An attribute value of 3 casts to Script_JScript, while a missing attribute
				// yields 0 from default(eType).
				if(TypeOptionSetValue != null)
				return (eType)TypeOptionSetValue.Value;
				return default(eType);
			}
			set
			{
				// Writes through TypeOptionSetValue, so both properties view the same
				// "webresourcetype" attribute and a set is seen at once by either getter.
				TypeOptionSetValue = new OptionSetValue((int)value);
			}
		}

		public OptionSetValue TypeOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<OptionSetValue> (Properties.Type);
			}
			set
			{
				this.SetPropertyValue (Properties.Type, value);
			}
		}

		/// <summary>
		/// Returns "savedqueryvisualization" records whose "webresourceid" equals this record's Id;
		/// Id must already be set, so a new unsaved instance has no related rows to match.
		/// </summary>
		public List<Entity> GetSystemCharts(IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "savedqueryvisualization", "webresourceid", Columns);
		}
		public List<Entity> GetSystemCharts(IOrganizationService Service, ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "savedqueryvisualization", "webresourceid", Columns);
		}

		/// <summary>
		/// Matches "solution" records on "configurationpageid" rather than on a field named after
		/// web resources.
		/// </summary>
		public List<Entity> GetSolutions(IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "solution", "configurationpageid", Columns);
		}
		public List<Entity> GetSolutions(IOrganizationService Service, ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "solution", "configurationpageid", Columns);
		}

		/// <summary>
		/// Matches "userentityinstancedata" records on their "objectid" attribute.
		/// </summary>
		public List<Entity> GetUserEntityInstanceData(IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userentityinstancedata", "objectid", Columns);
		}
		public List<Entity> GetUserEntityInstanceData(IOrganizationService Service, ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userentityinstancedata", "objectid", Columns);
		}

		/// <summary>
		/// Same lookup attribute as GetSystemCharts, but on "userqueryvisualization".
		/// </summary>
		public List<Entity> GetUserCharts(IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userqueryvisualization", "webresourceid", Columns);
		}
		public List<Entity> GetUserCharts(IOrganizationService Service, ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userqueryvisualization", "webresourceid", Columns);
		}

        /// <summary>
        /// Attribute logical names used as keys by every accessor above; renaming a C# constant is
        /// safe, but changing a string changes which attribute is read or written.
        /// </summary>
        public static class Properties
        {
            public const string ComponentState = "componentstate";
            public const string CreatedBy = "createdby";
            public const string CreatedBy_Delegate = "modifiedonbehalfby";
            public const string CreatedBy_Delegate2 = "createdonbehalfby";
            public const string CreatedOn = "createdon";
            public const string Description = "description";
            public const string DisplayName = "displayname";
            public const string Language = "languagecode";
            public const string ModifiedBy = "modifiedby";
            public const string ModifiedOn = "modifiedon";
            public const string Name = "name";
            public const string Organization = "organizationid";
            public const string RecordOverwriteTime = "overwritetime";
            public const string SilverlightVersion = "silverlightversion";
            public const string Type = "webresourcetype";
        }
	}
}
