/*
 * A project type that adds nothing to ProjectBase except the fixed ProjectType string "Generic".
 * Both constructors pass straight through to the base class.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class GenericProject : ProjectBase
    {
        public GenericProject()
            : base()
        {
        }

        public GenericProject(ProjectCollection Parent, System.Xml.Linq.XElement Element)
            : base(Parent, Element)
        {
        }

        public override string ProjectType
        {
            get
            {
                return "Generic";
            }
        }
    }
}
