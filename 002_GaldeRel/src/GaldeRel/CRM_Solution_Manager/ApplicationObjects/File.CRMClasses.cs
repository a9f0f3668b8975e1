/*
 * Declares two chart file types that differ from ChartFile only in the eResourceType they report,
 * UserChart or SystemChart. Each has a parameterless constructor and a (FileCollection, XElement)
 * constructor that passes straight to the base.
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
  public class UserChartFile : ChartFile
  {
    public UserChartFile() : base() { }
    public UserChartFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.UserChart;
      }
    }
  }

  public class SystemChartFile : ChartFile
  {
    public SystemChartFile() : base() { }
    public SystemChartFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.SystemChart;
      }
    }
  }

}
