/*
 * Describes a multi-line text attribute and adds a nullable maximum length, copied from the SDK
 * memo attribute after the base fields.
 */
using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An AttributeMetadata class used to define an attribute that displays as a multiple lines text area for entering character-type data.
    /// </summary>
    public class MemoAttributeMetadata : AttributeMetadata
    {
        public MemoAttributeMetadata()
            : this(null, new Xlinq.XElement("MemoAttributeMetadata"))
        {
        }

        public MemoAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        /// <summary>
        /// The base call copies the shared attribute fields. MaxLength is set only when the SDK
        /// object is a memo attribute, so other kinds leave any stored value in place.
        /// </summary>
        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            if (CRMAttributeMeta is Xrmsdk.Metadata.MemoAttributeMetadata)
            {
                MaxLength = (CRMAttributeMeta as Xrmsdk.Metadata.MemoAttributeMetadata).MaxLength;
            }
        }

        public int? MaxLength
        {
            get
            {
                // Null is the default passed, so a missing attribute reads as null rather than
                // zero.
                return GetAttributeValue<int?>("MaxLength", null);
            }
            set
            {
                SetAttributeValue<int?>("MaxLength", value);
            }
        }
    }
}
