/*
 * Defines XML-backed attribute metadata for numbers, booleans and dates. The generic base stores
 * MinValue and MaxValue as the number type T, so the double and decimal kinds share the bounds
 * code and add only their own Precision. Each concrete kind can be built detached, on a new
 * element named after its class, or around an existing element. The numeric kinds copy their extra
 * values from the matching CRM SDK metadata after the base copy.
 */
using System.Xml.Linq;
using GaldeRel.Xml;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// A numeric attribute with its bounds; T is the nullable number type.
    /// </summary>
    public class NumberAttributeMetadata<T> : AttributeMetadata
    {
        public NumberAttributeMetadata(BaseXMLObject Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        /// <summary>
        /// T is the nullable number type, double? or decimal? in the classes below, so one getter
        /// and setter pair serves both kinds.
        /// </summary>
        public T MinValue
        {
            get { return GetAttributeValue<T>("MinValue"); }
            set { SetAttributeValue("MinValue", value); }
        }

        public T MaxValue
        {
            get { return GetAttributeValue<T>("MaxValue"); }
            set { SetAttributeValue("MaxValue", value); }
        }
    }

    public class DoubleAttributeMetadata : NumberAttributeMetadata<double?>
    {
        /// <summary>
        /// The parameterless form starts a new element with no owning collection.
        /// </summary>
        public DoubleAttributeMetadata()
            : this(null, new XElement("DoubleAttributeMetadata"))
        {
        }

        public DoubleAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            // The as-cast gives null when CRM passes another attribute kind. Then only the common
            // fields from the base call are copied, and Precision and the bounds keep whatever
            // they held.
            Xrmsdk.Metadata.DoubleAttributeMetadata DoubleMeta = CRMAttributeMeta as Xrmsdk.Metadata.DoubleAttributeMetadata;
            if (DoubleMeta != null)
            {
                Precision = DoubleMeta.Precision;
                MinValue = DoubleMeta.MinValue;
                MaxValue = DoubleMeta.MaxValue;
            }
        }

        public int? Precision
        {
            get { return GetAttributeValue<int?>("Precision"); }
            set { SetAttributeValue("Precision", value); }
        }
    }

    public class DecimalAttributeMetadata : NumberAttributeMetadata<decimal?>
    {
        public DecimalAttributeMetadata()
            : this(null, new XElement("DecimalAttributeMetadata"))
        {
        }

        public DecimalAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            // Same pattern as the double kind, with decimal bounds.
            Xrmsdk.Metadata.DecimalAttributeMetadata DecimalMeta = CRMAttributeMeta as Xrmsdk.Metadata.DecimalAttributeMetadata;
            if (DecimalMeta != null)
            {
                Precision = DecimalMeta.Precision;
                MinValue = DecimalMeta.MinValue;
                MaxValue = DecimalMeta.MaxValue;
            }
        }

        public int? Precision
        {
            get { return GetAttributeValue<int?>("Precision"); }
            set { SetAttributeValue("Precision", value); }
        }
    }

    /// <summary>
    /// Adds no values of its own and relies on the base class's copy from CRM metadata.
    /// </summary>
    public class BooleanAttributeMetadata : AttributeMetadata
    {
        public BooleanAttributeMetadata()
            : this(null, new XElement("BooleanAttributeMetadata"))
        {
        }

        public BooleanAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
            : base(Collection, Element)
        {
        }
    }

    /// <summary>
    /// Like the boolean kind, takes all its values from the base class.
    /// </summary>
    public class DateTimeAttributeMetadata : AttributeMetadata
    {
        public DateTimeAttributeMetadata()
            : this(null, new XElement("DateTimeAttributeMetadata"))
        {
        }

        public DateTimeAttributeMetadata(AttributeMetadataCollection Collection, XElement Element)
            : base(Collection, Element)
        {
        }
    }
}
