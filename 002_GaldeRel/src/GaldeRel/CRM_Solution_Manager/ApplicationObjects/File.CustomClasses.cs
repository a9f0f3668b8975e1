/*
 * Describes a Silverlight web resource that reports the Silverlight resource type and asks for
 * Base64 storage. It takes its output file from the XAP file of the Visual Studio project found
 * for its Project, rather than from its own path.
 */
using EnvDTE;
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class SilverlightFile : WebResourceFile
  {
    public SilverlightFile() : base() { }
    public SilverlightFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.Silverlight;
      }
    }

    protected override string GetOutputFilePath()
    {
      EnvDTE.Project vsProject = VisualStudioHelper.FindVisualStudioProject(this.Project);
      return VisualStudioHelper.GetXAPFilePath(vsProject);
    }

    public override eCRMFileStorageType CRMStorageType
    {
      get
      {
        return eCRMFileStorageType.Base64StringContent;
      }
    }
  }
}
