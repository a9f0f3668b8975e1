/*
 * Declares the XML data web resource type, which reports Data_XML as its resource type and asks
 * for Base64 string storage. All other behaviour comes from WebResourceFile.
 */
using EnvDTE;
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class XMLFile : WebResourceFile
  {
    public XMLFile() : base() { }
    public XMLFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get { return eResourceType.Data_XML; }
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
