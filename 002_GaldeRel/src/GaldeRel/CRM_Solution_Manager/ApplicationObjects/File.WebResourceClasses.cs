/*
 * Declares the XSL data web resource type, which reports Data_XSL and asks for Base64 string
 * storage like the XML data resource. It inherits all other behaviour from WebResourceFile.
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
  public class XSLFile : WebResourceFile
  {
    public XSLFile() : base() { }
    public XSLFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.Data_XSL;
      }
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
