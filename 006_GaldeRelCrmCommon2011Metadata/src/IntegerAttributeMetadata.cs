using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An AttributeMetadata class used to define an attribute that is displayed as a number (or simply numeric), where the number includes integers only with no decimals.
    /// </summary>
    public class IntegerAttributeMetadata : NumberAttributeMetadata<int?>
    {
        public IntegerAttributeMetadata()
            : this(null, new Xlinq.XElement("IntegerAttributeMetadata"))
        {
        }

        public IntegerAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        /// <summary>
        /// Integer bounds are nullable; a null bound from the server is stored as null.
        /// </summary>
        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            if (CRMAttributeMeta is Xrmsdk.Metadata.IntegerAttributeMetadata)
            {
                // Base fields are set before the bounds so a later base change cannot overwrite
                // them.
                MinValue = (CRMAttributeMeta as Xrmsdk.Metadata.IntegerAttributeMetadata).MinValue;
                MaxValue = (CRMAttributeMeta as Xrmsdk.Metadata.IntegerAttributeMetadata).MaxValue;
            }
        }
    }
}
