using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMForm : BaseXMLElement
	{
		public CRMForm(XElement FormDocument)
			: base(FormDocument)
		{
		}

		/// <summary>
		/// Returns collection of all Tabs in form
		/// </summary>
		public List<CRMTab> Tabs
		{
			get
			{
				return Element.Descendants("tab").Select(tab => new CRMTab(tab)).ToList();
			}
		}

		/// <summary>
		/// Returns collection of all Attributes set on form
		/// </summary>
		public List<string> Attributes
		{
			get
			{
				// Only controls bound to a field count; the names are deduplicated and sorted with
				// the default string comparer, so a field on two controls appears once.
				return Element.Descendants("control").Where(control => control.Attribute("datafieldname") != null).Select(control => control.Attribute("datafieldname").Value).Distinct().OrderBy(a => a).ToList();
			}
		}

		/// <summary>
		/// Returns collection of all Controls in form
		/// </summary>
		public List<CRMControl> Controls
		{
			get
			{
				// Distinct compares by reference here and every control gets a new wrapper, so no
				// duplicates are removed; only the sort by Id takes effect.
				return Element.Descendants("control").Select(control => new CRMControl(control, new CRMCell(control.Parent))).Distinct().OrderBy(a => a.Id).ToList();
			}
		}

		/// <summary>
		/// Returns collection of all NavigationItems in form
		/// </summary>
		public List<CRMNavigationItem> NavigationItems
		{
			get
			{
				// Distinct removes nothing, because every item is a freshly created wrapper.
				return Element.Descendants("NavBarByRelationshipItem").Select(navitem => new CRMNavigationItem(navitem)).Distinct().ToList();
			}
		}
	}
}
