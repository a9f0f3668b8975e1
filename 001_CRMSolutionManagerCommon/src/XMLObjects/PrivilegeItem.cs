using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A Privilege element of a sub-area: the privileges on an entity that a user needs to see the sub-area.
    /// </summary>
    public class PrivilegeItem : BaseXMLObject
    {
        public PrivilegeItem(XElement Element) : base(Element)
        {
        }

        public string Entity
        {
            get { return GetAttributeValue("Entity"); }
            set { SetAttributeValue("Entity", value); }
        }

        public ePrivilege Privilege
        {
            get { return GetFlagsAttribute<ePrivilege>("Privilege"); }
            set { SetFlagsAttribute("Privilege", value); }
        }
    }
}
