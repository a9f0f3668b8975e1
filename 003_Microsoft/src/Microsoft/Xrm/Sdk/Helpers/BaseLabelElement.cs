/*
 * Gives wrapped form elements a Labels list of CRMLabel wrappers, built anew on each read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class BaseLabelElement : BaseXMLElement
	{
		public BaseLabelElement(XElement Element)
			: base(Element)
		{
		}

		/// <summary>
		/// Returns all Labels in element
		/// </summary>
		public List<CRMLabel> Labels
		{
			get
			{
				// Descendants searches every depth, so a tab also returns the labels of its nested
				// sections and cells.
				return Element.Descendants("label").Select(label => new CRMLabel(label)).ToList();
			}
		}
	}
}
