using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
	public class Publisher : BaseProxyClass
	{
		/// <summary>
		/// Constructor
		/// </summary>
		static Publisher()
		{
			// The static constructor runs once, before the first Publisher is created or any
			// static member of Publisher is used. Only from then on is "publisher" mapped to this
			// type, so a lookup by logical name that runs before Publisher has been touched will
			// not find the mapping. Reading the Publisher.Properties constants does not trigger
			// it, because constants are compiled into the calling code.
			BaseProxyClass.RegsterProxyType(typeof(Publisher), "publisher");
		}

		/// <summary>
		/// Parameterless Constructor, creates an empty publisher entity.
		/// </summary>
		public Publisher()
			: base(new Entity("publisher"))
		{
		}

		/// <summary>
		/// Required constructor for conversion
		/// </summary>
		/// <param name="Original">entity</param>
		public Publisher(Entity Original)
			: base(Original)
		{
		}

		/// <summary>
		/// Static method to retrieve the logical name of the entity
		/// </summary>
		/// <returns>Logical name of the entity</returns>
		public static new string GetLogicalName()
		{
			// Calling this static method runs the static constructor first, so the registration is
			// in place before the generic lookup runs. Static members are not virtual. A call made
			// through BaseProxyClass binds to the base member and never reaches this one.
			return BaseProxyClass.GetLogicalName<Publisher>();
		}

		#region Attributes

		/// <summary>
		/// [Required] Type of address for address 1, such as billing, shipping, or primary address.
		/// Label: Address 1: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public enum eAddress1_AddressType
		{
			/// <summary>
			/// DefaultValue = 1 is the only named member. Every other option value stored on the
			/// record reaches callers through the enum getter as an unnamed value.
			/// </summary>
			DefaultValue = 1
		}

		/// <summary>
		/// [Required] Type of address for address 1, such as billing, shipping, or primary address.
		/// Label: Address 1: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public eAddress1_AddressType Address1_AddressType
		{
			get
			{
				// A missing option value reads as default(eAddress1_AddressType), which is 0, not
				// DefaultValue (1). Through this property, callers cannot tell an unset field from
				// an unnamed 0, so test Address1_AddressTypeOptionSetValue for null when the
				// difference matters. Assigning that value back writes an option value of 0
				// instead of leaving the field unset.
				if ((this.Address1_AddressTypeOptionSetValue == null)) return default(eAddress1_AddressType);
				// The enum cast does no validation. A stored option value the enum does not list,
				// for example 5, comes back as (eAddress1_AddressType)5 without error and matches
				// no named member.
				return ((eAddress1_AddressType)(Address1_AddressTypeOptionSetValue.Value));
			}
			set
			{
				// A new OptionSetValue is always written, so this setter can never clear the
				// field. Only the OptionSetValue property accepts null.
				this.Address1_AddressTypeOptionSetValue = new OptionSetValue((int)value);
			}
		}
		
		/// <summary>
		/// [Required] Type of address for address 1, such as billing, shipping, or primary address.
		/// Label: Address 1: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public OptionSetValue Address1_AddressTypeOptionSetValue
		{
			get
			{
				// The enum getter reads this property twice, once for the null test and once for
				// the value. Both reads go to the "address1_addresstypecode" attribute.
				return this.GetPropertyValue<OptionSetValue>("address1_addresstypecode");
			}
			set
			{
				this.SetPropertyValue("address1_addresstypecode", value);
			}
		}
		
		/// <summary>
		/// County for address 1.
		/// Label: Address 1: County Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_County
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_county");
			}
			set
			{
				this.SetPropertyValue("address1_county", value);
			}
		}
		
		/// <summary>
		/// Shows the fax number associated with the entity.
		/// Label: Address 1: Fax Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_Fax
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_fax");
			}
			set
			{
				this.SetPropertyValue("address1_fax", value);
			}
		}
		
		/// <summary>
		/// Shows the latitude value for the address for use in mapping and other applications.
		/// Label: Address 1: Latitude Options: AddressType
		/// Details:
		/// Type: Double, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -90 MaxValue: 90, Precision: 7
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public System.Double? Address1_Latitude
		{
			get
			{
				return this.GetPropertyValue<System.Double?>("address1_latitude");
			}
			set
			{
				// The setter does no range check. A value outside -90 to 90, or with more than 7
				// decimal places, goes through unchanged.
				this.SetPropertyValue("address1_latitude", value);
			}
		}
		
		/// <summary>
		/// Shows the longitude value for the address for use in mapping and other applications.
		/// Label: Address 1: Longitude Options: AddressType
		/// Details:
		/// Type: Double, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -180 MaxValue: 180, Precision: 7
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public System.Double? Address1_Longitude
		{
			get
			{
				return this.GetPropertyValue<System.Double?>("address1_longitude");
			}
			set
			{
				// The setter does no range check against -180 to 180.
				this.SetPropertyValue("address1_longitude", value);
			}
		}
		
		/// <summary>
		/// Unique name of address 1.
		/// Label: Address 1: Name Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 200
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_Name
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_name");
			}
			set
			{
				this.SetPropertyValue("address1_name", value);
			}
		}
		
		/// <summary>
		/// Post office box number of the address.
		/// Label: Address 1: Post Office Box Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 20
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_PostOfficeBox
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_postofficebox");
			}
			set
			{
				this.SetPropertyValue("address1_postofficebox", value);
			}
		}

		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 1: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public enum eAddress1_ShippingMethod
		{
			/// <summary>
			/// DefaultValue = 1 is the only named shipping method. Other stored values come back
			/// unnamed.
			/// </summary>
			DefaultValue = 1
		}

		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 1: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public eAddress1_ShippingMethod Address1_ShippingMethod
		{
			get
			{
				// As with Address1_AddressType, a null option value reads as 0, not DefaultValue.
				if ((this.Address1_ShippingMethodOptionSetValue == null)) return default(eAddress1_ShippingMethod);
				// An option value the enum does not name is returned as an unnamed enum value
				// without error.
				return ((eAddress1_ShippingMethod)(Address1_ShippingMethodOptionSetValue.Value));
			}
			set
			{
				// Always writes an OptionSetValue. Clear the field through
				// Address1_ShippingMethodOptionSetValue instead.
				this.Address1_ShippingMethodOptionSetValue = new OptionSetValue((int)value);
			}
		}
		
		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 1: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public OptionSetValue Address1_ShippingMethodOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<OptionSetValue>("address1_shippingmethodcode");
			}
			set
			{
				this.SetPropertyValue("address1_shippingmethodcode", value);
			}
		}
		
		/// <summary>
		/// Second telephone number associated with address 1.
		/// Label: Address 1: Work Indo Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_Telephone2
		{
			get
			{
				// Address1_Telephone2 is the second number of address 1. The first is exposed as
				// Phone.
				return this.GetPropertyValue<System.String>("address1_telephone2");
			}
			set
			{
				this.SetPropertyValue("address1_telephone2", value);
			}
		}
		
		/// <summary>
		/// Third telephone number associated with address 1.
		/// Label: Address 1: Other Indo Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: False
		/// </summary>
		public string Address1_Telephone3
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_telephone3");
			}
			set
			{
				this.SetPropertyValue("address1_telephone3", value);
			}
		}
		
		/// <summary>
		/// United Parcel Service (UPS) zone of address 1. Used to determine shipping rates for shipping service providers.
		/// Label: Address 1: UPS Zones Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 4
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address1_UPSZone
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_upszone");
			}
			set
			{
				// The metadata allows at most 4 characters. The setter does not check length.
				this.SetPropertyValue("address1_upszone", value);
			}
		}
		
		/// <summary>
		/// Shows the time zone or UTC offset for this address. Used to calculate appointment times across geographies.
		/// Label: Address 1: UTC Offset Options: AddressType
		/// Details:
		/// Type: Integer, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -1500 MaxValue: 1560, Format: None
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public int? Address1_UTCOffset
		{
			get
			{
				return this.GetPropertyValue<System.Int32?>("address1_utcoffset");
			}
			set
			{
				// The setter passes the value on without checking the metadata range of -1500 to
				// 1560.
				this.SetPropertyValue("address1_utcoffset", value);
			}
		}

		/// <summary>
		/// [Required] Type of address for address 2, such as billing, shipping, or primary address.
		/// Label: Address 2: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public enum eAddress2_AddressType
		{
			/// <summary>
			/// DefaultValue = 1 is the only named member. Other stored values come back unnamed.
			/// </summary>
			DefaultValue = 1
		}

		/// <summary>
		/// [Required] Type of address for address 2, such as billing, shipping, or primary address.
		/// Label: Address 2: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public eAddress2_AddressType Address2_AddressType
		{
			get
			{
				// A null option value reads as 0, not DefaultValue. Assigning it back writes an
				// option value of 0.
				if ((this.Address2_AddressTypeOptionSetValue == null)) return default(eAddress2_AddressType);
				// The cast accepts any stored integer, named in the enum or not.
				return ((eAddress2_AddressType)(Address2_AddressTypeOptionSetValue.Value));
			}
			set
			{
				// Cannot clear the field. Only Address2_AddressTypeOptionSetValue accepts null.
				this.Address2_AddressTypeOptionSetValue = new OptionSetValue((int)value);
			}
		}
		
		/// <summary>
		/// [Required] Type of address for address 2, such as billing, shipping, or primary address.
		/// Label: Address 2: Address Type Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public OptionSetValue Address2_AddressTypeOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<OptionSetValue>("address2_addresstypecode");
			}
			set
			{
				this.SetPropertyValue("address2_addresstypecode", value);
			}
		}
		
		/// <summary>
		/// City of address 2.
		/// Label: Address 2: City Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 80
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_City
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_city");
			}
			set
			{
				this.SetPropertyValue("address2_city", value);
			}
		}
		
		/// <summary>
		/// Country or region of address 2.
		/// Label: Address 2: Country/Region Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 80
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Country_Region
		{
			get
			{
				// Address2_Country_Region maps to "address2_country", without the "_region" part.
				return this.GetPropertyValue<System.String>("address2_country");
			}
			set
			{
				this.SetPropertyValue("address2_country", value);
			}
		}
		
		/// <summary>
		/// County for address 2.
		/// Label: Address 2: County Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_County
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_county");
			}
			set
			{
				this.SetPropertyValue("address2_county", value);
			}
		}
		
		/// <summary>
		/// Shows the fax number associated with address 2.
		/// Label: Address 2: Fax Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Fax
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_fax");
			}
			set
			{
				this.SetPropertyValue("address2_fax", value);
			}
		}
		
		/// <summary>
		/// Shows the latitude value for the address 2 for use in mapping and other applications.
		/// Label: Address 2: Latitude Options: AddressType
		/// Details:
		/// Type: Double, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -90 MaxValue: 90, Precision: 7
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public System.Double? Address2_Latitude
		{
			get
			{
				return this.GetPropertyValue<System.Double?>("address2_latitude");
			}
			set
			{
				// The setter does no range check against -90 to 90.
				this.SetPropertyValue("address2_latitude", value);
			}
		}
		
		/// <summary>
		/// Shows the longitude value for the address 2 for use in mapping and other applications.
		/// Label: Address 2: Longitude Options: AddressType
		/// Details:
		/// Type: Double, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -180 MaxValue: 180, Precision: 7
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public System.Double? Address2_Longitude
		{
			get
			{
				return this.GetPropertyValue<System.Double?>("address2_longitude");
			}
			set
			{
				// The setter does no range check against -180 to 180.
				this.SetPropertyValue("address2_longitude", value);
			}
		}
		
		/// <summary>
		/// Unique name of address 2.
		/// Label: Address 2: Name Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 200
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Name
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_name");
			}
			set
			{
				this.SetPropertyValue("address2_name", value);
			}
		}
		
		/// <summary>
		/// Post office box number of address 2.
		/// Label: Address 2: Post Office Box Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 20
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_PostOfficeBox
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_postofficebox");
			}
			set
			{
				this.SetPropertyValue("address2_postofficebox", value);
			}
		}

		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 2: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public enum eAddress2_ShippingMethod
		{
			/// <summary>
			/// DefaultValue = 1 is the only named member.
			/// </summary>
			DefaultValue = 1
		}

		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 2: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public eAddress2_ShippingMethod Address2_ShippingMethod
		{
			get
			{
				// A null option value reads as 0, not DefaultValue.
				if ((this.Address2_ShippingMethodOptionSetValue == null)) return default(eAddress2_ShippingMethod);
				// Values the enum does not list come back unnamed, without error.
				return ((eAddress2_ShippingMethod)(Address2_ShippingMethodOptionSetValue.Value));
			}
			set
			{
				// Always writes an OptionSetValue. Use Address2_ShippingMethodOptionSetValue to
				// set null.
				this.Address2_ShippingMethodOptionSetValue = new OptionSetValue((int)value);
			}
		}
		
		/// <summary>
		/// [Required] Select a shipping method for deliveries sent to this address.
		/// Label: Address 2: Shipping Method Options: AddressType
		/// Details:
		/// Type: Picklist, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public OptionSetValue Address2_ShippingMethodOptionSetValue
		{
			get
			{
				return this.GetPropertyValue<OptionSetValue>("address2_shippingmethodcode");
			}
			set
			{
				this.SetPropertyValue("address2_shippingmethodcode", value);
			}
		}
		
		/// <summary>
		/// State or province of address 2.
		/// Label: Address 2: State/Province Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_State_Province
		{
			get
			{
				// Address2_State_Province maps to "address2_stateorprovince".
				return this.GetPropertyValue<System.String>("address2_stateorprovince");
			}
			set
			{
				this.SetPropertyValue("address2_stateorprovince", value);
			}
		}
		
		/// <summary>
		/// First line of address 2.
		/// Label: Address 2: Street 1 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Street1
		{
			get
			{
				// The Street properties map to "address2_line1" to "address2_line3", not to
				// "street" fields.
				return this.GetPropertyValue<System.String>("address2_line1");
			}
			set
			{
				this.SetPropertyValue("address2_line1", value);
			}
		}
		
		/// <summary>
		/// Second line of address 2.
		/// Label: Address 2: Street 2 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Street2
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_line2");
			}
			set
			{
				this.SetPropertyValue("address2_line2", value);
			}
		}
		
		/// <summary>
		/// Third line of address 2.
		/// Label: Address 2: Street 3 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Street3
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_line3");
			}
			set
			{
				this.SetPropertyValue("address2_line3", value);
			}
		}
		
		/// <summary>
		/// Shows the first phone number associated with address 2.
		/// Label: Address 2: Phone 1 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Telephone1
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_telephone1");
			}
			set
			{
				this.SetPropertyValue("address2_telephone1", value);
			}
		}
		
		/// <summary>
		/// Shows the second phone number associated with address 2.
		/// Label: Address 2: Phone 2 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Telephone2
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_telephone2");
			}
			set
			{
				this.SetPropertyValue("address2_telephone2", value);
			}
		}
		
		/// <summary>
		/// Shows the third phone number associated with address 2.
		/// Label: Address 2: Phone 3 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_Telephone3
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_telephone3");
			}
			set
			{
				this.SetPropertyValue("address2_telephone3", value);
			}
		}
		
		/// <summary>
		/// United Parcel Service (UPS) zone of address 2.
		/// Label: Address 2: UPS Zone Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 4
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_UPSZone
		{
			get
			{
				return this.GetPropertyValue<System.String>("address2_upszone");
			}
			set
			{
				// The metadata allows at most 4 characters. The setter does not check length.
				this.SetPropertyValue("address2_upszone", value);
			}
		}
		
		/// <summary>
		/// Shows the time zone or UTC offset for address 2. Used to calculate appointment times across geographies.
		/// Label: Address 2: UTC Offset Options: AddressType
		/// Details:
		/// Type: Integer, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MinValue: -1500 MaxValue: 1560, Format: None
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public int? Address2_UTCOffset
		{
			get
			{
				return this.GetPropertyValue<System.Int32?>("address2_utcoffset");
			}
			set
			{
				// The setter passes the value on without checking the metadata range of -1500 to
				// 1560.
				this.SetPropertyValue("address2_utcoffset", value);
			}
		}
		
		/// <summary>
		/// ZIP Code or postal code of address 2.
		/// Label: Address 2: ZIP/Postal Code Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 20
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Address2_ZIP_PostalCode
		{
			get
			{
				// Address2_ZIP_PostalCode maps to "address2_postalcode".
				return this.GetPropertyValue<System.String>("address2_postalcode");
			}
			set
			{
				this.SetPropertyValue("address2_postalcode", value);
			}
		}
		
		/// <summary>
		/// City of address 1.
		/// Label: City Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 80
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string City
		{
			get
			{
				// City, Country_Region, State_Province, Street1 to Street3, ZIP_PostalCode and
				// Phone have no Address1_ prefix, yet they all read and write address1_* fields.
				// That is why address 1 has no Address1_City or Address1_Street1 property.
				return this.GetPropertyValue<System.String>("address1_city");
			}
			set
			{
				this.SetPropertyValue("address1_city", value);
			}
		}
		
		/// <summary>
		/// Country or region of address 1.
		/// Label: Country/Region Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 80
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Country_Region
		{
			get
			{
				// Country_Region is address 1's country and maps to "address1_country".
				return this.GetPropertyValue<System.String>("address1_country");
			}
			set
			{
				this.SetPropertyValue("address1_country", value);
			}
		}
		
		/// <summary>
		/// Shows who created the record.
		/// Label: Created By Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: Lookup, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Targets: systemuser
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy
		{
			get
			{
				// Getter only, matching the metadata, which allows this field neither on create
				// nor on update. Its value only comes from a record read back from the service.
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdby");
			}
		}
		
		/// <summary>
		/// Shows who created the record on behalf of another user.
		/// Label: Created By (Delegate) Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: Lookup, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Targets: systemuser
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public Microsoft.Xrm.Sdk.EntityReference CreatedBy_Delegate
		{
			get
			{
				// Getter only. It reads "createdonbehalfby".
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("createdonbehalfby");
			}
		}
		
		/// <summary>
		/// Shows the date and time when the record was created. The date and time are displayed in the time zone selected in Microsoft Dynamics 365 options.
		/// Label: Created On Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: DateTime, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Behavior: DateOnly DateAndTime: UserLocal, CalendarType: Gregorian, Format: DateAndTime, ImeMode: Disabled
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public System.DateTime? CreatedOn
		{
			get
			{
				// Getter only. The value is whatever DateTime the record carries for "createdon";
				// no time-zone conversion happens here.
				return this.GetPropertyValue<System.DateTime?>("createdon");
			}
		}
		
		/// <summary>
		/// Shows additional information about the publisher.
		/// Label: Description Options: AddressType
		/// Details:
		/// Type: Memo, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// Format: Text, ImeMode: Disabled
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Description
		{
			get
			{
				// Description is a memo field. The metadata above gives it no maximum length.
				return this.GetPropertyValue<System.String>("description");
			}
			set
			{
				this.SetPropertyValue("description", value);
			}
		}
		
		/// <summary>
		/// Shows the display name for the publisher.
		/// Label: Display Name Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 200
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string DisplayName
		{
			get
			{
				// DisplayName maps to "friendlyname", while Name holds "uniquename".
				return this.GetPropertyValue<System.String>("friendlyname");
			}
			set
			{
				this.SetPropertyValue("friendlyname", value);
			}
		}
		
		/// <summary>
		/// Shows the default email address for the entity.
		/// Label: Email Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 100
		/// Format: Email
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string E_mail
		{
			get
			{
				return this.GetPropertyValue<System.String>("emailaddress");
			}
			set
			{
				// E_mail maps to "emailaddress". The setter does no format check on the value.
				this.SetPropertyValue("emailaddress", value);
			}
		}
		
		/// <summary>
		/// Indicates whether the publisher is read-only. Read-only publishers cannot be edited.
		/// Label: IsReadOnly Options: AddressType
		/// Details:
		/// Type: Boolean, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// DefaultValue: False
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: False
		/// </summary>
		public System.Boolean? IsRead_OnlyPublisher
		{
			get
			{
				// Getter only. The metadata allows "isreadonly" neither on create nor on update.
				// The bool? type lets an absent value be represented.
				return this.GetPropertyValue<System.Boolean?>("isreadonly");
			}
		}
		
		/// <summary>
		/// Shows who created or last updated the record.
		/// Label: Modified By Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: Lookup, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Targets: systemuser
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy
		{
			get
			{
				// Getter only. It reads "modifiedby".
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedby");
			}
		}
		
		/// <summary>
		/// Shows who created the record on behalf of another user.
		/// Label: Modified By (Delegate) Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: Lookup, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Targets: systemuser
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public Microsoft.Xrm.Sdk.EntityReference ModifiedBy_Delegate
		{
			get
			{
				// Getter only. It reads "modifiedonbehalfby", the delegate who last modified the
				// record.
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("modifiedonbehalfby");
			}
		}
		
		/// <summary>
		/// Shows the date and time when the record was last updated. The date and time are displayed in the time zone selected in Microsoft Dynamics 365 options.
		/// Label: Modified On Options: DisplayMask, ValidForCreate, ValidForRead
		/// Details:
		/// Type: DateTime, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Behavior: DateOnly DateAndTime: UserLocal, CalendarType: Gregorian, Format: DateAndTime, ImeMode: Disabled
		/// Valid For Read: True, Valid For Create: False, Valid For Update: False, Valid For Advanced Find: True
		/// </summary>
		public System.DateTime? ModifiedOn
		{
			get
			{
				// Getter only. It reads "modifiedon" with no time-zone conversion here.
				return this.GetPropertyValue<System.DateTime?>("modifiedon");
			}
		}
		
		/// <summary>
		/// Type the publisher's name.
		/// Label: Name Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// MaxLength: 200
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Name
		{
			get
			{
				// Name reads and writes "uniquename", not "friendlyname". The human-readable name
				// is held separately in DisplayName, and changing one never touches the other.
				return this.GetPropertyValue<System.String>("uniquename");
			}
			set
			{
				this.SetPropertyValue("uniquename", value);
			}
		}
		
		/// <summary>
		/// Unique numeric index when custom fields are generated for a solution.
		/// Label: Option Value Prefix Options: AddressType
		/// Details:
		/// Type: Integer, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// MinValue: 10000 MaxValue: 99999, Format: None
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public int? OptionValuePrefix
		{
			get
			{
				// The metadata range is 10000 to 99999. The setter passes the value on without a
				// range check, and the int? type also lets null through.
				return this.GetPropertyValue<System.Int32?>("customizationoptionvalueprefix");
			}
			set
			{
				this.SetPropertyValue("customizationoptionvalueprefix", value);
			}
		}
		
		/// <summary>
		/// Choose the organization that the publisher belongs to.
		/// Label: Organization Options: AddressType
		/// Details:
		/// Type: Primary Key, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// Valid For Read: True, Valid For Create: True, Valid For Update: False, Valid For Advanced Find: False
		/// </summary>
		public Microsoft.Xrm.Sdk.EntityReference Organization
		{
			get
			{
				// The wrapper exposes this only through a getter. The metadata allows
				// organizationid on create but not on update.
				return this.GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("organizationid");
			}
		}
		
		/// <summary>
		/// Shows the default phone number for the publisher.
		/// Label: Phone Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Phone
		{
			get
			{
				// Phone is the first telephone of address 1. Address1_Telephone2 and
				// Address1_Telephone3 are the second and third numbers of the same address.
				return this.GetPropertyValue<System.String>("address1_telephone1");
			}
			set
			{
				this.SetPropertyValue("address1_telephone1", value);
			}
		}
		
		/// <summary>
		/// Type the prefix to use for the publisher.
		/// Label: Prefix Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: SystemRequired
		/// MaxLength: 8
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Prefix
		{
			get
			{
				// Writes "customizationprefix" as given. The metadata limit of 8 characters is not
				// checked in this setter.
				return this.GetPropertyValue<System.String>("customizationprefix");
			}
			set
			{
				this.SetPropertyValue("customizationprefix", value);
			}
		}
		
		/// <summary>
		/// State or province of the address associated with the publisher.
		/// Label: State/Province Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 50
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string State_Province
		{
			get
			{
				// State_Province is address 1's state and maps to "address1_stateorprovince".
				return this.GetPropertyValue<System.String>("address1_stateorprovince");
			}
			set
			{
				this.SetPropertyValue("address1_stateorprovince", value);
			}
		}
		
		/// <summary>
		/// Shows the first line of the address associated with the publisher.
		/// Label: Street 1 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Street1
		{
			get
			{
				// Street1 to Street3 are address 1's lines and map to "address1_line1" to
				// "address1_line3".
				return this.GetPropertyValue<System.String>("address1_line1");
			}
			set
			{
				this.SetPropertyValue("address1_line1", value);
			}
		}
		
		/// <summary>
		/// Shows the second line of the address associated with the publisher.
		/// Label: Street 2 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Street2
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_line2");
			}
			set
			{
				this.SetPropertyValue("address1_line2", value);
			}
		}
		
		/// <summary>
		/// Shows the third line of the address associated with the publisher. 
		/// Label: Street 3 Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 250
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string Street3
		{
			get
			{
				return this.GetPropertyValue<System.String>("address1_line3");
			}
			set
			{
				this.SetPropertyValue("address1_line3", value);
			}
		}
		
		/// <summary>
		/// Type the URL for the publisher's Web site.
		/// Label: Web Site Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 200
		/// Format: Url
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string WebSite
		{
			get
			{
				return this.GetPropertyValue<System.String>("supportingwebsiteurl");
			}
			set
			{
				// WebSite maps to "supportingwebsiteurl". The setter does no URL format check.
				this.SetPropertyValue("supportingwebsiteurl", value);
			}
		}
		
		/// <summary>
		/// ZIP or postal code of the address associated with the publisher.
		/// Label: ZIP/Postal Code Options: AddressType
		/// Details:
		/// Type: String, IsCustomAttribute: False, IsPrimaryName: False
		/// RequiredLevel: None
		/// MaxLength: 20
		/// Valid For Read: True, Valid For Create: True, Valid For Update: True, Valid For Advanced Find: True
		/// </summary>
		public string ZIP_PostalCode
		{
			get
			{
				// ZIP_PostalCode is address 1's postal code and maps to "address1_postalcode".
				return this.GetPropertyValue<System.String>("address1_postalcode");
			}
			set
			{
				this.SetPropertyValue("address1_postalcode", value);
			}
		}

		#endregion

		#region Relationships

		/// <summary>
		/// N:1, 
		/// referencing_entityname: publisheraddress, referencing_attributename: parentid
		/// </summary>
		public List<Entity> GetPublisherAddresses(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			// Queries publisheraddress records whose parentid equals this.Id. The result depends
			// only on Id, not on any loaded fields, so the wrapper must hold the key of a record
			// that exists on the server. Columns chooses which attributes are filled on each
			// returned Entity.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "publisheraddress", "parentid", Columns);
		}

		/// <summary>
		/// N:1, 
		/// referencing_entityname: publisheraddress, referencing_attributename: parentid
		/// </summary>
		public List<Entity> GetPublisherAddresses(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			// Runs the same query as the string overload, with the columns given as a prebuilt
			// ColumnSet.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "publisheraddress", "parentid", Columns);
		}

		/// <summary>
		/// N:1, 
		/// referencing_entityname: solution, referencing_attributename: publisherid
		/// </summary>
		public List<Entity> GetSolutions(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			// Returns solution records whose publisherid equals this.Id. Like the other
			// relationship getters, it needs Id to identify a saved publisher.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "solution", "publisherid", Columns);
		}

		/// <summary>
		/// N:1, 
		/// referencing_entityname: solution, referencing_attributename: publisherid
		/// </summary>
		public List<Entity> GetSolutions(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			// Runs the same solution query, taking a prebuilt ColumnSet.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "solution", "publisherid", Columns);
		}

		/// <summary>
		/// N:1, 
		/// referencing_entityname: userentityinstancedata, referencing_attributename: objectid
		/// </summary>
		public List<Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, params string[] Columns)
		{
			// Returns userentityinstancedata records whose objectid equals this.Id.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userentityinstancedata", "objectid", Columns);
		}

		/// <summary>
		/// N:1, 
		/// referencing_entityname: userentityinstancedata, referencing_attributename: objectid
		/// </summary>
		public List<Entity> GetUserEntityInstanceData(Microsoft.Xrm.Sdk.IOrganizationService Service, Microsoft.Xrm.Sdk.Query.ColumnSet Columns)
		{
			// Runs the same userentityinstancedata query, taking a prebuilt ColumnSet.
			return BaseProxyClass.GetRelatedOneToManyEntities(Service, this.Id, "userentityinstancedata", "objectid", Columns);
		}

		#endregion

		/// <summary>
		/// Contains all of the attributes logical names for the entity for easy reference
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// These constants repeat the literals used in the accessors above; the accessors do
			/// not use them. Renaming a logical name means changing both places. As const values
			/// they are copied into calling assemblies at compile time, so callers must be rebuilt
			/// to see a change.
			/// </summary>
			public const string Address1_AddressType = "address1_addresstypecode";
			public const string Address1_County = "address1_county";
			public const string Address1_Fax = "address1_fax";
			public const string Address1_Latitude = "address1_latitude";
			public const string Address1_Longitude = "address1_longitude";
			public const string Address1_Name = "address1_name";
			public const string Address1_PostOfficeBox = "address1_postofficebox";
			/// <summary>
			/// Holds the attribute name only. Values are stored as OptionSetValue, and the enum
			/// holds a single named member.
			/// </summary>
			public const string Address1_ShippingMethod = "address1_shippingmethodcode";
			public const string Address1_Telephone2 = "address1_telephone2";
			public const string Address1_Telephone3 = "address1_telephone3";
			public const string Address1_UPSZone = "address1_upszone";
			public const string Address1_UTCOffset = "address1_utcoffset";
			public const string Address2_AddressType = "address2_addresstypecode";
			public const string Address2_City = "address2_city";
			public const string Address2_Country_Region = "address2_country";
			public const string Address2_County = "address2_county";
			public const string Address2_Fax = "address2_fax";
			public const string Address2_Latitude = "address2_latitude";
			public const string Address2_Longitude = "address2_longitude";
			public const string Address2_Name = "address2_name";
			public const string Address2_PostOfficeBox = "address2_postofficebox";
			public const string Address2_ShippingMethod = "address2_shippingmethodcode";
			public const string Address2_State_Province = "address2_stateorprovince";
			public const string Address2_Street1 = "address2_line1";
			public const string Address2_Street2 = "address2_line2";
			public const string Address2_Street3 = "address2_line3";
			public const string Address2_Telephone1 = "address2_telephone1";
			public const string Address2_Telephone2 = "address2_telephone2";
			public const string Address2_Telephone3 = "address2_telephone3";
			public const string Address2_UPSZone = "address2_upszone";
			public const string Address2_UTCOffset = "address2_utcoffset";
			public const string Address2_ZIP_PostalCode = "address2_postalcode";
			/// <summary>
			/// The unprefixed constants from City to ZIP_PostalCode, together with Phone, name
			/// address 1 fields.
			/// </summary>
			public const string City = "address1_city";
			public const string Country_Region = "address1_country";
			public const string CreatedBy = "createdby";
			public const string CreatedBy_Delegate = "createdonbehalfby";
			public const string CreatedOn = "createdon";
			public const string Description = "description";
			public const string DisplayName = "friendlyname";
			public const string E_mail = "emailaddress";
			public const string IsRead_OnlyPublisher = "isreadonly";
			public const string ModifiedBy = "modifiedby";
			public const string ModifiedBy_Delegate = "modifiedonbehalfby";
			public const string ModifiedOn = "modifiedon";
			/// <summary>
			/// Name is "uniquename", matching the Name property. The display name is DisplayName,
			/// "friendlyname".
			/// </summary>
			public const string Name = "uniquename";
			public const string OptionValuePrefix = "customizationoptionvalueprefix";
			/// <summary>
			/// Organization names "organizationid", which the wrapper only reads.
			/// </summary>
			public const string Organization = "organizationid";
			/// <summary>
			/// Phone is "address1_telephone1". There is no Address1_Telephone1 constant.
			/// </summary>
			public const string Phone = "address1_telephone1";
			public const string Prefix = "customizationprefix";
			public const string State_Province = "address1_stateorprovince";
			public const string Street1 = "address1_line1";
			public const string Street2 = "address1_line2";
			public const string Street3 = "address1_line3";
			public const string WebSite = "supportingwebsiteurl";
			public const string ZIP_PostalCode = "address1_postalcode";
		}
	}
}
