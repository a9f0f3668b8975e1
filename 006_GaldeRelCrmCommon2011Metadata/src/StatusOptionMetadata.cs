/*
 * Status option metadata kept as XML. It adds a nullable State value, copied from the SDK after
 * the base option values when the source is a status option.
 */
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StatusOptionMetadata : OptionMetadata {
		public StatusOptionMetadata()
			: this(null, new XElement("StatusOptionMetadata")) {
		}

		public StatusOptionMetadata(BaseXMLObject Collection, XElement Element)
			: base(Collection, Element) {
		}

		public override void PopulateFromCRMMetadata(Microsoft.Xrm.Sdk.Metadata.OptionMetadata Metadata) {
			base.PopulateFromCRMMetadata(Metadata);
			// Any other option kind keeps only the base values and leaves State untouched.
			if (Metadata is Microsoft.Xrm.Sdk.Metadata.StatusOptionMetadata) {
				var TempObj = Metadata as Microsoft.Xrm.Sdk.Metadata.StatusOptionMetadata;
				State = TempObj.State;
			}
		}

		public int? State {
			get { return GetAttributeValue<int?>("State"); }
			set { SetAttributeValue("State", value); }
		}
	}
}
