/*
 * Wraps the solution manager's configuration XML document, whose root element is
 * CRMSolutionManagerConfigFile. It exposes the document's organizations as a collection bound to
 * an Organizations element, plus a FileVersion attribute. Every public constructor funnels into
 * the protected one and supplies an empty XDocument when none is given. AfterConstruction then
 * builds the collection and writes version 1.0.
 */
using GaldeRel.Xml;
using System;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class CRMSolutionFile : ApplicationXMLDocumentBase<CRMSolutionFile>
  {
    private BaseXMLCollectionObject<CRMOrganization> mOrganizations;

    public CRMSolutionFile() : this(null, new XDocument()) { }
    public CRMSolutionFile(string FileName) : this(FileName, new XDocument()) { }
    public CRMSolutionFile(XDocument Document) : this(null, Document) { }
    protected CRMSolutionFile(string FileName, XDocument Document) : base(FileName, Document, "CRMSolutionManagerConfigFile", false)
    {
    }

    protected override void AfterConstruction()
    {
      mOrganizations = new BaseXMLCollectionObject<CRMOrganization>(this, "Organizations");
      
      this.FileVersion = new Version(1, 0);
    }

    public BaseXMLCollectionObject<CRMOrganization> Organizations
    {
      get
      {
        return mOrganizations;
      }
    }
    public Version FileVersion
    {
      get
      {
        return GetAttributeValue<Version>("FileVersion", new Version(1,0));
      }
      private set
      {
        SetAttributeValue<Version>("FileVersion", value);
      }
    }
  }
}
