/*
 * Wraps a reference to a CRM record as XML, with an Id, a display Name and a LogicalName naming
 * the entity type. The Id getter passes new Guid() as its fallback when no value is stored. The
 * parameterless constructor makes a detached EntityReference element, and the other wraps an
 * existing element under a parent.
 */
using System;
using System.Xml.Linq;

using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class EntityReference : BaseXMLObject
    {
        public EntityReference()
            : this(null, new XElement("EntityReference"))
        {
        }

        public EntityReference(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public Guid Id
        {
            get { return this.GetElementValue<Guid>("Id", new Guid()); }
            set { this.SetElementValue<Guid>("Id", value); }
        }

        public string Name
        {
            get { return this.GetElementValue("Name"); }
            set { this.SetElementValue("Name", value); }
        }

        public string LogicalName
        {
            get { return this.GetElementValue("LogicalName"); }
            set { this.SetElementValue("LogicalName", value); }
        }
    }
}
