/*
 * Represents a many-to-many relationship between two entities, called Entity1 and Entity2,
 * together with the intersect entity and the attribute on it that refers to each side.
 * PopulateFromCRM first lets RelationshipMetadataBase copy the schema name and metadata id, then
 * copies the many-to-many fields. The two menu configurations are stored as child elements, and
 * the names as XML attributes.
 */
using Microsoft.Crm.Sdk;

using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sxml = GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class ManyToManyRelationshipMetadata : RelationshipMetadataBase
    {
        #region Constructors

        public ManyToManyRelationshipMetadata()
            : this(null, new Xlinq.XElement("ManyToManyRelationshipMetadata"))
        {
        }

        public ManyToManyRelationshipMetadata(RelationshipMetadataCollection Parent, Xlinq.XElement Element)
            : base(Parent, Element)
        {
        }

        #endregion Constructors

        #region Xrmsdk Overrides

        /// <summary>
        /// Anything that is not an SDK many-to-many relationship gets only the base fields. The
        /// five names are overwritten on each call, but each menu configuration is replaced only
        /// when the SDK value is non-null, so a configuration stored earlier survives a copy from
        /// SDK data that lacks one.
        /// </summary>
        public override void PopulateFromCRM(Xrmsdk.Metadata.RelationshipMetadataBase Metadata)
        {
            base.PopulateFromCRM(Metadata);
            if (Metadata is Xrmsdk.Metadata.ManyToManyRelationshipMetadata)
            {
                Xrmsdk.Metadata.ManyToManyRelationshipMetadata ManyToManyMeta = Metadata as Xrmsdk.Metadata.ManyToManyRelationshipMetadata;
                Entity1LogicalName = ManyToManyMeta.Entity1LogicalName;
                Entity2LogicalName = ManyToManyMeta.Entity2LogicalName;
                Entity1IntersectAttribute = ManyToManyMeta.Entity1IntersectAttribute;
                Entity2IntersectAttribute = ManyToManyMeta.Entity2IntersectAttribute;
                IntersectEntityName = ManyToManyMeta.IntersectEntityName;
                if (ManyToManyMeta.Entity1AssociatedMenuConfiguration != null)
                {
                    // A new local wrapper is built from the SDK object and stored as the child
                    // element for that side.
                    Entity1AssociatedMenuConfiguration = new AssociatedMenuConfiguration(ManyToManyMeta.Entity1AssociatedMenuConfiguration);
                }
                if (ManyToManyMeta.Entity2AssociatedMenuConfiguration != null)
                {
                    Entity2AssociatedMenuConfiguration = new AssociatedMenuConfiguration(ManyToManyMeta.Entity2AssociatedMenuConfiguration);
                }
            }
        }

        #endregion Xrmsdk Overrides

        #region ManyToManyRelationshipMetadata Specific

        /// <summary>
        /// Read and written as a named child element rather than an attribute;
        /// Entity2AssociatedMenuConfiguration below works the same way under its own element name.
        /// </summary>
        public AssociatedMenuConfiguration Entity1AssociatedMenuConfiguration
        {
            get
            {
                return GetChildObject<AssociatedMenuConfiguration>("Entity1AssociatedMenuConfiguration");
            }
            set
            {
                SetChildObject("Entity1AssociatedMenuConfiguration", value);
            }
        }

        public AssociatedMenuConfiguration Entity2AssociatedMenuConfiguration
        {
            get
            {
                return GetChildObject<AssociatedMenuConfiguration>("Entity2AssociatedMenuConfiguration");
            }
            set
            {
                SetChildObject("Entity2AssociatedMenuConfiguration", value);
            }
        }

        /// <summary>
        /// Like the other string properties here, reads back null when the attribute is absent,
        /// since null is the default passed.
        /// </summary>
        public string Entity1LogicalName
        {
            get
            {
                return GetAttributeValue<string>("Entity1LogicalName", null);
            }
            set
            {
                SetAttributeValue("Entity1LogicalName", value);
            }
        }

        public string Entity2LogicalName
        {
            get
            {
                return GetAttributeValue<string>("Entity2LogicalName", null);
            }
            set
            {
                SetAttributeValue("Entity2LogicalName", value);
            }
        }

        /// <summary>
        /// Names the attribute on the intersect entity that refers to the first entity;
        /// Entity2IntersectAttribute does the same for the second.
        /// </summary>
        public string Entity1IntersectAttribute
        {
            get
            {
                return GetAttributeValue<string>("Entity1IntersectAttribute", null);
            }
            set
            {
                SetAttributeValue("Entity1IntersectAttribute", value);
            }
        }

        public string Entity2IntersectAttribute
        {
            get
            {
                return GetAttributeValue<string>("Entity2IntersectAttribute", null);
            }
            set
            {
                SetAttributeValue("Entity2IntersectAttribute", value);
            }
        }

        /// <summary>
        /// Logical name of the intersect entity whose records each link one record from each side.
        /// </summary>
        public string IntersectEntityName
        {
            get
            {
                return GetAttributeValue<string>("IntersectEntityName", null);
            }
            set
            {
                SetAttributeValue("IntersectEntityName", value);
            }
        }

        #endregion ManyToManyRelationshipMetadata Specific
    }
}
