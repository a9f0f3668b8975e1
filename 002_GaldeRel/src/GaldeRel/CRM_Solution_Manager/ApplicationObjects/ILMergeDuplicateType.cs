/*
 * An XML-backed record that holds a single type name under a TypeName element. The parameterless
 * constructor creates a detached ILMergeDuplicateType element, and the other wraps an existing
 * element under a parent.
 */
using System.Xml.Linq;

using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class ILMergeDuplicateType : BaseXMLObject
    {
        public ILMergeDuplicateType()
            : this(null, new XElement("ILMergeDuplicateType"))
        {
        }

        public ILMergeDuplicateType(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public string TypeName
        {
            get { return this.GetElementValue("TypeName"); }
            set { this.SetElementValue("TypeName", value); }
        }
    }
}
