/*
 * Wraps a form cell and exposes the first control found at any depth below it, or null when there
 * is none.
 */
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMCell : BaseLabelElement
	{
		public CRMCell(XElement CellElement)
			: base(CellElement)
		{
		}

		public CRMControl Control
		{
			get
			{
				XElement c = Element.Descendants("control").FirstOrDefault();
				if (c != null)
				{
					return new CRMControl(c, this);
				}
				return null;
			}
		}
	}
}
