using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// An Area of the sitemap (a button of CRM's navigation pane); its groups are its child nodes.
    /// </summary>
    public class Area : BaseSiteMapControl
    {
        public Area(XElement ParentElement, XElement Element) : base(ParentElement, Element)
        {
        }

        public bool ShowGroups
        {
            get { return GetBooleanAttribute("ShowGroups"); }
            set { SetBooleanAttribute("ShowGroups", value); }
        }

        public List<Group> Groups
        {
            get { return GetChildObjects("Group", ElementTemp => new Group(Element, ElementTemp)); }
        }

        protected override IList ChildNodes
        {
            get { return Groups; }
        }
    }
}
