/*
 * Stores one security privilege, its id and its type, as attributes on an XML element, and can
 * fill both from an SDK privilege object.
 */
using System;
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class SecurityPrivilegeMetadata : BaseXMLObject {
		public SecurityPrivilegeMetadata()
			: this(null, new XElement("SecurityPrivilegeMetadata")) { }

		public SecurityPrivilegeMetadata(BaseXMLObject Parent, XElement Element)
			: base(Parent, Element) {
		}

		/// <summary>
		/// Starts from a new detached element through the parameterless constructor, then copies
		/// the SDK values in.
		/// </summary>
		public SecurityPrivilegeMetadata(Microsoft.Xrm.Sdk.Metadata.SecurityPrivilegeMetadata SecurityMeta)
			: this() {
			PopulatedFromCRMMetadata(SecurityMeta);
		}

		public void PopulatedFromCRMMetadata(Microsoft.Xrm.Sdk.Metadata.SecurityPrivilegeMetadata SecurityMeta) {
			PrivilegeId = SecurityMeta.PrivilegeId;
			// The enum cast maps by underlying number, so ePrivilegeType must keep the same
			// numeric values as the SDK PrivilegeType.
			PrivilegeType = (ePrivilegeType)SecurityMeta.PrivilegeType;
		}

		public Guid PrivilegeId {
			get { return GetAttributeValue<Guid>("PrivilegeId"); }
			set { SetAttributeValue("PrivilegeId", value); }
		}

		public ePrivilegeType PrivilegeType {
			get { return GetAttributeValue<ePrivilegeType>("PrivilegeType", ePrivilegeType.None); }
			set { SetAttributeValue("PrivilegeType", value); }
		}
	}
}
