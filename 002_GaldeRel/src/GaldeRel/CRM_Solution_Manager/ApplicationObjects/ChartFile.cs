/*
 * Abstract base for chart file links. Their content goes to CRM as plain text read from the file,
 * not Base64. Subclasses supply FileType.
 */
using System.Xml.Linq;
using BitFactory.Logging;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class ChartFile : FileLinkBase {

		#region Constructor(s)
		protected ChartFile() { }

		protected ChartFile(FileCollection Parent, XElement Element)
			: base(Parent, Element)
		{
		}
		#endregion

		#region Properties
		public override eCRMFileStorageType CRMStorageType
		{
			get { return eCRMFileStorageType.StringContent; }
		}
		#endregion
	}
}
