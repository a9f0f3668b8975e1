/*
 * Loads an organization's projects from XML, choosing each element's class at run time from its
 * type attribute.
 */
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System;
using System.Reflection;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class ProjectCollection : BaseXMLCollectionObject<ProjectBase>
  {
    public ProjectCollection(CRMOrganization Parent, string CollectionName) : base(Parent, CollectionName) { }

    protected override void LoadObjects()
    {
      foreach (XElement element in Element.Elements())
      {
        // For type="Report" this yields
        // GaldeRel.CRM_Solution_Manager.ApplicationObjects.ReportProject. Type.GetType with a name
        // that is not assembly-qualified searches only the calling assembly and the core library.
        // An element whose type resolves to nothing is skipped.
        string projectTypeName = "GaldeRel.CRM_Solution_Manager.ApplicationObjects." + element.Attribute("type").Value + "Project";
        Type projectType = Type.GetType(projectTypeName);
        if (projectType != null)
        {
          ConstructorInfo constructor = projectType.GetConstructor(new Type[] { typeof(ProjectCollection), typeof(XElement) });
          base.Add((ProjectBase)constructor.Invoke(new object[] { this, element}));
        }
      }
    }

    public CRMOrganization Organization
    {
      get
      {
        return Parent as CRMOrganization;
      }
    }
  }
}
