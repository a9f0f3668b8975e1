// Stand-in for the CRM server: the metadata messages (RetrieveAllEntities, RetrieveEntity,
// RetrieveAttribute, RetrieveMetadataChanges with version stamps and deleted metadata,
// CreateAttribute, DeleteAttribute), answered from the entity metadata held in the state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;

namespace CrmServer
{
    internal sealed partial class CrmService
    {
        private OrganizationResponse DispatchMetadata(OrganizationRequest Request)
        {
            switch (Request.RequestName)
            {
                case "RetrieveAllEntities":
                    EntityFilters Filters = Parameter<EntityFilters>(Request, "EntityFilters");
                    return Respond(new RetrieveAllEntitiesResponse(), "EntityMetadata", mState.Entities.Values.OrderBy(Definition => Definition.Name).Select(Definition => EntityCopy(Definition, Filters)).ToArray());
                case "RetrieveEntity":
                    return Respond(new RetrieveEntityResponse(), "EntityMetadata", EntityCopy(FindEntity(Parameter<string>(Request, "LogicalName"), Parameter<Guid>(Request, "MetadataId")), Parameter<EntityFilters>(Request, "EntityFilters")));
                case "RetrieveAttribute":
                    return Respond(new RetrieveAttributeResponse(), "AttributeMetadata", FindAttribute(Parameter<string>(Request, "EntityLogicalName"), Parameter<string>(Request, "LogicalName"), Parameter<Guid>(Request, "MetadataId")));
                case "RetrieveMetadataChanges":
                    return RetrieveMetadataChanges(Parameter<EntityQueryExpression>(Request, "Query"), Parameter<string>(Request, "ClientVersionStamp"), Parameter<DeletedMetadataFilters>(Request, "DeletedMetadataFilters"));
                case "CreateAttribute":
                    return Respond(new CreateAttributeResponse(), "AttributeId", CreateAttribute(Parameter<string>(Request, "EntityName"), Parameter<AttributeMetadata>(Request, "Attribute")));
                case "DeleteAttribute":
                    DeleteAttribute(Parameter<string>(Request, "EntityLogicalName"), Parameter<string>(Request, "LogicalName"));
                    return new DeleteAttributeResponse();
                // Messages the CRM server does serve, such as CreateEntity, UpdateAttribute or
                // RetrieveOptionSet, all end here with a fault in this stub.
                default:
                    throw Support.Fault(ErrorCodes.UnexpectedError, "Unrecognized request name: " + Request.RequestName + ". The CRM stand-in does not serve this message.");
            }
        }

        private EntityDefinition FindEntity(string LogicalName, Guid MetadataId)
        {
            EntityDefinition Result = LogicalName != null
                ? (mState.Entities.ContainsKey(LogicalName) ? mState.Entities[LogicalName] : null)
                : mState.Entities.Values.FirstOrDefault(Definition => Definition.Metadata.MetadataId == MetadataId);
            if (Result == null)
            {
                throw Support.Fault(ErrorCodes.ObjectDoesNotExist, "Could not find entity with " + (LogicalName != null ? "name " + LogicalName : "id " + MetadataId) + ".");
            }

            return Result;
        }

        private AttributeMetadata FindAttribute(string EntityName, string LogicalName, Guid MetadataId)
        {
            AttributeMetadata Result = EntityName != null && LogicalName != null
                ? FindEntity(EntityName, Guid.Empty).Attribute(LogicalName)
                : mState.Entities.Values.SelectMany(Definition => Definition.Metadata.Attributes).FirstOrDefault(AttributeTemp => AttributeTemp.MetadataId == MetadataId);
            if (Result == null)
            {
                throw Support.Fault(ErrorCodes.ObjectDoesNotExist, "Could not find attribute with " + (LogicalName != null ? "name " + EntityName + "." + LogicalName : "id " + MetadataId) + ".");
            }

            return Result;
        }

        private IEnumerable<RelationshipMetadataBase> RelationshipsOf(string EntityName)
        {
            return mState.Relationships.Where(Relationship =>
                Relationship is OneToManyRelationshipMetadata
                    ? ((OneToManyRelationshipMetadata)Relationship).ReferencedEntity == EntityName || ((OneToManyRelationshipMetadata)Relationship).ReferencingEntity == EntityName
                    : ((ManyToManyRelationshipMetadata)Relationship).Entity1LogicalName == EntityName || ((ManyToManyRelationshipMetadata)Relationship).Entity2LogicalName == EntityName);
        }

        /// <summary>
        /// A copy of an entity's metadata holding what the filters ask for. Parts not asked for
        /// are empty rather than missing.
        /// </summary>
        private EntityMetadata EntityCopy(EntityDefinition Definition, EntityFilters Filters)
        {
            EntityMetadata Result = Support.CopyProperties(Definition.Metadata, Name => true);
            List<RelationshipMetadataBase> Relationships = (Filters & EntityFilters.Relationships) != 0 ? RelationshipsOf(Definition.Name).ToList() : new List<RelationshipMetadataBase>();
            SetRelationships(Result, Definition.Name, Relationships, Relationship => Relationship);
            Result.Set("Attributes", (Filters & EntityFilters.Attributes) != 0 ? Definition.Metadata.Attributes : new AttributeMetadata[0]);
            Result.Set("Privileges", (Filters & EntityFilters.Privileges) != 0 ? Definition.Metadata.Privileges : new SecurityPrivilegeMetadata[0]);
            return Result;
        }

        private static void SetRelationships(EntityMetadata Target, string EntityName, List<RelationshipMetadataBase> Relationships, Func<RelationshipMetadataBase, RelationshipMetadataBase> Copy)
        {
            Target.Set("OneToManyRelationships", Relationships.OfType<OneToManyRelationshipMetadata>().Where(Relationship => Relationship.ReferencedEntity == EntityName).Select(Copy).Cast<OneToManyRelationshipMetadata>().ToArray());
            Target.Set("ManyToOneRelationships", Relationships.OfType<OneToManyRelationshipMetadata>().Where(Relationship => Relationship.ReferencingEntity == EntityName).Select(Copy).Cast<OneToManyRelationshipMetadata>().ToArray());
            Target.Set("ManyToManyRelationships", Relationships.OfType<ManyToManyRelationshipMetadata>().Select(Copy).Cast<ManyToManyRelationshipMetadata>().ToArray());
        }

        #region RetrieveMetadataChanges

        /// <summary>
        /// The entities the query selects, with the properties it asks for. Given the stamp of an
        /// earlier answer, only entities that changed since come back, each with just its changed
        /// attributes and relationships, and what was deleted since is listed by kind.
        /// </summary>
        private OrganizationResponse RetrieveMetadataChanges(EntityQueryExpression Query, string ClientVersionStamp, DeletedMetadataFilters DeletedFilters)
        {
            Query = Query ?? new EntityQueryExpression();
            long? Since = null;
            if (!string.IsNullOrEmpty(ClientVersionStamp))
            {
                Since = mState.ParseVersionStamp(ClientVersionStamp);
                if (Since == null)
                {
                    throw Support.Fault(ErrorCodes.ExpiredVersionStamp, "Version stamp associated with the client has expired. Please perform a full sync.");
                }
            }

            EntityMetadataCollection Entities = new EntityMetadataCollection();
            foreach (EntityDefinition Definition in mState.Entities.Values.OrderBy(DefinitionTemp => DefinitionTemp.Name))
            {
                if (!MatchesMetadata(Query.Criteria, Definition.Metadata))
                {
                    continue;
                }

                List<AttributeMetadata> Attributes = Definition.Metadata.Attributes.Where(AttributeTemp => Query.AttributeQuery == null || MatchesMetadata(Query.AttributeQuery.Criteria, AttributeTemp)).ToList();
                List<RelationshipMetadataBase> Relationships = RelationshipsOf(Definition.Name).Where(Relationship => Query.RelationshipQuery == null || MatchesMetadata(Query.RelationshipQuery.Criteria, Relationship)).ToList();
                if (Since.HasValue)
                {
                    Attributes = Attributes.Where(AttributeTemp => mState.VersionOf(AttributeTemp.MetadataId) > Since.Value).ToList();
                    Relationships = Relationships.Where(Relationship => mState.VersionOf(Relationship.MetadataId) > Since.Value).ToList();
                    if (mState.VersionOf(Definition.Metadata.MetadataId) <= Since.Value && Attributes.Count == 0 && Relationships.Count == 0)
                    {
                        continue;
                    }
                }

                EntityMetadata Copy = Restrict(Definition.Metadata, Query.Properties, Since.HasValue);
                if (Includes(Query.Properties, "Attributes"))
                {
                    Copy.Set("Attributes", Attributes.Select(AttributeTemp => Restrict(AttributeTemp, Query.AttributeQuery == null ? null : Query.AttributeQuery.Properties, Since.HasValue)).ToArray());
                }

                if (Includes(Query.Properties, "OneToManyRelationships") || Includes(Query.Properties, "ManyToOneRelationships") || Includes(Query.Properties, "ManyToManyRelationships"))
                {
                    SetRelationships(Copy, Definition.Name, Relationships, Relationship => Restrict(Relationship, Query.RelationshipQuery == null ? null : Query.RelationshipQuery.Properties, Since.HasValue));
                }

                Entities.Add(Copy);
            }

            DeletedMetadataCollection Deleted = new DeletedMetadataCollection();
            if (Since.HasValue)
            {
                foreach (var Group in mState.Deleted.Where(Item => Item.Version > Since.Value && (DeletedFilters & Item.Kind) != 0).GroupBy(Item => Item.Kind))
                {
                    DataCollection<Guid> Ids = new DataCollection<Guid>(Group.Count());
                    Ids.AddRange(Group.Select(Item => Item.MetadataId));
                    Deleted.Add(Group.Key, Ids);
                }
            }

            return Respond(new RetrieveMetadataChangesResponse(), "EntityMetadata", Entities, "ServerVersionStamp", mState.VersionStamp, "DeletedMetadata", Deleted);
        }

        private static bool Includes(MetadataPropertiesExpression Properties, string Name)
        {
            return Properties == null || Properties.AllProperties || Properties.PropertyNames.Any(NameTemp => string.Equals(NameTemp, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A copy with only the asked properties; the ids and names always come along.
        /// </summary>
        private static T Restrict<T>(T Source, MetadataPropertiesExpression Properties, bool MarkChanged) where T : MetadataBase
        {
            T Result = Support.CopyProperties(Source, Name => Name == "MetadataId" || Name == "LogicalName" || Name == "SchemaName" || Name == "AttributeType" || Includes(Properties, Name));
            Result.HasChanged = MarkChanged ? true : (bool?)null;
            return Result;
        }

        private static bool MatchesMetadata(MetadataFilterExpression Filter, object Metadata)
        {
            if (Filter == null || (Filter.Conditions.Count == 0 && Filter.Filters.Count == 0))
            {
                return true;
            }

            List<bool> Results = Filter.Conditions.Select(Condition => MatchesMetadata(Condition, Metadata)).Concat(Filter.Filters.Select(Child => MatchesMetadata(Child, Metadata))).ToList();
            return Filter.FilterOperator == Microsoft.Xrm.Sdk.Query.LogicalOperator.Or ? Results.Any(ResultTemp => ResultTemp) : Results.All(ResultTemp => ResultTemp);
        }

        private static bool MatchesMetadata(MetadataConditionExpression Condition, object Metadata)
        {
            PropertyInfo Property = Metadata.GetType().GetProperty(Condition.PropertyName);
            if (Property == null)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "The metadata property " + Condition.PropertyName + " does not exist on " + Metadata.GetType().Name + ".");
            }

            object Actual = Property.GetValue(Metadata, null);
            Func<object, bool> Same = Expected => Actual == null ? Expected == null : Expected != null && string.Equals(Convert.ToString(Actual is Enum ? (object)Convert.ToInt32(Actual) : Actual), Convert.ToString(Expected is Enum ? (object)Convert.ToInt32(Expected) : Expected), StringComparison.OrdinalIgnoreCase);
            IEnumerable<object> Many = Condition.Value is IEnumerable && !(Condition.Value is string) ? ((IEnumerable)Condition.Value).Cast<object>() : new[] { Condition.Value };
            switch (Condition.ConditionOperator)
            {
                case MetadataConditionOperator.Equals:
                    return Same(Condition.Value);
                case MetadataConditionOperator.NotEquals:
                    return !Same(Condition.Value);
                case MetadataConditionOperator.In:
                    return Many.Any(Same);
                case MetadataConditionOperator.NotIn:
                    return !Many.Any(Same);
                case MetadataConditionOperator.GreaterThan:
                    return Actual != null && Convert.ToDecimal(Actual) > Convert.ToDecimal(Condition.Value);
                case MetadataConditionOperator.LessThan:
                    return Actual != null && Convert.ToDecimal(Actual) < Convert.ToDecimal(Condition.Value);
                default:
                    throw Support.Fault(ErrorCodes.InvalidArgument, "The metadata condition operator " + Condition.ConditionOperator + " is not supported by the CRM stand-in.");
            }
        }

        #endregion

        #region Attribute changes

        private Guid CreateAttribute(string EntityName, AttributeMetadata Attribute)
        {
            EntityDefinition Definition = FindEntity(EntityName, Guid.Empty);
            if (Attribute == null || (Attribute.LogicalName == null && Attribute.SchemaName == null))
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "The attribute to create has no name.");
            }

            if (Attribute is LookupAttributeMetadata)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "A lookup attribute is created with its relationship (CreateOneToManyRequest), not with CreateAttributeRequest.");
            }

            Attribute.LogicalName = Attribute.LogicalName ?? Attribute.SchemaName.ToLowerInvariant();
            if (Definition.Attribute(Attribute.LogicalName) != null)
            {
                throw Support.Fault(ErrorCodes.DuplicateRecord, "An attribute with the name " + Attribute.LogicalName + " already exists on " + EntityName + ".");
            }

            Attribute.MetadataId = Attribute.MetadataId ?? Guid.NewGuid();
            SeedLoader.FinishAttribute(Attribute, EntityName, true);
            Definition.Metadata.Set("Attributes", Definition.Metadata.Attributes.Concat(new[] { Attribute }).ToArray());
            mState.Touch(Attribute.MetadataId.Value);
            return Attribute.MetadataId.Value;
        }

        private void DeleteAttribute(string EntityName, string LogicalName)
        {
            EntityDefinition Definition = FindEntity(EntityName, Guid.Empty);
            AttributeMetadata Attribute = FindAttribute(EntityName, LogicalName, Guid.Empty);
            // This stub checks only that the attribute is custom before dropping it and its values
            // from every record, whereas CRM also refuses to delete an attribute that forms, views
            // or other components still depend on.
            if (Attribute.IsCustomAttribute != true)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "Only custom attributes can be deleted; " + LogicalName + " is a system attribute.");
            }

            Definition.Metadata.Set("Attributes", Definition.Metadata.Attributes.Where(AttributeTemp => AttributeTemp != Attribute).ToArray());
            mState.Touch(Attribute.MetadataId.Value);
            mState.Deleted.Add(new DeletedMetadataItem { Kind = DeletedMetadataFilters.Attribute, MetadataId = Attribute.MetadataId.Value, Version = mState.CurrentVersion });
            mState.Versions.Remove(Attribute.MetadataId.Value);
            foreach (StoredRecord Record in Definition.Records.Values)
            {
                Record.Published.Remove(LogicalName);
                if (Record.Unpublished != null)
                {
                    Record.Unpublished.Remove(LogicalName);
                }
            }
        }

        #endregion
    }
}
