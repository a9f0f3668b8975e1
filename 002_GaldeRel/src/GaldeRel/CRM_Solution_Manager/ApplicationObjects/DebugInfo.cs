/*
 * Stores the debug settings of a web resource as an XML-backed object: an entity reference held as
 * a child object, a debug type that falls back to eDebugType.None, and a custom debug URL stored
 * exactly as given. The parameterless constructor creates a detached DebugInfo element, and the
 * other wraps an existing element under a parent.
 */
using System.Xml.Linq;

using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class DebugInfo : BaseXMLObject
    {
        public DebugInfo()
            : this(null, new XElement("DebugInfo"))
        {
        }

        public DebugInfo(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public EntityReference Entity
        {
            get { return this.GetChildObject<EntityReference>("Entity"); }
            set { this.SetChildObject("Entity", value); }
        }

        public eDebugType DebugType
        {
            get { return this.GetElementValue<eDebugType>("DebugType", eDebugType.None); }
            set { this.SetElementValue<eDebugType>("DebugType", value); }
        }

        public string CustomDebugURL
        {
            get { return this.GetElementValue("CustomDebugURL"); }
            set { this.SetElementValue("CustomDebugURL", value); }
        }
    }
}
