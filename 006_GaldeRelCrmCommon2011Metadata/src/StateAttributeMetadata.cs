/*
 * State attribute metadata kept as XML. The parameterless constructor starts from a new
 * StateAttributeMetadata element with no collection.
 */
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StateAttributeMetadata : EnumAttributeMetadata {
		public StateAttributeMetadata()
			: this(null, new XElement("StateAttributeMetadata")) {
		}

		public StateAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
			: base(Collection, Element) {
		}
	}
}
