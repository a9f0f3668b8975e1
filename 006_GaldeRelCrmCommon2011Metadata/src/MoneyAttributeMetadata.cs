/*
 * Describes a currency attribute on top of the double attribute type, adding precision and bounds
 * taken from the SDK money attribute.
 */
using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An AttributeMetadata class used to define an attribute that is displayed as a currency, a number with units of currency.
    /// </summary>
    public class MoneyAttributeMetadata : DoubleAttributeMetadata
    {
        public MoneyAttributeMetadata()
            : this(null, new Xlinq.XElement("MoneyAttributeMetadata"))
        {
        }

        public MoneyAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            // Runs the base copy first. Precision, minimum and maximum are then taken from the SDK
            // object only when it is a money attribute; otherwise they keep whatever values the
            // base left.
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            if (CRMAttributeMeta is Xrmsdk.Metadata.MoneyAttributeMetadata)
            {
                Precision = (CRMAttributeMeta as Xrmsdk.Metadata.MoneyAttributeMetadata).Precision;
                MinValue = (CRMAttributeMeta as Xrmsdk.Metadata.MoneyAttributeMetadata).MinValue;
                MaxValue = (CRMAttributeMeta as Xrmsdk.Metadata.MoneyAttributeMetadata).MaxValue;
            }
        }
    }
}
