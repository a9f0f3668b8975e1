/*
 * Picklist attribute metadata kept as XML. The parameterless constructor starts it detached, with
 * a new PicklistAttributeMetadata element and no owning collection.
 */
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class PicklistAttributeMetadata : EnumAttributeMetadata {
		public PicklistAttributeMetadata()
			: this(null, new XElement("PicklistAttributeMetadata")) {
		}

		public PicklistAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
			: base(Collection, Element) {
		}
	}
}
