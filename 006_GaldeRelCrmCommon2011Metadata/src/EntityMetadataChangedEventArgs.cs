/*
 * Carries one entity-metadata change notification: the organization metadata it belongs to, the
 * entities that were modified, and the identifiers of deleted entities, all fixed at construction
 * and exposed read-only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// Passes information about changes in entity metadata.
    /// </summary>
    public class EntityMetadataChangedEventArgs : EventArgs
    {
        private List<EntityMetadata> mModifiedEntities;
        private List<Guid> mDeletedEntities;
        private OrganizationMetadata mOrganizationMetadata;

        /// <summary>
        /// Stores the given lists by reference without copying, so later caller changes show
        /// through the properties.
        /// </summary>
        public EntityMetadataChangedEventArgs(OrganizationMetadata OrganziationMetadata, List<EntityMetadata> ModifiedEntities, List<Guid> DeletedEntities)
        {
            mOrganizationMetadata = OrganziationMetadata;
            mModifiedEntities = ModifiedEntities;
            mDeletedEntities = DeletedEntities;
        }

        public ReadOnlyCollection<EntityMetadata> ModifiedEntities
        {
            // Each read wraps the stored list in a new read-only view; a null list makes this
            // getter throw ArgumentNullException.
            get { return new ReadOnlyCollection<EntityMetadata>(mModifiedEntities); }
        }

        public ReadOnlyCollection<Guid> DeletedEntities
        {
            get { return new ReadOnlyCollection<Guid>(mDeletedEntities); }
        }



        public OrganizationMetadata OrganizationMetadata
        {
            get
            {
                return mOrganizationMetadata;
            }
        }
    }
}
