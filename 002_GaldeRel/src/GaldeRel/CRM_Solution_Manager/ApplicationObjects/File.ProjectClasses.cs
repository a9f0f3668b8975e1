/*
 * Declares three project kinds whose only difference from ProjectBase is the ProjectType string
 * they return: Report, Silverlight or Website. ProjectCollection builds these classes by appending
 * Project to an element's type attribute and invoking the (ProjectCollection, XElement)
 * constructor. The class names and that constructor must therefore stay in step with the type
 * strings stored in the file.
 */
using EnvDTE;
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class ReportProject : ProjectBase
  {
    public ReportProject() : base() { }
    public ReportProject(ProjectCollection Parent, XElement Element) : base(Parent, Element) { }

    public override string ProjectType
    {
      get
      {
        return "Report";
      }
    }
  }

  public class SilverlightProject : ProjectBase
  {
    public SilverlightProject() : base() { }
    public SilverlightProject(ProjectCollection Parent, XElement Element) : base(Parent, Element) { }

    public override string ProjectType
    {
      get
      {
        return "Silverlight";
      }
    }
  }

  public class WebsiteProject : ProjectBase
  {
    public WebsiteProject() : base() { }
    public WebsiteProject(ProjectCollection Parent, XElement Element) : base(Parent, Element) { }

    public override string ProjectType
    {
      get
      {
        return "Website";
      }
    }
  }
}
