using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk.Metadata;

using GaldeRel.Xml;
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// Represents collection of entity metadata.
    /// </summary>
    public class EntityMetdataCollection : BaseXMLCollectionObject<EntityMetadata>
    {
        /// <summary>
        /// Initializes the collection of 'EntityMetadata' objects.
        /// </summary>
        /// <param name="Parent">Organization metadata  object <see cref="OrganizationMetadata"/>.</param>
        /// <param name="CollectionName">Name of the XML element holding the collection.</param>
        public EntityMetdataCollection(OrganizationMetadata Parent, string CollectionName) : base(Parent, CollectionName)
        {
        }

        /// <summary>
        /// Fills the collection with 'EntityMetadata' objects created from the child XML elements.
        /// </summary>
        protected override void LoadObjects()
        {
            string ElementTypeName = null;
            Type elementType= null;
            
            System.Reflection.ConstructorInfo con = null;

            foreach (var ele in this.Element.Elements())
            {
                // The XML element name is used as the type name inside this namespace, so an
                // element named "EntityMetadata" creates EntityMetadata. Elements whose name
                // matches no type are skipped silently.
                ElementTypeName = "GaldeRel.Crm.Common2011.Metadata." + ele.Name;
                elementType = Type.GetType(ElementTypeName);

                if (elementType != null)
                {
                    // The type must have a (EntityMetdataCollection, XElement) constructor;
                    // without one, con is null and Invoke throws.
                    con = elementType.GetConstructor(new Type[] { typeof(EntityMetdataCollection), typeof(XElement) });
                    this.Add((EntityMetadata)con.Invoke(new object[] { this, ele }));
                }
            }
        }

        /// <summary>
        /// Gets entity metadata with given logical name.
        /// </summary>
        /// <param name="LogicalName">Logical name of entity metadata to get.</param>
        /// <returns><see cref="EntityMetadata"/> class instance.</returns>

        public EntityMetadata this[string LogicalName]
        {
            get
            {
                // Returns the first match or null when none exists; the comparison is ordinal and
                // case-sensitive.
                return this.Where(MetaTemp => MetaTemp.LogicalName == LogicalName).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets entity metadata with given entity id
        /// </summary>
        /// <param name="EntityMetadataId">Identifier of entity metadata to get.</param>
        /// <returns><see cref="EntityMetadata"/> class instance.</returns>
        public EntityMetadata this[Guid EntityMetadataId]
        {
            get
            {
                return this.Where(MetaTemp => MetaTemp.MetadataId == EntityMetadataId).FirstOrDefault();
            }
        }

        public OrganizationMetadata OrganizationMetadata
        {
            get
            {
                return this.Parent as OrganizationMetadata;
            }
        }

        public void AddOrUpdateEntityMetadata(Microsoft.Xrm.Sdk.Metadata.EntityMetadata Metadata)
        {
            // Matching is by logical name, not MetadataId, so an entity whose id changed on the
            // server is updated in place rather than duplicated.
            EntityMetadata ExistingEntity = this.Where(ChildMetadata => ChildMetadata.LogicalName == Metadata.LogicalName).FirstOrDefault();

            if (ExistingEntity != null)
            {
                ExistingEntity.PopulateFromCRM(Metadata);
            }
            else
            {
                EntityMetadata NewEmptyEntity = new EntityMetadata(){LogicalName = Metadata.LogicalName};
                // The entity is added before it is populated so that it already has this
                // collection as parent, which PopulateFromCRM needs to reach OrganizationMetadata
                // for relationships.
                this.Add(NewEmptyEntity);
                NewEmptyEntity.PopulateFromCRM(Metadata);
            }
        }

        public void Remove(Microsoft.Xrm.Sdk.Metadata.EntityMetadata Metadata)
        {
            // Removal prefers the MetadataId; the logical name is used only when CRM supplied no
            // id.
            if (Metadata.MetadataId != null)
            {
                this.Remove(Metadata.MetadataId.GetValueOrDefault());
            }
            else
            {
                var ToDelete = this.Where(ChildMetadata => ChildMetadata.LogicalName == Metadata.LogicalName).FirstOrDefault();
                if (ToDelete != null)
                {
                    base.Remove(ToDelete);
                }
            }
        }

        public void Remove(Guid EntityMetadataId)
        {
            // Removes only the first match and does nothing when no entity has this id.
            var ToDelete = this.Where(ChildMetadata => ChildMetadata.MetadataId == EntityMetadataId).FirstOrDefault();
            if (ToDelete != null)
            {
                base.Remove(ToDelete);
            }
        }

    }
}
