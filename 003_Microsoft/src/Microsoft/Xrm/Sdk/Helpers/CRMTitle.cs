using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{

	public class CRMTitle : BaseXMLElement
	{
		public CRMTitle(XElement Element)
			: base(Element)
		{
		}

		/// <summary>
		/// Returns Text of title
		/// </summary>
		public string Text
		{
			get { return GetAttributeValue("Text"); }
		}

		/// <summary>
		/// Returns LanguageCode of title
		/// </summary>
		public string LanguageCode
		{
			// Titles keep their language code in "LCID", while labels use "languagecode".
			get { return GetAttributeValue("LCID"); }
		}
	}

	public class BaseTitleElement : BaseXMLElement
	{
		public BaseTitleElement(XElement Element)
			: base(Element)
		{
		}

		/// <summary>
		/// Returns all Titles in element
		/// </summary>
		public List<CRMTitle> Titles
		{
			get
			{
				// The search goes through all depths, so nested Title elements of child elements
				// are included as well.
				return Element.Descendants("Title").Select(label => new CRMTitle(label)).ToList();
			}
		}
	}
}
