/*
 * Keeps a local cache of CRM organization metadata (entities, relationships and option sets) in an
 * object derived from BaseXMLObject, and fills or updates it from the CRM organization and
 * discovery services. Callers use GetEntityMetadatas or GetEntityMetadata, which start
 * RefreshFromCRM when the cache is empty. RefreshFromCRM and RefreshLiteFromCRM each choose one of
 * three paths: apply only the changes since a stored version stamp, do a full download that
 * records a new stamp, or do a plain full download for servers that cannot give stamps. Server
 * deletions and updates flow through ProcessModifiedMetadata. A successful refresh ends by
 * stamping FileVersion, saving and offering OrganizationMetadataChanged the modified and deleted
 * entities. Two static semaphores, shared by all instances, serialize these steps.
 */
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Xml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// Unqualified metadata types used here (EntityMetadata, AttributeMetadata, OptionMetadata,
    /// LocalizedLabel) resolve to this program's own namespace types, which take precedence over
    /// the using directives. The SDK entity type is written fully qualified, and
    /// AddOrUpdateEntityMetadata turns each SDK entity into a cached one.
    /// </summary>
    public class OrganizationMetadata : BaseXMLObject
    {
        private static readonly SynchronizationContext mSyncContext;

        /// <summary>
        /// Raised after a refresh that modified or removed at least one cached entity. The args
        /// carry the modified entities and the ids of the deleted ones.
        /// </summary>
        public event EventHandler<EntityMetadataChangedEventArgs> OrganizationMetadataChanged;

        private EntityMetdataCollection mEntities = null;
        private RelationshipMetadataCollection mRelationships = null;
        private OptionSetMetadataCollection mOptionSets = null;
        /// <summary>
        /// Static, so all instances share it. Only GetEntityMetadatas takes it, always before the
        /// refresh lock, so concurrent first callers queue and only one of them finds the cache
        /// empty.
        /// </summary>
        private static SemaphoreSlim mEntityMetadataLock;
        /// <summary>
        /// Guards changes to the cached collections during refreshes and single-entity inserts.
        /// Because it is static with a count of one, refreshes of different instances are
        /// serialized too. It is not reentrant, which is why nested calls pass IgnoreAsyncLocks.
        /// </summary>
        private static SemaphoreSlim mRefreshFromCRMLock;
        static OrganizationMetadata()
        {
            OrganizationMetadata.mEntityMetadataLock = new SemaphoreSlim(1);
            OrganizationMetadata.mRefreshFromCRMLock = new SemaphoreSlim(1);

            mSyncContext = AsyncOperationManager.SynchronizationContext;
        }

        /// <summary>
        /// Creates a root element named OrganizationMetadata that has no parent object.
        /// </summary>
        public OrganizationMetadata() : this(null, new XElement("OrganizationMetadata"))
        {

        }

        public OrganizationMetadata(BaseXMLObject Collection, XElement Element) : base(Collection, Element)
        {

        }

        /// <summary>
        /// Binds the three collections to this object under the child names Entities, Relationships
        /// and OptionSets.
        /// </summary>
        protected override void AfterConstruction()
        {
            base.AfterConstruction();

            this.mEntities = new EntityMetdataCollection(this, "Entities");
            this.mRelationships = new RelationshipMetadataCollection(this, "Relationships");
            this.mOptionSets = new OptionSetMetadataCollection(this, "OptionSets");
        }

        /// <summary>
        /// Empties the three collections but leaves MetadataVersion and FileVersion in place. A
        /// leftover stamp does no harm, because the refresh methods only request changes while the
        /// cache still holds entities.
        /// </summary>
        public void ClearCache()
        {
            this.Entities.Clear();
            this.Relationships.Clear();
            this.OptionSets.Clear();
        }

        public EntityMetdataCollection Entities => this.mEntities;

        public RelationshipMetadataCollection Relationships => this.mRelationships;

        public OptionSetMetadataCollection OptionSets => this.mOptionSets;

        /// <summary>
        /// Builds a new flat list of every cached entity's attributes on each read, so each access
        /// walks all entities. ProcessModifiedMetadata takes one snapshot of it and reuses that
        /// where it can.
        /// </summary>
        public ReadOnlyCollection<AttributeMetadata> AllAttributes
        {
            get
            {
                List<AttributeMetadata> AllAttributes = new List<AttributeMetadata>();
                foreach(EntityMetadata Entity in this.Entities)
                {
                    AllAttributes.AddRange(Entity.Attributes);
                }
                return new ReadOnlyCollection<AttributeMetadata>(AllAttributes);
            }
        }

        /// <summary>
        /// Flattens the options of every cached option set into a new list on each read.
        /// </summary>
        public ReadOnlyCollection<OptionMetadata> AllOptions
        {
            get
            {
                List<OptionMetadata> AllOptions = new List<OptionMetadata>();
                foreach (OptionSetMetadata OptionSet in this.OptionSets)
                {
                    AllOptions.AddRange(OptionSet.Options);
                }
                return new ReadOnlyCollection<OptionMetadata>(AllOptions);
            }
        }

        /// <summary>
        /// Only options with a Label holding at least one localized entry contribute; options
        /// without labels add nothing rather than failing. ProcessModifiedMetadata searches this
        /// list by label MetadataId.
        /// </summary>
        public ReadOnlyCollection<LocalizedLabel> AllOptionLocalizedLabels
        {
            get
            {
                List<LocalizedLabel> AllLabels = new List<LocalizedLabel>();
                foreach (OptionMetadata Option in this.AllOptions)
                {
                    if (Option.Label != null && Option.Label.Labels.Count > 0)
                        AllLabels.AddRange(Option.Label.Labels);
                }
                return new ReadOnlyCollection<LocalizedLabel>(AllLabels);
            }
        }

        /// <summary>
        /// Server version stamp from the last change-tracking download. Null or empty means there
        /// is no stamp, which forces a full download on the next refresh.
        /// </summary>
        public string MetadataVersion
        {
            get => this.GetAttributeValue("MetadataVersion");
            set => this.SetAttributeValue("MetadataVersion", value);
        }

        /// <summary>
        /// Format version of the cached data. It reads as 1.0.0 when the attribute is absent, so an
        /// unstamped cache compares below 3.2.1 and the refresh methods clear it.
        /// </summary>
        public Version FileVersion
        {
            get => this.GetAttributeValue<Version>("FileVersion", new Version(1, 0, 0));
            set => this.SetAttributeValue<Version>("FileVersion", value);
        }

        /// <summary>
        /// The setter passes the value through BaseXMLObject.FormatURL before storing it; the
        /// getter returns null when the attribute is missing.
        /// </summary>
        public string OrganizationURL
        {
            get => this.GetAttributeValue<string>("OrganizationURL", null);
            set => this.SetAttributeValue("OrganizationURL", GaldeRel.Xml.BaseXMLObject.FormatURL(value));
        }

        //Returns all the cached entity metadata. If the cache is empty
        //the metadata is downloaded from CRM first
        public async Task<IList<EntityMetadata>> GetEntityMetadatas(Func<IDiscoveryService> getDiscoveryServiceMethod, Func<IOrganizationService> getOrganizationServiceMethod)
        {
            // Both locks are taken in this order. RefreshFromCRM is then called with
            // IgnoreAsyncLocks true because this method already holds the refresh semaphore, and
            // SemaphoreSlim is not reentrant, so waiting on it again would never complete.
            await mEntityMetadataLock.WaitAsync();
            try
            {
                await mRefreshFromCRMLock.WaitAsync();
                try
                {
                    // Only an empty cache triggers a download, and only then are the two service
                    // factories invoked; a filled cache is returned as is, however old. The
                    // Boolean from RefreshFromCRM is not checked, so after a failed refresh the
                    // caller receives whatever the collection holds, possibly nothing.
                    if (this.Entities == null || this.Entities.Count == 0)
                    {
                        await RefreshFromCRM(getDiscoveryServiceMethod(), getOrganizationServiceMethod(), null, true);
                    }
                }
                finally
                {
                    mRefreshFromCRMLock.Release();
                }
            }
            finally
            {
                mEntityMetadataLock.Release();
            }
            // Returns the cache's own collection object, so later refreshes change what the caller
            // sees.
            return this.mEntities;
        }

        //Returns the entity metadata for the given logical name
        //It will pull the metadata from the cache if the metadata is available. If it is not
        //it will download the metadata of that entity from CRM
        public async Task<EntityMetadata> GetEntityMetadata(Func<IDiscoveryService> getDiscoveryServiceMethod, Func<IOrganizationService> getOrganizationServiceMethod, string EntityLogicalName)
        {
            // The lookup compares logical names with string equality, which is exact and
            // case-sensitive.
            IList<EntityMetadata> Entities = await GetEntityMetadatas(getDiscoveryServiceMethod, getOrganizationServiceMethod).ConfigureAwait(false);

            EntityMetadata Result = Entities.Where(EntityTemp => EntityLogicalName == EntityTemp.LogicalName).FirstOrDefault();
            // On a miss, the single entity is fetched with EntityFilters.All before the refresh
            // lock is taken, so other refreshes are not held up by the network call. Only the
            // insert and the second lookup run under the lock. Fetch errors are logged and
            // rethrown to the caller.
            if (Result == null)
            {
                //Don't have the entity metadata. Need to redownload!
                Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta = await GetEntityMetadataFromCRM(EntityLogicalName, getOrganizationServiceMethod()).ConfigureAwait(false);
                await mRefreshFromCRMLock.WaitAsync().ConfigureAwait(false);
                try
                {
                    // A null result leaves the cache unchanged, and the method then returns null.
                    if (Meta != null)
                        this.Entities.AddOrUpdateEntityMetadata(Meta);

                    // Entities is the same object as this.mEntities, so this second search sees
                    // the entity that was just added.
                    Result = Entities.Where(EntityTemp => EntityLogicalName == EntityTemp.LogicalName).FirstOrDefault();
                }
                finally
                {
                    mRefreshFromCRMLock.Release();
                }
            }
            return Result;
        }

        /// <summary>
        /// Refreshes the whole cache from CRM. Returns true when it completes and false when an
        /// error reaches the outer handler. IgnoreAsyncLocks may be true only when the caller
        /// already holds mRefreshFromCRMLock, as GetEntityMetadatas does. A non-null Progress
        /// switches the full downloads to one request per entity, with progress reports.
        /// </summary>
        public async Task<Boolean> RefreshFromCRM(IDiscoveryService DiscoveryService, IOrganizationService Service, IProgress<DownloadProgress> Progress = null, Boolean IgnoreAsyncLocks = false)
        {
            if (IgnoreAsyncLocks != true)
                await mRefreshFromCRMLock.WaitAsync();

            try
            {
                MetadataCache.LogInfo("RefreshFromCRM called. Retrieving entities from CRM.");
                // The first organization record supplies the id that GetOrganizationVersion needs
                // with the discovery service. That version is mapped to a rollup level, which
                // decides whether change tracking can be used.
                Entity Organization = ObjectHelper.GetAllEntities(Service, "organization", new ColumnSet("organizationid"), false).Entities.FirstOrDefault();
                Guid OrganizationId = Organization.Attribute<Guid>("organizationid");

                Boolean SuccessfulRefresh = false;

                MetadataCache.LogInfo("Retrieving organization version");
                Version OrganizationVersion = ObjectHelper.GetOrganizationVersion(DiscoveryService, OrganizationId);
                eRollupVersion RollupVersion = ObjectHelper.GetOrganizationRollupVersion(OrganizationVersion);

                MetadataCache.LogInfo("Collecting the metadata ids");
                // Ids are captured before any clearing. Any entity held now but missing after the
                // refresh therefore ends up in the event's deleted list, even if only ClearCache
                // or a full reload dropped it.
                List<Guid> OriginalMetadataIds = this.Entities.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();

                //Clear cache if it needs to be refreshed
                Version OldestFileVersion = new Version(3, 2, 1);
                // Example: a cache saved without a FileVersion attribute reads as 1.0.0, which is
                // below 3.2.1. It is cleared, so MetadataEmpty becomes true and the delta request
                // is skipped.
                if (this.FileVersion < OldestFileVersion)
                {
                    this.ClearCache();
                }

                // An empty cache cannot be patched with changes, so it never takes the delta path.
                Boolean MetadataEmpty = this.Entities.Count == 0;
                EntityMetadataChangedEventArgs Result = null;
                //Metadata changes and version stamps are only available from 2013 Update 1 onwards
                if (RollupVersion >= eRollupVersion.Update1_2013 && RollupVersion != eRollupVersion.RTM2013)
                {
                    // The delta path needs both a stored stamp and cached entities. Any exception
                    // here is swallowed and leaves SuccessfulRefresh false, so control falls
                    // through to the stamped full download below.
                    if (string.IsNullOrEmpty(this.MetadataVersion) == false && MetadataEmpty == false)
                    {
                        //Download the changes
                        try
                        {
                            MetadataCache.LogInfo("Retrieving only the metadata changes from CRM.");
                            RetrieveMetadataChangesResponse EntityMetadataChanges = await GetEntityMetadataChangesFromCRM(Service, this.MetadataVersion).ConfigureAwait(false);

                            SuccessfulRefresh = true;                       //Got the entity changes from CRM
                            // ProcessModifiedMetadata applies the deletions and updates in place
                            // and stores the new ServerVersionStamp.
                            Result = this.ProcessModifiedMetadata(EntityMetadataChanges);
                        }
                        catch (Exception)
                        {
                            //Error downloading the metadata changes. Client may be too old.
                        }
                    }

                    // Reached when there is no stamp, the cache is empty, or the delta request
                    // failed.
                    if (SuccessfulRefresh == false)
                    {
                        try
                        {
                            MetadataCache.LogInfo("Retrieving the metadata from CRM with a version stamp.");
                            // The cache is cleared before the download. If the download request
                            // fails before SuccessfulRefresh is set, the plain full download
                            // further down reloads it.
                            this.Entities.Clear();
                            this.Relationships.Clear();
                            this.OptionSets.Clear();

                            List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> OrderedMetadatas;
                            List<Guid> DeletedMetadataIds;
                            List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> EntityMetadatas;
                            // With a Progress sink, entities are fetched one at a time so progress
                            // can be reported, and the version stamp has to be obtained by a
                            // separate request. Without one, a single change request returns both
                            // the data and the stamp.
                            if (Progress != null)
                            {
                                List<Guid> AllEntityMetadataIds;

                                //Query that matches no entity, used only to obtain the version stamp
                                EntityQueryExpression Query = new EntityQueryExpression()
                                {
                                    Criteria = new MetadataFilterExpression()
                                    {
                                        FilterOperator = LogicalOperator.And,
                                        Conditions =
                                        {
                                            new MetadataConditionExpression()
                                            {
                                                ConditionOperator = MetadataConditionOperator.Equals,
                                                PropertyName = "LogicalName",
                                                Value = "Nothing"
                                            }
                                        }
                                    },
                                    Properties = new MetadataPropertiesExpression()
                                    {
                                        AllProperties = false
                                    }
                                };

                                //Get the version stamp
                                var VersionChanges = ObjectHelper.GetMetadataChanges(Service, Query, string.Empty, DeletedMetadataFilters.Entity);
                                // The stamp is recorded before the entities are downloaded, so the
                                // next delta request starts no later than the data fetched here.
                                // Changes made during the download are reported again rather than
                                // missed.
                                this.MetadataVersion = VersionChanges.ServerVersionStamp;

                                MetadataCache.LogInfo("Download the metadata one by one.");
                                EntityMetadatas = await GetEntityMetadatasFromCRM(Service, Progress).ConfigureAwait(false);
                                SuccessfulRefresh = true;

                                // Entities are added in logical-name order. Each cached object is
                                // read back by MetadataId.Value, which needs every downloaded
                                // entity to carry a MetadataId.
                                OrderedMetadatas = EntityMetadatas.OrderBy(EntityTemp => EntityTemp.LogicalName).ToList();
                                List<EntityMetadata> UpdatedMetadata = new List<EntityMetadata>();
                                foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in OrderedMetadatas)
                                {
                                    this.Entities.AddOrUpdateEntityMetadata(Meta);
                                    UpdatedMetadata.Add(this.Entities[Meta.MetadataId.Value]);
                                }

                                AllEntityMetadataIds = UpdatedMetadata.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                                // Example: if the cache held ids A, B and C before and the
                                // download returns A and C, the deleted list is [B].
                                DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();
                                Result = new EntityMetadataChangedEventArgs(this, UpdatedMetadata, DeletedMetadataIds);
                            }
                            else
                            {
                                List<Guid> AllEntityMetadataIds;

                                MetadataCache.LogInfo("Download all the metadata at once.");
                                // A null version requests the metadata without a prior stamp.
                                // ProcessModifiedMetadata then adds every returned entity and
                                // stores the response's stamp.
                                RetrieveMetadataChangesResponse EntityMetadataChanges = await GetEntityMetadataChangesFromCRM(Service, null).ConfigureAwait(false);
                                SuccessfulRefresh = true;
                                Result = this.ProcessModifiedMetadata(EntityMetadataChanges);

                                // ProcessModifiedMetadata reports deletions only from the
                                // response's DeletedMetadata. Deletions relative to the
                                // pre-refresh cache are therefore worked out here from the
                                // captured ids, and the result is rebuilt.
                                AllEntityMetadataIds = Result.ModifiedEntities.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                                DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();
                                Result = new EntityMetadataChangedEventArgs(this, Result.ModifiedEntities.ToList(), DeletedMetadataIds);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged. If it happened before SuccessfulRefresh was
                            // set, the fallback below performs a plain full download.
                            MetadataCache.LogException(ex);
                        }
                    }
                }

                // Reached on servers whose rollup fails the check above, or when both stamped
                // paths failed. This path does not write MetadataVersion.
                if (SuccessfulRefresh == false)
                {
                    MetadataCache.LogInfo("Metadata not retrieved yet. Clear the metadata cache.");
                    this.Entities.Clear();
                    this.Relationships.Clear();
                    this.OptionSets.Clear();

                    //Perform a full download
                    MetadataCache.LogInfo("Get all the metadata from CRM.");
                    // Unlike the failures caught above, an error here reaches the outer catch, so
                    // the method returns false with the cache left empty.
                    List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> AllEntityRetrieved = await GetEntityMetadatasFromCRM(Service, Progress).ConfigureAwait(false);
                    MetadataCache.LogInfo("Sort the metadata by logical name");
                    var OrderedMetadatas = AllEntityRetrieved.OrderBy(EntityTemp => EntityTemp.LogicalName).ToList();

                    List<EntityMetadata> UpdatedMetadata = new List<EntityMetadata>();
                    MetadataCache.LogInfo("Iterate over the metadatas");
                    foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in OrderedMetadatas)
                    {
                        this.Entities.AddOrUpdateEntityMetadata(Meta);
                        UpdatedMetadata.Add(this.Entities[Meta.MetadataId.Value]);
                    }

                    MetadataCache.LogInfo("Collect the metadata ids");
                    // Same id difference as on the stamped paths: any pre-refresh id that is not
                    // returned now is reported as deleted.
                    List<Guid> AllEntityMetadataIds = UpdatedMetadata.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                    MetadataCache.LogInfo("Collect the deleted metadata ids");
                    List<Guid> DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();

                    Result = new EntityMetadataChangedEventArgs(this, UpdatedMetadata, DeletedMetadataIds);
                }

                //Done, save the metadata to the cache
                this.FileVersion = OldestFileVersion;
                // FileVersion has just been set to 3.2.1, so the next refresh keeps this cache
                // instead of clearing it.
                this.Save();
                // The event is raised while the refresh lock is still held, because the finally
                // block releases it only afterwards. A refresh started from a handler without
                // IgnoreAsyncLocks cannot take the lock until this call has finished.
                this.OnMetdataChanged(Result);
            }
            catch (Exception ex)
            {
                // Errors are logged and the method returns false.
                MetadataCache.LogException(ex);
                return false;
            }
            finally
            {
                // The lock is released only when this call took it, matching the conditional wait
                // at the top.
                if (!IgnoreAsyncLocks)
                {
                    mRefreshFromCRMLock.Release();
                }
            }
            // This value is reached only when the refresh completed.
            return true;
        }

        /// <summary>
        /// Follows the same flow as RefreshFromCRM, with two differences. The version comes from
        /// the organization service alone, with no discovery service. The delta and stamped
        /// downloads use the lite helpers; the one shown here requests only EntityFilters.Entity.
        /// It shares mRefreshFromCRMLock with RefreshFromCRM, so the two never overlap unless a
        /// caller passes IgnoreAsyncLocks.
        /// </summary>
        public async Task<Boolean> RefreshLiteFromCRM(IOrganizationService Service, IProgress<DownloadProgress> Progress = null, Boolean IgnoreAsyncLocks = false)
        {
            if (IgnoreAsyncLocks != true)
                await mRefreshFromCRMLock.WaitAsync();

            try
            {
                MetadataCache.LogInfo("RefreshFromCRM called. Retrieving entities from CRM.");
                Entity Organization = ObjectHelper.GetAllEntities(Service, "organization", new ColumnSet("organizationid"), false).Entities.FirstOrDefault();
                Guid OrganizationId = Organization.Attribute<Guid>("organizationid");

                Boolean SuccessfulRefresh = false;

                MetadataCache.LogInfo("Retrieving organization version");
                // Reads the version through the organization service instead of the discovery
                // service that RefreshFromCRM uses.
                Version OrganizationVersion = ObjectHelper.GetOrganizationVersion(Service);
                eRollupVersion RollupVersion = ObjectHelper.GetOrganizationRollupVersion(OrganizationVersion);

                MetadataCache.LogInfo("Collecting the metadata ids");
                List<Guid> OriginalMetadataIds = this.Entities.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();

                //Clear cache if it needs to be refreshed
                Version OldestFileVersion = new Version(3, 2, 1);
                if (this.FileVersion < OldestFileVersion)
                {
                    this.ClearCache();
                }

                Boolean MetadataEmpty = this.Entities.Count == 0;
                EntityMetadataChangedEventArgs Result = null;
                //Metadata changes and version stamps are only available from 2013 Update 1 onwards
                if (RollupVersion >= eRollupVersion.Update1_2013 && RollupVersion != eRollupVersion.RTM2013)
                {
                    if (string.IsNullOrEmpty(this.MetadataVersion) == false && MetadataEmpty == false)
                    {
                        //Download the changes
                        try
                        {
                            MetadataCache.LogInfo("Retrieving only the metadata changes from CRM.");
                            // The delta comes from ObjectHelper.GetAllLiteMetadataChanges rather
                            // than the full change request used by RefreshFromCRM.
                            RetrieveMetadataChangesResponse EntityMetadataChanges = await GetLiteEntityMetadataChangesFromCRM(Service, this.MetadataVersion).ConfigureAwait(false);

                            SuccessfulRefresh = true;                       //Got the entity changes from CRM
                            Result = this.ProcessModifiedMetadata(EntityMetadataChanges);
                        }
                        catch (Exception)
                        {
                            //Error downloading the metadata changes. Client may be too old.
                        }
                    }

                    if (SuccessfulRefresh == false)
                    {
                        try
                        {
                            MetadataCache.LogInfo("Retrieving the metadata from CRM with a version stamp.");
                            this.Entities.Clear();
                            this.Relationships.Clear();
                            this.OptionSets.Clear();

                            List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> OrderedMetadatas;
                            List<Guid> DeletedMetadataIds;
                            List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> EntityMetadatas;
                            if (Progress != null)
                            {
                                List<Guid> AllEntityMetadataIds;

                                //Query that matches no entity, used only to obtain the version stamp
                                EntityQueryExpression Query = new EntityQueryExpression()
                                {
                                    Criteria = new MetadataFilterExpression()
                                    {
                                        FilterOperator = LogicalOperator.And,
                                        Conditions =
                                        {
                                            new MetadataConditionExpression()
                                            {
                                                ConditionOperator = MetadataConditionOperator.Equals,
                                                PropertyName = "LogicalName",
                                                Value = "Nothing"
                                            }
                                        }
                                    },
                                    Properties = new MetadataPropertiesExpression()
                                    {
                                        AllProperties = false
                                    }
                                };

                                //Get the version stamp
                                var VersionChanges = ObjectHelper.GetMetadataChanges(Service, Query, string.Empty, DeletedMetadataFilters.Entity);
                                this.MetadataVersion = VersionChanges.ServerVersionStamp;

                                MetadataCache.LogInfo("Download the metadata one by one.");
                                // Returns the entity-level records from one list request with no
                                // per-entity download. Attributes, relationships and privileges
                                // are therefore not fetched on this path.
                                EntityMetadatas = await GetLiteEntityMetadatasFromCRM(Service, Progress).ConfigureAwait(false);
                                SuccessfulRefresh = true;

                                OrderedMetadatas = EntityMetadatas.OrderBy(EntityTemp => EntityTemp.LogicalName).ToList();
                                List<EntityMetadata> UpdatedMetadata = new List<EntityMetadata>();
                                foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in OrderedMetadatas)
                                {
                                    this.Entities.AddOrUpdateEntityMetadata(Meta);
                                    UpdatedMetadata.Add(this.Entities[Meta.MetadataId.Value]);
                                }

                                AllEntityMetadataIds = UpdatedMetadata.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                                DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();
                                Result = new EntityMetadataChangedEventArgs(this, UpdatedMetadata, DeletedMetadataIds);
                            }
                            else
                            {
                                List<Guid> AllEntityMetadataIds;

                                MetadataCache.LogInfo("Download all the metadata at once.");
                                RetrieveMetadataChangesResponse EntityMetadataChanges = await GetLiteEntityMetadataChangesFromCRM(Service, null).ConfigureAwait(false);
                                SuccessfulRefresh = true;
                                Result = this.ProcessModifiedMetadata(EntityMetadataChanges);

                                AllEntityMetadataIds = Result.ModifiedEntities.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                                DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();
                                Result = new EntityMetadataChangedEventArgs(this, Result.ModifiedEntities.ToList(), DeletedMetadataIds);
                            }
                        }
                        catch (Exception ex)
                        {
                            MetadataCache.LogException(ex);
                        }
                    }
                }

                if (SuccessfulRefresh == false)
                {
                    MetadataCache.LogInfo("Metadata not retrieved yet. Clear the metadata cache.");
                    this.Entities.Clear();
                    this.Relationships.Clear();
                    this.OptionSets.Clear();

                    //Perform a full download
                    MetadataCache.LogInfo("Get all the metadata from CRM.");
                    // This fallback calls GetEntityMetadatasFromCRM, the same full download
                    // RefreshFromCRM uses. On servers without stamps, the lite refresh therefore
                    // also fetches attributes, relationships and privileges.
                    List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> AllEntityRetrieved = await GetEntityMetadatasFromCRM(Service, Progress).ConfigureAwait(false);
                    MetadataCache.LogInfo("Sort the metadata by logical name");
                    var OrderedMetadatas = AllEntityRetrieved.OrderBy(EntityTemp => EntityTemp.LogicalName).ToList();

                    List<EntityMetadata> UpdatedMetadata = new List<EntityMetadata>();
                    MetadataCache.LogInfo("Iterate over the metadatas");
                    foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in OrderedMetadatas)
                    {
                        this.Entities.AddOrUpdateEntityMetadata(Meta);
                        UpdatedMetadata.Add(this.Entities[Meta.MetadataId.Value]);
                    }

                    MetadataCache.LogInfo("Collect the metadata ids");
                    List<Guid> AllEntityMetadataIds = UpdatedMetadata.Select(MetaTemp => MetaTemp.MetadataId.GetValueOrDefault()).ToList();
                    MetadataCache.LogInfo("Collect the deleted metadata ids");
                    List<Guid> DeletedMetadataIds = OriginalMetadataIds.Where(IdTemp => AllEntityMetadataIds.Contains(IdTemp) == false).ToList();

                    Result = new EntityMetadataChangedEventArgs(this, UpdatedMetadata, DeletedMetadataIds);
                }

                //Done, save the metadata to the cache
                this.FileVersion = OldestFileVersion;
                this.Save();
                this.OnMetdataChanged(Result);
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                return false;
            }
            finally
            {
                if (!IgnoreAsyncLocks)
                {
                    mRefreshFromCRMLock.Release();
                }
            }
            return true;
        }

        /// <summary>
        /// Applies a RetrieveMetadataChanges response to the cache and reports which cached
        /// entities it touched. Deletions are handled first, grouped by kind; then new or changed
        /// entities are added. When the response holds neither, nothing changes and MetadataVersion
        /// is kept.
        /// </summary>
        private EntityMetadataChangedEventArgs ProcessModifiedMetadata(RetrieveMetadataChangesResponse EntityMetadataChanges)
        {
            MetadataCache.LogInfo("ProcessModifiedMetadata called");
            List<EntityMetadata> ModifiedEntities = new List<EntityMetadata>();
            List<Guid> DeletedEntities = new List<Guid>();
            // This snapshot is taken before any deletion. The option-set and label branches search
            // it, so attributes removed earlier in this call can still mark their entities as
            // modified.
            List<AttributeMetadata> AllAttributes = this.AllAttributes.ToList();

            if (EntityMetadataChanges.EntityMetadata.Count > 0 || EntityMetadataChanges.DeletedMetadata.Count > 0)
            {
                MetadataCache.LogInfo("There are metadata changes");
                foreach (var Change in EntityMetadataChanges.DeletedMetadata)
                {
                    if (Change.Key == DeletedMetadataFilters.Attribute)
                    {
                        MetadataCache.LogInfo("Attribute metadata changed");
                        //query the matching AttributeMetadatas
                        foreach (Guid AttributeMetadataId in Change.Value)
                        {
                            // A fresh attribute list is built and searched for each deleted id,
                            // and an id not in the cache is skipped. The owning entity is marked
                            // modified, not deleted.
                            AttributeMetadata Attribute = this.AllAttributes.Where(AttributeTemp => AttributeTemp.MetadataId == AttributeMetadataId).FirstOrDefault();
                            if (Attribute != null)
                            {
                                Attribute.Entity.Attributes.Remove(Attribute);
                                ModifiedEntities.Add(Attribute.Entity);
                            }
                        }
                    }
                    else if (Change.Key == DeletedMetadataFilters.Entity)
                    {
                        MetadataCache.LogInfo("Entity metadata changed");
                        foreach (Guid EntityMetadataId in Change.Value)
                        {
                            // Deleted entity ids are reported as deleted even when the entity was
                            // not cached. The final filter keeps them out of the modified list.
                            DeletedEntities.Add(EntityMetadataId);
                            this.Entities.Remove(EntityMetadataId);
                        }
                    }
                    else if (Change.Key == DeletedMetadataFilters.OptionSet)
                    {
                        MetadataCache.LogInfo("Optionset metadata changed");
                        List<AttributeMetadata> AttributeMetadatas = AllAttributes;
                        foreach (Guid AttributeMetadataId in Change.Value)
                        {
                            // Every picklist attribute whose OptionSetId equals the deleted id
                            // marks its entity as modified before the option set is removed from
                            // the cache.
                            foreach (AttributeMetadata Attribute in AttributeMetadatas.Where(AttributeTemp => AttributeTemp is PicklistAttributeMetadata && ((PicklistAttributeMetadata)AttributeTemp).OptionSetId == AttributeMetadataId).ToList())
                            {
                                ModifiedEntities.Add(Attribute.Entity);
                            }

                            this.OptionSets.Remove(AttributeMetadataId);
                        }
                    }
                    else if (Change.Key == DeletedMetadataFilters.Relationship)
                    {
                        MetadataCache.LogInfo("Relationship metadata changed.");
                        foreach (Guid RelationshipMetadataId in Change.Value)
                        {
                            // A one-to-many relationship marks its referenced and referencing
                            // entities; a many-to-many one marks both sides. Both are matched by
                            // logical name. A relationship that is not cached, or is of another
                            // type, marks nothing, and only cached relationships are removed.
                            RelationshipMetadataBase Relationship = this.Relationships.Where(RelationshipTemp => RelationshipTemp.MetadataId == RelationshipMetadataId).FirstOrDefault();
                            if (Relationship != null && Relationship is OneToManyRelationshipMetadata)
                            {
                                OneToManyRelationshipMetadata OneToManyRelationship = Relationship as OneToManyRelationshipMetadata;
                                List<EntityMetadata> AffectedEntitites = this.Entities.Where(EntityMeta => OneToManyRelationship.ReferencedEntity == EntityMeta.LogicalName ||
                                    OneToManyRelationship.ReferencingEntity == EntityMeta.LogicalName).ToList();
                                ModifiedEntities.AddRange(AffectedEntitites);
                            }
                            else if (Relationship != null && Relationship is ManyToManyRelationshipMetadata)
                            {
                                ManyToManyRelationshipMetadata ManyToManyRelationship = Relationship as ManyToManyRelationshipMetadata;
                                List<EntityMetadata> AffectedEntitites = this.Entities.Where(EntityMeta => ManyToManyRelationship.Entity1LogicalName == EntityMeta.LogicalName ||
                                    ManyToManyRelationship.Entity2LogicalName == EntityMeta.LogicalName).ToList();
                                ModifiedEntities.AddRange(AffectedEntitites);
                            }

                            if (Relationship != null)
                            {
                                this.Relationships.Remove(RelationshipMetadataId);
                            }
                        }
                    }
                    else if (Change.Key == DeletedMetadataFilters.Label)
                    {
                        MetadataCache.LogInfo("Label metadata changed.");
                        List<AttributeMetadata> AttributeMetadatas = AllAttributes;
                        foreach (Guid OptionMetaId in Change.Value)
                        {
                            // A deleted label id is looked up among option labels only. The object
                            // three Parent steps above the label must be an OptionMetadata,
                            // otherwise the id is ignored. On a match, the whole option is removed
                            // from its option set, and entities whose picklists use that set are
                            // marked.
                            LocalizedLabel Label = this.AllOptionLocalizedLabels.Where(LabelTemp => LabelTemp.MetadataId == OptionMetaId).FirstOrDefault();
                            if (Label != null && Label.Parent != null && Label.Parent.Parent != null && Label.Parent.Parent.Parent != null && Label.Parent.Parent.Parent is OptionMetadata)
                            {
                                OptionMetadata Option = Label.Parent.Parent.Parent as OptionMetadata;
                                OptionSetMetadata OptionSet = Option.OptionSet;
                                foreach (AttributeMetadata Attribute in AttributeMetadatas.Where(AttributeTemp => AttributeTemp is PicklistAttributeMetadata && ((PicklistAttributeMetadata)AttributeTemp).OptionSetId == OptionSet.MetadataId).ToList())
                                {
                                    ModifiedEntities.Add(Attribute.Entity);
                                }
                                OptionSet.Options.Remove(Option);
                            }
                        }
                    }
                }

                MetadataCache.LogInfo("Metadata changes processed");
                //Deleted metadata has been removed process the entitymetadata
                List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> OrderedMetadatas = EntityMetadataChanges.EntityMetadata.OrderBy(EntityTemp => EntityTemp.LogicalName).ToList();
                // Changed and new entities are applied in logical-name order, and each one's
                // cached object is added to the modified list by its MetadataId.
                foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in OrderedMetadatas)
                {
                    MetadataCache.LogInfo(string.Format("Processing the '{0}' entity metadata", Meta.LogicalName));
                    this.Entities.AddOrUpdateEntityMetadata(Meta);
                    ModifiedEntities.Add(this.Entities[Meta.MetadataId.GetValueOrDefault()]);
                }
                // The new stamp is stored only when the response carried changes, so an empty
                // response keeps the previous stamp.
                this.MetadataVersion = EntityMetadataChanges.ServerVersionStamp;
            }

            MetadataCache.LogInfo("Metadata changes complete.");

            // Example: if entity X lost an attribute and was also deleted, it sits in both lists.
            // This filter drops it from the modified list, so handlers see it only as deleted.
            // Distinct then removes repeated entries, such as an entity marked by two
            // relationships.
            ModifiedEntities = ModifiedEntities.Where(EntityTemp => DeletedEntities.Contains(EntityTemp.MetadataId.GetValueOrDefault()) == false).ToList();

            return new EntityMetadataChangedEventArgs(this, ModifiedEntities.Distinct().ToList(), DeletedEntities);
        }

        /// <summary>
        /// Raises OrganizationMetadataChanged synchronously on the current thread, and only when
        /// there is at least one modified or deleted entity. After the ConfigureAwait(false) awaits
        /// in the refresh methods, that may be a thread-pool thread rather than the caller's.
        /// </summary>
        private void OnMetdataChanged(EntityMetadataChangedEventArgs Result)
        {
            if (OrganizationMetadataChanged != null)
            {
                if (Result.ModifiedEntities.Count > 0 || Result.DeletedEntities.Count > 0)
                {
                    OrganizationMetadataChanged(this, Result);
                }
            }
        }

        /// <summary>
        /// Runs the blocking SDK calls in a thread-pool task. With Progress, one list request gets
        /// the entity-level records, then each entity is fetched on its own with relationships,
        /// attributes and privileges. Without Progress, a single request fetches all four filters
        /// for every entity.
        /// </summary>
        private static async Task<List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata>> GetEntityMetadatasFromCRM(IOrganizationService Service, IProgress<DownloadProgress> Progress)
        {
            try
            {
                List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> Result = await Task.Run(() =>
                {
                    if (Progress != null)
                    {
                        MetadataCache.LogInfo("GetEntityMetadatasFromCRM called.");
                        List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> AllEntityMetadata = ObjectHelper.GetAllEntityMetadata(Service, EntityFilters.Entity);

                        MetadataCache.LogInfo("Order the entity metadata.");
                        // Sorting by display label makes the progress reports follow display-label
                        // order. The callers sort the result again by logical name before adding
                        // it to the cache.
                        AllEntityMetadata = AllEntityMetadata.OrderBy(EntityTemp => EntityTemp.DisplayName.LabelText()).ToList();

                        List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> EntityMetadatas = new List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata>();

                        int Total = AllEntityMetadata.Count;
                        int CurrentEntity = 0;
                        MetadataCache.LogInfo("Process and download each of the entity metadatas.");
                        foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in AllEntityMetadata)
                        {
                            CurrentEntity++;
                            if (Progress != null)
                            {
                                // Example: with 120 entities the reports run from Current 1 to 120
                                // with Total 120, each one sent before that entity is downloaded.
                                Progress.Report(new DownloadProgress
                                {
                                    Total = Total,
                                    Current = CurrentEntity,
                                    Title = "Downloading from CRM:",
                                    Description = Meta.DisplayName.LabelText()
                                });
                            }
                            MetadataCache.LogInfo(string.Format("Downloading the '{0}' entity metdata.", Meta.LogicalName));
                            EntityMetadatas.Add(ObjectHelper.GetEntityMetadata(Service, Meta.LogicalName, true, EntityFilters.Relationships | EntityFilters.Entity | EntityFilters.Attributes | EntityFilters.Privileges));
                        }
                        return EntityMetadatas;
                    }
                    else
                    {
                        return ObjectHelper.GetAllEntityMetadata(Service, EntityFilters.Entity | EntityFilters.Relationships | EntityFilters.Attributes | EntityFilters.Privileges);
                    }
                }).ConfigureAwait(false);

                return Result;
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                // Exceptions are logged and thrown on, so the refresh methods decide whether to
                // fall back or fail.
                throw ex;
            }
        }

        /// <summary>
        /// Has the same shape as GetEntityMetadatasFromCRM, but the loop adds the already-listed
        /// entity-level records instead of downloading each one. Progress still runs from 1 to
        /// Total, without extra requests. Without Progress, it returns that same entity-level list.
        /// </summary>
        private static async Task<List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata>> GetLiteEntityMetadatasFromCRM(IOrganizationService Service, IProgress<DownloadProgress> Progress)
        {
            try
            {
                List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> Result = await Task.Run(() =>
                {
                    if (Progress != null)
                    {
                        MetadataCache.LogInfo("GetEntityMetadatasFromCRM called.");
                        List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> AllEntityMetadata = ObjectHelper.GetAllEntityMetadata(Service, EntityFilters.Entity);

                        MetadataCache.LogInfo("Order the entity metadata.");
                        AllEntityMetadata = AllEntityMetadata.OrderBy(EntityTemp => EntityTemp.DisplayName.LabelText()).ToList();

                        List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> EntityMetadatas = new List<Microsoft.Xrm.Sdk.Metadata.EntityMetadata>();

                        int Total = AllEntityMetadata.Count;
                        int CurrentEntity = 0;
                        MetadataCache.LogInfo("Process and download each of the entity metadatas.");
                        foreach (Microsoft.Xrm.Sdk.Metadata.EntityMetadata Meta in AllEntityMetadata)
                        {
                            CurrentEntity++;
                            if (Progress != null)
                            {
                                Progress.Report(new DownloadProgress
                                {
                                    Total = Total,
                                    Current = CurrentEntity,
                                    Title = "Downloading from CRM:",
                                    Description = Meta.DisplayName.LabelText()
                                });
                            }
                            MetadataCache.LogInfo(string.Format("Downloading the '{0}' entity metdata.", Meta.LogicalName));
                            EntityMetadatas.Add(Meta);
                        }
                        return EntityMetadatas;
                    }
                    else
                    {
                        return ObjectHelper.GetAllEntityMetadata(Service, EntityFilters.Entity);
                    }
                }).ConfigureAwait(false);

                return Result;
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs ObjectHelper.GetAllMetadataChanges in a thread-pool task. RefreshFromCRM passes the
        /// stored stamp for a delta, or null for its one-shot download. Errors are logged and
        /// rethrown.
        /// </summary>
        private static async Task<RetrieveMetadataChangesResponse> GetEntityMetadataChangesFromCRM(IOrganizationService Service, string MetadataVersion)
        {
            try
            {
                return await Task.Run(() =>
                {
                    return ObjectHelper.GetAllMetadataChanges(Service, MetadataVersion);
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Lite counterpart that calls ObjectHelper.GetAllLiteMetadataChanges; only
        /// RefreshLiteFromCRM uses it.
        /// </summary>
        private static async Task<RetrieveMetadataChangesResponse> GetLiteEntityMetadataChangesFromCRM(IOrganizationService Service, string MetadataVersion)
        {
            try
            {
                return await Task.Run(() =>
                {
                    return ObjectHelper.GetAllLiteMetadataChanges(Service, MetadataVersion);
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Fetches one entity with EntityFilters.All in a thread-pool task. GetEntityMetadata uses
        /// it on a cache miss, and its errors are logged and rethrown.
        /// </summary>
        private static async Task<Microsoft.Xrm.Sdk.Metadata.EntityMetadata> GetEntityMetadataFromCRM(string LogicalName, IOrganizationService Service)
        {
            try
            {
                Microsoft.Xrm.Sdk.Metadata.EntityMetadata Result = await Task.Run(() =>
                {
                    return ObjectHelper.GetEntityMetadata(Service, LogicalName, true, EntityFilters.All);
                }).ConfigureAwait(false);

                return Result;
            }
            catch (Exception ex)
            {
                MetadataCache.LogException(ex);
                throw ex;
            }
        }
    }
}
