/*
 * Wraps a Dynamics CRM "ss_backupfile" entity record in a typed proxy whose properties read and
 * write attributes through the BaseProxyClass property helpers. The static constructor registers
 * the type against its entity logical name, the instance constructors either start a new record or
 * wrap an existing one, and the typed properties, relationship queries and SetState all work on
 * that wrapped entity. The nested Properties class repeats each attribute name as a constant so
 * that queries and column sets can refer to fields without literal strings.
 */
using GaldeRel.CRM_Solution_Manager;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
	/// <summary>
	/// 'BackupFile'.<br />
	/// 
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	[Microsoft.Xrm.Sdk.Client.EntityLogicalNameAttribute("ss_backupfile")]
	public class BackupFile : BaseProxyClass
	{
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// mapping between BackupFile and "ss_backupfile" is registered before any proxy code looks
        /// it up.
        /// </summary>
        static BackupFile()
        {
			BaseProxyClass.RegsterProxyType(typeof(BackupFile), "ss_backupfile");

        }

        /// <summary>
        /// Starts an in-memory record whose logical name is "ss_backupfile"; it is not stored
        /// anywhere until a caller sends it to the organization service.
        /// </summary>
        public BackupFile() : 
				base(new Microsoft.Xrm.Sdk.Entity("ss_backupfile"))
		{
		}

		/// <summary>
		/// Wraps an entity that was already retrieved or built elsewhere, so the typed properties
		/// below read and write that entity's attributes.
		/// </summary>
		public BackupFile(Microsoft.Xrm.Sdk.Entity Original) : 
				base(Original)
		{
		}

        /// <summary>
        /// Hides the base static member with one fixed to BackupFile; calling it also triggers the
        /// static constructor first, so the registration is in place before the base lookup runs.
        /// </summary>
        public new static string GetLogicalName()
        {
            return BaseProxyClass.GetLogicalName<BackupFile>();
        }

		#region Attributes

		/// <summary>
		/// CreatedBy, CreatedBy_Delegate, CreatedOn, ModifiedBy, ModifiedBy_Delegate and ModifiedOn
		/// have getters only, so they cannot be set through this proxy.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("createdby")]
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdby");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("createdonbehalfby")]
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy_Delegate
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdonbehalfby");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("createdon")]
		public System.Nullable<System.DateTime> CreatedOn
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("createdon");
			}
		}
        
		/// <summary>
		/// Stored as free text in "ss_entityid", not as an EntityReference, so nothing here checks
		/// that it names an existing record.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("ss_entityid")]
		public string EntityID
		{
			get
			{
				return this.GetPropertyValue<string>("ss_entityid");
			}
			set
			{
				this.SetPropertyValue("ss_entityid", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("importsequencenumber")]
		public System.Nullable<int> ImportSequenceNumber
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<int>>("importsequencenumber");
			}
			set
			{
				this.SetPropertyValue("importsequencenumber", value);
			}
		}
        
		/// <summary>
		/// Reads the custom "ss_logicalname" attribute, which is a field of this record and
		/// separate from the "ss_backupfile" logical name of the record itself returned by
		/// GetLogicalName.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("ss_logicalname")]
		public string LogicalName
		{
			get
			{
				return this.GetPropertyValue<string>("ss_logicalname");
			}
			set
			{
				this.SetPropertyValue("ss_logicalname", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("ss_name")]
		public string Name
		{
			get
			{
				return this.GetPropertyValue<string>("ss_name");
			}
			set
			{
				this.SetPropertyValue("ss_name", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("modifiedby")]
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedby");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("modifiedonbehalfby")]
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy_Delegate
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedonbehalfby");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("modifiedon")]
		public System.Nullable<System.DateTime> ModifiedOn
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("modifiedon");
			}
		}
        
		/// <summary>
		/// Owner is the only settable ownership field here; OwningBusinessUnit, OwningTeam and
		/// OwningUser are exposed read-only.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("ownerid")]
		public Microsoft.Xrm.Sdk.EntityReference Owner
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("ownerid");
			}
			set
			{
				this.SetPropertyValue("ownerid", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("owningbusinessunit")]
		public Microsoft.Xrm.Sdk.EntityReference OwningBusinessUnit
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningbusinessunit");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("owningteam")]
		public Microsoft.Xrm.Sdk.EntityReference OwningTeam
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owningteam");
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("owninguser")]
		public Microsoft.Xrm.Sdk.EntityReference OwningUser
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("owninguser");
			}
		}
        
		/// <summary>
		/// The property name differs from the attribute: it maps to "overriddencreatedon", not
		/// "createdon".
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("overriddencreatedon")]
		public System.Nullable<System.DateTime> RecordCreatedOn
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("overriddencreatedon");
			}
			set
			{
				this.SetPropertyValue("overriddencreatedon", value);
			}
		}
        
		/// <summary>
		/// Read-only view of "statecode"; the state is changed through SetState, which sends the
		/// state and reason together.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("statecode")]
		public eStatus Status
		{
			get
			{
				// When statecode is absent the getter falls back to Active rather than returning
				// null; a present value such as 1 is converted to Inactive.
				if ((this.StatusOptionSetValue != null))
				{
					// Enum.ToObject does not check that the number is a declared member, so an
					// unknown code such as 5 comes back as an unnamed eStatus value without an
					// exception.
					return ((eStatus)(System.Enum.ToObject(typeof(eStatus), this.StatusOptionSetValue.Value)));
				}
				else
				{
					return eStatus.Active;
				}
			}
		}

		/// <summary>
		/// Shares the "statecode" attribute with Status and exposes the raw OptionSetValue, which
		/// is null when the attribute is not loaded or set.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("statecode")]
		public Microsoft.Xrm.Sdk.OptionSetValue StatusOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("statecode");
			}
		}
        
		/// <summary>
		/// Typed view over "statuscode", built on StatusReasonOptionSetValue in both directions.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("statuscode")]
		public eStatusReason StatusReason
		{
			get
			{
				if ((this.StatusReasonOptionSetValue != null))
				{
					return ((eStatusReason)(System.Enum.ToObject(typeof(eStatusReason), this.StatusReasonOptionSetValue.Value)));
				}
				else
				{
					// With no statuscode value the result is 0, which matches neither
					// Active_Active (1) nor Inactive_Inactive (2), so comparisons against the
					// named members are all false.
					return ((eStatusReason)(0));
				}
			}
			// Wraps the enum's number in a new OptionSetValue; for example, Inactive_Inactive
			// becomes OptionSetValue(2) written to "statuscode".
			set
			{
				this.StatusReasonOptionSetValue = new Microsoft.Xrm.Sdk.OptionSetValue((int)value);
			}
		}

		/// <summary>
		/// Unlike the statecode property, this one has a setter, so the reason can be set on the
		/// entity directly without a service call.
		/// </summary>
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("statuscode")]
		public Microsoft.Xrm.Sdk.OptionSetValue StatusReasonOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.OptionSetValue>("statuscode");
			}
			set
			{
				this.SetPropertyValue("statuscode", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("timezoneruleversionnumber")]
		public System.Nullable<int> TimeZoneRuleVersionNumber
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<int>>("timezoneruleversionnumber");
			}
			set
			{
				this.SetPropertyValue("timezoneruleversionnumber", value);
			}
		}
        
		[Microsoft.Xrm.Sdk.AttributeLogicalNameAttribute("utcconversiontimezonecode")]
		public System.Nullable<int> UTCConversionTimeZoneCode
		{
			get
			{
				return this.GetPropertyValue<System.Nullable<int>>("utcconversiontimezonecode");
			}
			set
			{
				this.SetPropertyValue("utcconversiontimezonecode", value);
			}
		}
		#endregion

		#region Relationships
		/// <summary>
		/// Each relationship method queries one related entity type for records whose lookup column
		/// (here "objectid") holds this record's Id; the params overload takes column names and the
		/// other takes a ColumnSet.
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetNotes(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "annotation", "objectid", Columns);
		}
		/// <summary>
		/// Same query as the params overload, for callers that already hold a ColumnSet.
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetNotes(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "annotation", "objectid", Columns);
		}
		/// <summary>
		/// The notes regarding this record, as Note proxies; each backup revision is one of them.
		/// </summary>
		public System.Collections.Generic.List<Note> GetNotes_Regarding(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return GetNotes(Service, Columns).ToProxies<Note>();
		}
		/// <summary>
		/// The system jobs, bulk delete failures and dialog sessions below are matched on
		/// "regardingobjectid" instead of "objectid".
		/// </summary>
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetSystemJobs(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "asyncoperation", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetBulkDeleteFailures(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "bulkdeletefailure", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetFieldSharing(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "principalobjectattributeaccess", "objectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetFieldSharing(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "principalobjectattributeaccess", "objectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetDialogSessions(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "processsession", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetDialogSessions(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "processsession", "regardingobjectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
		}
		public System.Collections.Generic.List<Microsoft.Xrm.Sdk.Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, Id, "userentityinstancedata", "objectid", Columns);
		}
        #endregion
		#region Label/value pairs
		#region Status	
		/// <summary>
		/// Values mirror the numbers stored in "statecode" and are cast straight to int in
		/// SetState.
		/// </summary>
		public enum eStatus
		{
			Active = 0, 			Inactive = 1, 		}
		#endregion
		#region StatusReason	
		/// <summary>
		/// Values mirror "statuscode"; by their names, 1 goes with the Active state and 2 with the
		/// Inactive state.
		/// </summary>
		public enum eStatusReason
		{
			Active_Active = 1, 			Inactive_Inactive = 2, 		}
		#endregion
		#endregion
		/// <summary>
		/// Passes the state and reason to the service as plain ints, for example Inactive and
		/// Inactive_Inactive as 1 and 2, and does not itself check that the pair belongs together.
		/// </summary>
		public void SetState(Microsoft.Xrm.Sdk.IOrganizationService Service, eStatus State, eStatusReason Status)
		{
            Service.SetState(this, (int)State, (int)Status);
		}
        /// <summary>
        /// The trailing comment on each constant gives the CLR type of the matching property above,
        /// so a new attribute needs both a property and a constant here.
        /// </summary>
        public static class Properties
        {
            public const string CreatedBy = "createdby"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string CreatedBy_Delegate = "createdonbehalfby"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string CreatedOn = "createdon"; //: System.Nullable`1[System.DateTime]
            public const string EntityID = "ss_entityid"; //: System.String
            public const string ImportSequenceNumber = "importsequencenumber"; //: System.Nullable`1[System.Int32]
            public const string LogicalName = "ss_logicalname"; //: System.String
            public const string ModifiedBy = "modifiedby"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string ModifiedBy_Delegate = "modifiedonbehalfby"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string ModifiedOn = "modifiedon"; //: System.Nullable`1[System.DateTime]
            public const string Owner = "ownerid"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string OwningBusinessUnit = "owningbusinessunit"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string OwningTeam = "owningteam"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string OwningUser = "owninguser"; //: Microsoft.Xrm.Sdk.EntityReference
            public const string RecordCreatedOn = "overriddencreatedon"; //: System.Nullable`1[System.DateTime]
            public const string Status = "statecode"; //: ProxyClasses.BackupFile+eStatus
            public const string StatusReason = "statuscode"; //: ProxyClasses.BackupFile+eStatusReason
            public const string TimeZoneRuleVersionNumber = "timezoneruleversionnumber"; //: System.Nullable`1[System.Int32]
            public const string UTCConversionTimeZoneCode = "utcconversiontimezonecode"; //: System.Nullable`1[System.Int32]
        }
	}
}
