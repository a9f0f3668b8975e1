/*
 * Wraps one Group element of a site map together with its parent element. It reads and writes the
 * IsProfile attribute as a boolean through the base class helpers. SubAreas builds a new SubArea
 * for each SubArea child, with this group's element as the parent, and ChildNodes hands that list
 * to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A Group of an area; its sub-areas are its child nodes.
    /// </summary>
    public class Group : BaseSiteMapControl
    {
        public Group(XElement ParentElement, XElement Element) : base(ParentElement, Element)
        {
        }

        public bool IsProfile
        {
            get { return GetBooleanAttribute("IsProfile"); }
            set { SetBooleanAttribute("IsProfile", value); }
        }

        public List<SubArea> SubAreas
        {
            get { return GetChildObjects("SubArea", ElementTemp => new SubArea(Element, ElementTemp)); }
        }

        protected override IList ChildNodes
        {
            get { return SubAreas; }
        }
    }
}
