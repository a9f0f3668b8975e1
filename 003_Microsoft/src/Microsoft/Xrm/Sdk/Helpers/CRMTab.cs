using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	/// <summary>
	/// Represents a single Tab in a form
	/// </summary>
	public class CRMTab : BaseLabelElement
	{
		public CRMTab(XElement TabElement)
			: base(TabElement)
		{
        }

		/// <summary>
		/// Returns Name of tab
		/// </summary>
		public string Name
		{
			get { return GetAttributeValue("name"); }
		}

		/// <summary>
		/// Returns Id of tab
		/// </summary>
		public string Id
		{
			get { return GetAttributeValue("id"); }
		}

		/// <summary>
		/// Returns if Tab is user defined
		/// </summary>
		public string IsUserDefined
		{
			// This comes back as raw attribute text, not a parsed boolean, and is empty when the
			// attribute is absent.
			get { return GetAttributeValue("IsUserDefined"); }
		}

		public List<CRMSection> Sections
		{
			get
			{
				// Every section below this tab, in document order; the search goes through any
				// depth of nesting.
				return Element.Descendants("section").Select(section => new CRMSection(section)).ToList();
			}
		}
	}
}
