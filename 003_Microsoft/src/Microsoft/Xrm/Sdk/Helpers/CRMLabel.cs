using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMLabel : BaseXMLElement
	{
		public CRMLabel(XElement LabelElement)
			: base(LabelElement)
		{
		}

		/// <summary>
		/// Returns Description of label
		/// </summary>
		public string Description
		{
			// Label text is read from the description attribute; the element content is not used.
			get { return GetAttributeValue("description"); }
		}

		/// <summary>
		/// Returns LanguageCode of label
		/// </summary>
		public string LanguageCode
		{
			get { return GetAttributeValue("languagecode"); }
		}
	}
}
