using System;
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// Base of the cached metadata objects: each carries the MetadataId CRM gave it.
    /// </summary>
    public class BaseMetadataObject : BaseXMLObject
    {
        public BaseMetadataObject(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public Guid? MetadataId
        {
            get { return GetAttributeValue<Guid?>("MetadataId"); }
            set { SetAttributeValue("MetadataId", value); }
        }
    }

    /// <summary>
    /// Metadata with a logical name and the labels a user sees.
    /// </summary>
    public class BaseVisibleMetadataObject : BaseMetadataObject
    {
        public BaseVisibleMetadataObject(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public string LogicalName
        {
            get { return GetAttributeValue("LogicalName"); }
            set { SetAttributeValue("LogicalName", value); }
        }

        public Label DisplayName
        {
            get { return GetChildObject<Label>("DisplayName"); }
            set { SetChildObject("DisplayName", value); }
        }

        public Label Description
        {
            get { return GetChildObject<Label>("Description"); }
            set { SetChildObject("Description", value); }
        }

        /// <summary>
        /// The name a control shows for the metadata: its display label; null when it has none.
        /// </summary>
        public string ControlDisplayName
        {
            get { return DisplayName; }
        }
    }
}
