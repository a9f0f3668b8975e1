/*
 * String attribute metadata kept as XML. It adds a nullable MaxLength, copied from the SDK after
 * the base attribute values are filled in.
 */
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StringAttributeMetadata : AttributeMetadata {
		public StringAttributeMetadata()
			: this(null, new XElement("StringAttributeMetadata")) {
		}

		public StringAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
			: base(Collection, Element) {
		}

		public override void PopulateFromCRMMetadata(Microsoft.Xrm.Sdk.Metadata.AttributeMetadata CRMAttributeMeta) {
			base.PopulateFromCRMMetadata(CRMAttributeMeta);
			// For any other SDK attribute type MaxLength is not written, so a value already stored
			// on the element stays.
			if (CRMAttributeMeta is Microsoft.Xrm.Sdk.Metadata.StringAttributeMetadata) {
				MaxLength = ((Microsoft.Xrm.Sdk.Metadata.StringAttributeMetadata)CRMAttributeMeta).MaxLength;
			}
		}

		public int? MaxLength {
			get { return GetAttributeValue<int?>("MaxLength"); }
			set { SetAttributeValue("MaxLength", value); }
		}
	}
}
