/*
 * Abstract base for file links that are CRM web resources. It declares IPublishOnSave on top of
 * FileLinkBase and passes construction through unchanged.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class WebResourceFile : FileLinkBase, IPublishOnSave
	{
		#region Constructor(s)
		protected WebResourceFile() { }

		protected WebResourceFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }
		#endregion
	}
}
