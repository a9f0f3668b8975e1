/*
 * State option metadata kept as XML. The parameterless constructor starts from a new
 * StateOptionMetadata element with no parent.
 */
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StateOptionMetadata : OptionMetadata {
		public StateOptionMetadata()
			: this(null, new XElement("StateOptionMetadata")) {
		}

		public StateOptionMetadata(BaseXMLObject Collection, XElement Element)
			: base(Collection, Element) {
		}
	}
}
