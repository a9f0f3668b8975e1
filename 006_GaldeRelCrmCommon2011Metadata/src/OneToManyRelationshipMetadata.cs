/*
 * Represents a one-to-many relationship by the entity and attribute on each side: the referencing
 * side holds the lookup and the referenced side is the one it points to. After the base schema
 * name and metadata id, PopulateFromCRM copies these four names and the associated menu
 * configuration. The names are stored as XML attributes and the configuration as a child element.
 */
using Microsoft.Crm.Sdk;

using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sxml = GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class OneToManyRelationshipMetadata : RelationshipMetadataBase
    {
        #region Constructors

        public OneToManyRelationshipMetadata()
            : this(null, new Xlinq.XElement("OneToManyRelationshipMetadata"))
        {
        }

        public OneToManyRelationshipMetadata(RelationshipMetadataCollection Parent, Xlinq.XElement Element)
            : base(Parent, Element)
        {
        }

        #endregion Constructors

        #region Xrmsdk Overrides

        /// <summary>
        /// Only SDK one-to-many relationships get past the type check; others keep just the base
        /// fields. The four names are overwritten on every call, while the menu configuration is
        /// replaced only when the SDK supplies one, so a configuration stored earlier stays
        /// otherwise.
        /// </summary>
        public override void PopulateFromCRM(Xrmsdk.Metadata.RelationshipMetadataBase Metadata)
        {
            base.PopulateFromCRM(Metadata);
            if (Metadata is Xrmsdk.Metadata.OneToManyRelationshipMetadata)
            {
                Xrmsdk.Metadata.OneToManyRelationshipMetadata OneToManyRelMeta = Metadata as Xrmsdk.Metadata.OneToManyRelationshipMetadata;
                ReferencingEntity = OneToManyRelMeta.ReferencingEntity;
                ReferencingAttribute = OneToManyRelMeta.ReferencingAttribute;
                ReferencedEntity = OneToManyRelMeta.ReferencedEntity;
                ReferencedAttribute = OneToManyRelMeta.ReferencedAttribute;
                if (OneToManyRelMeta.AssociatedMenuConfiguration != null)
                {
                    AssociatedMenuConfiguration = new AssociatedMenuConfiguration(OneToManyRelMeta.AssociatedMenuConfiguration);
                }
            }
        }

        #endregion Xrmsdk Overrides

        #region OneToManyRelationshipMetadata Specific

        /// <summary>
        /// Stored as a named child element, built from the SDK configuration in PopulateFromCRM.
        /// </summary>
        public AssociatedMenuConfiguration AssociatedMenuConfiguration
        {
            get
            {
                return GetChildObject<AssociatedMenuConfiguration>("AssociatedMenuConfiguration");
            }
            set
            {
                SetChildObject("AssociatedMenuConfiguration", value);
            }
        }

        /// <summary>
        /// Logical name of the entity carrying the lookup attribute; reads back null when not
        /// stored, as do the other three names.
        /// </summary>
        public string ReferencingEntity
        {
            get
            {
                return GetAttributeValue<string>("ReferencingEntity", null);
            }
            set
            {
                SetAttributeValue("ReferencingEntity", value);
            }
        }

        /// <summary>
        /// The lookup attribute on ReferencingEntity whose value refers to a record of
        /// ReferencedEntity.
        /// </summary>
        public string ReferencingAttribute
        {
            get
            {
                return GetAttributeValue<string>("ReferencingAttribute", null);
            }
            set
            {
                SetAttributeValue("ReferencingAttribute", value);
            }
        }

        public string ReferencedEntity
        {
            get
            {
                return GetAttributeValue<string>("ReferencedEntity", null);
            }
            set
            {
                SetAttributeValue("ReferencedEntity", value);
            }
        }

        /// <summary>
        /// The attribute on ReferencedEntity that the lookup refers to.
        /// </summary>
        public string ReferencedAttribute
        {
            get
            {
                return GetAttributeValue<string>("ReferencedAttribute", null);
            }
            set
            {
                SetAttributeValue("ReferencedAttribute", value);
            }
        }

        #endregion OneToManyRelationshipMetadata Specific
    }
}
