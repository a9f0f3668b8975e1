using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class CRMControl : BaseXMLElement
	{
		private CRMCell mCell;

		/// <summary>
		/// The cell is kept as passed in; a control built from a form or section list gets a new
		/// cell wrapper around its parent element.
		/// </summary>
		public CRMControl(XElement AttributeElement, CRMCell Cell)
			: base(AttributeElement)
		{
			mCell = Cell;
		}

		public CRMCell Cell
		{
			get { return mCell; }
		}

		/// <summary>
		/// Returns Id of control
		/// </summary>
		public string Id
		{
			get { return GetAttributeValue("id"); }
		}

		/// <summary>
		/// Returns datafieldname of control
		/// </summary>
		public string DataFieldName
		{
			get { return GetAttributeValue("datafieldname"); }
		}
	}
}
