/*
 * Status attribute metadata kept as XML. The parameterless constructor starts from a new
 * StatusAttributeMetadata element with no collection.
 */
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StatusAttributeMetadata : EnumAttributeMetadata {
		public StatusAttributeMetadata()
			: this(null, new XElement("StatusAttributeMetadata")) {
		}

		public StatusAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
			: base(Collection, Element) {
		}
	}
}
