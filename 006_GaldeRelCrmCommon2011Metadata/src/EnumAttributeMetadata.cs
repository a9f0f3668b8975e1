/*
 * Keeps an option-set attribute's link to its option set as an id only, while the option set
 * itself lives in the organization-wide collection reached through the owning entity.
 * PopulateFromCRMMetadata fills both sides, and the OptionSet property later resolves the id back
 * to that shared object.
 */
using System;
using System.Linq;

using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class EnumAttributeMetadata : AttributeMetadata
    {
        public EnumAttributeMetadata()
            : this(null, new Xlinq.XElement("EnumAttributeMetadata"))
        {
        }

        public EnumAttributeMetadata(AttributeMetadataCollection Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        /// <summary>
        /// Runs the base copy first, then acts only on SDK enum attributes that carry an option
        /// set. When the entity or its organization metadata is missing, the id is still stored but
        /// the set is not registered, so OptionSet finds it only if it was registered earlier.
        /// </summary>
        public override void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            base.PopulateFromCRMMetadata(CRMAttributeMeta);
            if (CRMAttributeMeta is Xrmsdk.Metadata.EnumAttributeMetadata)
            {
                Xrmsdk.Metadata.EnumAttributeMetadata enumAttr = CRMAttributeMeta as Xrmsdk.Metadata.EnumAttributeMetadata;
                if (enumAttr.OptionSet != null)
                {
                    OptionSetId = enumAttr.OptionSet.MetadataId;
                    if (Entity != null && Entity.OrganizationMetadata != null)
                    {
                        Entity.OrganizationMetadata.OptionSets.AddOrUpdateOptionSetMetadata(enumAttr.OptionSet);
                    }
                }
            }
        }

        public Guid? OptionSetId
        {
            get
            {
                // The getter passes Guid.Empty as its default rather than null.
                return GetAttributeValue<Guid?>("OptionSetId", (Guid?)Guid.Empty);
            }
            set
            {
                SetAttributeValue("OptionSetId", value);
            }
        }

        public OptionSetMetadata OptionSet
        {
            get
            {
                if (OptionSetId.HasValue && Entity != null && Entity.OrganizationMetadata != null)
                {
                    // Linear search that returns the first option set whose MetadataId matches, or
                    // null.
                    return Entity.OrganizationMetadata.OptionSets.Where(OptionTemp => OptionTemp.MetadataId == OptionSetId.Value).FirstOrDefault();
                }
                return null;
            }
        }
    }
}
