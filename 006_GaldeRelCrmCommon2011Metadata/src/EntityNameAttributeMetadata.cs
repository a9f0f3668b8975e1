using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An AttributeMetadata class used to define an attribute that is displayed as a picklist with all entity logical names as options.
    /// <para>This currently matches the behaviour in MSCRM, however this attribute contains no options in CRM.</para>
    /// </summary>
    public class EntityNameAttributeMetadata : EnumAttributeMetadata
    {
        /// <summary>
        /// Adds no fields of its own; the separate type keeps the element name distinct so it
        /// reloads as this class.
        /// </summary>
        public EntityNameAttributeMetadata()
            : this(null, new Xlinq.XElement("EntityNameAttributeMetadata"))
        {
        }

        public EntityNameAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }
    }
}
