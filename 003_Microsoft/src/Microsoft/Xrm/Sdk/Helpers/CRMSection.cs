/*
 * Wraps a form section, reading its name and id attributes and listing the cells and controls
 * found at any depth below it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMSection : BaseLabelElement
	{
		public CRMSection(XElement SectionElement)
			: base(SectionElement)
		{
		}

		public string Name
		{
			get { return GetAttributeValue("name"); }
		}

		/// <summary>
		/// Returns Id of section
		/// </summary>
		public string Id
		{
			get { return GetAttributeValue("id"); }
		}

		public List<CRMCell> Cells
		{
			get
			{
				return Element.Descendants("cell").Select(control => new CRMCell(control)).ToList();
			}
		}

		public List<CRMControl> Controls
		{
			get
			{
                // The cell given to each control wraps the control's direct parent element,
                // whatever that element is.
                return Element.Descendants("control").Select(control => new CRMControl(control,new CRMCell(control.Parent))).Distinct().ToList();
            }
		}
	}
}
