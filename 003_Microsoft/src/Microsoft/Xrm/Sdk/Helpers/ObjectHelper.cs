using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace Microsoft.Xrm.Sdk.Helpers
{
    #region Internal Class Definition
    /// <summary>
    /// Helper class that has generic methods to assist in using CRM objects.
    /// </summary>
    public partial class ObjectHelper
    {
        #region Variable and Property Definitions
        /// <summary>
        /// A dictionary that contains the entity metadata.
        /// </summary>
        private static Dictionary<string, EntityMetadata> mEntityMetadata;

        /// <summary>
        /// A logger object that will be used for debugging purposes.
        /// </summary>
        public static BitFactory.Logging.Logger Logger { get; set; }

        /// <summary>
        /// An object used by the lock method when removing entity metadata.
        /// This makes the lock thread safe.
        /// </summary>
        private static object mEntityMetadataLockObject = new object();

        /// <summary>
        /// The date/time the entity metadata colleciton was retrieved.
        /// </summary>
        private static DateTime mDateLastRetrieved = DateTime.MinValue;

        /// <summary>
        /// The total number of times a SQL transaction should be attempted if it is failing due
        /// to locked tables.
        /// </summary>
        private static int mAllowedSQLAttempts = 5;

        /// <summary>
        /// The time in milliseconds to wait until retrying a failed transaction.
        /// </summary>
        private static int mSQLRetryWaitTime = 500;

        /// <summary>
        /// Determines how the date time will be formatted when converting datetime to strings.
        /// </summary>
        private static string mDateTimeFormatString = "MM/dd/yyyy";

        /// <summary>
        /// Determines the number of digits that will be used by the currency format method.
        /// </summary>
        private static int mCurrencyDigitsOfPrecision = 2;

        /// <summary>
        /// Contains the special character handling that will be used when converting to strings.
        /// </summary>
        private static Dictionary<string, string> mSpecialCharacterHandling = new Dictionary<string, string>();
        #endregion

        #region Internal Helper Methods
        /// <summary>
        /// Used to write trace info.
        /// </summary>
        /// <param name="Info"></param>
        private static void WriteTrace(string Info)
        {
            if (Logger != null)
            {
                Logger.LogDebug(Info);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Gets the currently logged in user.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <returns>The response that contains the current user.</returns>
        public static WhoAmIResponse GetCurrentUser(IOrganizationService Service)
        {
            WhoAmIRequest Request = new WhoAmIRequest();

            // Return the result
            return (WhoAmIResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Finds an entity based on the provided filter.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The entity type to return</param>
        /// <param name="Filter">The filter to use to find records.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// The first entity that matches the filter.
        /// </returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, FilterExpression Filter, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntity called");

            EntityCollection Entities = FindEntities(Service, EntityTypeName, Filter, ActiveOnly);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The entity type to return</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Conditions">The conditions to use to find records.</param>
        /// <returns>
        /// The first entity that matches the conditions.
        /// </returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection Entities = FindEntities(Service, EntityTypeName, ActiveOnly, Conditions);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The entity type to return</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="Conditions">The conditions to use to find records.</param>
        /// <returns>
        /// The first entity that matches the conditions.
        /// </returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection Entities = FindEntities(Service, EntityTypeName, Columns, ActiveOnly, Conditions);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The entity type to return</param>
        /// <param name="Filter">The filter to use to find records.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// The first entity that matches provided filter criteria.
        /// </returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, FilterExpression Filter, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection Entities = FindEntities(Service, EntityTypeName, Columns, Filter, null, ActiveOnly);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided query expression.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Query">The query to use when finding entities.</param>
        /// <returns>
        /// The first entity that matches provided query.
        /// </returns>
        public static Entity FindEntity(IOrganizationService Service, QueryExpression Query)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection Entities = FindEntities(Service, Query, true);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// The first entity that matches provided filter criteria.
        /// </returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return FindEntityByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);
        }

        /// <summary>
        /// Finds an entity based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// The first entity that matches provided filter criteria.
        /// </returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly, params string[] Columns)
        {
            WriteTrace("ObjectHelper.FindEntityByAttributeValue called");

            ColumnSet Columns2 = new ColumnSet();
            Columns2.AddColumns(Columns);

            EntityCollection Entities = FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns2, ActiveOnly);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an entity based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// The first entity that matches provided filter criteria.
        /// </returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, ColumnSet Columns, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntityByAttributeValue called");
            EntityCollection Entities = FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);

            if (Entities != null && Entities.Entities.Count > 0)
            {
                return Entities.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly, params string[] Columns)
        {
            ColumnSet Columns2 = new ColumnSet();
            Columns2.AddColumns(Columns);

            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns2, ActiveOnly);
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="Value">The value used to search on the attribute.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, ColumnSet Columns, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntitiesByAttributeValue called");
            ConditionExpression Condition = new ConditionExpression();
            Condition.AttributeName = AttributeName;
            Condition.Operator = ConditionOperator.Equal;
            Condition.Values.Add(Value);

            return FindEntities(Service, EntityType, Columns, ActiveOnly, Condition);
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="RelatedEntity">The entity to search for.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, Entity RelatedEntity, bool ActiveOnly)
        {
            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, RelatedEntity.Id, ActiveOnly);
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="RelatedEntity">The entity to search for.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity, bool ActiveOnly)
        {
            return FindRelatedEntities(Service, EntityType, AttributeName, RelatedEntity, ActiveOnly, new ColumnSet(true));
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="RelatedEntity">The entity to search for.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        /// <example>
        /// var RelatedEntities = ObjectHelper.FindRelatedEntities(
        ///     CRMService, "email", "regardingobjectid", Operation.Regarding, false, "activityid", "subject");
        /// </example>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity,
            bool ActiveOnly, params string[] Columns)
        {
            return FindRelatedEntities(Service, EntityType, AttributeName, RelatedEntity, ActiveOnly, new ColumnSet(Columns));
        }

        /// <summary>
        /// Finds entities based on the provided filter conditions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityType">The entity type to return</param>
        /// <param name="AttributeName">The attribute name to search on</param>
        /// <param name="RelatedEntity">The entity to search for.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity,
            bool ActiveOnly, ColumnSet Columns)
        {
            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, RelatedEntity.Id, Columns, ActiveOnly);
        }

        /// <summary>
        /// Finds entities that are associated to another entity via a many to many relationship.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Parent">The parent entity that will be used to find the other records.</param>
        /// <param name="ChildEntityTypeName">The type of related entity to return.</param>
        /// <param name="IntermediateTableName">The intermediate table that contains the relationship.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, Entity Parent, string ChildEntityTypeName,
            string IntermediateTableName, bool ActiveOnly)
        {
            return FindRelatedEntities(Service, Parent.LogicalName, Parent.Id, ChildEntityTypeName, IntermediateTableName, ActiveOnly);
        }

        /// <summary>
        /// Finds entities that are associated to another entity via a many to many relationship.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ParentEntityTypeName">The parent entity type.</param>
        /// <param name="ParentID">The parent entity ID.</param>
        /// <param name="ChildEntityTypeName">The type of related entity to return.</param>
        /// <param name="IntermediateTableName">The intermediate table that contains the relationship.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string ParentEntityTypeName, Guid ParentID, string ChildEntityTypeName,
            string IntermediateTableName, bool ActiveOnly)
        {
            // Brute force the query so it finds all of the items in the join table.

            // Define the conditions for each
            ConditionExpression Condition1 = new ConditionExpression();
            // Relies on the convention that the key of an entity, and its column in the join
            // table, is the entity name plus "id". For example, "systemuser" gives "systemuserid".
            Condition1.AttributeName = ParentEntityTypeName + "id";
            Condition1.Operator = ConditionOperator.Equal;
            Condition1.Values.Add(ParentID);

            // Define -LinkEntity A-
            LinkEntity LinkEntityA = new LinkEntity();
            LinkEntityA.LinkFromEntityName = ChildEntityTypeName;
            LinkEntityA.LinkFromAttributeName = ChildEntityTypeName + "id";
            LinkEntityA.LinkToEntityName = IntermediateTableName;
            LinkEntityA.LinkToAttributeName = ChildEntityTypeName + "id";
            LinkEntityA.LinkCriteria = new FilterExpression();
            LinkEntityA.LinkCriteria.Conditions.Add(Condition1);

            // Define -LinkEntity C-
            LinkEntity LinkEntityC = new LinkEntity();
            LinkEntityC.LinkFromEntityName = IntermediateTableName;
            LinkEntityC.LinkFromAttributeName = ParentEntityTypeName + "id";
            LinkEntityC.LinkToEntityName = ParentEntityTypeName;
            LinkEntityC.LinkToAttributeName = ParentEntityTypeName + "id";
            LinkEntityC.LinkCriteria = new FilterExpression();
            LinkEntityC.LinkCriteria.Conditions.Add(Condition1);
            // The chain runs child -> intermediate table -> parent. The same parent-id condition
            // is applied on both links, so only rows joined to this one parent remain.
            LinkEntityA.LinkEntities.Add(LinkEntityC);

            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return FindEntities(Service, ChildEntityTypeName, Columns, null, new List<LinkEntity>() { LinkEntityA }, ActiveOnly);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The type of entity to search on</param>
        /// <param name="Filter">The filter expression to use to locate records.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, FilterExpression Filter,
            bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return FindEntities(Service, EntityTypeName, Columns, Filter, ActiveOnly, null);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityTypeName">The type of entity to search on</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Conditions">The list of conditions to use to locate records.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return FindEntities(Service, EntityTypeName, Columns, ActiveOnly, Conditions);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityTypeName">The type of entity to search on.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Conditions">The list of conditions to use to locate records.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns,
            bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            FilterExpression Filter = new FilterExpression();
            Filter.FilterOperator = LogicalOperator.And;

            if (Conditions != null)
            {
                foreach (var Condition in Conditions)
                {
                    Filter.Conditions.Add(Condition);
                }
            }

            return FindEntities(Service, EntityTypeName, Columns, Filter, ActiveOnly, null);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityTypeName">The type of entity to search on.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="Filter">The filter to use when finding entities.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Sorting">The sort order to use.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns,
            FilterExpression Filter, bool ActiveOnly, List<OrderExpression> Sorting = null)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            return FindEntities(Service, EntityTypeName, Columns, Filter, null, ActiveOnly, Sorting);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityTypeName">The type of entity to search on.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <param name="Filter">The filter to use when finding entities.</param>
        /// <param name="LinkEntities">The link entities to use.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Sorting">The sort order to use.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns,
            FilterExpression Filter, List<LinkEntity> LinkEntities, bool ActiveOnly, List<OrderExpression> Sorting = null)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            if (ActiveOnly)
            {
                // Create the new filter expression that will ensure the search returns only active records.
                FilterExpression ActiveFilter = new FilterExpression();

                // Determine the entity type.  These entity types do not have a state/status field.
                List<string> ExcludedEntities = new List<string> { "annotation", "publisher", "usersettings", "plugintype", "role", "savedqueryvisualization", "userqueryvisualization", "report" };

                // Check to see if the entity type is systemuser.  It has a state attribute but it works
                // different than the other entities.
                if (EntityTypeName == "systemuser")
                {
                    // Exclude the users that are disabled.
                    ActiveFilter.AddCondition("isdisabled", ConditionOperator.Equal, false);
                }
                else if (!ExcludedEntities.Contains(EntityTypeName))
                {
                    // Only return records in the active state.
                    ActiveFilter.AddCondition("statecode", ConditionOperator.Equal, 0);
                }

                // Make sure the original and new filter operators dont conflict.
                ActiveFilter.FilterOperator = LogicalOperator.And;

                // If there were originally criteria, make sure it respects the additional
                // active only condition, we need to do use an And relationship.
                if (ActiveFilter.Conditions.Count > 0)
                {
                    // The caller's filter is nested under a new AND filter rather than merged into
                    // it. That way an OR filter from the caller is still ANDed with the active
                    // condition as a whole.
                    if (Filter != null) ActiveFilter.Filters.Add(Filter);
                    // When no active condition applies (the excluded types), the caller's filter
                    // is used unchanged. When the caller gave no filter, the active condition is
                    // the whole filter.
                    Filter = ActiveFilter;
                }
            }

            // Define and configure the query
            QueryExpression Query = new QueryExpression();
            Query.EntityName = EntityTypeName;
            Query.ColumnSet = Columns;
            Query.Criteria = Filter;

            // Add any sorting that needs to be done.
            Query.Orders.AddRange(Sorting);

            // Make sure to retrieve the first page of records.
            Query.PageInfo.PageNumber = 1;

            // Add any link entities to the query.
            if (LinkEntities != null && LinkEntities.Count > 0)
            {
                foreach (var LinkEntity in LinkEntities)
                {
                    Query.LinkEntities.Add(LinkEntity);
                }
            }

            return FindEntities(Service, Query, true);
        }

        /// <summary>
        /// Finds entities based on the provided criteria.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Query">The query expression that is to be executed.</param>
        /// <param name="RetrieveAllRecords">Determines whether all of the records should be returned.  When dealing with data in the CRM, by default
        /// CRM returns only 250 records in a payload, this method can be used to retreive all of the records.  If this is false, it will only return
        /// the first page of records.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        public static EntityCollection FindEntities(IOrganizationService Service, QueryExpression Query, bool RetrieveAllRecords = true)
        {
            // Retrieve the results with the given criteria.
            var Items = Service.RetrieveMultiple(Query);

            // Determine whether all of the records should be retreived.
            while (Items.MoreRecords && RetrieveAllRecords != false)
            {
                // Add the entities to a temporary collection.
                var Temp = Items.Entities;

                // Update the query to request the next set of records
                Query.PageInfo.PagingCookie = Items.PagingCookie;
                // Each pass sends back the paging cookie from the previous page and advances the
                // page number. The server needs both to return the next block instead of repeating
                // the first one.
                Query.PageInfo.PageNumber += 1;
                Items = Service.RetrieveMultiple(Query);

                // Add the newly retrieved records to the temporary collection.
                Items.Entities.AddRange(Temp);
            }

            // Each loop pass appends the rows gathered so far after the newly fetched page, so the
            // last page comes first in the returned collection. When RetrieveAllRecords is false,
            // only the first page is returned and MoreRecords stays as the server reported it.
            return Items;
        }

        /// <summary>
        /// Gets the roles associated to the provided system user.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="UserID">The ID of the user.</param>
        /// <returns>
        /// The response from the CRM.
        /// </returns>
        public static EntityCollection GetUserRoles(IOrganizationService Service, Guid UserID)
        {
            return FindRelatedEntities(Service, "systemuser", UserID, "role", "systemuserroles", true);
        }

        /// <summary>
        /// Gets records from CRM.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        /// <remarks>A list of records that the entity name indicates that are active and 
        /// returns a count of all records by supplying a collection with the total count set.</remarks>
        public static EntityCollection GetAllEntities(IOrganizationService Service, string EntityName, bool ActiveOnly)
        {
            return FindEntities(Service, EntityName, (FilterExpression)null, ActiveOnly);
        }

        /// <summary>
        /// Gets records from CRM.
        /// </summary>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// A collection of entities that match the provided criteria.
        /// </returns>
        /// <param name="ActiveOnly">Determines whether only active records should be returned.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <remarks>A list of records that the entity name indicates that are active and 
        /// returns a count of all records by supplying a collection with the total count set.</remarks>
        public static EntityCollection GetAllEntities(IOrganizationService Service, string EntityName, ColumnSet Columns, bool ActiveOnly)
        {
            return FindEntities(Service, EntityName, Columns, null, ActiveOnly, null);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="EntityId">The unique identifier of the entity to reterieve</param>
        /// <returns>The entity that represents the entity definition in CRM.</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;

            return GetEntityById(Service, EntityName, EntityId, Columns);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="EntityId">The unique identifier of the entity to reterieve</param>
        /// <param name="Columns">The columns to retrieve</param>
        /// <returns>The entity that represents the entity definition in CRM.</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId, params string[] Columns)
        {
            ColumnSet Columns2 = new ColumnSet();
            Columns2.AddColumns(Columns);

            return GetEntityById(Service, EntityName, EntityId, Columns2);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="EntityId">The unique identifier of the entity to reterieve</param>
        /// <param name="Columns">The columns to retrieve</param>
        /// <returns>The entity that represents the entity definition in CRM.</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            WriteTrace("GetEntityById called");
            WriteTrace("Entity ID: " + EntityId.ToString());
            WriteTrace("Entity Name: " + EntityName);

            return Service.Retrieve(EntityName, EntityId, Columns);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The type of entity to retrieve.</param>
        /// <param name="EntityId">The unique identifier of the entity to reterieve</param>
        /// <param name="Columns">The columns to retrieve</param>
        /// <returns>The entity that represents the entity definition in CRM.</returns>
        /// <remarks>This generally retreives the entity that is used by the framework and not
        /// a customized version.</remarks>
        public static Entity GetUnPublishedEntityById(IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            return GetUnPublishedEntityById(Service, new EntityReference(EntityName, EntityId), Columns);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityToRetrieve">The entity to retrieve.</param>
        /// <param name="Columns">The columns to return.</param>
        /// <returns>An entity representing the unpublished version.</returns>
        /// <remarks>This generally retreives the entity that is used by the framework and not
        /// a customized version.</remarks>
        public static Entity GetUnPublishedEntityById(IOrganizationService Service, EntityReference EntityToRetrieve, ColumnSet Columns)
        {
            RetrieveUnpublishedRequest Request = new RetrieveUnpublishedRequest();
            Request.ColumnSet = Columns;
            Request.Target = EntityToRetrieve;

            RetrieveUnpublishedResponse Response = Service.Execute(Request) as RetrieveUnpublishedResponse;

            return Response.Entity;
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Entity">The entity reference to use to retrieve.</param>
        /// <returns>
        /// The entity represented by the entity reference provided.
        /// </returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity)
        {
            WriteTrace("GetEntityFromEntityReference called");

            return GetEntityById(Service, Entity.LogicalName, Entity.Id);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Entity">The entity reference to use to retrieve.</param>
        /// <param name="Columns">The columns to retrieve</param>
        /// <returns>
        /// The entity represented by the entity reference provided.
        /// </returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity, ColumnSet Columns)
        {
            return GetEntityById(Service, Entity.LogicalName, Entity.Id, Columns);
        }

        /// <summary>
        /// Gets an entity from CRM based on the provided parameters.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Entity">The entity reference to use to retrieve.</param>
        /// <param name="Columns">The columns to retrieve.</param>
        /// <returns>
        /// The entity represented by the entity reference provided.
        /// </returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity, params string[] Columns)
        {
            return GetEntityById(Service, Entity.LogicalName, Entity.Id, Columns);
        }

        /// <summary>
        /// Gets an entity reference that can be used to relate records by from the provided
        /// entity.
        /// </summary>
        /// <param name="Entity">The entity to get the reference for.</param>
        /// <returns></returns>
        public static EntityReference GetEntityReference(Entity Entity)
        {
            return new EntityReference(Entity.LogicalName, Entity.Id);
        }

        /// <summary>
        /// Executes a FetchXml query and returns an Entity Collection of the results.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="FetchXML">The fetch XML.</param>
        /// <returns>An Entity Collection of the results.</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string FetchXML)
        {
            ExecuteFetchRequest Request = new ExecuteFetchRequest();
            Request.FetchXml = FetchXML;
            return Service.RetrieveMultiple(new FetchExpression(FetchXML));
        }

        /// <summary>
        /// Gets an attribute value as a string.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Entity">The entity to retrieve the attribute from.</param>
        /// <param name="AttributePath">The attribute or property to retrieve and format.  The format
        /// should be 'path.path:format'.  For example 'ownerid.Name' will retrieve the owner's name.
        /// INCLUDING A PROPERY CAN BE INCLUDED.  FOR EXAMPLE, THE ADDRESS TYPE PROPERTY 'PickListName'
        /// CAN BE SPECIFIED IN THIS PATH.</param>
        /// <returns>A string representation of the value.</returns>
        public static string GetValueAsString(IOrganizationService Service, Entity Entity, string AttributePath)
        {
            if (Service == null || Entity == null || string.IsNullOrEmpty(AttributePath))
            {
                return null;
            }

            Entity RelatedEntity = null;

            WriteTrace("GetAttributeValueAsString: AttributePath: " + AttributePath);

            // Braces are stripped so that placeholder text such as "{ownerid.Name}" can be passed
            // straight in.
            AttributePath = AttributePath.Replace("{", "").Replace("}", "");

            if (AttributePath.Contains("."))
            {
                // For "ownerid.Name:C2", AttributeName1 is "ownerid" and the remaining path is
                // "Name:C2".
                string AttributeName1 = GetNextAttributeNameInPath(AttributePath);
                string AttributeNameRemaining = GetRemainingPath(AttributePath);
                if (Entity.Attributes.Contains(AttributeName1))
                {
                    if (Entity.Attributes[AttributeName1] is EntityReference)
                    {
                        // Only the first attribute of the remaining path is retrieved from the
                        // related record, which keeps the lookup to one column.
                        string AttributeForLookup = GetNextAttributeNameInPath(AttributeNameRemaining);
                        RelatedEntity = GetEntityFromEntityReference(Service, Entity.Attributes[AttributeName1] as EntityReference, AttributeForLookup);
                        return GetValueAsString(Service, RelatedEntity, AttributeNameRemaining);
                    }
                    else
                    {
                        // A value that is not a reference is walked through its .NET properties
                        // instead of through CRM.
                        return GetValueAsString(Entity.Attributes[AttributeName1], AttributeNameRemaining, null);
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                string AttributeName = GetNextAttributeNameInPath(AttributePath);
                string Format = GetFormatStringFromPath(AttributePath);
                WriteTrace("GetAttributeValueAsString: Contains Attribute: " + Entity.Attributes.ContainsKey(AttributeName).ToString());

                if (Entity == null || string.IsNullOrEmpty(AttributeName))
                {
                    WriteTrace("Please make sure the Entity is not null and the attribute name is specified.");
                    throw new Exception("Please make sure the Entity is not null and the attribute name is specified.");
                }

                if (Entity.Attributes.ContainsKey(AttributeName))
                {
                    string OutputValue = string.Empty;

                    // Get Value of attribute in entity
                    object Value = Entity.Attributes[AttributeName];

                    // Get Metadata of attribute
                    AttributeMetadata Attribute = GetAttributeMetadata(Service, Entity.LogicalName, AttributeName);

                    // Start Processing it based on type and format
                    if (string.IsNullOrEmpty(Format))
                    {
                        // If no format string then Export as is as would appear on view or form
                        OutputValue = GetValueAsString(Service, Attribute, Value);
                    }
                    else
                    {
                        // Format string trumps business rules, return format string based value
                        OutputValue = FormatValue(Value, Format);
                    }

                    return OutputValue;
                }
                else
                {
                    // An attribute that is absent gives an empty string, whereas an empty path or
                    // a null entity gives null.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the first name of the attribute in the path provided.
        /// </summary>
        /// <param name="Path">The path to retrieve the next attibute from.</param>
        /// <returns>The next attribute name.</returns>
        private static string GetNextAttributeNameInPath(string Path)
        {
            string Name = Path;
            if (Path.Contains("."))
            {
                // Example: "ownerid.Name:C2" gives "ownerid". A path with no dot, such as
                // "createdon:d", gives "createdon".
                Name = Path.Substring(0, Path.IndexOf("."));
            }

            if (Name.Contains(":"))
            {
                Name = Name.Substring(0, Name.IndexOf(":"));
            }

            return Name;
        }

        /// <summary>
        /// Gets the remaining path after the first attribute that appears in the path.
        /// </summary>
        /// <param name="Path">The path to evaluate.</param>
        /// <returns>The remaining path.</returns>
        private static string GetRemainingPath(string Path)
        {
            if (Path.Contains("."))
            {
                return Path.Substring(Path.IndexOf(".") + 1);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the format string if one was included in the path.
        /// </summary>
        /// <param name="Path">The path to get the format from.</param>
        /// <returns>The format substring.</returns>
        private static string GetFormatStringFromPath(string Path)
        {
            if (Path.Contains(":"))
            {
                // Everything after the first colon is taken, so for "a.b:N2" the format is "N2".
                return Path.Substring(Path.IndexOf(":") + 1);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Formats the provided value based on the format property
        /// </summary>
        /// <param name="Item">The value to format.</param>
        /// <param name="Format">The format to use.</param>
        /// <returns>The formatted value.</returns>
        private static string FormatValue(object Item, string Format)
        {
            if (!string.IsNullOrEmpty(Format))
            {
                // The format is placed into a composite format item. For example, "N2" becomes
                // "{0:N2}", so 1234.5 prints as "1,234.50" under an en-US culture.
                return string.Format("{0:" + Format + "}", Item);
            }

            return Item.ToString();
        }

        /// <summary>
        /// Gets an attribute value as a string.
        /// </summary>
        /// <param name="Item">The value to format.</param>
        /// <param name="PropertyPath">The attribute or property to retrieve and format.
        /// INCLUDING A PROPERY CAN BE INCLUDED.  FOR EXAMPLE, THE ADDRESS TYPE PROPERTY 'PickListName'
        /// CAN BE SPECIFIED IN THIS PATH.</param>
        /// <param name="Format">The format to use when returning the string.</param>
        /// <returns>A string representation of the value.</returns>
        private static string GetValueAsString(object Item, string PropertyPath, string Format)
        {
            if (Item != null && !string.IsNullOrEmpty(PropertyPath))
            {
                string PropertyName = GetNextAttributeNameInPath(PropertyPath);
                string RemainingPath = GetRemainingPath(PropertyPath);
                string RemainingFormat = GetFormatStringFromPath(PropertyPath);

                object Value = null;
                // A path segment ending in "()" calls the parameterless public method of that name
                // through reflection. Any other segment reads a public property.
                if (PropertyName.EndsWith("()"))
                {
                    var Method = Item.GetType().GetMethod(PropertyName.Replace("(", "").Replace(")", ""));
                    if (Method != null)
                    {
                        Value = Method.Invoke(Item, null);
                    }
                }
                else
                {
                    var Property = Item.GetType().GetProperty(PropertyName);

                    if (Property != null)
                    {
                        Value = Property.GetValue(Item, null);
                    }
                }

                // A missing member, or a null at any step, makes the whole path return null.
                if (Value != null)
                {
                    return GetValueAsString(Value, RemainingPath, RemainingFormat);
                }
                else
                {
                    return null;
                }
            }
            else if (Item != null && string.IsNullOrEmpty(PropertyPath))
            {
                return FormatValue(Item, Format);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the entity metadata.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="Entity">The entity to use to retrieve the metadata.
        /// <param name="RefreshFromDatabase">Indicates whether the metadata should be refreshed from the database for this
        /// entity, even if it is already loaded in the cache.</param>
        /// <returns>The Entity Metadata</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, Entity Entity, bool RefreshFromDatabase = false)
        {
            return GetEntityMetadata(Service, Entity.LogicalName, RefreshFromDatabase);
        }

        /// <summary>
        /// Gets the entity metadata.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization.</param>
        /// <param name="EntityReference">The entity reference to use to retrieve the metadata.
        /// <param name="RefreshFromDatabase">Indicates whether the metadata should be refreshed from the database for this
        /// entity, even if it is already loaded in the cache.</param>
        /// <returns>The Entity Metadata</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, EntityReference EntityReference, bool RefreshFromDatabase = false)
        {
            return GetEntityMetadata(Service, EntityReference.LogicalName, RefreshFromDatabase);
        }

        /// <summary>
        /// Gets the entity metadata.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">The entity name to use to retrieve the metadata.
        /// <param name="RefreshFromDatabase">Indicates whether the metadata should be refreshed from the database for this
        /// entity, even if it is already loaded in the cache.</param>
        /// <returns>The Entity Metadata</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, string EntityName, bool RefreshFromDatabase = false)
        {
            WriteTrace("ObjectHelper.GetEntityMetadata called");

            EntityMetadata CachedEntityMetadata = null;
            lock (mEntityMetadataLockObject)
            {
                // Make sure the dictionary has been initalized.
                if (mEntityMetadata == null)
                {
                    mEntityMetadata = new Dictionary<string, EntityMetadata>();
                }

                // The whole cache is dropped once it is more than 8 hours old. Because
                // mDateLastRetrieved starts at DateTime.MinValue, the first call always clears and
                // stamps the time.
                if (DateTime.Now.Subtract(mDateLastRetrieved).TotalHours > 8)
                {
                    mEntityMetadata.Clear();
                    mDateLastRetrieved = DateTime.Now;
                }

                if (RefreshFromDatabase != true) mEntityMetadata.TryGetValue(EntityName, out CachedEntityMetadata);
            }

            // Determine whether the entity name has not been populated.
            if (CachedEntityMetadata == null)
            {
                // Setup the request for the entity.
                RetrieveEntityRequest Request = new RetrieveEntityRequest();
                Request.LogicalName = EntityName;
                Request.EntityFilters = EntityFilters.Attributes |
                                               EntityFilters.Entity |
                                               EntityFilters.Privileges |
                                               EntityFilters.Relationships;
                // Metadata is read as if published, so unpublished customisations show up here and
                // in the cache.
                Request.RetrieveAsIfPublished = true;

                // Retrieve the response.
                RetrieveEntityResponse Response = (RetrieveEntityResponse)Service.Execute(Request);
                EntityMetadata Temp = Response.EntityMetadata;
                CachedEntityMetadata = Temp;

                lock (mEntityMetadataLockObject)
                {
                    // Another thread may have added this name while the request was running, so
                    // the check is repeated under the lock. Without it, the Add would throw on a
                    // duplicate key.
                    if (!mEntityMetadata.ContainsKey(EntityName))
                    {
                        mEntityMetadata.Add(EntityName, Temp);
                    }
                    else
                    {
                        mEntityMetadata[EntityName] = Temp;
                    }
                }
            }

            // Either the entry read from the cache under the lock or the one retrieved above. A
            // refresh replaces the cached entry, so every later caller sees the new metadata.
            return CachedEntityMetadata;
        }

        /// <summary>
        /// Gets all of the entity metadata for CRM entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Filters">The filters to use</param>
        /// <returns>A collection of entity metadata.</returns>
        public static List<EntityMetadata> GetAllEntityMetadata(IOrganizationService Service, EntityFilters Filters)
        {
            // Execute the request
            var Request = new RetrieveAllEntitiesRequest() { EntityFilters = EntityFilters.Entity };
            Request.EntityFilters = Filters;
            var Response = (RetrieveAllEntitiesResponse)Service.Execute(Request);

            // Return the results
            return new List<EntityMetadata>(Response.EntityMetadata);
        }

        /// <summary>
        /// Gets the attribute metadata of the specified attribute.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity used to retrieve the metadata.</param>
        /// <param name="AttributeName">The attribute to retrieve the metadata for.</param>
        /// <returns>The metadata for the specified attribute.</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, Entity Entity, string AttributeName)
        {
            return GetAttributeMetadata(Service, Entity.LogicalName, AttributeName);
        }

        /// <summary>
        /// Gets the attribute metadata of the specified attribute.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityReference">The entity reference used to retrieve the metadata.</param>
        /// <param name="AttributeName">The attribute to retrieve the metadata for.</param>
        /// <returns>The metadata for the specified attribute.</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, EntityReference EntityReference, string AttributeName)
        {
            return GetAttributeMetadata(Service, EntityReference.LogicalName, AttributeName);
        }

        /// <summary>
        /// Gets the attribute metadata of the specified attribute.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityName">The entity name to retrieve the metadata for.</param>
        /// <param name="AttributeName">The attribute to retrieve the metadata for.</param>
        /// <returns>The metadata for the specified attribute.</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, string EntityName, string AttributeName)
        {
            // Get entity metadata
            EntityMetadata EntityMetadata = GetEntityMetadata(Service, EntityName);

            // Iterate metadata until we find the one we are looking for (by attribute name)
            foreach (AttributeMetadata Attribute in EntityMetadata.Attributes)
            {
                if (Attribute.LogicalName == AttributeName)
                {
                    return Attribute;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the option metadata value for the item based on the value
        /// </summary>
        /// <param name="PicklistMetadata">The metadata to search.</param>
        /// <param name="Value">The value to search for</param>
        /// <returns>The option metadata for the value.</returns>
        private static OptionMetadata GetOptionMetadataBasedOnValue(EnumAttributeMetadata PicklistMetadata, int Value)
        {
            return GetOptionMetadataBasedOnValue(PicklistMetadata.OptionSet.Options, Value);
        }

        /// <summary>
        /// Returns the option metadata value for the item based on the value
        /// </summary>
        /// <param name="Options">The options to search.</param>
        /// <param name="Value">The value to search for</param>
        /// <returns>The option metadata for the value.</returns>
        private static OptionMetadata GetOptionMetadataBasedOnValue(OptionMetadataCollection Options, int Value)
        {
            foreach (var Item in Options)
            {
                // Options are matched on their integer value. The first match is returned, or null
                // if none matches.
                if (Item.Value.Value == Value)
                {
                    return Item;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the user local label string in the option set.
        /// </summary>
        /// <param name="Option">The option to use.</param>
        /// <returns>The display string.</returns>
        public static string GetOptionSetLabel(OptionMetadata Option)
        {
            if (Option.Label != null)
            {
                if (Option.Label.UserLocalizedLabel != null)
                {
                    return Option.Label.UserLocalizedLabel.Label;
                }
                else if (Option.Label.LocalizedLabels != null && Option.Label.LocalizedLabels.Count > 0)
                {
                    // If we couldnt find the user locale label just return the first one we can find, it is better then nothing!!
                    return Option.Label.LocalizedLabels[0].Label;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a string from the label class.
        /// </summary>
        /// <param name="LabelTemp">The label instance that contains the string to retrieve.</param>
        /// <returns>The label's displayable string.</returns>
        public static string GetLabelText(Label LabelTemp)
        {
            return LabelTemp.LabelText();
        }

        /// <summary>
        /// Gets the activity type code of the provided string.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="ActivityTypeCode">The activity type name to get the object type code for.</param>
        /// <returns>The object type code value.</returns>
        public static OptionSetValue GetActivityTypeCode(IOrganizationService Service, string ActivityTypeCode)
        {
            EntityMetadata Metadata = GetEntityMetadata(Service, ActivityTypeCode);

            if (Metadata != null)
            {
                // Any entity name can be used here. The returned value is that entity's object
                // type code.
                return new OptionSetValue(Metadata.ObjectTypeCode.Value);
            }

            return null;
        }

        /// <summary>
        /// Creates a new option set value in the system.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="PicklistMetadata">The picklist the option set value should be associated to.</param>
        /// <param name="Option">The metadata object that describes the option set value to create.</param>
        /// <returns>
        /// An InsertOptionValueResponse instance that should contain the value that was assigned to the option set.
        /// </returns>
        public static InsertOptionValueResponse AddOptionSetValue(IOrganizationService Service, PicklistAttributeMetadata PicklistMetadata, OptionMetadata Option)
        {
            return AddOptionSetValue(Service, PicklistMetadata.EntityLogicalName, PicklistMetadata.LogicalName,
                Option.Label, Option.Value);
        }

        /// <summary>
        /// Creates a new option value inside a global option set.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Metadata">The option set that this option should be added.</param>
        /// <param name="Option">The option to add to the global option set.</param>
        /// <returns>
        /// An InsertOptionValueResponse instance that should contain the value that was assigned to the option set.
        /// </returns>
        public static InsertOptionValueResponse AddGlobalOptionSetValue(IOrganizationService Service, OptionSetMetadata Metadata, OptionMetadata Option)
        {
            InsertOptionValueRequest Request = new InsertOptionValueRequest();
            Request.OptionSetName = Metadata.Name;
            Request.Label = Option.Label;
            Request.Value = Option.Value;

            return Service.Execute(Request) as InsertOptionValueResponse;
        }

        /// <summary>
        /// Creates a new option set value in the system.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityName">The entity LogicalName the option set value should be associated to.</param>
        /// <param name="AttributName">The picklist/attribute the option set value should be associated to.</param>
        /// <param name="Label">The label of the option to add.</param>
        /// <param name="Value">The value of the option to add.</param>
        /// <returns>
        /// An InsertOptionValueResponse instance that should contain the value that was assigned to the option set.
        /// </returns>
        public static InsertOptionValueResponse AddOptionSetValue(IOrganizationService Service, string EntityName, string AttributName, Label Label, 
            int? Value)
        {
            InsertOptionValueRequest Request = new InsertOptionValueRequest();
            Request.AttributeLogicalName = AttributName;
            Request.EntityLogicalName = EntityName;
            Request.Label = Label;
            Request.Value = Value;

            return Service.Execute(Request) as InsertOptionValueResponse;
        }

        /// <summary>
        /// Gets the metadata for the global option set specified.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="OptionSetName">The name of the global option set to retrieve the metadata for.</param>
        /// <returns>
        /// The metadata for the specified global option set.
        /// </returns>
        public static RetrieveOptionSetResponse GetGlobalOptionSet(IOrganizationService Service, string OptionSetName)
        {
            var Request = new RetrieveOptionSetRequest();
            Request.Name = OptionSetName;

            return Service.Execute(Request) as RetrieveOptionSetResponse;
        }

        /// <summary>
        /// Updates the attribute provided.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="AttributeToUpdate">The new field definition.</param>
        /// <returns>The response from the service.</returns>
        public static UpdateAttributeResponse UpdateAttribute(IOrganizationService Service, AttributeMetadata AttributeToUpdate)
        {
            // Create the update request for the attribute metadata.
            UpdateAttributeRequest AttributeRequest = new UpdateAttributeRequest();
            AttributeRequest.Attribute = AttributeToUpdate;
            AttributeRequest.EntityName = AttributeToUpdate.EntityLogicalName;

            // Execute the update request.
            return (UpdateAttributeResponse)Service.Execute(AttributeRequest);
        }

        /// <summary>
        /// Creates a new global option set.
        /// </summary>
        /// <param name="OptionSet">The option set to create.</param>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <returns>The create option set response.</returns>
        public static CreateOptionSetResponse CreateGlobalOptionSet(IOrganizationService Service, OptionSetMetadata OptionSet)
        {
            var Request = new CreateOptionSetRequest();
            Request.OptionSet = OptionSet;

            return Service.Execute(Request) as CreateOptionSetResponse;
        }

        /// <summary>
        /// Updates a global option set.
        /// </summary>
        /// <param name="OptionSet">The option set to update.</param>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <returns>The update option set response.</returns>
        public static UpdateOptionSetResponse UpdateGlobalOptionSet(IOrganizationService Service, OptionSetMetadata OptionSet)
        {
            var Request = new UpdateOptionSetRequest();
            Request.OptionSet = OptionSet;

            return Service.Execute(Request) as UpdateOptionSetResponse;
        }

        /// <summary>
        /// Publishes the global option set specified.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="GlobalOptionSetname">The global option set to publish.</param>
        public static void PublishGlobalOptionSet(IOrganizationService Service, string GlobalOptionSetname)
        {
            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>",
                GlobalOptionSetname);

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes an entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityName">The entity to publish.</param>
        /// <returns>The response from the CRM.</returns>
        public static PublishXmlResponse PublishEntity(IOrganizationService Service, string EntityName)
        {
            return PublishEntities(Service, new string[] { EntityName });
        }

        /// <summary>
        /// Publishes a list of entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entities">The entities to publish.</param>
        /// <returns>The response from the CRM.</returns>
        public static PublishXmlResponse PublishEntities(IOrganizationService Service, List<string> Entities)
        {
            return PublishEntities(Service, Entities.ToArray());
        }

        /// <summary>
        /// Publishes a list of entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entities">The entities to publish.</param>
        /// <returns>The response from the CRM.</returns>
        public static PublishXmlResponse PublishEntities(IOrganizationService Service, params string[] Entities)
        {
            string EntityIds = "<importexportxml><entities>";
            foreach (string EntityID in Entities)
            {
                EntityIds += "<entity>" + EntityID + "</entity>";
            }
            EntityIds += "</entities></importexportxml>";

            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = EntityIds;

            return (PublishXmlResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a SiteMap
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="SiteMapID">The sitemap unique identifier to publish.</param>
        public static void PublishSitemap(IOrganizationService Service, Guid SiteMapID)
        {
            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><sitemaps><sitemap>{0}</sitemap></sitemaps></importexportxml>",
                SiteMapID.ToString());

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a Ribbon Definition (does not seem to work!)
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="RibbonID"></param>
        public static void PublishRibbon(IOrganizationService Service, Guid RibbonID)
        {
            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><ribbons><ribbon>{0}</ribbon></ribbons></importexportxml>",
                RibbonID.ToString());

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a dashboard.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="DashboardID">The dashboard's unique identifier</param>
        public static void PublishDashboard(IOrganizationService Service, Guid DashboardID)
        {
            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><dashboards><dashboard>{0}</dashboard></dashboards></importexportxml>",
                DashboardID.ToString());

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes an option set
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="OptionSetID">The option set unique identifier to publish.</param>
        public static void PublishOptionSet(IOrganizationService Service, Guid OptionSetID)
        {
            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>",
                OptionSetID.ToString());

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes the specified web resource.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="ResourceId">The resource unique identifier</param>
        public static void PublishWebResource(IOrganizationService Service, Guid ResourceId)
        {
            WriteTrace("Publishing web resource: " + ResourceId.ToString());

            PublishXmlRequest Request = new PublishXmlRequest();
            Request.ParameterXml = string.Format("<importexportxml><webresources><webresource>{0}</webresource></webresources></importexportxml>",
                ResourceId.ToString());

            Service.Execute(Request);
        }

        /// <summary>
        /// Merges the entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="MainEntity">The entity to merge into.</param>
        /// <param name="MergedEntity">The entity to merge from.</param>
        /// <returns>The merge response.</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, Entity MainEntity, Entity MergedEntity)
        {
            return MergeEntities(Service, new EntityReference(MainEntity.LogicalName, MainEntity.Id), MergedEntity.Id);
        }

        /// <summary>
        /// Merges the entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="EntityType">Type of the entity.</param>
        /// <param name="MainEntity">The main entity.</param>
        /// <param name="MergedEntity">The merged entity.</param>
        /// <returns>The merge response.</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, string EntityType, Guid MainEntity, Guid MergedEntity)
        {
            return MergeEntities(Service, new EntityReference(EntityType, MainEntity), MergedEntity);
        }

        /// <summary>
        /// Merges the entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="MainEntity">The entity to merge into.</param>
        /// <param name="MergedEntity">The entity to merge from.</param>
        /// <returns>The merge response.</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, EntityReference MainEntity, Guid MergedEntity)
        {
            MergeRequest Request = new MergeRequest();
            Request.Target = MainEntity;
            Request.SubordinateId = MergedEntity;
            // An empty UpdateContent means no field values from the subordinate record are copied
            // onto the target.
            Request.UpdateContent = new Entity(MainEntity.LogicalName);

            return (MergeResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Shares the entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to share.</param>
        /// <param name="ShareWithEntity">The entity to share with.</param>
        /// <param name="Rights">The rights.</param>
        /// <returns></returns>
        public static GrantAccessResponse ShareEntity(IOrganizationService Service, EntityReference Entity, EntityReference ShareWithEntity, AccessRights Rights)
        {
            GrantAccessRequest Request = new GrantAccessRequest() { Target = Entity };
            PrincipalAccess PrinciplaAccess = new PrincipalAccess() { AccessMask = Rights, Principal = ShareWithEntity };
            Request.PrincipalAccess = PrinciplaAccess;

            return (GrantAccessResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Unshares the entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to unshare.</param>
        /// <param name="UnShareWith">The unshare with.</param>
        /// <returns></returns>
        public static RevokeAccessResponse UnShareEntity(IOrganizationService Service, EntityReference Entity, EntityReference UnShareWith)
        {
            RevokeAccessRequest Request = new RevokeAccessRequest();
            Request.Revokee = UnShareWith;
            Request.Target = Entity;

            return (RevokeAccessResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Creates the specified entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity.</param>
        /// <returns></returns>
        public static Entity Create(IOrganizationService Service, Entity Entity)
        {
            WriteTrace("Create method called.");
            Guid ID = Service.Create(Entity);
            Entity.Id = ID;

            // Get the metadata for the entity and update the primary id attribute, 
            // it is typically not included when creating, but a developer would want it anyways.
            var Metadata = GetEntityMetadata(Service, Entity);
            // Attributes.Add expects the primary id key to be absent from the entity passed in.
            Entity.Attributes.Add(Metadata.PrimaryIdAttribute, ID);

            return Entity;
        }

        /// <summary>
        /// Updates the state of an entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to update.</param>
        /// <param name="State">The state to set.</param>
        /// <param name="Status">The status to set.</param>
        public static void UpdateStatus(IOrganizationService Service, Entity Entity, OptionSetValue State, OptionSetValue Status)
        {
            UpdateStatus(Service, Entity.ToEntityReference(), State, Status);
        }

        /// <summary>
        /// Updates the state of an entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to update.</param>
        /// <param name="State">The state to set.</param>
        /// <param name="Status">The status to set.</param>
        public static void UpdateStatus(IOrganizationService Service, Entity Entity, int State, int Status)
        {
            UpdateStatus(Service, Entity.ToEntityReference(), State, Status);
        }

        /// <summary>
        /// Updates the state of an entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to update.</param>
        /// <param name="State">The state to set.</param>
        /// <param name="Status">The status to set.</param>
        public static void UpdateStatus(IOrganizationService Service, EntityReference Entity, int State, int Status)
        {
            UpdateStatus(Service, Entity, new OptionSetValue(State), new OptionSetValue(Status));
        }

        /// <summary>
        /// Updates the state of an entity.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="Entity">The entity to update.</param>
        /// <param name="State">The state to set.</param>
        /// <param name="Status">The status to set.</param>
        public static void UpdateStatus(IOrganizationService Service, EntityReference Entity, OptionSetValue State, OptionSetValue Status)
        {
            WriteTrace("Update Status Called.");
            SetStateRequest Request = new SetStateRequest();
            Request.EntityMoniker = Entity;
            Request.State = State;
            Request.Status = Status;
            Service.Execute(Request);
        }

        /// <summary>
        /// Executes a workflow.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="WorkFlowName">Name of the work flow.</param>
        /// <param name="RelatedEntityID">The related entity ID</param>
        /// <returns>The execute workflow response.</returns>
        public static ExecuteWorkflowResponse ExecuteWorkflow(IOrganizationService Service, string WorkFlowName, Guid RelatedEntityID)
        {
            Entity WorkflowEntity = FindWorkflow(Service, WorkFlowName);

            if (WorkflowEntity != null)
            {
                return ExecuteWorkflow(Service, WorkflowEntity.Id, RelatedEntityID);
            }
            else
            {
                throw new Exception("The workflow with name '" + WorkFlowName + "' was not found in the system.");
            }
        }

        /// <summary>
        /// Executes a workflow
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization</param>
        /// <param name="WorkflowID">The workflow ID.</param>
        /// <param name="RelatedEntityID">The related entity ID.</param>
        /// <returns></returns>
        public static ExecuteWorkflowResponse ExecuteWorkflow(IOrganizationService Service, Guid WorkflowID, Guid RelatedEntityID)
        {
            ExecuteWorkflowRequest Request = new ExecuteWorkflowRequest();
            Request.EntityId = RelatedEntityID;
            Request.WorkflowId = WorkflowID;

            return (ExecuteWorkflowResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Converts a fetch XML query to an equivilent query expression.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="FetchXML">The Fetch XML to convert.</param>
        /// <returns>
        /// A query that can be executed uses the RetrieveMultiple method of the service.
        /// </returns>
        public static QueryExpression ConvertFetchToQueryExpression(IOrganizationService Service, string FetchXML)
        {
            FetchXmlToQueryExpressionRequest Request = new FetchXmlToQueryExpressionRequest();
            Request.FetchXml = FetchXML;

            FetchXmlToQueryExpressionResponse Response = (FetchXmlToQueryExpressionResponse)Service.Execute(Request);

            return Response.Results.Item<QueryExpression>("Query");
        }

        /// <summary>
        /// Executes a fetch XML string and retrieves the results.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="FetchXML">The fetch XML to execute.</param>
        /// <returns>The entities that are returned from the fetch query.</returns>
        public static EntityCollection ExecuteFetch(IOrganizationService Service, string FetchXML)
        {
            var QueryExpression = ConvertFetchToQueryExpression(Service, FetchXML);

            return FindEntities(Service, QueryExpression, true);
        }

        /// <summary>
        /// Finds a workflow with the provided name.
        /// </summary>
        /// <param name="CRMService">The proxy used to access the CRM organization </param>
        /// <param name="WorkFlowName">Name of the workflow to find.</param>
        /// <returns>A representation of the CRM workflow.</returns>
        public static Entity FindWorkflow(IOrganizationService CRMService, string WorkFlowName)
        {
            ConditionExpression TypeCondition = new ConditionExpression("type", ConditionOperator.Equal, 1);
            // A Like condition without wildcards matches the exact name. Only the first match is
            // used.
            ConditionExpression NameCondition = new ConditionExpression("name", ConditionOperator.Like, WorkFlowName);

            var Workflow = FindEntity(CRMService, "workflow", false, NameCondition, TypeCondition);

            return Workflow;
        }

        /// <summary>
        /// Gets the active workflows that are running a workflow with the provided name and
        /// is related to an entity with the associated ID.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="WorkflowName">Name of the workflow.</param>
        /// <param name="RelatedEntityID">The related entity ID.</param>
        /// <returns>The results from CRM.</returns>
        public static EntityCollection FindRunningWorkflows(IOrganizationService Service, string WorkflowName, Guid RelatedEntityID)
        {
            var Entity = FindWorkflow(Service, WorkflowName);
            if (Entity != null)
            {
                // Running instances are matched on the activated copy of the workflow, not on the
                // definition's own id.
                return FindRunningWorkflows_Internal(Service, Entity.Attribute<EntityReference>("activeworkflowid").Id, RelatedEntityID);
            }
            else
            {
                throw new Exception("The workflow with name '" + WorkflowName + "' was not found in the system.");
            }
        }

        /// <summary>
        /// Gets the active workflows that are running a workflow with the provided workflow id and
        /// is related to an entity with the associated ID.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="WorkflowID">Name of the workflow.</param>
        /// <param name="RelatedEntityID">The related entity ID.</param>
        /// <returns>The results from CRM.</returns>
        public static EntityCollection FindRunningWorkflows(IOrganizationService Service, Guid WorkflowID, Guid RelatedEntityID)
        {
            var Entity = GetEntityById(Service, "workflow", WorkflowID, "activeworkflowid");
            if (Entity != null && Entity.Attributes.Contains("activeworkflowid"))
            {
                return FindRunningWorkflows_Internal(Service, Entity.Attribute<EntityReference>("activeworkflowid").Id, RelatedEntityID);
            }
            else
            {
                return new EntityCollection();
            }
        }

        /// <summary>
        /// Gets the active workflows that are running a workflow with the provided name and
        /// is related to an entity with the associated ID.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ActiveWorkflowID">Name of the Active workflow.</param>
        /// <param name="RelatedEntityID">The related entity ID.</param>
        /// <returns>The results from CRM.</returns>
        private static EntityCollection FindRunningWorkflows_Internal(IOrganizationService Service, Guid ActiveWorkflowID, Guid RelatedEntityID)
        {
            return FindEntities(Service, "asyncoperation", false,
                        new ConditionExpression("workflowactivationid", ConditionOperator.Equal, ActiveWorkflowID),
                        new ConditionExpression("regardingobjectid", ConditionOperator.Equal, RelatedEntityID));
        }

        /// <summary>
        /// Cancels a running workflow
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="AsyncOperation">The async operation instance to cancel.</param>
        public static void CancelRunningWorkflow(IOrganizationService Service, Entity AsyncOperation)
        {
            CancelRunningWorkflow(Service, AsyncOperation.Id);
        }

        /// <summary>
        /// Cancels a running workflow
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="AsyncOperationID">The ID of the async operation instance to cancel.</param>
        public static void CancelRunningWorkflow(IOrganizationService Service, Guid AsyncOperationID)
        {
            Entity Entity = new Entity("asyncoperation");
            Entity.Id = AsyncOperationID;
            Entity.Attributes.Add("statecode", new OptionSetValue(3));
            // State and status are sent together in one update.
            Entity.Attributes.Add("statuscode", new OptionSetValue(32));

            Service.Update(Entity);
        }

        /// <summary>
        /// Creates the e-mail from template.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="TemplateID">The template unqiue identifier.</param>
        /// <param name="Object">The object.</param>
        /// <returns></returns>
        public static Entity CreateEmailFromTemplate(IOrganizationService Service, Guid TemplateID, EntityReference Object)
        {
            // Create the instantiate template request
            InstantiateTemplateRequest Request = new InstantiateTemplateRequest();
            Request.TemplateId = TemplateID;
            Request.ObjectId = Object.Id;
            Request.ObjectType = Object.LogicalName;
            WriteTrace("InstantiatingTemplateRequest processing");

            // Create a new email from the template specified
            InstantiateTemplateResponse Response = (InstantiateTemplateResponse)Service.Execute(Request);
            WriteTrace("TemplateInstantiated properly");
            // Return the email
            return Response.EntityCollection.Entities[0];
        }

        /// <summary>
        /// Creates the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemToCreate">The item to create.</param>
        /// <param name="CreatedBy">The object created by.</param>
        /// <exception cref="System.Exception"></exception>
        public static void CreateViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, Entity ItemToCreate, Entity CreatedBy)
        {
            CreateViaSQL(Connection, Service, new List<Entity>() { ItemToCreate }, CreatedBy);
        }

        /// <summary>
        /// Creates the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemsToCreate">The items to create.</param>
        /// <param name="CreatedBy">The object created by.</param>
        /// <exception cref="System.Exception">Please make sure all of the items being created are the same type</exception>
        public static void CreateViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToCreate, Entity CreatedBy)
        {
            if (ItemsToCreate.Count > 0)
            {
                Dictionary<string, EntityMetadata> Metadata = new Dictionary<string, EntityMetadata>();

                bool TransactionCompleted = false;
                int Attempts = 1;

                while (!TransactionCompleted)
                {
                    using (System.Data.SqlClient.SqlTransaction Transaction = Connection.BeginTransaction())
                    {
                        // Iterate the items to create and create sql commands for each
                        try
                        {
                            foreach (Entity Item in ItemsToCreate)
                            {
                                // Make sure the organization ID is in the item to create.
                                if (!Item.Attributes.ContainsKey("organizationid"))
                                {
                                    // Missing organizationid and createdby values are filled from
                                    // CreatedBy before the SQL is built, and they stay on the
                                    // caller's entity.
                                    Item.Attributes.Add("organizationid", CreatedBy.Attribute<Guid>("organizationid"));
                                }

                                // Make sure the created by id is in the item to create.
                                if (!Item.Attributes.ContainsKey("createdby"))
                                {
                                    Item.Attributes.Add("createdby", CreatedBy.Id);
                                }

                                // Get the metadata for the entity, add it if it hasn't already been retrieved.
                                if (!Metadata.ContainsKey(Item.LogicalName))
                                {
                                    Metadata.Add(Item.LogicalName, ObjectHelper.GetEntityMetadata(Service, Item));
                                }

                                // Generate an ID
                                Guid ID = Guid.NewGuid();

                                // Create the commands
                                List<System.Data.SqlClient.SqlCommand> Commands = GetCreateSQLCommands(Connection, Item, Metadata[Item.LogicalName], ID);

                                // Run the commands
                                foreach (var Command in Commands)
                                {
                                    // Assign the transaction to the command
                                    Command.Transaction = Transaction;

                                    bool CommandCompleted = false;
                                    int CommandAttempts = 1;

                                    while (!CommandCompleted)
                                    {
                                        try
                                        {
                                            Command.ExecuteNonQuery();
                                            CommandCompleted = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            CommandAttempts += 1;

                                            // Attempts start at 1, so with mAllowedSQLAttempts = 5
                                            // a command runs at most 5 times, with 4 waits of 500
                                            // ms (2 s in total), before the last exception is
                                            // rethrown.
                                            if (CommandAttempts > mAllowedSQLAttempts)
                                            {
                                                throw ex;
                                            }
                                            else
                                            {
                                                System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                                            }
                                        }
                                    }
                                }

                                // Add the ID attribute to the entity.
                                Item.Attributes[Metadata[Item.LogicalName].PrimaryIdAttribute] = ID;
                                // The key and Id are only set after the item's commands succeed.
                                // A later pass that reaches the same item again replaces the key.
                                Item.Id = ID;
                            }

                            Transaction.Commit();
                            TransactionCompleted = true;
                        }
                        catch (Exception ex)
                        {
                            Attempts += 1;

                            // A failure anywhere in the batch rolls back the whole transaction
                            // when it is disposed, and the whole list is tried again up to 5
                            // times. A fresh Guid is generated for each item on each pass.
                            if (Attempts > mAllowedSQLAttempts)
                            {
                                throw ex;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the create SQL commands.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="ItemToCreate">The item to create.</param>
        /// <param name="ItemMeta">The insert metadata.</param>
        /// <param name="ID">The ID of the generated entity.</param>
        /// <returns></returns>
        private static List<System.Data.SqlClient.SqlCommand> GetCreateSQLCommands(System.Data.SqlClient.SqlConnection Connection,
            Entity ItemToCreate, EntityMetadata ItemMeta, Guid ID)
        {
            System.Data.SqlClient.SqlCommand Command = Connection.CreateCommand();

            // Setup default values if they werent provided.
            foreach (AttributeMetadata Attribute in ItemMeta.Attributes)
            {
                if (!ItemToCreate.Attributes.Contains(Attribute.LogicalName))
                {
                    switch (Attribute.LogicalName)
                    {
                        case "createdon":
                            // Defaults only fill attributes the caller left out. createdon is
                            // stored in UTC.
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, DateTime.Now.ToUniversalTime());
                            break;
                        case "statecode":
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, new OptionSetValue(0));
                            break;
                        case "statuscode":
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, new OptionSetValue(1));
                            break;
                    }
                }
            }

            // Start the insert statement
            String SqlText = "Insert into [" + ItemMeta.SchemaName + "Base] " +
                "(" + ItemMeta.PrimaryIdAttribute;

            // Add the generated ID as the primary key value.
            Command.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ID);

            // Add the token for the ID
            String SqlExtensionText = ItemMeta.PrimaryIdAttribute;

            // Add the ID value token.
            String SqlParamText = "@" + ItemMeta.PrimaryIdAttribute;

            // Add the ID value token to the extension parameter.
            String SqlExtensionParamText = "@" + ItemMeta.PrimaryIdAttribute;

            // Save which attributes have been added so they dont get added twice
            List<AttributeMetadata> AddedAttributes = new List<AttributeMetadata>();

            // Iterate the attributes being set, generate sql tokens and parameters
            foreach (string AttributeName in ItemToCreate.Attributes.Keys)
            {
                // The primary key was already placed first in the column and value lists, so it is
                // skipped here to keep it from appearing twice.
                if (AttributeName.ToLower() != ItemMeta.PrimaryIdAttribute.ToLower())
                {
                    AttributeMetadata TempAttribute = ItemMeta.Attribute(AttributeName);
                    AddedAttributes.Add(TempAttribute);
                    string FieldName = TempAttribute.SchemaName;

                    if (TempAttribute.IsCustomAttribute.Value == false)
                    {
                        SqlText += "," + FieldName;
                        SqlParamText += ",@" + FieldName;
                        Command.Parameters.AddWithValue("@" + FieldName, GetSQLValue(ItemToCreate.Attributes[AttributeName]));

                        if (TempAttribute is MoneyAttributeMetadata)
                        {
                            SqlText += "," + FieldName + "_base";
                            // The "_base" column reuses the same parameter, so it receives the
                            // same value as the money field itself.
                            SqlParamText += ",@" + FieldName;
                        }
                    }
                    else
                    {
                        SqlExtensionText += "," + FieldName;
                        SqlExtensionParamText += ",@" + FieldName;
                        Command.Parameters.AddWithValue("@" + FieldName, GetSQLValue(ItemToCreate.Attributes[AttributeName]));

                        if (TempAttribute is MoneyAttributeMetadata)
                        {
                            SqlExtensionText += "," + FieldName + "_base";
                            SqlExtensionParamText += ",@" + FieldName;
                        }
                    }
                }
            }
            
            // Money columns the caller did not set are written as 0, together with their "_base"
            // columns. The "_base" attributes themselves are skipped because they are filled with
            // their parent field.
            foreach (AttributeMetadata a in ItemMeta.Attributes)
            {
                if (!AddedAttributes.Contains(a) && (a is MoneyAttributeMetadata) && !a.SchemaName.ToLower().EndsWith("_base"))
                {
                    AddedAttributes.Add(a);
                    string FieldName = a.SchemaName;
                    
                    if (a.IsCustomAttribute.Value == false)
                    {
                        SqlText += "," + FieldName;
                        SqlParamText += ",@" + FieldName;
                        Command.Parameters.AddWithValue("@" + FieldName, 0);

                        SqlText += "," + FieldName + "_base";
                        SqlParamText += ",@" + FieldName;
                    }
                    else
                    {
                        SqlExtensionText += "," + FieldName;
                        SqlExtensionParamText += ",@" + FieldName;
                        Command.Parameters.AddWithValue("@" + FieldName, 0);

                        SqlExtensionText += "," + FieldName + "_base";
                        SqlExtensionParamText += ",@" + FieldName;
                    }
                }
            }

            // Combine the text into the statement
            SqlText += ") Values(" + SqlParamText + ")" +

                " Insert into [" + ItemMeta.SchemaName + "ExtensionBase] " +
                "(" + SqlExtensionText + ")" +
                " Values(" + SqlExtensionParamText + ")";

            // The text holds two INSERTs in one batch: the Base table first, then the
            // ExtensionBase table with the same key. They share one parameter set.
            Command.CommandText = SqlText;
            return new List<System.Data.SqlClient.SqlCommand>() { Command };
        }

        /// <summary>
        /// Gets the SQL value.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        private static object GetSQLValue(object Value)
        {
            if (Value == null)
            {
                return DBNull.Value;
            }
            else if (Value is EntityReference)
            {
                return ((EntityReference)Value).Id;
            }
            else if (Value is OptionSetValue)
            {
                return ((OptionSetValue)Value).Value;
            }
            else if (Value is Money)
            {
                return ((Money)Value).Value;
            }

            return Value;
        }

        /// <summary>
        /// Updates items in the system directly via the SQL provider.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemToUpdate">The item to update.</param>
        /// <param name="UpdatedBy">The object updated by.</param>
        public static void UpdateViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, Entity ItemToUpdate, Entity UpdatedBy)
        {
            UpdateViaSQL(Connection, Service, new List<Entity>() { ItemToUpdate }, UpdatedBy);
        }

        /// <summary>
        /// Updates items in the system directly via the SQL provider.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemsToUpdate">The items to update.</param>
        /// <param name="UpdatedBy">The object updated by.</param>
        public static void UpdateViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToUpdate, Entity UpdatedBy)
        {
            if (ItemsToUpdate.Count > 0)
            {
                Dictionary<string, EntityMetadata> Metadata = new Dictionary<string, EntityMetadata>();

                bool TransactionCompleted = false;
                int Attempts = 1;

                while (!TransactionCompleted)
                {
                    using (System.Data.SqlClient.SqlTransaction Transaction = Connection.BeginTransaction())
                    {
                        // Iterate the items to update and create sql commands for each
                        foreach (Entity Item in ItemsToUpdate)
                        {
                            // Make sure the modified by ID is in the item to update.
                            if (!Item.Attributes.ContainsKey("modifiedby"))
                            {
                                Item.Attributes.Add("modifiedby", UpdatedBy.Id);
                            }
                            
                            // Get the metadata for the entity, add it if it hasn't already been retrieved.
                            if (!Metadata.ContainsKey(Item.LogicalName))
                            {
                                Metadata.Add(Item.LogicalName, ObjectHelper.GetEntityMetadata(Service, Item));
                            }

                            // Create the commands
                            List<System.Data.SqlClient.SqlCommand> Commands = GetUpdateSQLCommands(Connection, Item, Metadata[Item.LogicalName]);

                            // Run the commands
                            foreach (var Command in Commands)
                            {
                                // Assign the transaction to the command
                                Command.Transaction = Transaction;

                                bool CommandCompleted = false;
                                int CommandAttempts = 1;

                                while (!CommandCompleted)
                                {
                                    try
                                    {
                                        Command.ExecuteNonQuery();
                                        CommandCompleted = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        CommandAttempts += 1;

                                        if (CommandAttempts > mAllowedSQLAttempts)
                                        {
                                            throw ex;
                                        }
                                        else
                                        {
                                            System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                                        }
                                    }
                                }
                            }
                        }

                        // In the update path only the commit is retried. A command failure after
                        // its own retries escapes the loop directly.
                        try
                        {
                            Transaction.Commit();
                            TransactionCompleted = true;
                        }
                        catch (Exception ex)
                        {
                            Attempts += 1;

                            if (Attempts > mAllowedSQLAttempts)
                            {
                                throw ex;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the update SQL commands.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="ItemToUpdate">The item to update.</param>
        /// <param name="ItemMeta">The insert metadata.</param>
        /// <returns></returns>
        private static List<System.Data.SqlClient.SqlCommand> GetUpdateSQLCommands(System.Data.SqlClient.SqlConnection Connection,
            Entity ItemToUpdate, EntityMetadata ItemMeta)
        {
            System.Data.SqlClient.SqlCommand Command1 = Connection.CreateCommand();
            System.Data.SqlClient.SqlCommand Command2 = Connection.CreateCommand();

            // Setup default values if they werent provided.
            foreach (AttributeMetadata Attribute in ItemMeta.Attributes)
            {
                if (!ItemToUpdate.Attributes.Contains(Attribute.LogicalName))
                {
                    switch (Attribute.LogicalName)
                    {
                        case "modifiedon":
                            // modifiedon is set only when absent, and it is stored in UTC.
                            ItemToUpdate.Attributes.Add(Attribute.LogicalName, DateTime.Now.ToUniversalTime());
                            break;
                    }
                }
            }

            // Add the token for the ID
            String SqlText1 = string.Empty;
            String SqlText2 = string.Empty;

            // Iterate the attributes being set, generate sql tokens and parameters
            foreach (string AttributeName in ItemToUpdate.Attributes.Keys)
            {
                AttributeMetadata TempAttribute = ItemMeta.Attribute(AttributeName);
                string FieldName = TempAttribute.SchemaName;

                if (TempAttribute.IsCustomAttribute.Value == false && TempAttribute.LogicalName != ItemMeta.PrimaryIdAttribute)
                {
                    if (!string.IsNullOrEmpty(SqlText1))
                    {
                        SqlText1 += ",";
                    }

                    SqlText1 += FieldName + "=@" + FieldName;
                    Command1.Parameters.AddWithValue("@" + FieldName, GetSQLValue(ItemToUpdate.Attributes[AttributeName]));

                    if (TempAttribute is MoneyAttributeMetadata)
                    {
                        if (!string.IsNullOrEmpty(SqlText1))
                        {
                            SqlText1 += ",";
                        }

                        SqlText1 += FieldName + "_base=@" + FieldName + "_base";
                        Command1.Parameters.AddWithValue("@" + FieldName + "_base", GetSQLValue(ItemToUpdate.Attributes[AttributeName]));
                    }
                }
                else
                {
                    // The primary key is kept out of the SET list, because it is used only in the
                    // WHERE clause.
                    if (TempAttribute.LogicalName != ItemMeta.PrimaryIdAttribute)
                    {
                        if (!string.IsNullOrEmpty(SqlText2))
                        {
                            SqlText2 += ",";
                        }

                        SqlText2 += FieldName + "=@" + FieldName;
                        Command2.Parameters.AddWithValue("@" + FieldName, GetSQLValue(ItemToUpdate.Attributes[AttributeName]));

                        if (TempAttribute is MoneyAttributeMetadata)
                        {
                            if (!string.IsNullOrEmpty(SqlText2))
                            {
                                SqlText2 += ",";
                            }

                            SqlText2 += FieldName + "_base=@" + FieldName + "_base";
                            Command2.Parameters.AddWithValue("@" + FieldName + "_base", GetSQLValue(ItemToUpdate.Attributes[AttributeName]));
                        }
                    }
                }
            }

            List<System.Data.SqlClient.SqlCommand> Commands = new List<System.Data.SqlClient.SqlCommand>();
            // A statement is produced only for a table that has at least one field to set, so an
            // update touching only custom fields runs a single command.
            if (!string.IsNullOrEmpty(SqlText1))
            {
                // Start the update statement
                string SqlText = @"Update [" + ItemMeta.SchemaName + "Base] ";
                SqlText +=
                    @"set " +
                    SqlText1;

                SqlText += @" where " + ItemMeta.PrimaryIdAttribute + @"=@" + ItemMeta.PrimaryIdAttribute;
                Command1.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToUpdate.Id);
                Command1.CommandText = SqlText;
                Commands.Add(Command1);
            }

            if (!string.IsNullOrEmpty(SqlText2))
            {
                // Start the update statement
                string SqlText = @"Update [" + ItemMeta.SchemaName + "ExtensionBase] ";
                SqlText +=
                    @"set " +
                    SqlText2;

                SqlText += @" where " + ItemMeta.PrimaryIdAttribute + @"=@" + ItemMeta.PrimaryIdAttribute;
                Command2.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToUpdate.Id);
                Command2.CommandText = SqlText;
                Commands.Add(Command2);
            }

            return Commands;
        }

        /// <summary>
        /// Selects the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Metadata">The metadata for the entity type that is returned.</param>
        /// <param name="SelectCommand">The select command.</param>
        /// <returns>The results of the select command.</returns>
        public static List<Entity> SelectViaSQL(System.Data.SqlClient.SqlConnection Connection, EntityMetadata Metadata,
            string SelectCommand)
        {
            System.Data.SqlClient.SqlCommand Command = Connection.CreateCommand();
            Command.CommandText = SelectCommand;

            return SelectViaSQL(Connection, Metadata, Command);
        }

        /// <summary>
        /// Selects the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Metadata">The metadata for the entity type that is returned.</param>
        /// <param name="SelectCommand">The select command.</param>
        /// <returns>The results of the select command.</returns>
        public static List<Entity> SelectViaSQL(System.Data.SqlClient.SqlConnection Connection, EntityMetadata Metadata,
             System.Data.SqlClient.SqlCommand SelectCommand)
        {
            // Create the results that will be returned.
            List<Entity> Results = new List<Entity>();

            // Create the data set that is used to retrieve the data.
            System.Data.DataSet ResultsDS = new System.Data.DataSet();

            // Create the data adapter that will be used to fill the data set.
            System.Data.SqlClient.SqlDataAdapter DA = new System.Data.SqlClient.SqlDataAdapter();
            DA.SelectCommand = SelectCommand;
            DA.Fill(ResultsDS);

            // Iterate the results taken from the data source, add them to the new instance.
            foreach (System.Data.DataRow row in ResultsDS.Tables[0].Rows)
            {
                // Create a new instance of the entity.
                Entity Entity = new Entity(Metadata.LogicalName);

                // Get the ID
                Entity.Id = row.Item<Guid>(Metadata.PrimaryIdAttribute);

                // The result set must contain the primary key column, or reading the Id fails
                // before any field is mapped.
                for (int i = 0; i < row.Table.Columns.Count; i++)
                {
                    var Value = row.ItemArray[i];

                    // NULL columns are left out of the entity rather than added with a null value.
                    if (Value != null && Value != System.DBNull.Value)
                    {
                        var AttributeName = row.Table.Columns[i].ColumnName;

                        // Cast to the appropriate data type
                        if (Metadata.Attribute(AttributeName) is MoneyAttributeMetadata)
                        {
                            // Convert it to a money object.
                            Entity.Attributes.Add(
                                AttributeName,
                                new Money((decimal)Value));
                        }
                        else if (Metadata.Attribute(AttributeName) is PicklistAttributeMetadata)
                        {
                            Entity.Attributes.Add(
                                AttributeName,
                                new OptionSetValue((int)Value));
                        }
                        else
                        {
                            Entity.Attributes.Add(
                                AttributeName,
                                Value);
                        }
                    }
                }

                Results.Add(Entity);
            }

            return Results;
        }

        /// <summary>
        /// Deletes the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemToDelete">The item to delete.</param>
        public static void DeleteViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, Entity ItemToDelete)
        {
            DeleteViaSQL(Connection, Service, new List<Entity>() { ItemToDelete });
        }

        /// <summary>
        /// Deletes the via SQL.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ItemsToDelete">The items to delete.</param>
        public static void DeleteViaSQL(System.Data.SqlClient.SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToDelete)
        {
            if (ItemsToDelete.Count > 0)
            {
                Dictionary<string, EntityMetadata> Metadata = new Dictionary<string, EntityMetadata>();

                bool TransactionCompleted = false;
                int Attempts = 1;

                while (!TransactionCompleted)
                {
                    using (System.Data.SqlClient.SqlTransaction Transaction = Connection.BeginTransaction())
                    {
                        // Iterate the items to delete and create sql commands for each
                        foreach (Entity Item in ItemsToDelete)
                        {
                            // Get the metadata for the entity, add it if it hasn't already been retrieved.
                            if (!Metadata.ContainsKey(Item.LogicalName))
                            {
                                Metadata.Add(Item.LogicalName, ObjectHelper.GetEntityMetadata(Service, Item));
                            }

                            // Create the commands
                            List<System.Data.SqlClient.SqlCommand> Commands = GetDeleteSQLCommands(Connection, Item, Metadata[Item.LogicalName]);

                            // Run the commands
                            foreach (var Command in Commands)
                            {
                                // Assign the transaction to the command
                                Command.Transaction = Transaction;

                                bool CommandCompleted = false;
                                int CommandAttempts = 1;

                                while (!CommandCompleted)
                                {
                                    try
                                    {
                                        Command.ExecuteNonQuery();
                                        CommandCompleted = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        CommandAttempts += 1;

                                        if (CommandAttempts > mAllowedSQLAttempts)
                                        {
                                            throw ex;
                                        }
                                        else
                                        {
                                            System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                                        }
                                    }
                                }
                            }
                        }

                        try
                        {
                            Transaction.Commit();
                            TransactionCompleted = true;
                        }
                        catch (Exception ex)
                        {
                            Attempts += 1;

                            if (Attempts > mAllowedSQLAttempts)
                            {
                                throw ex;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the delete SQL commands.
        /// </summary>
        /// <param name="Connection">The connection.</param>
        /// <param name="ItemToDelete">The item to delete.</param>
        /// <param name="ItemMeta">The insert metadata.</param>
        /// <returns>A collection of SQL commands that can be used to delete the extended item.</returns>
        private static List<System.Data.SqlClient.SqlCommand> GetDeleteSQLCommands(System.Data.SqlClient.SqlConnection Connection,
            Entity ItemToDelete, EntityMetadata ItemMeta)
        {
            System.Data.SqlClient.SqlCommand Command1 = Connection.CreateCommand();
            System.Data.SqlClient.SqlCommand Command2 = Connection.CreateCommand();

            // Add the Extension delete statement
            String SqlText = "Delete from [" + ItemMeta.SchemaName + "ExtensionBase] where ";
            SqlText += ItemMeta.PrimaryIdAttribute + " = @" + ItemMeta.PrimaryIdAttribute;
            Command1.CommandText = SqlText;
            Command1.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToDelete.Id);

            // Add the base table delete statement
            SqlText = "Delete from [" + ItemMeta.SchemaName + "Base] where ";
            SqlText += ItemMeta.PrimaryIdAttribute + " = @" + ItemMeta.PrimaryIdAttribute;
            Command2.CommandText = SqlText;
            Command2.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToDelete.Id);
            

            // Order matters. The ExtensionBase row is deleted before the Base row it belongs to.
            return new List<System.Data.SqlClient.SqlCommand>() { Command1, Command2 };
        }

        /// <summary>
        /// Gets all of the web resources for the specific resource type.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ResourceType">Type of the resource.</param>
        /// <param name="NonHiddenOnly">Determines whether hidden resources (typically used by CRM) should be included.</param>
        /// <param name="Columns">The columns.</param>
        /// <param name="SolutionId">Specifies the solution associated to the resources in the results.  If the ID is empty then it is ignored.
        /// If it is specified only the resources for that solution will be returned.</param>
        /// <returns>A collection of web resources based on other provided criteria.</returns>
        public static EntityCollection GetWebResources(IOrganizationService Service, CRMHelpers.eResourceType ResourceType, bool NonHiddenOnly, ColumnSet Columns, Guid SolutionId = new Guid())
        {
            return GetWebResources(Service, new List<CRMHelpers.eResourceType>() { ResourceType }, NonHiddenOnly, Columns, SolutionId);
        }

        /// <summary>
        /// Gets all of the web resources for the provided resource types.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ResourceTypes">Type of the resource.</param>
        /// <param name="NonHiddenOnly">Determines whether hidden resources (typically used by CRM) should be included.</param>
        /// <param name="Columns">The columns.</param>
        /// <param name="SolutionId">Specifies the solution associated to the resources in the results.  If the ID is empty then it is ignored.
        /// If it is specified only the resources for that solution will be returned.</param>
        /// <returns>A collection of web resources based on other provided criteria.</returns>
        public static EntityCollection GetWebResources(IOrganizationService Service, List<CRMHelpers.eResourceType> ResourceTypes, bool NonHiddenOnly, ColumnSet Columns, Guid SolutionId = new Guid())
        {
            // A request for sitemaps alone is served from the sitemap entity, not from
            // webresource.
            if (ResourceTypes.Contains(CRMHelpers.eResourceType.Sitemap) && ResourceTypes.Count == 1)
            {
                return GetSolutionItems(Service, "sitemap", new ColumnSet(true), SolutionId);
            }

            if (SolutionId != new Guid())
            {
                // Create the fetch XML
                string FetchXML = @"<fetch version=""1.0"" output-format=""xml-platform"" mapping=""logical"" distinct=""false"">";
                FetchXML += @"<entity name=""webresource"">";

                if (Columns.AllColumns)
                {
                    FetchXML += @"<all-attributes/>";
                }
                else
                {
                    foreach (var Column in Columns.Columns)
                    {
                        FetchXML += @"<attribute name=""" + Column + @""" />";
                    }
                }

                FetchXML += @"<filter type=""and"">";

                if (!ResourceTypes.Contains(CRMHelpers.eResourceType.All) && ResourceTypes.Count == 1)
                {
                    FetchXML += @"<condition attribute=""webresourcetype"" operator=""eq"" value=""" + (int)ResourceTypes[0] + @""" />";
                }
                else if (!ResourceTypes.Contains(CRMHelpers.eResourceType.All))
                {
                    FetchXML += @"<condition attribute=""webresourcetype"" operator=""in"" >";

                    foreach (var ResourceType in ResourceTypes)
                    {
                        FetchXML += @"<value>" + (int)ResourceType + @"</value>";
                    }

                    FetchXML += @"</condition>";
                }

                if (NonHiddenOnly)
                {
                    FetchXML += @"<condition attribute=""ishidden"" operator=""eq"" value=""false"" />";
                }

                FetchXML += @"</filter>";

                FetchXML += @"<link-entity name=""solutioncomponent"" from=""objectid"" to=""webresourceid"" alias=""aa"">";
                FetchXML += @"<filter type=""and"">";
                // The solution id is written in braces inside the fetch condition.
                FetchXML += @"<condition attribute=""solutionid"" operator=""eq"" value=""{" + SolutionId.ToString() + @"}"" />";
                FetchXML += @"</filter>";
                FetchXML += @"</link-entity>";
                FetchXML += @"</entity>";
                FetchXML += @"</fetch>";

                // Execute the same on the server
                return ObjectHelper.FindEntities(Service, FetchXML);
            }
            else
            {
                if (!ResourceTypes.Contains(CRMHelpers.eResourceType.All) && ResourceTypes.Count == 1)
                {
                    // Find all items of the specified type
                    FilterExpression Filter = new FilterExpression(LogicalOperator.And);
                    Filter.AddCondition("webresourcetype", ConditionOperator.Equal, (int)ResourceTypes[0]);

                    if (NonHiddenOnly)
                    {
                        Filter.AddCondition("ishidden", ConditionOperator.Equal, false);
                    }

                    return FindEntities(Service, "webresource", Filter, false);
                }
                else
                {
                    FilterExpression Filter = new FilterExpression(LogicalOperator.And);
                    if (!ResourceTypes.Contains(CRMHelpers.eResourceType.All))
                    {
                        Filter.AddCondition(
                            new ConditionExpression(
                                "webresourcetype",
                                ConditionOperator.In,
                                ResourceTypes.Select<CRMHelpers.eResourceType, int>((CRMHelpers.eResourceType ResourceTemp) => { return (int)ResourceTemp; }).ToArray()));
                    }

                    if (NonHiddenOnly)
                    {
                        Filter.AddCondition("ishidden", ConditionOperator.Equal, false);
                    }

                    return FindEntities(Service, "webresource", Filter, false);
                }
            }
        }

        /// <summary>
        /// Gets the type of the resource.
        /// </summary>
        /// <param name="Entity">The entity.</param>
        /// <returns></returns>
        public static CRMHelpers.eResourceType GetResourceType(Entity Entity)
        {
            switch (Entity.LogicalName.ToLower())
            {
                case "webresource":
                    // The webresourcetype option value is cast straight to the enum, so the two
                    // numbering schemes must match.
                    return (CRMHelpers.eResourceType)Entity.Attribute<OptionSetValue>("webresourcetype").Value;
                case "sitemap":
                    return CRMHelpers.eResourceType.Sitemap;
                case "systemform":
                    return CRMHelpers.eResourceType.FormXML;
                case "report":
                    return CRMHelpers.eResourceType.Report;
                case "pluginassembly":
                    return CRMHelpers.eResourceType.CustomAssembly;
                case "userqueryvisualization":
                    return CRMHelpers.eResourceType.UserChart;
                case "savedqueryvisualization":
                    return CRMHelpers.eResourceType.SystemChart;
                default:
                    throw new Exception("Please update the 'GetResourceType' to handle the '" + Entity.LogicalName + "' entity type.");
            }
        }

        /// <summary>
        /// Gets the type of the resource.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        /// <returns></returns>
        public static CRMHelpers.eResourceType GetResourceType(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                // An empty file name maps to All, the same result as an unknown extension.
                return CRMHelpers.eResourceType.All;
            }

            string FileExtention = System.IO.Path.GetExtension(FileName);

            switch (FileExtention.ToLower())
            {
                case ".htm":
                case ".html":
                    return CRMHelpers.eResourceType.HTML;
                case ".css":
                    return CRMHelpers.eResourceType.CSS;
                case ".js":
                    return CRMHelpers.eResourceType.Javascript;
                case ".xml":
                    return CRMHelpers.eResourceType.XML;
                case ".jpg":
                    return CRMHelpers.eResourceType.JPG;
                case ".png":
                    return CRMHelpers.eResourceType.PNG;
                case ".gif":
                    return CRMHelpers.eResourceType.GIF;
                case ".xap":
                    return CRMHelpers.eResourceType.Silverlight;
                case ".xsl":
                case ".xslt":
                    return CRMHelpers.eResourceType.XSL;
                case ".ico":
                    return CRMHelpers.eResourceType.ICO;
                case ".rdl":
                    return CRMHelpers.eResourceType.Report;
                case ".crmsitemap":
                    return CRMHelpers.eResourceType.Sitemap;
                case ".crmuserchart":
                    return CRMHelpers.eResourceType.UserChart;
                case ".crmsystemchart":
                    return CRMHelpers.eResourceType.SystemChart;
                default:
                    return CRMHelpers.eResourceType.All;
            }
        }

        /// <summary>
        /// Gets the type of the solution component.
        /// </summary>
        /// <param name="Type">The resource type.</param>
        /// <returns></returns>
        public static eSolutionComponentType GetSolutionComponentType(CRMHelpers.eResourceType Type)
        {
            switch (Type)
            {
                case CRMHelpers.eResourceType.HTML:
                case CRMHelpers.eResourceType.CSS:
                case CRMHelpers.eResourceType.Javascript:
                case CRMHelpers.eResourceType.PNG:
                case CRMHelpers.eResourceType.JPG:
                case CRMHelpers.eResourceType.GIF:
                case CRMHelpers.eResourceType.Silverlight:
                case CRMHelpers.eResourceType.XML:
                case CRMHelpers.eResourceType.XSL:
                case CRMHelpers.eResourceType.ICO:
                    return ObjectHelper.eSolutionComponentType.WebResource;
                case CRMHelpers.eResourceType.CustomAssembly:
                    return ObjectHelper.eSolutionComponentType.PluginAssembly;
                case CRMHelpers.eResourceType.Report:
                    return ObjectHelper.eSolutionComponentType.Report;
                case CRMHelpers.eResourceType.All:
                case CRMHelpers.eResourceType.Sitemap:
                case CRMHelpers.eResourceType.UserChart:
                case CRMHelpers.eResourceType.SystemChart:
                case CRMHelpers.eResourceType.FormXML:
                case CRMHelpers.eResourceType.Unknown:
                    return ObjectHelper.eSolutionComponentType.NotValid;
                default:
                    throw new Exception("Please update the 'GetSolutionComponentType' method to handle the type '" + Type.ToString() + "'");
            }
        }

        /// <summary>
        /// Gets the type of the solution component.
        /// </summary>
        /// <param name="Type">The resource type.</param>
        /// <returns></returns>
        public static string GetEntityName(CRMHelpers.eResourceType Type)
        {
            switch (Type)
            {
                case CRMHelpers.eResourceType.HTML:
                case CRMHelpers.eResourceType.CSS:
                case CRMHelpers.eResourceType.Javascript:
                case CRMHelpers.eResourceType.XML:
                case CRMHelpers.eResourceType.PNG:
                case CRMHelpers.eResourceType.JPG:
                case CRMHelpers.eResourceType.GIF:
                case CRMHelpers.eResourceType.Silverlight:
                case CRMHelpers.eResourceType.XSL:
                case CRMHelpers.eResourceType.ICO:
                    return "webresource";
                case CRMHelpers.eResourceType.Report:
                    return "report";
                case CRMHelpers.eResourceType.CustomAssembly:
                    return "pluginassembly";
                case CRMHelpers.eResourceType.UserChart:
                    return "userqueryvisualization";
                case CRMHelpers.eResourceType.SystemChart:
                    return "savedqueryvisualization";
                case CRMHelpers.eResourceType.FormXML:
                    return "systemform";
                case CRMHelpers.eResourceType.Sitemap:
                    return "sitemap";
                default:
                    throw new Exception("Please update the 'GetEntityName' method to handle the file type of '" + Type.ToString() + "'");
            }
        }

        /// <summary>
        /// Gets the resource content.
        /// </summary>
        /// <param name="Entity">The entity.</param>
        /// <returns></returns>
        public static string GetResourceContent(Entity Entity)
        {
            CRMHelpers.eResourceType ResourceType = GetResourceType(Entity);

            switch (ResourceType)
            {
                case CRMHelpers.eResourceType.Report:
                    return Entity.Attribute<string>("bodytext");
                case CRMHelpers.eResourceType.Sitemap:
                    return Entity.Attribute<string>("sitemapxml");
                case CRMHelpers.eResourceType.SystemChart:
                case CRMHelpers.eResourceType.UserChart:
                    // Generate the xml from the data description and presentation description
                    var Doc = new System.Xml.Linq.XDocument();
                    var Root = new System.Xml.Linq.XElement("visualization");
                    Doc.Add(Root);

                    Root.Add(new System.Xml.Linq.XElement("visualizationid", "{" + Entity.Id.ToString() + "}"));
                    Root.Add(new System.Xml.Linq.XElement("name", Entity.Attribute<string>("name")));
                    Root.Add(new System.Xml.Linq.XElement("description", Entity.Attribute<string>("description")));
                    Root.Add(new System.Xml.Linq.XElement("primaryentitytypecode", Entity.Attribute<string>("primaryentitytypecode")));
                    // datadescription and presentationdescription must hold well-formed XML, or
                    // Parse throws.
                    Root.Add(new System.Xml.Linq.XElement("datadescription", System.Xml.Linq.XDocument.Parse(Entity.Attribute<string>("datadescription")).Root));
                    Root.Add(new System.Xml.Linq.XElement("presentationdescription", System.Xml.Linq.XDocument.Parse(Entity.Attribute<string>("presentationdescription")).Root));
                    Root.Add(new System.Xml.Linq.XElement("isdefault", Entity.Attribute<bool>("isdefault").ToString().ToLower()));

                    return Doc.ToString();
                case CRMHelpers.eResourceType.FormXML:
                    return Entity.Attribute<string>("formxml");
                case CRMHelpers.eResourceType.HTML:
                case CRMHelpers.eResourceType.CSS:
                case CRMHelpers.eResourceType.Javascript:
                case CRMHelpers.eResourceType.XML:
                case CRMHelpers.eResourceType.XSL:
                    var Content = Entity.Attribute<string>("content");

                    // Text web resource content is stored as base64 and decoded as UTF-8.
                    byte[] Data = Convert.FromBase64String(Content);
                    System.Text.Encoding Encoding = System.Text.Encoding.UTF8;

                    return Encoding.GetString(Data);
                default:
                    if (
                        Entity.Attributes.Contains("content") && 
                        Entity.Attributes["content"] is string)
                    {
                        // For other types, content is returned as is, but only when it is stored
                        // as a string.
                        return Entity.Attribute<string>("content");
                    }

                    throw new Exception("Please update the 'GetResourceContent' method to handle the entity '" + Entity.LogicalName + "'");
            }
        }

        /// <summary>
        /// Gets the organization name for the clone URL specified.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="URL">The URL to the organization to clone from.</param>
        /// <returns></returns>
        public static OrganizationDetail GetOrganization(IDiscoveryService Service, Uri URL)
        {
            OrganizationDetailCollection Orgs = CrmServiceHelper.GetOrganizations(Service);

            // Matches the first organization whose UrlName appears anywhere in the URL, ignoring
            // case.
            return
                (from Org
                     in Orgs
                 where URL.OriginalString.ToLowerInvariant().Contains(Org.UrlName.ToLowerInvariant())
                 select Org).FirstOrDefault();
        }

        /// <summary>
        /// Gets the version of CRM that is running on the organization.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ServerName">Name of the organization to get the version information for.</param>
        /// <returns></returns>
        public static System.Version GetOrganizationVersion(IDiscoveryService Service, string ServerName)
        {
            OrganizationDetailCollection Orgs = CrmServiceHelper.GetOrganizations(Service);

            var Version = (from Org
                     in Orgs
                 where ServerName.ToLowerInvariant().Contains(Org.UrlName.ToLowerInvariant())
                 select new Version(Org.OrganizationVersion)).FirstOrDefault();

            return Version;
        }

        /// <summary>
        /// Gets the organization version.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <returns>The version of CRM that is installed on the server.</returns>
        public static System.Version GetOrganizationVersion(Microsoft.Xrm.Sdk.Deployment.DeploymentServiceClient Service)
        {
            var Request = new Microsoft.Xrm.Sdk.Deployment.RetrieveAllRequest();
            Request.EntityType = Microsoft.Xrm.Sdk.Deployment.DeploymentEntityType.Server;

            var Response = (Microsoft.Xrm.Sdk.Deployment.RetrieveAllResponse)Service.Execute(Request);

            foreach (var InstanceId in Response.InstanceTags)
            {
                var Server = (Microsoft.Xrm.Sdk.Deployment.Server)Service.Retrieve(Microsoft.Xrm.Sdk.Deployment.DeploymentEntityType.Server, InstanceId);
                // Only the server entry named "CRM" supplies the version. If no entry has that
                // name, the method returns null.
                if (Server.Name == "CRM")
                {
                    return new Version(Server.Version);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the organization version of the rollup installed on the server.
        /// </summary>
        /// <param name="OrganizationVersion">Organization version number.</param>
        /// <returns></returns>
        public static CRMHelpers.eRollupVersion GetOrganizationRollupVersion(System.Version OrganizationVersion)
        {
            if (OrganizationVersion != null)
            {
                // The checks run from the newest build down, so the first threshold reached wins.
                // For example, 5.0.9690.2800 falls below 2835 and at or above 2730.
                if (OrganizationVersion >= new System.Version("5.0.9690.3218"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate12;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9690.2835"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate11;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9690.2730"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate10;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9690.2243"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate8;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9690.2165"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate7;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9690.1992"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate6;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.1533"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate5;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.1450"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate4;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.1244"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate3;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.1155"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate2;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.1045"))
                {
                    return CRMHelpers.eRollupVersion.RollupUpdate1;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.583"))
                {
                    return CRMHelpers.eRollupVersion.RTM;
                }
                else if (OrganizationVersion >= new System.Version("5.0.9688.53"))
                {
                    return CRMHelpers.eRollupVersion.RC;
                }
                else
                {
                    return CRMHelpers.eRollupVersion.Unknown;
                }
            }
            else
            {
                return CRMHelpers.eRollupVersion.Unknown;
            }
        }

        /// <summary>
        /// Gets the file category for the provided resource type.
        /// </summary>
        /// <param name="ResourceType">Type of the resource.</param>
        /// <returns></returns>
        public static CRMHelpers.eFileCategory GetFileCategory(CRMHelpers.eResourceType ResourceType)
        {
            switch (ResourceType)
            {
                case CRMHelpers.eResourceType.Javascript:
                    return CRMHelpers.eFileCategory.Script;
                case CRMHelpers.eResourceType.HTML:
                case CRMHelpers.eResourceType.CSS:
                case CRMHelpers.eResourceType.XML:
                case CRMHelpers.eResourceType.XSL:
                    return CRMHelpers.eFileCategory.Web;
                case CRMHelpers.eResourceType.PNG:
                case CRMHelpers.eResourceType.JPG:
                case CRMHelpers.eResourceType.GIF:
                case CRMHelpers.eResourceType.ICO:
                    return CRMHelpers.eFileCategory.Images;
                case CRMHelpers.eResourceType.Report:
                    return CRMHelpers.eFileCategory.Reports;
                case CRMHelpers.eResourceType.UserChart:
                case CRMHelpers.eResourceType.SystemChart:
                    return CRMHelpers.eFileCategory.Charts;
                default:
                    return CRMHelpers.eFileCategory.Other;
            }
        }

        /// <summary>
        /// Gets the file category display name.
        /// </summary>
        /// <param name="Category">The category.</param>
        /// <returns></returns>
        public static string GetFileCategoryDisplayName(CRMHelpers.eFileCategory Category)
        {
            switch (Category)
            {
                case CRMHelpers.eFileCategory.Script:
                    return "Javascript";
                case CRMHelpers.eFileCategory.Images:
                    return "Images";
                case CRMHelpers.eFileCategory.Web:
                    return "Web Files";
                case CRMHelpers.eFileCategory.Reports:
                    return "Reports";
                case CRMHelpers.eFileCategory.Charts:
                    return "Charts";
                case CRMHelpers.eFileCategory.Intellisense:
                    return "JavaScript Intellisense Entity Files";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Gets the display name for the resource type.
        /// </summary>
        /// <param name="ResourceType">Type of the resource.</param>
        /// <returns></returns>
        public static string GetResourceTypeDisplayName(CRMHelpers.eResourceType ResourceType)
        {
            switch (ResourceType)
            {
                case CRMHelpers.eResourceType.CSS:
                    return "CSS";
                case CRMHelpers.eResourceType.CustomAssembly:
                    return ".dll";
                case CRMHelpers.eResourceType.FormXML:
                    return "Form XML";
                case CRMHelpers.eResourceType.GIF:
                    return "GIF Image";
                case CRMHelpers.eResourceType.HTML:
                    return "HTML";
                case CRMHelpers.eResourceType.ICO:
                    return "ICO Image";
                case CRMHelpers.eResourceType.Javascript:
                    return "JavaScript";
                case CRMHelpers.eResourceType.JPG:
                    return "JPG Image";
                case CRMHelpers.eResourceType.PNG:
                    return "PNG Image";
                case CRMHelpers.eResourceType.Report:
                    return "SSRS Report";
                case CRMHelpers.eResourceType.Silverlight:
                    return "Silverlight Application";
                case CRMHelpers.eResourceType.Sitemap:
                    return "Sitemap";
                case CRMHelpers.eResourceType.SystemChart:
                    return "System Chart XML";
                case CRMHelpers.eResourceType.UserChart:
                    return "User Chart XML";
                case CRMHelpers.eResourceType.XML:
                    return "XML";
                case CRMHelpers.eResourceType.XSL:
                    return "XSL";
                case CRMHelpers.eResourceType.CodeFile:
                    return "Code File";
                case CRMHelpers.eResourceType.All:
                    return null;
                default:
                    throw new Exception("Please update the 'GetResourceTypeDisplayName' method to handle the type '" + ResourceType.ToString() + "'");
            }
        }

        /// <summary>
        /// Gets the solution items.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">Name of the entity.</param>
        /// <param name="Columns">The columns.</param>
        /// <param name="SolutionId">Specifies the solution associated to the results to retrieve.  If the ID is empty then it is ignored.</param>
        /// <returns></returns>
        public static EntityCollection GetSolutionItems(IOrganizationService Service, string EntityName, ColumnSet Columns, Guid SolutionId = new Guid())
        {
            // Create the fetch XML
            string FetchXML = @"<fetch version=""1.0"" output-format=""xml-platform"" mapping=""logical"" distinct=""false"">";
            FetchXML += @"<entity name=""" + EntityName + @""">";

            if (Columns.AllColumns)
            {
                FetchXML += @"<all-attributes/>";
            }
            else
            {
                foreach (var Column in Columns.Columns)
                {
                    FetchXML += @"<attribute name=""" + Column + @""" />";
                }
            }

            // sitemap, ribbon and report are not filtered on iscustomizable. All other types
            // return only customizable records.
            if (EntityName != "sitemap" && EntityName != "ribbon" && EntityName != "report")
            {
                FetchXML += @"<filter type=""and"">";

                FetchXML += @"<condition attribute=""iscustomizable"" operator=""eq"" value=""true"" />";

                FetchXML += @"</filter>";
            }
            if (SolutionId != new Guid())
            {
                // Create the link entity
                FetchXML += @"<link-entity name=""solutioncomponent"" from=""objectid"" to=""" + EntityName + @"id"" alias=""aa"">";
                FetchXML += @"<filter type=""and"">";
                FetchXML += @"<condition attribute=""solutionid"" operator=""eq"" value=""{" + SolutionId.ToString() + @"}"" />";
                FetchXML += @"</filter>";
                FetchXML += @"</link-entity>";
            }

            FetchXML += @"</entity>";
            FetchXML += @"</fetch>";

            return ObjectHelper.FindEntities(Service, FetchXML);
        }

        /// <summary>
        /// Finds the solutions.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="ExcludeManaged">Excludes managed solutions if set to true.</param>
        /// <returns></returns>
        public static EntityCollection FindSolutions(IOrganizationService Service, bool ExcludeManaged = true)
        {
            List<ConditionExpression> Conditions = new List<ConditionExpression>();
            Conditions.Add(new ConditionExpression("isvisible", ConditionOperator.Equal, true));
            if (ExcludeManaged)
            {
                Conditions.Add(new ConditionExpression("ismanaged", ConditionOperator.Equal, false));
            }

            return FindEntities(Service, "solution", false, Conditions.ToArray());
        }

        /// <summary>
        /// Adds the solution component to the specified solution.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="SolutionUniqueName">Name of the solution.</param>
        /// <param name="ComponentType">Type of the component.</param>
        /// <param name="Id">The id.</param>
        public static void AddToSolution(IOrganizationService Service, string SolutionUniqueName, eSolutionComponentType ComponentType, Guid Id)
        {
            var Request = new Microsoft.Crm.Sdk.Messages.AddSolutionComponentRequest()
            {
                ComponentType = (int)ComponentType,
                ComponentId = Id,
                SolutionUniqueName = SolutionUniqueName
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Gets the form entities.
        /// </summary>
        /// <param name="Service">The proxy used to access the CRM organization </param>
        /// <param name="EntityName">Name of the entity.</param>
        /// <returns></returns>
        public static EntityCollection GetFormEntities(IOrganizationService Service, string EntityName)
        {
            // Create the conditions that be be used to retrieve the forms for the entity
            ConditionExpression ObjectCondiiton = new ConditionExpression("objecttypecode", ConditionOperator.Equal, EntityName);
            ConditionExpression Condition2 = new ConditionExpression("type", ConditionOperator.Equal, 2);

            return ObjectHelper.FindEntities(Service, "systemform", false, ObjectCondiiton, Condition2);
        }

        /// <summary>
        /// Gets the form XML.
        /// </summary>
        /// <param name="FormEntity">The form entity.</param>
        /// <returns></returns>
        public static CRMForm GetFormXML(Entity FormEntity)
        {
            System.Xml.Linq.XDocument FormXML = System.Xml.Linq.XDocument.Parse(FormEntity.Attribute<string>("formxml"), System.Xml.Linq.LoadOptions.None);

            // The first node is taken as the form's root element, so the XML must start with an
            // element, not a comment.
            System.Xml.Linq.XElement ItemRoot = (System.Xml.Linq.XElement)FormXML.FirstNode;

            return new ObjectHelper.CRMForm(ItemRoot);
        }

        /// <summary>
        /// Formats an address for display.
        /// </summary>
        /// <param name="Name">The name of the recipient.</param>
        /// <param name="Address1">The first section of the address.</param>
        /// <param name="Address2">The second section of the address.</param>
        /// <param name="City">The city.</param>
        /// <param name="State">The state.</param>
        /// <param name="PostalCode">The postal code.</param>
        /// <returns></returns>
        public static string FormatAddress(string Name, string Address1, string Address2, string City, string State,
            string PostalCode)
        {
            string OutputAddress = string.Empty;

            if (!string.IsNullOrEmpty(Name))
            {
                OutputAddress = Name;
            }

            if (!string.IsNullOrEmpty(Address1))
            {
                if (!string.IsNullOrEmpty(OutputAddress))
                {
                    OutputAddress += Environment.NewLine;
                }

                OutputAddress += Address1;
            }

            if (!string.IsNullOrEmpty(Address2))
            {
                if (!string.IsNullOrEmpty(OutputAddress))
                {
                    OutputAddress += Environment.NewLine;
                }
                OutputAddress += Address2;
            }

            if (!string.IsNullOrEmpty(City))
            {
                if (!string.IsNullOrEmpty(OutputAddress))
                {
                    OutputAddress += Environment.NewLine;
                }

                OutputAddress += City;
                // City, state and postal code share one line. For example, "Town", "ST", "12345"
                // gives "Town, ST 12345".
                if (!string.IsNullOrEmpty(State))
                {
                    OutputAddress += ", " + State;
                }

                if (!string.IsNullOrEmpty(PostalCode))
                {
                    OutputAddress += " " + PostalCode;
                }
            }
            else if (!string.IsNullOrEmpty(State))
            {
                if (!string.IsNullOrEmpty(OutputAddress))
                {
                    OutputAddress += Environment.NewLine;
                }

                OutputAddress += State;

                if (!string.IsNullOrEmpty(PostalCode))
                {
                    OutputAddress += " " + PostalCode;
                }
            }
            else if (!string.IsNullOrEmpty(PostalCode))
            {
                if (!string.IsNullOrEmpty(OutputAddress))
                {
                    OutputAddress += Environment.NewLine;
                }

                OutputAddress += PostalCode;
            }

            return OutputAddress;
        }

        /// <summary>
        /// Determines how the date time will be formatted when converting datetime to strings.
        /// </summary>
        public static string DateTimeFormatString
        {
            get
            {
                return mDateTimeFormatString;
            }
            set
            {
                mDateTimeFormatString = value;
            }
        }

        /// <summary>
        /// Determines the number of digits that will be used by the currency format method.
        /// </summary>
        public static int CurrencyDigitsOfPrecision
        {
            get
            {
                return mCurrencyDigitsOfPrecision;
            }
            set
            {
                mCurrencyDigitsOfPrecision = value;
            }
        }

        /// <summary>
        /// Adds additional special characters that will be checked and corrected
        /// when pulling attribute/property values from an entity.
        /// </summary>
        /// <param name="Character">The bad character to look for.</param>
        /// <param name="ReplacementCharacter">The replacement character to use if the bad character is found.</param>
        public static void AddGetAttributeValueAsStringSpecialCharacterHandling(string Character, string ReplacementCharacter)
        {
            // Adding a character that is already registered replaces its earlier replacement.
            if (mSpecialCharacterHandling.ContainsKey(Character))
            {
                mSpecialCharacterHandling[Character] = ReplacementCharacter;
            }
            else
            {
                mSpecialCharacterHandling.Add(Character, ReplacementCharacter);
            }
        }
        #endregion
    }
    #endregion
}
