using Microsoft.Xrm.Sdk.Metadata;
using GaldeRel.Xml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// Represents entity metadata.
    /// </summary>
    /// <remarks> 
    /// This <see cref="EntityMetadata"/> is stored in an XML element and can be populated from
    /// <see cref="Microsoft.Xrm.Sdk.Metadata.EntityMetadata"/> -
    /// the collection of <see cref="EntityMetadata"/> instances can be created from the XML document
    /// using <see cref="EntityMetdataCollection"/> class.
    /// </remarks>
    public class EntityMetadata : BaseVisibleMetadataObject
    {
        /// <summary>
        /// Creates an empty entity metadata instance without a parent collection.
        /// </summary>
        public EntityMetadata() : this(null, new XElement("EntityMetadata"))
        {
        }

        /// <summary>
        /// This is the constructor used when loading from XML
        /// </summary>
        /// <param name="Collection">Parent entity metadata collection.</param>
        /// <param name="Element">XML element holding the entity metadata.</param>
        public EntityMetadata(EntityMetdataCollection Collection, XElement Element): base(Collection, Element)
        {
        }

        /// <summary>
        /// Null when this entity was created without a parent collection, as the parameterless
        /// constructor does.
        /// </summary>
        public EntityMetdataCollection EntityCollection
        {
            get
            {
                return this.Parent as EntityMetdataCollection;
            }
        }

        /// <summary>
        /// Reaches the organization through the parent collection; null when the entity is not held
        /// by an EntityMetdataCollection.
        /// </summary>
        public OrganizationMetadata OrganizationMetadata
        {
            get
            {
                if (!(this.Parent is EntityMetdataCollection))
                    return null;

               

                return (this.Parent as EntityMetdataCollection).OrganizationMetadata;
            }

        }
        /// <summary>
        /// Builds a detached entity (no parent collection) and fills it from CRM metadata.
        /// Relationship population needs OrganizationMetadata, so an entity built this way throws
        /// when the CRM metadata carries any relationship.
        /// </summary>
        public EntityMetadata(Microsoft.Xrm.Sdk.Metadata.EntityMetadata Metadata) : this()
        {
            this.PopulateFromCRM(Metadata);
        }

        /// <summary>
        /// Child collections are created here so they bind to the XML element the base constructor
        /// set up; the element names ("Attributes", "Privileges" and the three relationship id
        /// lists) are the stored XML layout and must not change, or previously saved documents lose
        /// their content.
        /// </summary>
        protected override void AfterConstruction()
        {
            base.AfterConstruction();
            this.mAttributes = new AttributeMetadataCollection(this, "Attributes");
            this.mPrivileges = new BaseXMLCollectionObject<SecurityPrivilegeMetadata>(this, "Privileges");
            mOneToManyRelationshipIds = new MetadataIdCollection(this, "OneToManyRelationships");
            mManyToOneRelationshipIds = new MetadataIdCollection(this, "ManyToOneRelationshipIds");
            mManyToManyRelationshipIds = new MetadataIdCollection(this, "ManyToManyRelationships");
        }

        /// <summary>
        /// Gets collection of one-to-many relationships in which this entity is primary entity.
        /// </summary>
        public ReadOnlyCollection<OneToManyRelationshipMetadata> OneToManyRelationships
        {
            get
            {
                // Only ids are stored on the entity; the relationship objects themselves live in
                // the organization-wide collection, so this getter needs OrganizationMetadata and
                // throws when it is null.
                List<Guid> RelationshipIds = OneToManyRelationshipIds.Select(MetadataIdTemp => MetadataIdTemp.Id).ToList();
                // A relationship with no MetadataId matches only if Guid.Empty was stored as an
                // id, because GetValueOrDefault turns both sides into Guid.Empty.
                List<OneToManyRelationshipMetadata> ReturnList = this.OrganizationMetadata.Relationships.Where(RelationshipTemp => RelationshipTemp is OneToManyRelationshipMetadata && RelationshipIds.Contains(RelationshipTemp.MetadataId.GetValueOrDefault())).Select(RelationshipTemp => RelationshipTemp as OneToManyRelationshipMetadata).ToList();
                return new ReadOnlyCollection<OneToManyRelationshipMetadata>(ReturnList);
            }
        }

        /// <summary>
        /// Gets the collection of many-to-one relationships in which this entity is referencing entity.
        /// </summary>
        public ReadOnlyCollection<OneToManyRelationshipMetadata> ManyToOneRelationships
        {
            get
            {
                // The many-to-one side is stored as OneToManyRelationshipMetadata too, so the type
                // filter is the same as for one-to-many and only the id list differs.
                List<Guid> RelationshipIds = ManyToOneRelationshipIds.Select(MetadataIdTemp => MetadataIdTemp.Id).ToList();
                List<OneToManyRelationshipMetadata> ReturnList = this.OrganizationMetadata.Relationships.Where(RelationshipTemp => RelationshipTemp is OneToManyRelationshipMetadata && RelationshipIds.Contains(RelationshipTemp.MetadataId.GetValueOrDefault())).Select(RelationshipTemp => RelationshipTemp as OneToManyRelationshipMetadata).ToList();
                return new ReadOnlyCollection<OneToManyRelationshipMetadata>(ReturnList);
            }
        }

        /// <summary>
        /// Gets collection of many-to-many relationships in which this entity participates.
        /// </summary>
        public ReadOnlyCollection<ManyToManyRelationshipMetadata> ManyToManyRelationships
        {
            get
            {
                // Same lookup as the other relationship getters; a fresh list is built on every
                // call, so repeated access re-scans all organization relationships.
                List<Guid> RelationshipIds = ManyToManyRelationshipIds.Select(MetadataIdTemp => MetadataIdTemp.Id).ToList();
                List<ManyToManyRelationshipMetadata> ReturnList = this.OrganizationMetadata.Relationships.Where(RelationshipTemp => RelationshipTemp is ManyToManyRelationshipMetadata && RelationshipIds.Contains(RelationshipTemp.MetadataId.GetValueOrDefault())).Select(RelationshipTemp => RelationshipTemp as ManyToManyRelationshipMetadata).ToList();
                return new ReadOnlyCollection<ManyToManyRelationshipMetadata>(ReturnList);
            }
        }

        private MetadataIdCollection mOneToManyRelationshipIds;
        public MetadataIdCollection OneToManyRelationshipIds
        {
            get { return mOneToManyRelationshipIds; }
        }

        private MetadataIdCollection mManyToOneRelationshipIds;
        public MetadataIdCollection ManyToOneRelationshipIds
        {
            get { return mManyToOneRelationshipIds; }
        }
        private MetadataIdCollection mManyToManyRelationshipIds;
        public MetadataIdCollection ManyToManyRelationshipIds
        {
            get
            {
                return mManyToManyRelationshipIds;
            }
        }

        /// <summary>
        /// Gets collection of security privileges referring to this entity.
        /// </summary>
        private BaseXMLCollectionObject<SecurityPrivilegeMetadata> mPrivileges;
        public BaseXMLCollectionObject<SecurityPrivilegeMetadata> Privileges
        {
            get
            {
                return mPrivileges;
            }

        }

        /// <summary>
        /// Gets collection of entity attributes.
        /// </summary>
        private AttributeMetadataCollection mAttributes;
        public AttributeMetadataCollection Attributes
        {
            get
            {
                return mAttributes;
            }
        }

        /// <summary>
        /// Name of the entity attribute, which is a primary key attribute of this entity.
        /// </summary>
        public string PrimaryIdAttribute
        {
            get
            {
                return this.GetAttributeValue<string>("PrimaryIdAttribute");
            }
            set
            {
                this.SetAttributeValue("PrimaryIdAttribute", value);
            }
        }


        /// <summary>
        /// Name of the entity attribute, which is a primary name attribute of this entity.
        /// </summary>
        public string PrimaryNameAttribute
        {
            get
            {
                return this.GetAttributeValue<string>("PrimaryNameAttribute");

            }
            set
            {
                this.SetAttributeValue("PrimaryNameAttribute", value);
            }
        }

        /// <summary>
        /// Gets or sets object type code.
        /// </summary>
        public Int32? ObjectTypeCode
        {
            get
            {
                return this.GetAttributeValue<Int32?>("ObjectTypeCode");

            }
            set
            {
                this.SetAttributeValue<Int32?>("ObjectTypeCode", value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether this entity is an intersect entity, representing many-to-many relationship.
        /// </summary>
        public Boolean? IsIntersect
        {
            get
            {
                return this.GetAttributeValue<Boolean?>("IsIntersect");

            }
            set
            {
                this.SetAttributeValue<Boolean?>("IsIntersect", value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether this entity is valid for Advanced Find.
        /// </summary>
        public Boolean? IsValidForAdvancedFind
        {
            get
            {
                return this.GetAttributeValue<Boolean?>("IsValidForAdvancedFind");

            }
            set
            {
                this.SetAttributeValue<Boolean?>("IsValidForAdvancedFind", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the entity's small icon.
        /// </summary>
        public String IconSmallName
        {
            get
            {
                return this.GetAttributeValue<String>("IconSmallName");

            }
            set
            {
                this.SetAttributeValue("IconSmallName", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the entity's medium icon.
        /// </summary>
        public String IconMediumName
        {
            get
            {
                return this.GetAttributeValue<String>("IconMediumName");

            }
            set
            {
                this.SetAttributeValue("IconMediumName", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the entity's large icon.
        /// </summary>
        public String IconLargeName
        {
            get
            {
                return this.GetAttributeValue<String>("IconLargeName");

            }
            set
            {
                this.SetAttributeValue("IconLargeName", value);
            }
        }

        /// <summary>
        /// Gets or sets displayed collectional name of this entity.
        /// </summary>
        public Label DisplayCollectionName
        {
            get
            {
                return this.GetChildObject<Label>("DisplayCollectionName");
            }
            set
            {
                this.SetChildObject("DisplayCollectionName", value);
            }
        }
        /// <summary>
        /// Gets or sets a property specifying whether this entity can be customized.
        /// </summary>
        public ManagedProperty<bool> IsCustomizable
        {
            get
            {
                return this.GetChildObject<ManagedProperty<bool>>("IsCustomizable");
            }
            set
            {
                this.SetChildObject("IsCustomizable", value);
            }
        }

        /// <summary>
        /// Gets or sets type of entity ownership (organization, user, ect.).
        /// </summary>
        public eOwnershipTypes? OwnershipType
        {
            get
            {
                return this.GetAttributeValue<eOwnershipTypes?>("OwnershipType");

            }
            set
            {
                this.SetAttributeValue<eOwnershipTypes?>("OwnershipType", value);
            }
        }


        /// <summary>
        /// Populates this <see cref="EntityMetadata"/> instance from
        /// instance of <see cref="Microsoft.Xrm.Sdk.Metadata.EntityMetadata"/> CRM class.
        /// </summary>
        public void PopulateFromCRM(Microsoft.Xrm.Sdk.Metadata.EntityMetadata CRMEntityMeta)
        {
            // Identity fields are always overwritten; the optional fields below are only assigned
            // when CRM supplied a value, so a partial metadata response keeps previously stored
            // values instead of clearing them.
            this.LogicalName = CRMEntityMeta.LogicalName;
            this.MetadataId = CRMEntityMeta.MetadataId;

            if (!string.IsNullOrEmpty(CRMEntityMeta.PrimaryIdAttribute))
                this.PrimaryIdAttribute = CRMEntityMeta.PrimaryIdAttribute;

            if (!string.IsNullOrEmpty(CRMEntityMeta.PrimaryNameAttribute))
                this.PrimaryNameAttribute = CRMEntityMeta.PrimaryNameAttribute;

            if (CRMEntityMeta.ObjectTypeCode != null)
                this.ObjectTypeCode = CRMEntityMeta.ObjectTypeCode;

            if (CRMEntityMeta.IsIntersect != null)
                this.IsIntersect = CRMEntityMeta.IsIntersect;

            if (!string.IsNullOrEmpty(CRMEntityMeta.IconSmallName))
                this.IconSmallName = CRMEntityMeta.IconSmallName;


            if (!string.IsNullOrEmpty(CRMEntityMeta.IconMediumName))
                this.IconMediumName = CRMEntityMeta.IconMediumName;


            if (!string.IsNullOrEmpty(CRMEntityMeta.IconLargeName))
                this.IconLargeName = CRMEntityMeta.IconLargeName;

            if (CRMEntityMeta.IsValidForAdvancedFind != null)
                this.IsValidForAdvancedFind = CRMEntityMeta.IsValidForAdvancedFind;

            // The cast assumes eOwnershipTypes uses the same numeric values as the SDK's
            // OwnershipTypes.
            if (CRMEntityMeta.OwnershipType != null)
                this.OwnershipType = (eOwnershipTypes)CRMEntityMeta.OwnershipType;

            // A label is replaced only when CRM returns at least one localized label; an empty
            // label leaves the stored one untouched.
            if (CRMEntityMeta.DisplayName != null && CRMEntityMeta.DisplayName.LocalizedLabels != null && CRMEntityMeta.DisplayName.LocalizedLabels.Count > 0)
            {
                this.DisplayName = new Label();
                this.DisplayName.PopulateFromMetadata(CRMEntityMeta.DisplayName);
            }

            if (CRMEntityMeta.DisplayCollectionName != null && CRMEntityMeta.DisplayCollectionName.LocalizedLabels != null && CRMEntityMeta.DisplayCollectionName.LocalizedLabels.Count > 0)
            {
                this.DisplayCollectionName = new Label();
                this.DisplayCollectionName.PopulateFromMetadata(CRMEntityMeta.DisplayCollectionName);
            }

            if (CRMEntityMeta.Description != null && CRMEntityMeta.Description.LocalizedLabels != null && CRMEntityMeta.Description.LocalizedLabels.Count > 0)
            {
                this.Description = new Label();
                this.Description.PopulateFromMetadata(CRMEntityMeta.Description);
            }

            if (CRMEntityMeta.IsCustomizable != null)
            {
                this.IsCustomizable = new ManagedProperty<bool>();
                this.IsCustomizable.PopulateFromCRM(CRMEntityMeta.IsCustomizable);
            }

            //Add the attributes back
            var orderedAttributes = (CRMEntityMeta.Attributes ?? new Microsoft.Xrm.Sdk.Metadata.AttributeMetadata[0]).OrderBy(AttributeTemp => AttributeTemp.LogicalName).ToList();
            foreach (var attribute in orderedAttributes)
            {
                // A failure on one attribute is swallowed so the remaining attributes are still
                // added.
                try
                {
                    this.Attributes.AddOrUpdateAttributeMetadata(attribute);
                }
                catch (Exception)
                {

                }
            }


            // Each relationship is stored once in the organization collection and referenced here
            // by id. A missing MetadataId is stored as Guid.Empty. Requires OrganizationMetadata
            // to be non-null.
            foreach (var relationship in CRMEntityMeta.OneToManyRelationships ?? new Microsoft.Xrm.Sdk.Metadata.OneToManyRelationshipMetadata[0])
            {
                this.OrganizationMetadata.Relationships.AddOrUpdateRelationshipMetadata(relationship);

                this.OneToManyRelationshipIds.AddOrUpdateMetadataId(relationship.MetadataId.GetValueOrDefault());
            }


            foreach (var relationship in CRMEntityMeta.ManyToManyRelationships ?? new Microsoft.Xrm.Sdk.Metadata.ManyToManyRelationshipMetadata[0])
            {
                this.OrganizationMetadata.Relationships.AddOrUpdateRelationshipMetadata(relationship);

                this.ManyToManyRelationshipIds.AddOrUpdateMetadataId(relationship.MetadataId.GetValueOrDefault());
            }

            foreach (var relationship in CRMEntityMeta.ManyToOneRelationships ?? new Microsoft.Xrm.Sdk.Metadata.OneToManyRelationshipMetadata[0])
            {
                this.OrganizationMetadata.Relationships.AddOrUpdateRelationshipMetadata(relationship);

                this.ManyToOneRelationshipIds.AddOrUpdateMetadataId(relationship.MetadataId.GetValueOrDefault());
            }

            // These counts are unused; evaluating them runs the id-to-relationship lookup, so it
            // is skipped when OrganizationMetadata is null.
            if (this.OrganizationMetadata != null)
            {
                var testRel = this.OneToManyRelationships.Count();
                var testRel2 = this.ManyToManyRelationships.Count();
                var testRel3 = this.ManyToOneRelationships.Count();
            }

            //Add the privileges back
            this.Privileges.Clear();
            if (CRMEntityMeta.Privileges != null && CRMEntityMeta.Privileges.Count() > 0)
                foreach (var privilege in CRMEntityMeta.Privileges)
                    this.Privileges.Add(new SecurityPrivilegeMetadata(privilege));
        }




        /// <summary>
        /// Gets the default URL of the ribbon image of 16x16 pixels in PNG format.
        /// </summary>
        public string DefaultRibbonImageURL
        {
            get
            {
                // With a null ObjectTypeCode the placeholder formats as empty, for example
                // "/_imgs/Ribbon/Entity16_.png"; with 112 it gives
                // "/_imgs/Ribbon/Entity16_112.png".
                return string.Format("/_imgs/Ribbon/Entity16_{0}.png", ObjectTypeCode);
            }
        }

        /// <summary>
        /// Gets the default URL of the image of 16x16 pixels in PNG format.
        /// </summary>
        public string DefaultPNGImageURL
        {
            get
            {
                return string.Format("/_imgs/ico_16_{0}.png", ObjectTypeCode);
            }
        }


        /// <summary>
        /// Gets the default URL of the image of 16x16 pixels in BMP format.
        /// </summary>
        public string DefaultBMPImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_16_{0}.bmp", ObjectTypeCode);
            }
        }


        /// <summary>
        /// Gets the default URL of the image of 16x16 pixels in GIF format.
        /// </summary>
        public string DefaultGIFImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_16_{0}.gif", ObjectTypeCode);
            }
        }


        /// <summary>
        /// Gets the default URL of the image of 18x18 pixels in PNG format.
        /// </summary>
        public string Default18PNGImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_18_{0}.png", ObjectTypeCode);
            }
        }


        /// <summary>
        /// Gets the default URL of the image of 18x18 pixels in BMP format.
        /// </summary>
        public string Default18BMPImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_18_{0}.bmp", ObjectTypeCode);
            }
        }


        /// <summary>
        /// Gets the default URL of the image of 18x18 pixels in GIF format.
        /// </summary>
        public string Default18GIFImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_18_{0}.gif", ObjectTypeCode);
            }
        }

        /// <summary>
        /// Gets the references to the parent entity that is in many to one or many to many relationships
        /// </summary>
        public IList<string> GetParentAndSiblingRelationshipTypes()
        {
            // Collects logical names of entities this one refers to through many-to-one links,
            // plus the other side of each many-to-many link.
            List<string> ReturnTypes = new List<string>();

            ReturnTypes = this.ManyToOneRelationships.Where(Relationship => Relationship.ReferencingEntity == this.LogicalName).Select(Relationship => Relationship.ReferencedEntity).ToList();
            // Entity1 is taken when it differs from this entity.
            ReturnTypes.AddRange(this.ManyToManyRelationships.Where(Relationship => Relationship.Entity1LogicalName != this.LogicalName).Select(Relationship => Relationship.Entity1LogicalName).ToList());
            // Entity2 is taken when it differs from this entity, or when both ends are this
            // entity, so a self-referencing many-to-many relationship still yields this entity's
            // own name exactly once.
            ReturnTypes.AddRange(this.ManyToManyRelationships.Where(Relationship => Relationship.Entity2LogicalName != this.LogicalName || (Relationship.Entity1LogicalName == this.LogicalName && Relationship.Entity2LogicalName == this.LogicalName)).Select(Relationship => Relationship.Entity2LogicalName).ToList());

            // An entity reached through several relationships appears only once.
            return ReturnTypes.Distinct().ToList();
        }

        /// <summary>
        /// Gets the references to the children entity that is in one to many or many to many relationships
        /// </summary>
        public IList<string> GetChildAndSiblingRelationshipTypes()
        {
            List<string> ReturnTypes = new List<string>();

            // Many-to-many siblings are gathered with the same rules as in
            // GetParentAndSiblingRelationshipTypes.
            ReturnTypes = this.OneToManyRelationships.Where(Relationship => Relationship.ReferencedEntity == this.LogicalName).Select(Relationship => Relationship.ReferencingEntity).ToList();
            ReturnTypes.AddRange(this.ManyToManyRelationships.Where(Relationship => Relationship.Entity1LogicalName != this.LogicalName).Select(Relationship => Relationship.Entity1LogicalName).ToList());
            ReturnTypes.AddRange(this.ManyToManyRelationships.Where(Relationship => Relationship.Entity2LogicalName != this.LogicalName || (Relationship.Entity1LogicalName == this.LogicalName && Relationship.Entity2LogicalName == this.LogicalName)).Select(Relationship => Relationship.Entity2LogicalName).ToList());

            return ReturnTypes.Distinct().ToList();
        }
    }
}
