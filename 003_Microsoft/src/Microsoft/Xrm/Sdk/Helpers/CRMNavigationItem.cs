using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMNavigationItem : BaseXMLElement
	{
		public CRMNavigationItem(XElement Element)
			: base(Element)
		{
		}

		public string Id
		{
			// The attribute names here are capitalised, unlike the lowercase "id" on tabs,
			// sections and controls.
			get { return GetAttributeValue("Id"); }
		}

		/// <summary>
		/// Returns Name of relationship
		/// </summary>
		public string RelationshipName
		{
			get { return GetAttributeValue("RelationshipName"); }
		}

		/// <summary>
		/// Returnes path to icon image
		/// </summary>
		public string Icon
		{
			get { return GetAttributeValue("Icon"); }
		}

		/// <summary>
		/// Returned as text, so sorting by it orders "10" before "9".
		/// </summary>
		public string Sequence
		{
			get { return GetAttributeValue("Sequence"); }
		}
	}
}
