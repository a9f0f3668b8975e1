/*
 * Describes a sitemap file linked into the project, reporting the SiteMapXml type and plain string
 * storage.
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
  public class SitemapFile : FileLinkBase
  {
    public SitemapFile() : base() { }
    public SitemapFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.SiteMapXml;
      }
    }

    public override eCRMFileStorageType CRMStorageType
    {
      get
      {
        return eCRMFileStorageType.StringContent;
      }
    }

    /// <summary>
    /// Accepts either a document whose root is SiteMap or one that holds SiteMap as a direct child
    /// of its root. It returns only that SiteMap element, serialized, dropping any outer wrapper
    /// and the XML declaration.
    /// </summary>
    public override string GetFileContent()
    {
      string xml = base.GetFileContent();
      XDocument doc = XDocument.Parse(xml);
      XElement ele = doc.Root;
      if (ele.Name != "SiteMap")
      {
        ele = doc.Root.Element("SiteMap");
      }

      return ele.ToString();
    }
  }

}
