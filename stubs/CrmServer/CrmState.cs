// Stand-in for the CRM server: the organization's state, held in memory. Records keep a published
// layer and, for customization entities (web resources, site maps, forms, views, charts), the
// pending unpublished layer that Update writes and PublishXml makes published. Every metadata
// change gets the next number of a server-wide counter: RetrieveMetadataChanges answers from it.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;

namespace CrmServer
{
    internal sealed class OrganizationInfo
    {
        public Guid Id;
        public string UniqueName;
        public string FriendlyName;
        public string UrlName;
        public string Version;
    }

    internal sealed class StoredRecord
    {
        public string LogicalName;
        public Guid Id;
        public Dictionary<string, object> Published = new Dictionary<string, object>();
        public Dictionary<string, object> Unpublished;

        public Dictionary<string, object> Layer(bool Unpublished)
        {
            return Unpublished && this.Unpublished != null ? this.Unpublished : this.Published;
        }
    }

    internal sealed class EntityDefinition
    {
        public EntityMetadata Metadata;
        public bool Publishable;
        public readonly Dictionary<Guid, StoredRecord> Records = new Dictionary<Guid, StoredRecord>();

        /// <summary>
        /// Values a new record gets for columns it is created without (two-option defaults and
        /// the seed's Default values).
        /// </summary>
        public readonly Dictionary<string, object> Defaults = new Dictionary<string, object>();

        public string Name
        {
            get { return Metadata.LogicalName; }
        }

        public AttributeMetadata Attribute(string LogicalName)
        {
            return Metadata.Attributes.FirstOrDefault(AttributeTemp => AttributeTemp.LogicalName == LogicalName);
        }

        /// <summary>
        /// The attribute, or CRM's fault for a name the entity does not have.
        /// </summary>
        public AttributeMetadata RequireAttribute(string LogicalName)
        {
            AttributeMetadata Result = Attribute(LogicalName);
            if (Result == null)
            {
                throw Support.Fault(ErrorCodes.QueryBuilderNoAttribute, "'" + Name + "' entity doesn't contain attribute with Name = '" + LogicalName + "'.");
            }

            return Result;
        }
    }

    internal sealed class DeletedMetadataItem
    {
        public DeletedMetadataFilters Kind;
        public Guid MetadataId;
        public long Version;
    }

    internal sealed class CrmState
    {
        private long mVersion = 1;

        public readonly object Lock = new object();
        public readonly Guid InstanceId = Guid.NewGuid();
        public OrganizationInfo Organization = new OrganizationInfo();
        public Guid UserId;
        public Guid BusinessUnitId;
        public readonly Dictionary<string, EntityDefinition> Entities = new Dictionary<string, EntityDefinition>();
        public readonly List<RelationshipMetadataBase> Relationships = new List<RelationshipMetadataBase>();
        public readonly Dictionary<string, OptionSetMetadata> GlobalOptionSets = new Dictionary<string, OptionSetMetadata>();

        /// <summary>
        /// The counter value at which each entity, attribute or relationship last changed.
        /// </summary>
        public readonly Dictionary<Guid, long> Versions = new Dictionary<Guid, long>();
        public readonly List<DeletedMetadataItem> Deleted = new List<DeletedMetadataItem>();

        public long CurrentVersion
        {
            get { return mVersion; }
        }

        /// <summary>
        /// The stamp names this run of the server, so a stamp from an earlier run is refused as
        /// expired and the client downloads everything again.
        /// </summary>
        public string VersionStamp
        {
            get { return mVersion + "!" + InstanceId.ToString("N"); }
        }

        public long? ParseVersionStamp(string Stamp)
        {
            string[] Parts = (Stamp ?? "").Split('!');
            long Value;
            if (Parts.Length == 2 && Parts[1] == InstanceId.ToString("N") && long.TryParse(Parts[0], out Value) && Value <= mVersion)
            {
                return Value;
            }

            return null;
        }

        public void Touch(Guid MetadataId)
        {
            Versions[MetadataId] = ++mVersion;
        }

        public long VersionOf(Guid? MetadataId)
        {
            long Result;
            return MetadataId.HasValue && Versions.TryGetValue(MetadataId.Value, out Result) ? Result : 0;
        }

        public EntityDefinition Entity(string LogicalName)
        {
            EntityDefinition Result;
            if (LogicalName == null || !Entities.TryGetValue(LogicalName, out Result))
            {
                throw Support.Fault(ErrorCodes.QueryBuilderNoEntity, "The entity with a name = '" + LogicalName + "' was not found in the MetadataCache.");
            }

            return Result;
        }

        public StoredRecord Find(string LogicalName, Guid Id)
        {
            EntityDefinition Definition;
            StoredRecord Result;
            if (LogicalName != null && Entities.TryGetValue(LogicalName, out Definition) && Definition.Records.TryGetValue(Id, out Result))
            {
                return Result;
            }

            return null;
        }

        public StoredRecord Require(string LogicalName, Guid Id)
        {
            EntityDefinition Definition = Entity(LogicalName);
            StoredRecord Result;
            if (!Definition.Records.TryGetValue(Id, out Result))
            {
                throw Support.NotFound(LogicalName, Id);
            }

            return Result;
        }

        /// <summary>
        /// The primary name of a record, which CRM puts in the Name of each EntityReference.
        /// </summary>
        public string PrimaryName(string LogicalName, Guid Id)
        {
            StoredRecord Record = Find(LogicalName, Id);
            object Value = null;
            if (Record != null && Entities[LogicalName].Metadata.PrimaryNameAttribute != null)
            {
                Record.Published.TryGetValue(Entities[LogicalName].Metadata.PrimaryNameAttribute, out Value);
            }

            return Value as string;
        }

        public RelationshipMetadataBase Relationship(string SchemaName)
        {
            RelationshipMetadataBase Result = Relationships.FirstOrDefault(RelationshipTemp => string.Equals(RelationshipTemp.SchemaName, SchemaName, StringComparison.OrdinalIgnoreCase));
            if (Result == null)
            {
                throw Support.Fault(ErrorCodes.ObjectDoesNotExist, "Could not find relationship with name = '" + SchemaName + "'.");
            }

            return Result;
        }
    }
}
