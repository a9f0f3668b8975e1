using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An AttributeMetadata class used to define an attribute that is displayed as a lookup field, an entity reference.
    /// </summary>
    public class LookupAttributeMetadata : AttributeMetadata
    {
        /// <summary>
        /// Adds nothing to the base type; it exists so lookup attributes keep their own element
        /// name in the cache.
        /// </summary>
        public LookupAttributeMetadata()
            : this(null, new Xlinq.XElement("LookupAttributeMetadata"))
        {
        }

        public LookupAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }
    }
}
