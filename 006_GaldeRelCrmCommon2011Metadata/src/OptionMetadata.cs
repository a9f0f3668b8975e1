/*
 * Represents one choice of an option set: its integer value, its metadata id, and an optional
 * label and description held as child Label elements. PopulateFromCRMMetadata copies these from
 * the SDK option, and OptionSet finds the containing set by walking up the parent chain.
 */
using Microsoft.Crm.Sdk;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sxml = GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class OptionMetadata : BaseMetadataObject
    {
        #region Constructors

        public OptionMetadata()
            : this(null, new Xlinq.XElement("OptionMetadata"))
        {
        }

        public OptionMetadata(Sxml.BaseXMLObject Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// An option sits in a collection whose own parent is the option set, so the set is two
        /// levels up. Anything else, including an option not placed in a set, gives null.
        /// </summary>
        public OptionSetMetadata OptionSet
        {
            get
            {
                if (Parent != null && Parent.Parent != null && Parent.Parent is OptionSetMetadata)
                {
                    return Parent.Parent as OptionSetMetadata;
                }
                return null;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Value and metadata id are overwritten on every call. Label and Description are rebuilt
        /// only when the SDK label has at least one localized entry, so an empty or missing SDK
        /// label leaves any stored child as it was.
        /// </summary>
        public virtual void PopulateFromCRMMetadata(Xrmsdk.Metadata.OptionMetadata Metadata)
        {
            Value = Metadata.Value;
            MetadataId = Metadata.MetadataId;
            if (Metadata.Label != null && Metadata.Label.LocalizedLabels != null && Metadata.Label.LocalizedLabels.Count > 0)
            {
                Label = new Label();
                Label.PopulateFromMetadata(Metadata.Label);
            }
            if (Metadata.Description != null && Metadata.Description.LocalizedLabels != null && Metadata.Description.LocalizedLabels.Count > 0)
            {
                Description = new Label();
                Description.PopulateFromMetadata(Metadata.Description);
            }
        }

        #endregion Methods

        #region Child Properties

        public Label Label
        {
            get
            {
                return GetChildObject<Label>("Label");
            }
            set
            {
                SetChildObject("Label", value);
            }
        }

        public Label Description
        {
            get
            {
                return GetChildObject<Label>("Description");
            }
            set
            {
                SetChildObject("Description", value);
            }
        }

        #endregion Child Properties

        #region XML Properties

        public int? Value
        {
            get
            {
                // Reads through the int overload with 0 as the default, while the setter writes an
                // int?.
                return GetAttributeValue<int>("Value", 0);
            }
            set
            {
                SetAttributeValue<int?>("Value", value);
            }
        }

        #endregion XML Properties
    }
}
