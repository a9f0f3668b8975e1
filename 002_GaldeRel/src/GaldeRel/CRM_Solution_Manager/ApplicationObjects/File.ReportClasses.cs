/*
 * Describes a report definition file linked into the solution. It reports the ReportRDL resource
 * type, asks for plain string storage rather than Base64, and implements IPublishOnSave with no
 * members of its own.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.Win32;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class ReportFile : FileLinkBase, IPublishOnSave
  {
    public ReportFile() : base() { }
    public ReportFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.ReportRDL;
      }
    }

    public override eCRMFileStorageType CRMStorageType
    {
      get
      {
        return eCRMFileStorageType.StringContent;
      }
    }
  }
}
