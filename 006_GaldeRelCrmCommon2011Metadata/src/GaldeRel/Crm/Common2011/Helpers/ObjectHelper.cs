using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using BitFactory.Logging;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Deployment;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Query;

namespace GaldeRel.Crm.Common2011.Helpers
{
    /// <summary>
    /// Helper Methods For Accessing Objects in the MS CRM System
    /// </summary>
    public class ObjectHelper
    {
        private static string mDateTimeFormatString = "MM/dd/yyyy";
        /// <summary>
        /// If any type of Special Character handling needs to be done in the getting the string value of an object, add them here with the replacement value.  Use with Getting Attribute value as a string
        /// </summary>
        private static Dictionary<string, string> mSpecialCharacterHandling = new Dictionary<string, string>();
        private static int mCurrencyDigitsOfPrecision = 2;
        private static object mEntityMetadataLockObject = new object();
        private static Dictionary<string, EntityMetadata> mEntityMetadata;
        private static DateTime mDateLastRetrieved = DateTime.MinValue;

        /// <summary>
        /// Amount of times to attempt to write to the sql database
        /// </summary>
        private static int mAllowedSQLAttempts = 5;
        /// <summary>
        /// The amount of milliseconds to wait every time a connection fails
        /// </summary>
        private static int mSQLRetryWaitTime = 500;
        #region Properties

        /// <summary>
        /// The "Long Date" Format String to use when getting the date value of an attribute as string.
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
        /// The amount of digits of precision to use when getting the currency value of an attribute.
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
        #endregion

        /// <summary>
        /// Use this method to add special character handling to getting the string value of MS CRM Entity
        /// </summary>
        /// <param name="Character">Character To Replace</param>
        /// <param name="ReplacementCharacter">Value To Replace The Character With</param>
        public static void AddGetAttributeValueAsStringSpecialCharacterHandling(string Character, string ReplacementCharacter)
        {
            if (mSpecialCharacterHandling.ContainsKey(Character))
            {
                mSpecialCharacterHandling[Character] = ReplacementCharacter;
            }
            else
            {
                mSpecialCharacterHandling.Add(Character, ReplacementCharacter);
            }
        }

        /// <summary>
        /// Write to logger if it is set up
        /// </summary>
        /// <param name="Info"></param>
        private static void WriteTrace(string Info)
        {
            if (Logger != null)
            {
                Logger.LogDebug(Info);
            }
        }

        /// <summary>
        /// Property that exposes the Logger to the inner methods
        /// </summary>
        public static Logger Logger { get; set; }

        #region General MS CRM Helper Functions

        /// <summary>
        /// Returns the Current User From the Crm System
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <returns>Current User</returns>
        public static WhoAmIResponse GetCurrentUser(IOrganizationService Service)
        {
            WhoAmIRequest user = new WhoAmIRequest();
            return (WhoAmIResponse)Service.Execute(user);
        }

        /// <summary>
        /// Find a singular entity based on filter
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityTypeName">CRM Entity To Search</param>
        /// <param name="Filter">CRM Filter Used To Specify Properties Searched Against in OR'ed together.  If And functionaility is desired then see FindEntity(Service, EntityTypeName, ColumnSet, params ConditionExpression[])</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, FilterExpression Filter, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection EntCol = FindEntities(Service, EntityTypeName, Filter, ActiveOnly);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Find a singular entity based on filter
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityTypeName">CRM Entity To Search</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <param name="Conditions">Inline ConditionExpressions to create a filter for this Find operation</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection EntCol = FindEntities(Service, EntityTypeName, ActiveOnly, Conditions);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Find a singular entity based on filter
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityTypeName">CRM Entity To Search</param>
        /// <param name="Columns">Columns To Retrieve</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <param name="Conditions">Inline ConditionExpressions to create a filter for this Find operation</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection EntCol = FindEntities(Service, EntityTypeName, Columns, ActiveOnly, Conditions);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Find a singular entity based on filter
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityTypeName">CRM Entity To Search</param>
        /// <param name="Columns">Columns To Retrieve</param>
        /// <param name="Filter">CRM Filter Used To Specify Properties Searched Against in OR'ed together.  If And functionaility is desired then see FindEntity(Service, EntityTypeName, ColumnSet, params ConditionExpression[])</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntity(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, FilterExpression Filter, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection EntCol = FindEntities(Service, EntityTypeName, Columns, Filter, null, ActiveOnly);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Find a singular entity based on filter
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Query">Query Expression used to find an entity</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntity(IOrganizationService Service, QueryExpression Query)
        {
            WriteTrace("ObjectHelper.FindEntity called");
            EntityCollection EntCol = FindEntities(Service, Query, true);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds an Entity based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Attribute To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;
            return FindEntityByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);
        }

        /// <summary>
        /// Finds an Entity based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entitiy Attribute To Search Against. This is assuming the schema name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly, params string[] Columns)
        {
            WriteTrace("ObjectHelper.FindEntityByAttributeValue called");
            //Set the Columns
            ColumnSet Cols = new ColumnSet();
            Cols.AddColumns(Columns);

            EntityCollection EntCol = FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Cols, ActiveOnly);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds an Entity based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entitiy Attribute To Search Against. This is assuming the logical name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <param name="Columns">Columns to retrieve</param>
        /// <returns>Found CRM Entity</returns>
        public static Entity FindEntityByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, ColumnSet Columns, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntityByAttributeValue called");
            EntityCollection EntCol = FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);
            if (EntCol != null && EntCol.Entities.Count > 0)
            {
                return EntCol.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Attribute To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;
            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Columns, ActiveOnly);
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Attribute To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, bool ActiveOnly, params string[] Columns)
        {
            //Set the Columns
            ColumnSet Cols = new ColumnSet();
            Cols.AddColumns(Columns);

            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, Value, Cols, ActiveOnly);
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Attribute To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="Value">Value to Search Against for the specified column</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntitiesByAttributeValue(IOrganizationService Service, string EntityType, string AttributeName, object Value, ColumnSet Columns, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntitiesByAttributeValue called");
            ConditionExpression Cond = new ConditionExpression();
            Cond.AttributeName = AttributeName;
            Cond.Operator = ConditionOperator.Equal;
            Cond.Values.Add(Value);

            return FindEntities(Service, EntityType, Columns, ActiveOnly, Cond);
        }

        /// <summary>
        /// Finds CRM Entities that relate to the one in question
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Relationship Attribute Metadata To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="RelatedEntity">Entity which should be related</param>
        /// <param name="ActiveOnly">Use this to indicate wheither to get active only.</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, Entity RelatedEntity, bool ActiveOnly)
        {
            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, RelatedEntity.Id, ActiveOnly);
        }

        /// <summary>
        /// Finds CRM Entities that relate to the one in question
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Relationship Attribute Metadata To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="RelatedEntity">Entity which should be related</param>
        /// <param name="ActiveOnly">Use this to indicate wheither to get active only.</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity, bool ActiveOnly)
        {
            return FindRelatedEntities(Service, EntityType, AttributeName, RelatedEntity, ActiveOnly, new ColumnSet(true));
        }

        /// <summary>
        /// Finds CRM Entities that relate to the one in question
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Entity Relationship Attribute Metadata To Search Against.  This is assuming the logical name of the attribute.</param>
        /// <param name="RelatedEntity">Entity which should be related</param>
        /// <param name="ActiveOnly">Use this to indicate wheither to get active only.</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity, bool ActiveOnly, params string[] Columns)
        {
            return FindRelatedEntities(Service, EntityType, AttributeName, RelatedEntity, ActiveOnly, new ColumnSet(Columns));
        }

        /// <summary>
        /// Finds CRM Entities that relate to the one in question
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="AttributeName">Name of the Attribute in question.  This is assuming the logical name of the attribute.</param>
        /// <param name="RelatedEntity">Entity which should be related</param>
        /// <param name="ActiveOnly">Use this to indicate wheither to get active only.</param>
        /// <param name="Columns">Columns which should be returned</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string EntityType, string AttributeName, EntityReference RelatedEntity, bool ActiveOnly, ColumnSet Columns)
        {
            return FindEntitiesByAttributeValue(Service, EntityType, AttributeName, RelatedEntity.Id, Columns, ActiveOnly);
        }

        #region Many To Many Helpers
        /// <summary>
        /// Find entities using the many to many link
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Parent">Parent entity that is being used to link to child.</param>
        /// <param name="ChildEntityTypeName">Name of the Child Entity</param>
        /// <param name="IntermediateTableName">Name of the Intermediate Table that is used for the Many To Many relationship</param>
        /// <param name="ActiveOnly">Use this to indicate wheither to get active only.</param>
        /// <returns>Collection of Entitites that are Linked Through the many to many table</returns>
        public static EntityCollection FindRelatedEntities(IOrganizationService Service, Entity Parent, string ChildEntityTypeName, string IntermediateTableName, bool ActiveOnly)
        {
            return FindRelatedEntities(Service, Parent.LogicalName, Parent.Id, ChildEntityTypeName, IntermediateTableName, ActiveOnly, null);
        }

        public static EntityCollection FindRelatedEntities(IOrganizationService Service, string ParentEntityTypeName, Guid ParentID, string ChildEntityTypeName, string IntermediateTableName, bool ActiveOnly, ColumnSet Columns = null)
        {
            //Create a condition for the attribute id column
            ConditionExpression ParentIdCondition = new ConditionExpression();
            // All key names are built by appending "id" to the entity names, e.g. parent
            // "systemuser" gives "systemuserid". The intermediate table must expose both keys
            // under those exact names.
            ParentIdCondition.AttributeName = ParentEntityTypeName + "id";
            ParentIdCondition.Operator = ConditionOperator.Equal;
            ParentIdCondition.Values.Add(ParentID);

            // Build condition expression
            LinkEntity middleEntity = new LinkEntity();
            // The child is joined to the intermediate table on the child's key, then (outerEntity)
            // the intermediate table is joined to the parent. The parent id condition is applied
            // on both links.
            middleEntity.LinkFromEntityName = ChildEntityTypeName;
            middleEntity.LinkFromAttributeName = ChildEntityTypeName + "id";
            middleEntity.LinkToEntityName = IntermediateTableName;
            middleEntity.LinkToAttributeName = ChildEntityTypeName + "id";
            middleEntity.LinkCriteria = new FilterExpression();
            middleEntity.LinkCriteria.Conditions.Add(ParentIdCondition);

            // Build Outer Link
            LinkEntity outerEntity = new LinkEntity();
            outerEntity.LinkFromEntityName = IntermediateTableName;
            outerEntity.LinkFromAttributeName = ParentEntityTypeName + "id";
            outerEntity.LinkToEntityName = ParentEntityTypeName;
            outerEntity.LinkToAttributeName = ParentEntityTypeName + "id";
            outerEntity.LinkCriteria = new FilterExpression();
            outerEntity.LinkCriteria.Conditions.Add(ParentIdCondition);

            //Add link entity
            middleEntity.LinkEntities.Add(outerEntity);

            if (Columns == null)
            {
                Columns = new ColumnSet(true);
            }

            // No caller filter is passed here; the ActiveOnly branch in the next overload still adds
            // the active condition to this query.
            return FindEntities(Service, ChildEntityTypeName, Columns, null, new List<LinkEntity>() { middleEntity }, ActiveOnly);
        }
        #endregion

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="Filter">CRM Filter Used To Specify Properties Searched Against in OR'ed together.  If And functionaility is desired then see FindEntity(Service, EntityTypeName, ColumnSet, params ConditionExpression[])</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, FilterExpression Filter, bool ActiveOnly)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;
            return FindEntities(Service, EntityTypeName, Columns, Filter, ActiveOnly);
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="Conditions">Inline ConditionExpressions to create a filter for this Find operation</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;
            return FindEntities(Service, EntityTypeName, Columns, ActiveOnly, Conditions);
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <param name="Conditions">Inline ConditionExpressions to create a filter for this Find operation</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, bool ActiveOnly, params ConditionExpression[] Conditions)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            FilterExpression Filter = new FilterExpression();
            Filter.FilterOperator = LogicalOperator.And;
            if (Conditions != null)
            {
                foreach (ConditionExpression Cond in Conditions)
                {
                    Filter.Conditions.Add(Cond);
                }
            }
            return FindEntities(Service, EntityTypeName, Columns, Filter, ActiveOnly);
        }

        /// <summary>
        /// Finds a collection of Entities based on a column, its value, and column selection
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <param name="Filter">CRM Filter Used To Specify Properties Searched Against in OR'ed together.  If And functionaility is desired then see FindEntity(Service, EntityTypeName, ColumnSet, params ConditionExpression[])</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, FilterExpression Filter, bool ActiveOnly, List<OrderExpression> Sorting = null)
        {
            WriteTrace("ObjectHelper.FindEntities called");

            return FindEntities(Service, EntityTypeName, Columns, Filter, null, ActiveOnly, Sorting);
        }

        public static EntityCollection FindEntities(IOrganizationService Service, string EntityTypeName, ColumnSet Columns, FilterExpression Filter, List<LinkEntity> LinkEntities, bool ActiveOnly, List<OrderExpression> Sorting = null)
        {
            WriteTrace("ObjectHelper.FindEntities called");
            //If we shouldn't return inactive, then check to make sure the entity being returned is a type that can be inactive
            if (ActiveOnly == true)
            {
                //These entities do not contain a status therefore we should not be filtering against state/status.
                FilterExpression TempFilter = new FilterExpression();
                // These entity types have no statecode column, so no active condition is added for
                // them and the caller's filter is used unchanged.
                List<string> NoStateList = new List<string>() { "annotation", "publisher", "usersettings", "plugintype", "role", "savedqueryvisualization", "userqueryvisualization", "report" };

                //System Users have a different way of determining their active state
                if (EntityTypeName == "systemuser")
                {
                    // systemuser tracks activity through isdisabled rather than statecode, so
                    // active users are those with isdisabled = false.
                    TempFilter.AddCondition("isdisabled", ConditionOperator.Equal, false);
                }
                else if (!NoStateList.Contains(EntityTypeName))
                {
                    TempFilter.AddCondition("statecode", ConditionOperator.Equal, (int)EntityState.Active);
                }

                // The caller's filter is nested as a child of this AND filter, so its own operator
                // (OR by default) still applies inside the active-record condition.
                TempFilter.FilterOperator = LogicalOperator.And;
                //Make it an And Filter
                if (TempFilter.Conditions.Count > 0)
                {
                    if (Filter != null) TempFilter.Filters.Add(Filter);
                    Filter = TempFilter;
                }
            }

            //CRM Entities have paging built into the request.  If we are getting all records, we need to specify paging.
            //Previous versions of our crm sdk defaulted the Page Number to 1 if it was null.  This no longer occurs so instead
            //we need to specify it since the paging cookie is checked after its initial call
            QueryExpression Query = new QueryExpression();
            Query.EntityName = EntityTypeName;
            Query.ColumnSet = Columns;
            Query.Criteria = Filter;
            Query.Orders.AddRange(Sorting);
            // The paging loop in FindEntities(Service, Query) keeps raising PageNumber from this
            // starting value and feeding back each PagingCookie, so every page is read before
            // returning.
            Query.PageInfo.PageNumber = 1;
            if (LinkEntities != null && LinkEntities.Count > 0)
            {
                foreach (LinkEntity Link in LinkEntities)
                {
                    Query.LinkEntities.Add(Link);
                }
            }

            // The combined collection keeps the MoreRecords and PagingCookie of the last page
            // read. Each earlier page is appended after the newer one, so later pages come first
            // in the result.
            return FindEntities(Service, Query);
        }

        /// <summary>
        /// Finds a collection of Entities based on a query expression
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityType">CRM Entity To Search</param>
        /// <param name="Query">Query Expression used to find an entity</param>
        /// <param name="RetrieveAllRecords">When true, retrieves all records</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, QueryExpression Query, bool RetrieveAllRecords = true)
        {
            // retrieve the first page.  
            EntityCollection response = Service.RetrieveMultiple(Query);

            // if more records exist ..
            while (response.MoreRecords && RetrieveAllRecords != false)
            {
                // hold onto this page
                System.Collections.Generic.IList<Entity> result = response.Entities;

                // set paging info to next page
                Query.PageInfo.PagingCookie = response.PagingCookie;

                // increment page to next page
                Query.PageInfo.PageNumber ++;

                // get next page
                response = Service.RetrieveMultiple(Query);

                // combine results
                response.Entities.AddRange(result);
            }

            // by now, all records have been read in.
            return response;
        }

        /// <summary>
        /// Get all of the roles for a given user
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param> 
        /// <param name="UserID">Use which is having roles retrieved</param>
        /// <returns>All of the roles</returns>
        public static EntityCollection GetUserRoles(IOrganizationService Service, Guid UserID)
        {
            // Reads role records through the systemuserroles intersect table for one user.
            return FindRelatedEntities(Service, "systemuser", UserID, "role", "systemuserroles", true, null);
        }

        /// <summary>
        /// Simply Gets all Entities without any fancy filtering
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">CRM Entity To Retrieve All Items For</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection GetAllEntities(IOrganizationService Service, string EntityName, bool ActiveOnly)
        {
            return FindEntities(Service, EntityName, (FilterExpression)null, ActiveOnly);
        }

        /// <summary>
        /// Simply Gets all Entities without any fancy filtering
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">CRM Entity To Retrieve All Items For</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <param name="ActiveOnly">Use this to specify if only Active records should be searched against</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection GetAllEntities(IOrganizationService Service, string EntityName, ColumnSet Columns, bool ActiveOnly)
        {
            return FindEntities(Service, EntityName, Columns, null, ActiveOnly);
        }

        /// <summary>
        /// Returns an Entity By Its Unique ID (GUID)
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">CRM Entity To Search</param>
        /// <param name="EntityId">GUID of the Entity to Retrieve</param>
        /// <returns>CRM Entity With All Columns Being Retrieved</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId)
        {
            ColumnSet Columns = new ColumnSet();
            Columns.AllColumns = true;
            return GetEntityById(Service, EntityName, EntityId, Columns);
        }

        /// <summary>
        /// Returns an Entity By Its Unique ID (GUID)
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">CRM Entity To Search</param>
        /// <param name="EntityId">GUID of the Entity to Retrieve</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>CRM Entity With All Columns Being Retrieved</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId, params string[] Columns)
        {
            ColumnSet Cols = new ColumnSet();
            Cols.AddColumns(Columns);
            return GetEntityById(Service, EntityName, EntityId, Cols);
        }

        /// <summary>
        /// Returns an Entity By Its Unique ID (GUID)
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">CRM Entity To Search</param>
        /// <param name="EntityId">GUID of the Entity to Retrieve</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>CRM Entity With Requested Columns Being Retrieved</returns>
        public static Entity GetEntityById(IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            WriteTrace("GetEntityById called");
            WriteTrace("Entity ID: " + EntityId.ToString());
            WriteTrace("Entity Name: " + EntityName);

            //Get and return all of the entities
            return Service.Retrieve(EntityName, EntityId, Columns);
        }

        /// <summary>
        /// Returns the unpublished version of the entity
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityToRetrieve">Entity Reference that has the name and the id of the item to retrieve</param>
        /// <param name="Columns">Columns that should be returned with the request</param>
        /// <returns>Unpublished Entity</returns>
        public static Entity GetUnPublishedEntityById(IOrganizationService Service, string EntityName, Guid EntityId, ColumnSet Columns)
        {
            return GetUnPublishedEntityById(Service, new EntityReference(EntityName, EntityId), Columns);
        }

        /// <summary>
        /// Returns the unpublished version of the entity
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityToRetrieve">Entity Reference that has the name and the id of the item to retrieve</param>
        /// <param name="Columns">Columns that should be returned with the request</param>
        /// <returns>Unpublished Entity</returns>
        public static Entity GetUnPublishedEntityById(IOrganizationService Service, EntityReference EntityToRetrieve, ColumnSet Columns)
        {
            RetrieveUnpublishedRequest Request = new RetrieveUnpublishedRequest();
            Request.ColumnSet = Columns;
            Request.Target = EntityToRetrieve;

            RetrieveUnpublishedResponse Response = Service.Execute(Request) as RetrieveUnpublishedResponse;
            return Response.Entity;
        }

        /// <summary>
        /// Gets the actual entity behind a given EntityReference
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name and Id of the Entity Reference, the entity will be retrieved</param>
        /// <returns>CRM Entity With All Columns Being Retrieved</returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity)
        {
            WriteTrace("GetEntityFromEntityReference called");
            return GetEntityById(Service, Entity.LogicalName, Entity.Id);
        }

        /// <summary>
        /// Gets the actual entity behind a given EntityReference
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name and Id of the Entity Reference, the entity will be retrieved</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>CRM Entity With Requested Columns Being Retrieved</returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity, ColumnSet Columns)
        {
            return GetEntityById(Service, Entity.LogicalName, Entity.Id, Columns);
        }

        /// <summary>
        /// Gets the actual entity behind a given EntityReference
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name and Id of the Entity Reference, the entity will be retrieved</param>
        /// <param name="Columns">Columns which should be retrieved</param>
        /// <returns>CRM Entity With Requested Columns Being Retrieved</returns>
        public static Entity GetEntityFromEntityReference(IOrganizationService Service, EntityReference Entity, params string[] Columns)
        {
            return GetEntityById(Service, Entity.LogicalName, Entity.Id, Columns);
        }

        /// <summary>
        /// Gets the entity reference for a given entity
        /// </summary>
        /// <param name="Entity">Entity to create the reference for</param>
        /// <returns>CRM Entity Reference</returns>
        public static EntityReference GetEntityReference(Entity Entity)
        {
            return new EntityReference(Entity.LogicalName, Entity.Id);
        }

        /// <summary>
        /// Find Entities using FetchXML Expression
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="FetchXML">FetchXML used to specify query expression</param>
        /// <returns>Found CRM Entity Collection</returns>
        public static EntityCollection FindEntities(IOrganizationService Service, string FetchXML)
        {
            ExecuteFetchRequest Request = new ExecuteFetchRequest();
            Request.FetchXml = FetchXML;
            // This sends the fetch once and returns only the first page, with no paging loop.
            return Service.RetrieveMultiple(new FetchExpression(FetchXML));
        }

        /// <summary>
        /// Takes a potential complex path of attributes (i.e. parentaccountid.name) and gets the property value as string from it.  Additionally it can take a watered down format string reference.
        /// </summary>
        /// <param name="Service">Service reference used to retrieve other items if necessary.</param>
        /// <param name="Entity">Crm Entity Too get Value From</param>
        /// <param name="AttributePath">Path to the attribute that should be retrieved.  The syntax for this string is [navigation-path]:[format-string]. All values are not required such as [navigation-path] or [format-string].  Curly braces also if add them will be stripped.</param>
        /// <returns>String representation of the attribute based on the path and if a format string is defined it returns it.</returns>
        public static string GetValueAsString(IOrganizationService Service, Entity Entity, string AttributePath)
        {
            if (Service == null || Entity == null || string.IsNullOrEmpty(AttributePath))
            {
                //Make sure we have a valid Object
                return null;
            }

            //Get Current Attribute Name and any format string
            WriteTrace("GetAttributeValueAsString: AttributePath: " + AttributePath);

            // Braces are stripped so "{parentaccountid.name}" and "parentaccountid.name" are
            // handled the same way.
            AttributePath = AttributePath.Replace("{", String.Empty).Replace("}", string.Empty);
            //If the Attribute Name contains a "." then we are going to need to recurse.
            if (AttributePath.Contains("."))
            {
                // For "parentaccountid.name:N2" this gives NextAttributeName "parentaccountid" and
                // RemainingPath "name:N2".
                string NextAttributeName = GetNextAttributeNameInPath(AttributePath);
                string RemainingPath = GetRemainingPath(AttributePath);
                if (Entity.Attributes.Contains(NextAttributeName))
                {
                    //If the next attribute is an entity reference type the reference is to another entity.
                    if (Entity.Attributes[NextAttributeName] is EntityReference)
                    {
                        //Get next attribute in path for the columnset, pass it to the recursed function as a formality since we already have it above
                        string NextPathAttributeName = GetNextAttributeNameInPath(RemainingPath);
                        // Only the next attribute in the path is retrieved from the referenced
                        // record, which keeps each hop to one column.
                        Entity TempEnt = GetEntityFromEntityReference(Service, Entity.Attributes[NextAttributeName] as EntityReference, new string[] { NextPathAttributeName });
                        return GetValueAsString(Service, TempEnt, RemainingPath);
                    }
                    //If we have another value.  We can simply pass along the next part of the chain.  The Object Recursive Function loops through each attribute in the chain individually.
                    else
                    {
                        // Non-reference values are walked by .NET reflection on the remaining
                        // path, not by CRM attribute names.
                        return GetValueAsString(Entity.Attributes[NextAttributeName], RemainingPath, null);
                    }
                }

                // A missing link attribute anywhere in the path gives null, while a missing final
                // attribute gives an empty string.
                return null;
            }

            //Otherwise we are trying to get the value for this property.
            string AttributeName = GetNextAttributeNameInPath(AttributePath);
            // The format string is everything after the first ':'. For "createdon:yyyy-MM-dd" this
            // is "yyyy-MM-dd".
            string FormatString = GetFormatStringFromPath(AttributePath);

            WriteTrace("GetAttributeValueAsString: Contains Attribute: " + Entity.Attributes.ContainsKey(AttributeName).ToString());
            if (Entity == null || string.IsNullOrEmpty(AttributeName))
            {
                WriteTrace("Please make sure the Entity is not null and the attribute name is " + "specified.");
                //Something that should not occur, but just to stop us from getting the wrong result. We need to state what happened.
                throw new Exception("Please make sure the Entity is not null and the attribute name is " + "specified.");
            }

            //If the attribute does not contain a value then simply return a blank string.
            if (!Entity.Attributes.ContainsKey(AttributeName))
            {
                return string.Empty;
            }

            string Value = string.Empty;
            object AttributeValue = Entity.Attributes[AttributeName];
            // Metadata is fetched even when a format string is given, so an unknown entity name
            // still causes a server call here.
            AttributeMetadata AttributeMeta = GetAttributeMetadata(Service, Entity.LogicalName, AttributeName);

            if (string.IsNullOrEmpty(FormatString))
            {
                Value = GetValueAsString(Service, AttributeMeta, AttributeValue);
            }
            else
            {
                // With a format string, the raw attribute object is formatted directly. Labels,
                // lookups and the special-character replacements are not applied.
                Value = FormatValue(AttributeValue, FormatString);
            }

            return Value;
        }

        /// <summary>
        /// Parses an attribute path to get the next step.  Format string is not considered in this logic, it should already be removed before calling.
        /// </summary>
        /// <param name="Path">Attribute Path</param>
        /// <returns>Next attribute in the path.</returns>
        private static string GetNextAttributeNameInPath(string Path)
        {
            string RetVal = Path;

            //Get the attribute that is being passed in.
            if (Path.Contains("."))
            {
                // Splits on the first '.' only. "a.b.c" yields "a", and the rest is handled by
                // later calls.
                RetVal = Path.Substring(0, Path.IndexOf("."));
            }

            //Remove any format string if it is contained in the path.
            if (RetVal.Contains(":"))
            {
                // Drops a trailing format, so "name:N2" yields "name".
                RetVal = RetVal.Substring(0, RetVal.IndexOf(":"));
            }

            return RetVal;
        }

        /// <summary>
        /// Parses the Path to get the remaining path after the first item.
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private static string GetRemainingPath(string Path)
        {
            if (Path.Contains("."))
            {
                // Everything after the first '.', format included: "a.b:N2" gives "b:N2".
                return Path.Substring(Path.IndexOf(".") + 1);
            }

            // Null marks the end of the path for the reflection walker.
            return null;
        }

        /// <summary>
        /// Parses a path to get the formatting to use on the object.
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private static string GetFormatStringFromPath(string Path)
        {
            if (Path.Contains(":"))
            {
                // Takes everything after the first ':'. The path must therefore not contain ':' in
                // a property name.
                return Path.Substring(Path.IndexOf(":") + 1);
            }

            return null;
        }

        /// <summary>
        /// Formats a value with the given format string.
        /// </summary>
        /// <param name="Item">Value to format</param>
        /// <param name="Format">Format string to apply.  If it is empty the plain string value is returned.</param>
        /// <returns>String representation of the value.</returns>
        private static string FormatValue(object Item, string Format)
        {
            if (!string.IsNullOrEmpty(Format))
            {
                // Builds a composite format such as "{0:N2}", so 1234.5 becomes "1,234.50" under
                // an en-US culture.
                return string.Format(@"{0:" + Format + @"}", Item);
            }

            // Item must be non-null here; callers only reach this with a value.
            return Item.ToString();
        }

        /// <summary>
        /// Takes a potential complex path of properties and gets the property value as string from it.  Additionally it can take a watered down format string reference.
        /// </summary>
        /// <param name="Item">Object To Get Value From</param>
        /// <param name="PropertyPath">Path to the property that should be retrieved.  The syntax for this string is [navigation-path]:[format-string]. All values are not required such as [navigation-path] or [format-string].</param>
        /// <param name="Format">Format string to apply when the end of the path is reached</param>
        /// <returns>String representation of the attribute based on the path and if a format string is defined it returns it.</returns>
        private static string GetValueAsString(object Item, string PropertyPath, string Format)
        {
            if (Item != null && !string.IsNullOrEmpty(PropertyPath))
            {
                //parse the attribute path for information.
                string PropertyName = GetNextAttributeNameInPath(PropertyPath);
                string RemainingPath = GetRemainingPath(PropertyPath);
                string FormatString = GetFormatStringFromPath(PropertyPath);

                object ReflectedObject = null;
                // A name ending in "()" is treated as a parameterless public method, e.g.
                // "ToString()".
                if (PropertyName.EndsWith("()"))
                {
                    //Since we have the parenthesis on this attribute name we should retrieve it using the Method retrieval
                    var MethodInfo = Item.GetType().GetMethod(PropertyName.Replace("(", String.Empty).Replace(")", string.Empty));
                    if (MethodInfo != null)
                    {
                        // Only parameterless methods can be invoked, since no arguments are
                        // passed.
                        ReflectedObject = MethodInfo.Invoke(Item, null);
                    }
                }
                else
                {
                    //Using reflection because I don't know the type passed in.  This allows us to filter this object without having to explicitly pass in each type of entity we wish to utilize.
                    var PropertyInfo = Item.GetType().GetProperty(PropertyName);
                    // Only public instance properties are found by GetProperty with no binding
                    // flags; anything else ends the walk with null.
                    if (PropertyInfo != null)
                    {
                        ReflectedObject = PropertyInfo.GetValue(Item, null);
                    }
                }

                if (ReflectedObject != null)
                {
                    // The format parsed at this step is carried forward and applied once the path
                    // is exhausted.
                    return GetValueAsString(ReflectedObject, RemainingPath, FormatString);
                }

                return null;
            }

            //We might still have to apply some formatting
            if (Item != null && string.IsNullOrEmpty(PropertyPath))
            {
                return FormatValue(Item, Format);
            }

            return null;
        }

        /// <summary>
        /// Will get the displayable value of an attribute based on the object value passed in as well as its MD.  If an unsupported type is passed the method will override and need to be adjusted.
        /// </summary>
        /// <param name="Service">Crm Service Used For Querying Against</param>
        /// <param name="Value">Attribute to parse out</param>
        /// <returns>String representagion of the attribute</returns>
        public static string GetValueAsString(IOrganizationService Service, GaldeRel.Crm.Common2011.Metadata.AttributeMetadata AttributeMeta, object Value)
        {
            string StringVal = null;

            WriteTrace("Value != null: " + (Value != null).ToString());
            if (Value == null)
            {
                return string.Empty;
            }

            WriteTrace("Attribute Type: " + Value.GetType().ToString());
            if (Value is String)
            {
                StringVal = (string)Value;
            }
            else if (Value is Boolean)
            {
                StringVal = ((bool)Value).ToString();
            }
            else if (Value is BooleanManagedProperty)
            {
                StringVal = ((BooleanManagedProperty)Value).Value.ToString();
            }
            else if (Value is Int32)
            {
                StringVal = ((int)Value).ToString();
            }
            else if (Value is Int64)
            {
                StringVal = ((long)Value).ToString();
            }
            else if (Value is double)
            {
                StringVal = ((double)Value).ToString();
            }
            else if (Value is decimal)
            {
                StringVal = ((decimal)Value).ToString();
            }
            else if (Value is DateTime)
            {
                DateTime DateTimeVal = (DateTime)Value;
                // Stored CRM times are treated as UTC and shown in the machine's local zone, using
                // DateTimeFormatString ("MM/dd/yyyy" by default).
                StringVal = DateTimeVal.ToLocalTime().ToString(DateTimeFormatString);
            }
            else if (Value is Money)
            {
                decimal CurrencyVal = ((Money)Value).Value;
                // With the default precision of 2 the format is "c2", e.g. 1234.5 gives
                // "$1,234.50" under an en-US culture.
                StringVal = CurrencyVal.ToString("c" + CurrencyDigitsOfPrecision);
            }
            else if (Value is EntityReference)
            {
                // The lookup's own Name is used when present, which avoids a round trip to the
                // server.
                if (!string.IsNullOrEmpty(((EntityReference)Value).Name))
                {
                    StringVal = ((EntityReference)Value).Name;
                }
                else
                {
                    //Since we are dealing with a lookup we need to get the Primary Name Value of the entity
                    EntityMetadata EntityMeta = GetEntityMetadata(Service, (EntityReference)Value);
                    // Only the primary name column of the referenced record is retrieved.
                    Entity ReferencedEntity = GetEntityFromEntityReference(Service, (EntityReference)Value, new string[] { EntityMeta.PrimaryNameAttribute });
                    StringVal = ReferencedEntity.Attribute<string>(EntityMeta.PrimaryNameAttribute);
                }
            }
            else if (Value is OptionSetValue)
            {
                //Get the picklist options and set the label
                GaldeRel.Crm.Common2011.Metadata.EnumAttributeMetadata PicklistMetadata = AttributeMeta as GaldeRel.Crm.Common2011.Metadata.EnumAttributeMetadata;
                GaldeRel.Crm.Common2011.Metadata.OptionMetadata OptionMeta = ObjectHelper.GetOptionMetadataBasedOnValue(PicklistMetadata, ((OptionSetValue)Value).Value);
                // Uses the user-localized label only. An option value with no matching option, or
                // no user label, is not given a fallback here.
                StringVal = OptionMeta.Label.UserLocalizedLabel.Label;
            }
            else if (Value is Guid)
            {
                // Guids and aliased values return before the special-character replacements below.
                return Value.ToString();
            }
            else if (Value is AliasedValue)
            {
                AttributeMetadata aliasedAttrMetadata = ObjectHelper.GetAttributeMetadata(Service, ((AliasedValue)Value).EntityLogicalName, ((AliasedValue)Value).AttributeLogicalName);
                // Aliased values from linked entities are resolved with the metadata of their
                // source entity, then formatted recursively.
                return GetValueAsString(Service, aliasedAttrMetadata, ((AliasedValue)Value).Value);
            }
            else
            {
                //Throw an error suggesting changes
                WriteTrace("Please update the GetAttributeValueAsString method to handle attribute types of '" + Value.GetType().ToString() + "'");
                // Any other value type stops formatting with an exception rather than returning a
                // guessed string.
                throw new Exception("Please update the GetAttributeValueAsString method to handle attribute types of " + "'" + Value.GetType().ToString() + "'");
            }

            //Special character treatment changes.  Example amp; should be replaced with &
            if (!string.IsNullOrEmpty(StringVal))
            {
                // Replacements run in dictionary order, each on the output of the previous one, so
                // one replacement can feed another.
                foreach (string Character in mSpecialCharacterHandling.Keys)
                {
                    StringVal = StringVal.Replace(Character, mSpecialCharacterHandling[Character]);
                }
            }

            return StringVal;
        }

        /// <summary>
        /// Will get the displayable value of an attribute based on the object value passed in as well as its MD.  If an unsupported type is passed the method will override and need to be adjusted.
        /// </summary>
        /// <param name="Service">Crm Service Used For Querying Against</param>
        /// <param name="Value">Attribute to parse out</param>
        /// <returns>String representagion of the attribute</returns>
        public static string GetValueAsString(IOrganizationService Service, AttributeMetadata AttributeMeta, object Value)
        {
            string StringVal = null;

            WriteTrace("Value != null: " + (Value != null).ToString());
            if (Value == null)
            {
                return string.Empty;
            }

            WriteTrace("Attribute Type: " + Value.GetType().ToString());
            if (Value is string)
            {
                StringVal = (string)Value;
            }
            else if (Value is bool)
            {
                StringVal = ((bool)Value).ToString();
            }
            else if (Value is BooleanManagedProperty)
            {
                StringVal = ((BooleanManagedProperty)Value).Value.ToString();
            }
            else if (Value is Int32)
            {
                StringVal = ((int)Value).ToString();
            }
            else if (Value is Int64)
            {
                StringVal = ((long)Value).ToString();
            }
            else if (Value is double)
            {
                StringVal = ((double)Value).ToString();
            }
            else if (Value is decimal)
            {
                StringVal = ((decimal)Value).ToString();
            }
            else if (Value is DateTime)
            {
                DateTime DateTimeVal = (DateTime)Value;
                // Same local-time conversion and DateTimeFormatString as the other overload.
                StringVal = DateTimeVal.ToLocalTime().ToString(DateTimeFormatString);
            }
            else if (Value is Money)
            {
                decimal CurrencyVal = ((Money)Value).Value;
                // Precision comes from CurrencyDigitsOfPrecision; setting it to 0 gives "c0", e.g.
                // "$1,235".
                StringVal = CurrencyVal.ToString("c" + CurrencyDigitsOfPrecision);
            }
            else if (Value is EntityReference)
            {
                if (!string.IsNullOrEmpty(((EntityReference)Value).Name))
                {
                    StringVal = ((EntityReference)Value).Name;
                }
                else
                {
                    //Since we are dealing with a lookup we need to get the Primary Name Value of the entity
                    EntityMetadata EntityMeta = GetEntityMetadata(Service, (EntityReference)Value);
                    Entity ReferencedEntity = GetEntityFromEntityReference(Service, (EntityReference)Value, new string[] { EntityMeta.PrimaryNameAttribute });
                    StringVal = ReferencedEntity.Attribute<string>(EntityMeta.PrimaryNameAttribute);
                }
            }
            else if (Value is OptionSetValue)
            {
                //Get the picklist options and set the label
                EnumAttributeMetadata PicklistMetadata = AttributeMeta as EnumAttributeMetadata;
                OptionMetadata OptionMeta = ObjectHelper.GetOptionMetadataBasedOnValue(PicklistMetadata, ((OptionSetValue)Value).Value);
                // Same user-localized-label rule as the other overload.
                StringVal = OptionMeta.Label.UserLocalizedLabel.Label;
            }
            else if (Value is Guid)
            {
                return Value.ToString();
            }
            else if (Value is AliasedValue)
            {
                AttributeMetadata aliasedAttrMetadata = ObjectHelper.GetAttributeMetadata(Service, ((AliasedValue)Value).EntityLogicalName, ((AliasedValue)Value).AttributeLogicalName);
                return GetValueAsString(Service, aliasedAttrMetadata, ((AliasedValue)Value).Value);
            }
            else
            {
                //Throw an error suggesting changes
                WriteTrace("Please update the GetAttributeValueAsString method to handle attribute types of '" + Value.GetType().ToString() + "'");
                throw new Exception("Please update the GetAttributeValueAsString method to handle attribute types of " + "'" + Value.GetType().ToString() + "'");
            }

            //Special character treatment changes.  Example amp; should be replaced with &
            if (!string.IsNullOrEmpty(StringVal))
            {
                // Same ordered replacement as the other overload; applied only to non-empty
                // results.
                foreach (string Character in mSpecialCharacterHandling.Keys)
                {
                    StringVal = StringVal.Replace(Character, mSpecialCharacterHandling[Character]);
                }
            }

            return StringVal;
        }

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name of the Entity Reference, the metadata will be retrieved</param>
        /// <param name="RefreshFromDatabase">Force the database to retrieve from the crm server</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, Entity Entity, bool RefreshFromDatabase = false)
        {
            return GetEntityMetadata(Service, Entity.LogicalName, RefreshFromDatabase, EntityFilters.All);
        }

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityReference">Based on the Name of the Entity Reference, the metadata will be retrieved</param>
        /// <param name="RefreshFromDatabase">Force the database to retrieve from the crm server</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, EntityReference EntityReference, bool RefreshFromDatabase = false)
        {
            return GetEntityMetadata(Service, EntityReference.LogicalName, RefreshFromDatabase, EntityFilters.All);
        }

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityName">Name of the entity to get metadata about</param>
        /// <param name="RefreshFromDatabase">Force the database to retrieve from the crm server</param>
        /// <param name="Filters">Metadata Filters controlling what to retrieve</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, string EntityName, bool RefreshFromDatabase = false, EntityFilters Filters = EntityFilters.All)
        {
            WriteTrace("ObjectHelper.GetEntityMetadata called");
            EntityMetadata CachedEntityMetadata = null;
            lock (mEntityMetadataLockObject)
            {
                if (mEntityMetadata == null)
                {
                    mEntityMetadata = new Dictionary<string, EntityMetadata>();
                }

                //Clear the metadata if 8 hours has passed since it was retrieved.  This doesn't entirely clear the cached context but
                // helps some.
                if (DateTime.Now.Subtract(mDateLastRetrieved).TotalHours > 8)
                {
                    mEntityMetadata.Clear();
                    mDateLastRetrieved = DateTime.Now;
                }

                if (!RefreshFromDatabase) mEntityMetadata.TryGetValue(EntityName, out CachedEntityMetadata);
            }

            // The server call happens outside the lock, so two threads may both fetch the same
            // entity. The second result replaces the first under the lock.
            if (CachedEntityMetadata == null)
            {
                //This actually calls an execute on the server so we will want to cache it.
                RetrieveEntityRequest MetaRequest = new RetrieveEntityRequest();
                MetaRequest.LogicalName = EntityName;
                // All filters are always requested, whatever Filters holds, so one cached entry
                // per entity name can serve every caller.
                MetaRequest.EntityFilters = EntityFilters.All;
                // Includes unpublished customizations in the returned metadata.
                MetaRequest.RetrieveAsIfPublished = true;
                RetrieveEntityResponse Response = (RetrieveEntityResponse)Service.Execute(MetaRequest);
                EntityMetadata TempEntityMetadata = Response.EntityMetadata;
                CachedEntityMetadata = TempEntityMetadata;

                lock (mEntityMetadataLockObject)
                {
                    //Make sure the item doesn't exist already.  If it does replace it.
                    if (!mEntityMetadata.ContainsKey(EntityName))
                    {
                        mEntityMetadata.Add(EntityName, TempEntityMetadata);
                    }
                    else
                    {
                        mEntityMetadata[EntityName] = TempEntityMetadata;
                    }
                }
            }

            // Either the entry read from the cache under the lock or the one retrieved above.
            return CachedEntityMetadata;
        }

        /// <summary>
        /// Retrieves entity metadata based on the metadataid (which is different than the object type code.)
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="MetadataId">Id of the entity to retrieve</param>
        /// <returns>Entity Metadata</returns>
        public static EntityMetadata GetEntityMetadata(IOrganizationService Service, Guid MetadataId)
        {
            MetadataFilterExpression MdFilter = new MetadataFilterExpression(LogicalOperator.And);
            MdFilter.Conditions.Add(new MetadataConditionExpression("MetadataId", MetadataConditionOperator.Equals, MetadataId));

            var EntityQueryExpression = new EntityQueryExpression()
            {
                Criteria = MdFilter
            };

            var request = new RetrieveMetadataChangesRequest()
            {
                Query = EntityQueryExpression,
                ClientVersionStamp = null
            };

            var response = (RetrieveMetadataChangesResponse)Service.Execute(request);
            // Returns null when no entity has that MetadataId.
            return response.EntityMetadata.FirstOrDefault();
        }

        /// <summary>
        /// Retrieves all entity metadata with selected Metadata Filters
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Filters">Metadata Filters controlling what to retrieve</param>
        /// <returns>List of all Entity Metadata</returns>
        public static List<EntityMetadata> GetAllEntityMetadata(IOrganizationService Service, EntityFilters Filters)
        {
            RetrieveAllEntitiesRequest request = new RetrieveAllEntitiesRequest
            {
                EntityFilters = EntityFilters.Entity
            };
            // Overrides the Entity-only value set in the initializer; the caller's Filters decides
            // what is returned.
            request.EntityFilters = Filters;
            RetrieveAllEntitiesResponse response = (RetrieveAllEntitiesResponse)Service.Execute(request);

            return new List<EntityMetadata>(response.EntityMetadata);
        }

        /// <summary>
        /// Retrieves all metadata changes based on client version.  Used for tooling that requires retrieving all metadata.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="MetadataVersion">Metadata version of the last run.  Set to null if not a tool with version comparsion support.</param>
        /// <returns>Response containing metadata changes</returns>
        public static RetrieveMetadataChangesResponse GetAllMetadataChanges(IOrganizationService Service, string MetadataVersion)
        {
            var entityProperties = new MetadataPropertiesExpression
            {
                AllProperties = true
            };

            //Retrieve attributes and relationships with all of their properties
            var entityQueryExpression = new EntityQueryExpression()
            {
                Properties = entityProperties,
                AttributeQuery = new AttributeQueryExpression()
                {
                    Properties = new MetadataPropertiesExpression() { AllProperties = true }
                },
                RelationshipQuery = new RelationshipQueryExpression()
                {
                    Properties = new MetadataPropertiesExpression() { AllProperties = true }
                }
            };

            try
            {
                return GetMetadataChanges(Service, entityQueryExpression, MetadataVersion, DeletedMetadataFilters.All);
            }
            catch (FaultException<OrganizationServiceFault> ex)
            {
                // On this specific fault code the call is repeated with a null version stamp,
                // which asks for the full metadata set instead of changes since that stamp.
                if (ex.Detail.ErrorCode == -2147204270)
                {
                    return GetMetadataChanges(Service, entityQueryExpression, null, DeletedMetadataFilters.All);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Retrieves all metadata changes based on client version.  Used for tooling that requires retrieving all metadata.  This gets only the base attributes.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="MetadataVersion">Metadata version of the last run.  Set to null if not a tool with version comparsion support.</param>
        /// <returns>Response containing metadata changes</returns>
        public static RetrieveMetadataChangesResponse GetAllLiteMetadataChanges(IOrganizationService Service, string MetadataVersion)
        {
            var entityProperties = new MetadataPropertiesExpression
            {
                AllProperties = true
            };

            //Retrieve attributes and relationships but don't return their properties
            var entityQueryExpression = new EntityQueryExpression()
            {
                Properties = entityProperties,
                AttributeQuery = new AttributeQueryExpression()
                {
                    Properties = new MetadataPropertiesExpression() { AllProperties = false }
                },
                RelationshipQuery = new RelationshipQueryExpression()
                {
                    Properties = new MetadataPropertiesExpression() { AllProperties = false }
                }
            };

            //Performance is better if we are retrieving everything but not returning all of the data
            try
            {
                return GetMetadataChanges(Service, entityQueryExpression, MetadataVersion, DeletedMetadataFilters.All);
            }
            catch (FaultException<OrganizationServiceFault> ex)
            {
                // Same fallback as in GetAllMetadataChanges: on this fault code, retry without a
                // version stamp to get everything.
                if (ex.Detail.ErrorCode == -2147204270)
                {
                    return GetMetadataChanges(Service, entityQueryExpression, null, DeletedMetadataFilters.All);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Retrieves a dump of the organizations metadata since the last ran MetadataVersion
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="MetadataVersion">Metadata version of the last run.  Set to null if not a tool with version comparsion support.</param>
        /// <returns>Response containing metadata changes</returns>
        public static RetrieveMetadataChangesResponse GetMetadataChanges(IOrganizationService Service, EntityQueryExpression EntityQueryExpression, string MetadataVersion, DeletedMetadataFilters DeletedMetadataFilter)
        {
            
            //Get the changed since the last request time stamp.  If a null value is passed, we get back everything.
            var request = new RetrieveMetadataChangesRequest()
            {
                Query = EntityQueryExpression,
                ClientVersionStamp = String.IsNullOrEmpty(MetadataVersion) ? null : MetadataVersion,
                DeletedMetadataFilters = DeletedMetadataFilter
            };

            return (RetrieveMetadataChangesResponse)Service.Execute(request);
        }

        /// <summary>
        /// Returns the User Language Code for a given user.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <returns></returns>
        protected static int GetUserLanguageCode(IOrganizationService Service)
        {
            var UserData = GetCurrentUser(Service);

            return GetUserLanguageCode(Service, UserData.UserId);
        }

        /// <summary>
        /// Returns the User Language Code for a given user.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="userId">user Id</param>
        /// <returns></returns>
        protected static int GetUserLanguageCode(IOrganizationService Service, Guid userId)
        {
            //Will want to use the user setting for the check
            QueryExpression Query = new QueryExpression("usersettings");
            Query.ColumnSet.AddColumns(new string[] { "uilanguageid", "systemuserid" });
            Query.Criteria.AddCondition("systemuserid", ConditionOperator.Equal, userId);
            EntityCollection Response = Service.RetrieveMultiple(Query);
            if (Response.Entities.Count > 0)
            {
                // uilanguageid is read as an int; the row comes from usersettings for this user.
                return (int)Response.Entities[0]["uilanguageid"];
            }

            // 0 is returned when the user has no settings row.
            return 0;
        }
        #endregion

        #region Meta Data

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name and Id of the Entity Reference, the metadata will be retrieved</param>
        /// <param name="AttributeName">Name of the Attribute to get metadata for</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, Entity Entity, string AttributeName)
        {
            return GetAttributeMetadata(Service, Entity.LogicalName, AttributeName);
        }

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Based on the Name and Id of the Entity Reference, the metadata will be retrieved</param>
        /// <param name="AttributeName">Name of the Attribute to get metadata for</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, EntityReference EntityReference, string AttributeName)
        {
            return GetAttributeMetadata(Service, EntityReference.LogicalName, AttributeName);
        }

        /// <summary>
        /// Gets Meta Data for a given attribute.  This data explains to us what children relationships exist to an entity.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="EntityReference">Based on the Name of the Entity Reference, the metadata will be retrieved</param>
        /// <param name="AttributeName">Name of the Attribute to get metadata for</param>
        /// <returns>Metadata of the attribute Based on the Entity Reference</returns>
        public static AttributeMetadata GetAttributeMetadata(IOrganizationService Service, string EntityName, string AttributeName)
        {
            EntityMetadata EntMeta = GetEntityMetadata(Service, EntityName);
            // Linear scan by logical name over the cached metadata. Returns null when the
            // attribute does not exist.
            foreach (AttributeMetadata AttMeta in EntMeta.Attributes)
            {
                if (AttMeta.LogicalName == AttributeName)
                {
                    return AttMeta;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the correct Option Set based on the value requested.
        /// </summary>
        /// <param name="PicklistMetadata">Picklist CRM Attribute Metadatadata to examine.</param>
        /// <param name="Value">Int Value that should be checked against.</param>
        /// <returns>The OptionMetadata</returns>
        static private GaldeRel.Crm.Common2011.Metadata.OptionMetadata GetOptionMetadataBasedOnValue(GaldeRel.Crm.Common2011.Metadata.EnumAttributeMetadata PicklistMetadata, int Value)
        {
            return ObjectHelper.GetOptionMetadataBasedOnValue(PicklistMetadata.OptionSet.Options, Value);
        }

        /// <summary>
        /// Gets the correct Option Set based on the value requested.
        /// </summary>
        /// <param name="PicklistMetadata">Picklist CRM Attribute Metadatadata to examine.</param>
        /// <param name="Value">Int Value that should be checked against.</param>
        /// <returns>The OptionMetadata</returns>
        static private OptionMetadata GetOptionMetadataBasedOnValue(EnumAttributeMetadata PicklistMetadata, int Value)
        {
            return ObjectHelper.GetOptionMetadataBasedOnValue(PicklistMetadata.OptionSet.Options, Value);
        }

        static private GaldeRel.Crm.Common2011.Metadata.OptionMetadata GetOptionMetadataBasedOnValue(GaldeRel.Xml.BaseXMLCollectionObject<GaldeRel.Crm.Common2011.Metadata.OptionMetadata> Options, int Value)
        {
            foreach (GaldeRel.Crm.Common2011.Metadata.OptionMetadata Option in Options)
            {
                // The first option whose value matches is returned. Null means no option has that
                // value.
                if (Option.Value.Value == Value)
                {
                    return Option;
                }
            }

            //If no specific match then return the unknown
            return null;
        }

        static private OptionMetadata GetOptionMetadataBasedOnValue(OptionMetadataCollection Options, int Value)
        {
            foreach (OptionMetadata Option in Options)
            {
                if (Option.Value.Value == Value)
                {
                    return Option;
                }
            }

            //If no specific match then return the unknown
            return null;
        }

        /// <summary>
        /// Gets the label from an option
        /// </summary>
        /// <param name="Option">Option to get the label from</param>
        /// <returns>Label of the option</returns>
        public static string GetOptionSetLabel(OptionMetadata Option)
        {
            if (Option.Label != null)
            {
                // Prefers the user's language label and falls back to the first localized label.
                // Null when neither exists.
                if (Option.Label.UserLocalizedLabel != null)
                {
                    return Option.Label.UserLocalizedLabel.Label;
                }
                else if (Option.Label.LocalizedLabels != null && Option.Label.LocalizedLabels.Count > 0)
                {
                    return Option.Label.LocalizedLabels[0].Label;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the label text from a label
        /// </summary>
        /// <param name="LabelTemp">Abstract Label element</param>
        /// <returns>Text value of the label</returns>
        public static string GetLabelText(Label LabelTemp)
        {
            return LabelTemp.LabelText();
        }

        /// <summary>
        /// Retrieves an activity type code entity based on the name.  Note this does not work on custom entities
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="ActivityTypeCode">Name of the activity you're trying to retrieve</param>
        /// <returns>ActivityTypeCode object that can be used for related tasks</returns>
        public static OptionSetValue GetActivityTypeCode(IOrganizationService Service, string ActivityTypeCode)
        {
            EntityMetadata MetaData = GetEntityMetadata(Service, ActivityTypeCode);
            if (MetaData != null)
            {
                // The entity type code is wrapped as an option value. Throws if the metadata has
                // no ObjectTypeCode.
                return new OptionSetValue(MetaData.ObjectTypeCode.Value);
            }

            return null;
        }

        /// <summary>
        /// Adds a new option to a picklist attribute meta data
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="PicklistMetadata">Metadata of the attribute to update</param>
        /// <param name="Option">OptionMetadata to add to the list</param>
        /// <returns>InsertOptionValueResponse to the request</returns>
        public static InsertOptionValueResponse AddOptionSetValue(IOrganizationService Service, PicklistAttributeMetadata PicklistMetadata, OptionMetadata Option)
        {
            // Passes the option's own Value; a null value leaves the choice of number to the
            // server.
            return ObjectHelper.AddOptionSetValue(Service, PicklistMetadata.EntityLogicalName, PicklistMetadata.LogicalName, Option.Label, Option.Value);
        }

        /// <summary>
        /// Adds a new option to a global option set 
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="Metadata">Metadata of the global option to update</param>
        /// <param name="Option">OptionMetadata to add to the list</param>
        /// <returns>InsertOptionValueResponse to the request</returns>
        public static InsertOptionValueResponse AddGlobalOptionSetValue(IOrganizationService Service, OptionSetMetadata Metadata, OptionMetadata Option)
        {
            InsertOptionValueRequest Request = new InsertOptionValueRequest();
            Request.OptionSetName = Metadata.Name;
            Request.Label = Option.Label;
            Request.Value = Option.Value;
            return Service.Execute(Request) as InsertOptionValueResponse;
        }

        /// <summary>
        /// Adds a new option to a picklist attribute meta data
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="EntityName">Name of the entity name that has the attribute</param>
        /// <param name="AttributName">Attribute to add the option to</param>
        /// <param name="Label">The description of the option</param>
        /// <param name="Value">The value of the option can be null for indeterminate</param>
        /// <returns>InsertOptionValueResponse to the request</returns>
        public static InsertOptionValueResponse AddOptionSetValue(IOrganizationService Service, string EntityName, string AttributName, Label Label, int? Value)
        {
            InsertOptionValueRequest Request = new InsertOptionValueRequest();
            Request.AttributeLogicalName = AttributName;
            Request.EntityLogicalName = EntityName;
            Request.Label = Label;
            Request.Value = Value;

            return Service.Execute(Request) as InsertOptionValueResponse;
        }

        /// <summary>
        /// Gets a global option set based on the name
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="OptionSetName">The option name to retrieve</param>
        /// <returns>The response containing the option.</returns>
        public static RetrieveOptionSetResponse GetGlobalOptionSet(IOrganizationService Service, string OptionSetName)
        {
            RetrieveOptionSetRequest Request = new RetrieveOptionSetRequest();
            Request.Name = OptionSetName;

            return Service.Execute(Request) as RetrieveOptionSetResponse;
        }

        /// <summary>
        /// Updates an attribute without doing a general entity update
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="AttributeToUpdate">The attribute metadata expected to be updated</param>
        /// <returns>Response to the update attribute request</returns>
        public static UpdateAttributeResponse UpdateAttribute(IOrganizationService Service, AttributeMetadata AttributeToUpdate)
        {
            UpdateAttributeRequest Request = new UpdateAttributeRequest();
            Request.Attribute = AttributeToUpdate;
            Request.EntityName = AttributeToUpdate.EntityLogicalName;
            return (UpdateAttributeResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Creates a global option set
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="OptionSet">The option set to create</param>
        /// <returns>Response from the option set create request</returns>
        public static CreateOptionSetResponse CreateGlobalOptionSet(IOrganizationService Service, OptionSetMetadata OptionSet)
        {
            CreateOptionSetRequest Request = new CreateOptionSetRequest();
            Request.OptionSet = OptionSet;
            return Service.Execute(Request) as CreateOptionSetResponse;
        }

        /// <summary>
        /// Updates a global option set
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="OptionSet">The option set to update</param>
        /// <returns>Response from the option set update request</returns>
        public static UpdateOptionSetResponse UpdateGlobalOptionSet(IOrganizationService Service, OptionSetMetadata OptionSet)
        {
            UpdateOptionSetRequest Request = new UpdateOptionSetRequest();
            Request.OptionSet = OptionSet;
            return Service.Execute(Request) as UpdateOptionSetResponse;
        }

        /// <summary>
        /// Publishes a global option set
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="GlobalOptionSetname">The name of the global option set to publish</param>
        public static void PublishGlobalOptionSet(IOrganizationService Service, string GlobalOptionSetname)
        {
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>", System.Security.SecurityElement.Escape(GlobalOptionSetname))
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes an Entity
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="EntityName">The name of the entity to publish</param>
        public static PublishXmlResponse PublishEntity(IOrganizationService Service, string EntityName)
        {
            return PublishEntities(Service, new string[] { EntityName });
        }

        /// <summary>
        /// Publishes an Entity
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="Entities">List of entities to publish</param>
        public static PublishXmlResponse PublishEntities(IOrganizationService Service, List<string> Entities)
        {
            return PublishEntities(Service, Entities.ToArray());
        }

        /// <summary>
        /// Publishes an Entity
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="Entities">List of entities to publish</param>
        public static PublishXmlResponse PublishEntities(IOrganizationService Service, params string[] Entities)
        {
            string Request = "<importexportxml><entities>";
            foreach (string Entity in Entities)
            {
                // Each entity name is XML-escaped before being placed in the publish XML.
                Request += "<entity>" + System.Security.SecurityElement.Escape(Entity) + "</entity>";
            }

            Request += "</entities></importexportxml>";

            PublishXmlRequest Response = new PublishXmlRequest();
            Response.ParameterXml = Request;
            return (PublishXmlResponse)Service.Execute(Response);
        }

        /// <summary>
        /// Publishes a sitemap
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="SiteMapID">The id of the sitemap to publish</param>
        public static void PublishSitemap(IOrganizationService Service, Guid SiteMapID)
        {
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><sitemaps><sitemap>{0}</sitemap></sitemaps></importexportxml>", SiteMapID.ToString())
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a ribbon definition file
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="RibbonID">The id of the ribbon definition file to pubish</param>
        public static void PublishRibbon(IOrganizationService Service, Guid RibbonID)
        {
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><ribbons><ribbon>{0}</ribbon></ribbons></importexportxml>", RibbonID.ToString())
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a dashboard
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="DashboardID">The id of the dashboard to publish</param>
        public static void PublishDashboard(IOrganizationService Service, Guid DashboardID)
        {
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><dashboards><dashboard>{0}</dashboard></dashboards></importexportxml>", DashboardID.ToString())
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a single option set
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="OptionSetID">The option set metadata id of the option set to pubish</param>
        public static void PublishOptionSet(IOrganizationService Service, Guid OptionSetID)
        {
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>", OptionSetID.ToString())
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Publishes a single web resource
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="ResourceId">The ID of the web resource to publish</param>
        public static void PublishWebResource(IOrganizationService Service, Guid ResourceId)
        {
            WriteTrace("Publishing web resource: " + ResourceId.ToString());
            PublishXmlRequest Request = new PublishXmlRequest()
            {
                ParameterXml = string.Format("<importexportxml><webresources><webresource>{0}</webresource></webresources></importexportxml>", ResourceId.ToString())
            };

            Service.Execute(Request);
        }

        /// <summary>
        /// Merges two entities together
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="MainEntity">The remaining entity</param>
        /// <param name="MergedEntity">The entity merged into the main entity</param>
        /// <returns>Result of the merge</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, Entity MainEntity, Entity MergedEntity)
        {
            return MergeEntities(Service, new EntityReference(MainEntity.LogicalName, MainEntity.Id), MergedEntity.Id);
        }

        /// <summary>
        /// Merges two entities together
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="MainEntity">Entity reference to the remiaing entity</param>
        /// <param name="MergedEntity">ID of the entity merged into the main entity</param>
        /// <returns>Result of the merge</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, string EntityType, Guid MainEntity, Guid MergedEntity)
        {
            return MergeEntities(Service, new EntityReference(EntityType, MainEntity), MergedEntity);
        }

        /// <summary>
        /// Merges two entities together
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="MainEntity">Entity reference to the remiaing entity</param>
        /// <param name="MergedEntity">ID of the entity merged into the main entity</param>
        /// <returns>Result of the merge</returns>
        public static MergeResponse MergeEntities(IOrganizationService Service, EntityReference MainEntity, Guid MergedEntity)
        {
            //Request we want to utilize information from.
            MergeRequest Request = new MergeRequest();

            //Crm Entity Reference of the remaining (updated/main) entity.
            Request.Target = MainEntity;

            //Information about the subordinate entity.
            Request.SubordinateId = MergedEntity;

            //Information that we are updating in the target entity.
            Request.UpdateContent = new Entity(MainEntity.LogicalName);

            //Execute the request
            return (MergeResponse)Service.Execute(Request);
        }
        #endregion

        /// <summary>
        /// Shares a CRM Entity With A Different Entity
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">CRM Entity to Share</param>
        /// <param name="ShareWithEntity">CRM Entity which should have access to the entity being shared</param>
        /// <param name="Rights">Level of Permission of the End Result Shared Entity</param>
        public static GrantAccessResponse ShareEntity(IOrganizationService Service, EntityReference Entity, EntityReference ShareWithEntity, AccessRights Rights)
        {
            GrantAccessRequest Request = new GrantAccessRequest();
            Request.Target = Entity;
            PrincipalAccess Principal = new PrincipalAccess();
            Principal.AccessMask = Rights;
            Principal.Principal = ShareWithEntity;
            Request.PrincipalAccess = Principal;

            return (GrantAccessResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Unshares an entity
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Entity we should unshare</param>
        /// <param name="UnShareWith">Entity which should no longer have access to the entity being unshared</param>
        public static RevokeAccessResponse UnShareEntity(IOrganizationService Service, EntityReference Entity, EntityReference UnShareWith)
        {
            RevokeAccessRequest Request = new RevokeAccessRequest();
            Request.Revokee = UnShareWith;
            Request.Target = Entity;
            return ((RevokeAccessResponse)(Service.Execute(Request)));
        }
        #region Standard Entity Higher Level Operations

        /// <summary>
        /// Creates a new entity in the system
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">New Entity That Should Be Created</param>
        /// <returns>The New Entity With Its ID set on the primary key</returns>
        public static Entity Create(IOrganizationService Service, Entity Entity)
        {
            WriteTrace("Create method called.");
            Guid ID = Service.Create(Entity);
            // The caller's entity object is changed in place and returned.
            Entity.Id = ID;

            //Assuming the create succeeded we can use the ID that it returns.
            EntityMetadata EntityMeta = GetEntityMetadata(Service, Entity);
            // Adds the primary key attribute. This throws if the caller already put that key in
            // Attributes.
            Entity.Attributes.Add(EntityMeta.PrimaryIdAttribute, ID);
            return Entity;
        }

        /// <summary>
        /// Updates the status of a user in the crm system.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="State">The State To Set The Entity Too</param>
        /// <param name="Status">The Status To Set The Entity Too</param>
        public static void UpdateStatus(IOrganizationService Service, Entity Entity, OptionSetValue State, OptionSetValue Status)
        {
            UpdateStatus(Service, Entity.ToEntityReference(), State, Status);
        }

        /// <summary>
        /// Updates the status of a user in the crm system.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="UserId">ID of the entity to set</param>
        /// <param name="State">The State To Set The Entity Too</param>
        /// <param name="Status">The Status To Set The Entity Too</param>
        public static void UpdateStatus(IOrganizationService Service, Entity Entity, int State, int Status)
        {
            UpdateStatus(Service, Entity.ToEntityReference(), State, Status);
        }

        /// <summary>
        /// Updates the status of a user in the crm system.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Entity Reference for the entity that should be updated</param>
        /// <param name="State">The State To Set The Entity Too</param>
        /// <param name="Status">The Status To Set The Entity Too</param>
        public static void UpdateStatus(IOrganizationService Service, EntityReference Entity, int State, int Status)
        {
            UpdateStatus(Service, Entity, new OptionSetValue(State), new OptionSetValue(Status));
        }

        /// <summary>
        /// Updates the status of a user in the crm system.
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="Entity">Entity Reference for the entity that should be updated</param>
        /// <param name="State">The State To Set The Entity Too</param>
        /// <param name="Status">The Status To Set The Entity Too</param>
        public static void UpdateStatus(IOrganizationService Service, EntityReference Entity, OptionSetValue State, OptionSetValue Status)
        {
            WriteTrace("Update Status Called.");
            SetStateRequest StateRequest = new SetStateRequest();
            StateRequest.EntityMoniker = Entity;
            StateRequest.State = State;
            StateRequest.Status = Status;
            Service.Execute(StateRequest);
        }
        #endregion

        #region Workflow Functions
        /// <summary>
        /// Executes a workflow
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="WorkFlowName">Name of the workflow to run</param>
        /// <param name="RelatedEntityID">The entity the workflow will run against</param>
        public static ExecuteWorkflowResponse ExecuteWorkflow(IOrganizationService Service, string WorkFlowName, Guid RelatedEntityID)
        {
            Entity Wkflow = FindWorkflow(Service, WorkFlowName);
            if (Wkflow != null)
            {
                return ExecuteWorkflow(Service, Wkflow.Id, RelatedEntityID);
            }
            else
            {
                //Unable to execute because it wasn't found.
                throw new Exception("The workflow with name " + "'" + WorkFlowName + "'" + " was not found in the system.");
            }
        }

        /// <summary>
        /// Executes a workflow
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="WorkflowID">ID of the workflow to run</param>
        /// <param name="RelatedEntityID">The entity the workflow will run against</param>
        public static ExecuteWorkflowResponse ExecuteWorkflow(IOrganizationService Service, Guid WorkflowID, Guid RelatedEntityID)
        {
            ExecuteWorkflowRequest Request = new ExecuteWorkflowRequest();
            Request.EntityId = RelatedEntityID;
            Request.WorkflowId = WorkflowID;
            return (ExecuteWorkflowResponse)Service.Execute(Request);
        }

        /// <summary>
        /// Converts a FetchXML document to query expression
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="FetchXML">FetchXML document to convert to a query expression</param>
        /// <returns>Query Expression</returns>
        public static QueryExpression ConvertFetchToQueryExpression(IOrganizationService Service, string FetchXML)
        {
            FetchXmlToQueryExpressionRequest Request = new FetchXmlToQueryExpressionRequest();
            Request.FetchXml = FetchXML;

            FetchXmlToQueryExpressionResponse Response = (FetchXmlToQueryExpressionResponse)Service.Execute(Request);
            return Response.Results.Item<QueryExpression>("Query");
        }

        /// <summary>
        /// Executes a saved or user query view against CRM
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="ViewName">The view name, for example, "My Account Leads".  This could be either a saved query or a user query</param>
        /// <returns>The results of the saved view</returns>
        public static EntityCollection GetEntitiesFromView(IOrganizationService Service, string ViewName)
        {
            string FetchXML = GetFetchXML(Service, ViewName);
            if (!String.IsNullOrEmpty(FetchXML))
            {
                // Unlike FindEntities(Service, FetchXML), this path converts to a QueryExpression
                // so every page is read.
                return ObjectHelper.ExecuteFetch(Service, FetchXML);
            }

            return new EntityCollection();
        }

        /// <summary>
        /// Gets the FetchXML of a saved or user query view
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="ViewName">The view name, for example, "My Account Leads".  This could be either a saved query or a user query</param>
        /// <returns>The FetchXML of the view</returns>
        public static string GetFetchXML(IOrganizationService Service, string ViewName)
        {
            //First try to query a user query.
            Entity View = ObjectHelper.FindEntityByAttributeValue(Service, "userquery", "name", ViewName, true);

            //If its not a user then try for a system.
            if (View == null)
            {
                // User views are checked before system views, so a user view wins when both share
                // the name.
                View = ObjectHelper.FindEntityByAttributeValue(Service, "savedquery", "name", ViewName, true);
            }

            if (View != null)
            {
                return View.Attribute<string>("fetchxml");
            }

            // An empty string means no user or system view with that name was found;
            // GetEntitiesFromView then returns an empty collection.
            return string.Empty;
        }

        /// <summary>
        /// Convert a FetchXML query into a Query Expression and execute against CRM
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="FetchXML">FetchXML document to execute against CRM</param>
        /// <returns>Entity Collection results for the query</returns>
        public static EntityCollection ExecuteFetch(IOrganizationService Service, string FetchXML)
        {
            QueryExpression QueryExp = ConvertFetchToQueryExpression(Service, FetchXML);
            return ObjectHelper.FindEntities(Service, QueryExp);
        }

        /// <summary>
        /// Finds a Workflow based on the name.
        /// </summary>
        /// <param name="CRMService">Crm Service Used to Talk to The CRM Server</param>
        /// <param name="WorkFlowName">Name of the Workflow To Search for.</param>
        /// <returns>A CRM Entity Representing a Microsoft CRM Workflow</returns>
        public static Entity FindWorkflow(IOrganizationService CRMService, string WorkFlowName)
        {
            ConditionExpression TypeFilter = new ConditionExpression("type", ConditionOperator.Equal, (int)WorkflowType.Workflow);
            // Like with the name as given; without wildcards in WorkFlowName this acts as an exact
            // match.
            ConditionExpression NameFilter = new ConditionExpression("name", ConditionOperator.Like, WorkFlowName);

            // ActiveOnly is false, so drafts and activated definitions are both candidates. The
            // first match wins.
            return FindEntity(CRMService, "workflow", false, NameFilter, TypeFilter);
        }

        /// <summary>
        /// Finds the currently running workflows
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="WorkflowName">Name of the workflow to check</param>
        /// <param name="RelatedEntityID">The entity the workflow will run against</param>
        /// <returns>An AsyncOperation Entity Collection of all the currently running workflows</returns>
        public static EntityCollection FindRunningWorkflows(IOrganizationService Service, string WorkflowName, Guid RelatedEntityID)
        {
            //This only will find active workflows. Not historical running workflows that might be necessary to check to make sure they only occur once.
            var Workflow = FindWorkflow(Service, WorkflowName);
            if (Workflow != null)
            {
                // Running instances point at the activated copy (activeworkflowid), not the
                // definition found by name.
                return FindRunningWorkflows_Internal(Service, Workflow.Attribute<EntityReference>("activeworkflowid").Id, RelatedEntityID);
            }
            else
            {
                throw new Exception("The workflow with name " + "'" + WorkflowName + "'" + " was not found in the system.");
            }
        }

        /// <summary>
        /// Finds the currently running workflows
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="WorkflowID">ID of the workflow to check</param>
        /// <param name="RelatedEntityID">The entity the workflow will run against</param>
        /// <returns>An AsyncOperation Entity Collection of all the currently running workflows</returns>
        public static EntityCollection FindRunningWorkflows(IOrganizationService Service, Guid WorkflowID, Guid RelatedEntityID)
        {
            //This only will find active workflows. Not historical running workflows that might be necessary to check to make sure they only occur once.
            var Workflow = GetEntityById(Service, "workflow", WorkflowID, "activeworkflowid");
            // A definition with no activated copy has no running instances, so an empty collection
            // is returned.
            if (Workflow != null && Workflow.Attributes.Contains("activeworkflowid"))
            {
                return FindRunningWorkflows_Internal(Service, Workflow.Attribute<EntityReference>("activeworkflowid").Id, RelatedEntityID);
            }

            return new EntityCollection();
        }

        /// <summary>
        /// Finds the currently running workflows
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="ActiveWorkflowID">Id of the workflow to run. This is the Active Running Workflow Key not the Workflow Key</param>
        /// <param name="RelatedEntityID">The entity the workflow will run against</param>
        /// <returns>An AsyncOperation Entity Collection of all the currently running workflows</returns>
        private static EntityCollection FindRunningWorkflows_Internal(IOrganizationService Service, Guid ActiveWorkflowID, Guid RelatedEntityID)
        {
            // ActiveOnly is false, so finished and cancelled operations are returned along with
            // running ones.
            return FindEntities(Service, "asyncoperation", false, new ConditionExpression("workflowactivationid", ConditionOperator.Equal, ActiveWorkflowID), new ConditionExpression("regardingobjectid", ConditionOperator.Equal, RelatedEntityID));
        }

        /// <summary>
        /// Cancels a running workflow
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="AsyncOperation">The running workflow to cancel</param>
        public static void CancelRunningWorkflow(IOrganizationService Service, Entity AsyncOperation)
        {
            CancelRunningWorkflow(Service, AsyncOperation.Id);
        }

        /// <summary>
        /// Cancels a running workflow
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="AsyncOperationID">Id of the Workflow To Cancel</param>
        public static void CancelRunningWorkflow(IOrganizationService Service, Guid AsyncOperationID)
        {
            Entity Workflow = new Entity("asyncoperation");
            Workflow.Id = AsyncOperationID;
            // Cancelling is done by updating the async operation to Completed/Canceled, not by a
            // dedicated request.
            Workflow.Attributes.Add("statecode", new OptionSetValue((int)AsyncOperationState.Completed));
            Workflow.Attributes.Add("statuscode", new OptionSetValue((int)AsyncOperationStatus.Canceled));
            Service.Update(Workflow);
        }
        #endregion

        #region CRM Template Functions
        /// <summary>
        /// Creates an email from a given template
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Data</param>
        /// <param name="TemplateID">ID of the email template to use</param>
        /// <param name="Object">Object the email is linked to</param>
        /// <returns>A new email entity</returns>
        public static Entity CreateEmailFromTemplate(IOrganizationService Service, Guid TemplateID, EntityReference Object)
        {
            InstantiateTemplateRequest SPRequest = new InstantiateTemplateRequest();
            SPRequest.TemplateId = TemplateID;
            SPRequest.ObjectId = Object.Id;
            SPRequest.ObjectType = Object.LogicalName;

            WriteTrace("InstantiatingTemplateRequest processing");
            InstantiateTemplateResponse SPResponse = (InstantiateTemplateResponse)Service.Execute(SPRequest);

            WriteTrace("TemplateInstantiated properly");
            // Only the first entity produced by the template is returned.
            return SPResponse.EntityCollection.Entities[0];
        }
        #endregion

        #region SQL

        /// <summary>
        /// Creates an entity in CRM using the SQL Conection.
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="ItemToCreate"></param>
        /// <param name="CreatedBy"></param>
        public static void CreateViaSQL(SqlConnection Connection, IOrganizationService Service, Entity ItemToCreate, Entity CreatedBy)
        {
            CreateViaSQL(Connection, Service, new List<Entity>() { ItemToCreate }, CreatedBy);
        }

        /// <summary>
        /// Creates an entity in CRM using the SQL Conection.
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="ItemsToCreate"></param>
        /// <param name="CreatedBy"></param>
        public static void CreateViaSQL(SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToCreate, Entity CreatedBy)
        {
            if (ItemsToCreate.Count > 0)
            {
                Dictionary<string, EntityMetadata> ItemMeta = new Dictionary<string, EntityMetadata>();
                bool success = false;
                // Two retry levels: each command gets up to mAllowedSQLAttempts (5) tries, and the
                // whole transaction gets up to 5 tries. Each failed try sleeps mSQLRetryWaitTime
                // (500 ms), so one command can wait 4 × 500 = 2000 ms before the outer loop
                // retries.
                int TotalAttempts = 1;
                while (!success)
                {
                    // Every item is written in one transaction, so one failing item rolls back all
                    // of them on that attempt.
                    using (SqlTransaction transaction = Connection.BeginTransaction())
                    {
                        try
                        {
                            foreach (Entity ItemToCreate in ItemsToCreate)
                            {
                                //Make sure the organization and the owner are set.
                                if (!ItemToCreate.Attributes.ContainsKey("organizationid")) ItemToCreate.Attributes.Add("organizationid", CreatedBy.Attribute<Guid>("organizationid"));
                                if (!ItemToCreate.Attributes.ContainsKey("createdby")) ItemToCreate.Attributes.Add("createdby", CreatedBy.Id);

                                //Get the item metadata
                                if (!ItemMeta.ContainsKey(ItemToCreate.LogicalName)) ItemMeta.Add(ItemToCreate.LogicalName, ObjectHelper.GetEntityMetadata(Service, ItemToCreate));

                                //Generate the guid for this item and create the commands based on the generation of the guid.
                                Guid TempGUID = Guid.NewGuid();
                                List<SqlCommand> CreateCommands = GetCreateSQLCommands(Connection, ItemToCreate, ItemMeta[ItemToCreate.LogicalName], TempGUID);

                                //Apply the transaction and execute all the sql commands that need to run to create this entity fully in CRM
                                foreach (SqlCommand Command in CreateCommands)
                                {
                                    // The transaction must be attached to each command or
                                    // SqlClient rejects commands on a connection with an open
                                    // transaction.
                                    Command.Transaction = transaction;
                                    bool Created = false;
                                    int InternalAttemptCount = 1;
                                    while (!Created)
                                    {
                                        try
                                        {
                                            Command.ExecuteNonQuery();
                                            Created = true;
                                        }
                                        catch (Exception Error)
                                        {
                                            InternalAttemptCount ++;
                                            if (InternalAttemptCount > mAllowedSQLAttempts)
                                            {
                                                // Throwing out of the inner loop sends control to
                                                // the outer catch, which retries the whole
                                                // transaction.
                                                throw Error;
                                            }
                                            else
                                            {
                                                System.Threading.Thread.Sleep(mSQLRetryWaitTime);
                                            }
                                        }
                                    }
                                }

                                //Set the id after we're sure all commands have run.
                                ItemToCreate.Attributes[ItemMeta[ItemToCreate.LogicalName].PrimaryIdAttribute] = TempGUID;
                                ItemToCreate.Id = TempGUID;
                            }

                            transaction.Commit();
                            success = true;
                        }
                        catch (Exception Error)
                        {
                            TotalAttempts++;
                            if (TotalAttempts > mAllowedSQLAttempts)
                            {
                                // After the last allowed attempt the original error is rethrown to
                                // the caller.
                                throw Error;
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

        private static List<SqlCommand> GetCreateSQLCommands(SqlConnection Connection, Entity ItemToCreate, EntityMetadata ItemMeta, Guid ID)
        {
            //Make sure all base fields are specified.
            foreach (AttributeMetadata Attribute in ItemMeta.Attributes)
            {
                if (!ItemToCreate.Attributes.Contains(Attribute.LogicalName))
                {
                    switch (Attribute.LogicalName)
                    {
                        case "createdon":
                            // Creation time is written in UTC, matching how CRM stores dates.
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, DateTime.Now.ToUniversalTime());
                            break;
                        case "statecode":
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, new OptionSetValue((int)EntityState.Active));
                            break;
                        case "statuscode":
                            // Defaults give an Active statecode and statuscode 1 when the caller
                            // set neither.
                            ItemToCreate.Attributes.Add(Attribute.LogicalName, new OptionSetValue(1));
                            break;

                            //Ignore other fields
                    }
                }
            }

            //Setup the base sql command
            SqlCommand ItemCreateBase = Connection.CreateCommand();
            string BaseKeys = ItemMeta.PrimaryIdAttribute;
            string ExtensionKeys = ItemMeta.PrimaryIdAttribute;
            string CreateKeys = "@" + ItemMeta.PrimaryIdAttribute;
            string ExtensionCreateKeys = "@" + ItemMeta.PrimaryIdAttribute;

            //Loop through each assigned part of the entity and add it to the base commands available
            List<AttributeMetadata> Attributes = new List<AttributeMetadata>();

            //Build the command
            foreach (string AttributeValueKeys in ItemToCreate.Attributes.Keys)
            {
                //Don't add primary id since we set it already
                if (AttributeValueKeys.ToLower() != ItemMeta.PrimaryIdAttribute.ToLower())
                {
                    //Build them
                    AttributeMetadata AttributeData = ItemMeta.Attribute(AttributeValueKeys);
                    Attributes.Add(AttributeData);
                    string SchemaName = AttributeData.SchemaName;

                    //Add the data to these fields as required
                    if (AttributeData.IsCustomAttribute.Value == false)
                    {
                        BaseKeys += "," + SchemaName;
                        CreateKeys += ",@" + SchemaName;
                        ItemCreateBase.Parameters.AddWithValue("@" + SchemaName, GetSQLValue(ItemToCreate.Attributes[AttributeValueKeys]));

                        //Add Base currency just in case it is a money field.
                        if (AttributeData is MoneyAttributeMetadata)
                        {
                            // The _base column of a money field takes the same parameter, so base
                            // currency equals the entered amount.
                            BaseKeys += "," + SchemaName + "_base";
                            CreateKeys += ",@" + SchemaName;
                        }
                    }
                    else
                    {
                        ExtensionKeys += "," + SchemaName;
                        ExtensionCreateKeys += ",@" + SchemaName;
                        ItemCreateBase.Parameters.AddWithValue("@" + SchemaName, GetSQLValue(ItemToCreate.Attributes[AttributeValueKeys]));

                        //Add Base currency just in case it is a money field.
                        if (AttributeData is MoneyAttributeMetadata)
                        {
                            ExtensionKeys += "," + SchemaName + "_base";
                            ExtensionCreateKeys += ",@" + SchemaName;
                        }
                    }
                }
            }

            //Apply all of the other attributes we didn't set.  This is necessary to avoid issues with some 
            //triggers that get applied to this table.
            foreach (AttributeMetadata Attribute in ItemMeta.Attributes)
            {
                if (!Attributes.Contains(Attribute))
                {
                    //Add Base currency just in case it is a money field.
                    if (Attribute is MoneyAttributeMetadata && !Attribute.SchemaName.ToLower().EndsWith("_base"))
                    {
                        //Add the data to these fields as required
                        Attributes.Add(Attribute);
                        string SchemaName = Attribute.SchemaName;
                        if (Attribute.IsCustomAttribute.Value == false)
                        {
                            BaseKeys += "," + SchemaName;
                            CreateKeys += ",@" + SchemaName;
                            ItemCreateBase.Parameters.AddWithValue("@" + SchemaName, (object)0);

                            //Add Base currency just in case it is a money field.
                            BaseKeys += "," + SchemaName + "_base";
                            CreateKeys += ",@" + SchemaName;
                        }
                        else
                        {
                            ExtensionKeys += "," + SchemaName;
                            ExtensionCreateKeys += ",@" + SchemaName;
                            ItemCreateBase.Parameters.AddWithValue("@" + SchemaName, (object)0);

                            //Add Base currency just in case it is a money field.
                            ExtensionKeys += "," + SchemaName + "_base";
                            ExtensionCreateKeys += ",@" + SchemaName;
                        }
                    }
                }
            }

            //Put together the insert command for base / extension
            {
                // Both INSERT statements run in one command and share the same parameters, so the
                // Base row and the ExtensionBase row get the same key.
                ItemCreateBase.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ID);
                // The table names are the entity schema name plus "Base" and "ExtensionBase", e.g.
                // Account gives [AccountBase] and [AccountExtensionBase].
                string SQL = "Insert into [" + ItemMeta.SchemaName + "Base] ";
                SQL += "(" + BaseKeys + ")";
                SQL += " Values(" + CreateKeys + ")";

                SQL += " Insert into [" + ItemMeta.SchemaName + "ExtensionBase] ";
                SQL += "(" + ExtensionKeys + ")";
                SQL += " Values(" + ExtensionCreateKeys + ")";
                ItemCreateBase.CommandText = SQL;

                //Return All The Commands
                return new List<SqlCommand>() { ItemCreateBase };
            }
        }

        private static object GetSQLValue(object Value)
        {
            //If the value isn't set return an empty string object
            if (Value == null)
            {
                //We should not specify a value if it doesn't exist we should set DBnull
                return DBNull.Value;
            }
            else if (Value is EntityReference)
            {
                // Lookups store only the referenced id; the target type is not written.
                return ((EntityReference)Value).Id;
            }
            else if (Value is OptionSetValue)
            {
                // Option sets store their integer value and money stores its decimal amount.
                return ((OptionSetValue)Value).Value;
            }
            else if (Value is Money)
            {
                return ((Money)Value).Value;
            }

            // Other values, such as strings, numbers, dates and Guids, are passed to SqlClient as
            // they are.
            return Value;
        }

        /// <summary>
        /// Updates an item in CRM through the SQL Connection
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="Service"></param>
        /// <param name="ItemToUpdate"></param>
        /// <param name="UpdatedBy"></param>
        public static void UpdateViaSQL(SqlConnection Connection, IOrganizationService Service, Entity ItemToUpdate, Entity UpdatedBy)
        {
            UpdateViaSQL(Connection, Service, new List<Entity>() { ItemToUpdate }, UpdatedBy);
        }

        /// <summary>
        /// Updates an item in CRM through the SQL Connection
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="Service"></param>
        /// <param name="ItemsToUpdate"></param>
        /// <param name="UpdatedBy"></param>
        public static void UpdateViaSQL(SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToUpdate, Entity UpdatedBy)
        {
            if (ItemsToUpdate.Count > 0)
            {
                Dictionary<string, EntityMetadata> ItemMeta = new Dictionary<string, EntityMetadata>();
                bool success = false;
                int TotalAttempts = 1;
                while (!success)
                {
                    using (SqlTransaction transaction = Connection.BeginTransaction())
                    {
                        // Unlike CreateViaSQL, failures while building or executing commands here
                        // are outside the try, so they leave the method without an outer retry.
                        foreach (Entity ItemToUpdate in ItemsToUpdate)
                        {
                            //Make sure the modifier is set.
                            if (!ItemToUpdate.Attributes.ContainsKey("modifiedby")) ItemToUpdate.Attributes.Add("modifiedby", UpdatedBy.Id);

                            //Get the item metadata
                            if (!ItemMeta.ContainsKey(ItemToUpdate.LogicalName)) ItemMeta.Add(ItemToUpdate.LogicalName, ObjectHelper.GetEntityMetadata(Service, ItemToUpdate));

                            //Create the update commands for this item.
                            List<SqlCommand> CreateCommands = GetUpdateSQLCommands(Connection, ItemToUpdate, ItemMeta[ItemToUpdate.LogicalName]);

                            //Apply the transaction and execute all the sql commands that need to run to update this entity fully in CRM
                            foreach (SqlCommand Command in CreateCommands)
                            {
                                Command.Transaction = transaction;
                                bool Created = false;
                                int InternalAttemptCount = 1;
                                while (!Created)
                                {
                                    try
                                    {
                                        Command.ExecuteNonQuery();
                                        Created = true;
                                    }
                                    catch (Exception Error)
                                    {
                                        InternalAttemptCount++;
                                        if (InternalAttemptCount > mAllowedSQLAttempts)
                                        {
                                            throw Error;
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
                            transaction.Commit();
                            success = true;
                        }
                        catch (Exception Error)
                        {
                            TotalAttempts++;
                            if (TotalAttempts > mAllowedSQLAttempts)
                            {
                                throw Error;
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

        private static List<SqlCommand> GetUpdateSQLCommands(SqlConnection Connection, Entity ItemToUpdate, EntityMetadata ItemMeta)
        {
            //Make sure all base fields are specified.
            foreach (AttributeMetadata Attribute in ItemMeta.Attributes)
            {
                if (!ItemToUpdate.Attributes.Contains(Attribute.LogicalName))
                {
                    switch (Attribute.LogicalName)
                    {
                        case "modifiedon":
                            // Modification time is written in UTC when the caller did not set it.
                            ItemToUpdate.Attributes.Add(Attribute.LogicalName, DateTime.Now.ToUniversalTime());
                            break;

                            //Ignore other fields
                    }
                }
            }
            //Setup the base sql command
            SqlCommand ItemUpdateBaseTable = Connection.CreateCommand();
            SqlCommand ItemUpdateExtensionTable = Connection.CreateCommand();
            string BaseTableUpdateKeyValues = string.Empty;
            string ExtensionTableUpdateKeyValues = string.Empty;

            //Loop through each assigned part of the entity and add it to the base commands available
            foreach (string AttributeValueKeys in ItemToUpdate.Attributes.Keys)
            {
                AttributeMetadata PropertyAttribute = ItemMeta.Attribute(AttributeValueKeys);
                string AttributeName = PropertyAttribute.SchemaName;
                if (PropertyAttribute.IsCustomAttribute.Value == false && PropertyAttribute.LogicalName != ItemMeta.PrimaryIdAttribute)
                {
                    if (!string.IsNullOrEmpty(BaseTableUpdateKeyValues))
                    {
                        BaseTableUpdateKeyValues += ",";
                    }
                    BaseTableUpdateKeyValues += AttributeName + "=@" + AttributeName;
                    ItemUpdateBaseTable.Parameters.AddWithValue("@" + AttributeName, GetSQLValue(ItemToUpdate.Attributes[AttributeValueKeys]));

                    if (PropertyAttribute is MoneyAttributeMetadata)
                    {
                        if (!string.IsNullOrEmpty(BaseTableUpdateKeyValues))
                        {
                            BaseTableUpdateKeyValues += ",";
                        }

                        // As in the create path, the _base column receives the same amount as the
                        // money field.
                        BaseTableUpdateKeyValues += AttributeName + "_base=@" + AttributeName + "_base";
                        ItemUpdateBaseTable.Parameters.AddWithValue("@" + AttributeName + "_base", GetSQLValue(ItemToUpdate.Attributes[AttributeValueKeys]));
                    }
                }
                else if (PropertyAttribute.LogicalName != ItemMeta.PrimaryIdAttribute)
                {
                    if (!string.IsNullOrEmpty(ExtensionTableUpdateKeyValues))
                    {
                        ExtensionTableUpdateKeyValues += ",";
                    }
                    ExtensionTableUpdateKeyValues += AttributeName + "=@" + AttributeName;
                    ItemUpdateExtensionTable.Parameters.AddWithValue("@" + AttributeName, GetSQLValue(ItemToUpdate.Attributes[AttributeValueKeys]));

                    if (PropertyAttribute is MoneyAttributeMetadata)
                    {
                        if (!string.IsNullOrEmpty(ExtensionTableUpdateKeyValues))
                        {
                            ExtensionTableUpdateKeyValues += ",";
                        }

                        ExtensionTableUpdateKeyValues += AttributeName + "_base=@" + AttributeName + "_base";
                        ItemUpdateExtensionTable.Parameters.AddWithValue("@" + AttributeName + "_base", GetSQLValue(ItemToUpdate.Attributes[AttributeValueKeys]));
                    }
                }
            }

            List<SqlCommand> Commands = new List<SqlCommand>();
            // A table with no changed columns gets no UPDATE command, so an update touching only
            // Base fields issues one statement.
            if (!string.IsNullOrEmpty(BaseTableUpdateKeyValues))
            {
                string SQL1 = "Update [" + ItemMeta.SchemaName + "Base] ";
                SQL1 += "set ";
                SQL1 += BaseTableUpdateKeyValues;
                // Rows are matched on ItemToUpdate.Id, not on any primary key attribute in the
                // attribute bag.
                SQL1 += " where " + ItemMeta.PrimaryIdAttribute + "=@" + ItemMeta.PrimaryIdAttribute;
                ItemUpdateBaseTable.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToUpdate.Id);
                ItemUpdateBaseTable.CommandText = SQL1;
                Commands.Add(ItemUpdateBaseTable);
            }

            if (!string.IsNullOrEmpty(ExtensionTableUpdateKeyValues))
            {
                string SQL2 = "Update [" + ItemMeta.SchemaName + "ExtensionBase] ";
                SQL2 += "set ";
                SQL2 += ExtensionTableUpdateKeyValues;
                SQL2 += " where " + ItemMeta.PrimaryIdAttribute + "=@" + ItemMeta.PrimaryIdAttribute;
                ItemUpdateExtensionTable.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToUpdate.Id);
                ItemUpdateExtensionTable.CommandText = SQL2;
                Commands.Add(ItemUpdateExtensionTable);
            }

            return Commands;
        }

        public static List<Entity> SelectViaSQL(SqlConnection Connection, EntityMetadata Metadata, string SelectCommand)
        {
            SqlCommand sqlCommand = Connection.CreateCommand();
            sqlCommand.CommandText = SelectCommand;
            return SelectViaSQL(Connection, Metadata, sqlCommand);
        }

        public static List<Entity> SelectViaSQL(SqlConnection Connection, EntityMetadata Metadata, SqlCommand SelectCommand)
        {
            List<Entity> retrievedRecords = new List<Entity>();
            DataSet ds = new DataSet();

            new SqlDataAdapter()
            {
                SelectCommand = SelectCommand
            }.Fill(ds);

            foreach (DataRow Row in ds.Tables[0].Rows)
            {
                Entity tempRecord = new Entity(Metadata.LogicalName);
                // The result set must contain the primary key column, whose name must match the
                // entity's PrimaryIdAttribute.
                tempRecord.Id = Row.Item<Guid>(Metadata.PrimaryIdAttribute);
                for (int i = 0; i < Row.Table.Columns.Count; i++)
                {
                    object Val = Row.ItemArray[i];
                    // NULL columns are left out, matching how the SDK omits unset attributes.
                    if (Val != null && Val != DBNull.Value)
                    {
                        // Column names are used as attribute logical names, so the SELECT should
                        // return columns under their logical names.
                        string AttributeName = Row.Table.Columns[i].ColumnName;
                        // Money and picklist columns are wrapped in SDK types; every other column
                        // keeps its raw ADO.NET value.
                        if (Metadata.Attribute(AttributeName) is MoneyAttributeMetadata)
                        {
                            tempRecord.Attributes.Add(AttributeName, new Money((decimal)Val));
                        }
                        else if (Metadata.Attribute(AttributeName) is PicklistAttributeMetadata)
                        {
                            tempRecord.Attributes.Add(AttributeName, new OptionSetValue((int)Val));
                        }
                        else
                        {
                            tempRecord.Attributes.Add(AttributeName, Val);
                        }
                    }
                }

                retrievedRecords.Add(tempRecord);
            }

            return retrievedRecords;
        }

        /// <summary>
        /// Deletes an entity from CRM using the SQL Connection.
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="Service"></param>
        /// <param name="ItemToDelete"></param>
        public static void DeleteViaSQL(SqlConnection Connection, IOrganizationService Service, Entity ItemToDelete)
        {
            DeleteViaSQL(Connection, Service, new List<Entity>() { ItemToDelete });
        }

        /// <summary>
        /// Deletes an entity from CRM using the SQL Connection.
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="Service"></param>
        /// <param name="ItemsToDelete"></param>
        public static void DeleteViaSQL(SqlConnection Connection, IOrganizationService Service, List<Entity> ItemsToDelete)
        {
            if (ItemsToDelete.Count > 0)
            {
                Dictionary<string, EntityMetadata> ItemMeta = new Dictionary<string, EntityMetadata>();
                bool success = false;
                int TotalAttempts = 1;
                while (!success)
                {
                    using (SqlTransaction transaction = Connection.BeginTransaction())
                    {
                        foreach (Entity ItemToDelete in ItemsToDelete)
                        {
                            //Get the item metadata
                            if (!ItemMeta.ContainsKey(ItemToDelete.LogicalName)) ItemMeta.Add(ItemToDelete.LogicalName, ObjectHelper.GetEntityMetadata(Service, ItemToDelete));

                            //Create the delete commands for this item.
                            List<SqlCommand> Commands = GetDeleteSQLCommands(Connection, ItemToDelete, ItemMeta[ItemToDelete.LogicalName]);

                            //Apply the transaction and execute all the sql commands that need to run to delete this entity fully in CRM
                            foreach (SqlCommand Command in Commands)
                            {
                                // The same per-command and per-transaction retry limits as the
                                // create path apply here.
                                Command.Transaction = transaction;
                                bool Deleted = false;
                                int InternalAttemptCount = 1;
                                while (!Deleted)
                                {
                                    try
                                    {
                                        Command.ExecuteNonQuery();
                                        Deleted = true;
                                    }
                                    catch (Exception Error)
                                    {
                                        InternalAttemptCount++;
                                        if (InternalAttemptCount > mAllowedSQLAttempts)
                                        {
                                            throw Error;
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
                            transaction.Commit();
                            success = true;
                        }
                        catch (Exception Error)
                        {
                            TotalAttempts++;
                            if (TotalAttempts > mAllowedSQLAttempts)
                            {
                                throw Error;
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

        private static List<SqlCommand> GetDeleteSQLCommands(SqlConnection Connection, Entity ItemToDelete, EntityMetadata ItemMeta)
        {
            //Create all commands that should execute
            SqlCommand DeleteFromExtension = Connection.CreateCommand();
            SqlCommand DeleteFromBase = Connection.CreateCommand();

            // The ExtensionBase row is deleted before the Base row, the reverse of the insert
            // order.
            string SQLDelete = "Delete from [" + ItemMeta.SchemaName + "ExtensionBase] where ";
            SQLDelete += ItemMeta.PrimaryIdAttribute + " = @" + ItemMeta.PrimaryIdAttribute;
            DeleteFromExtension.CommandText = SQLDelete;
            DeleteFromExtension.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToDelete.Id);

            SQLDelete = "Delete from [" + ItemMeta.SchemaName + "Base] where ";
            SQLDelete += ItemMeta.PrimaryIdAttribute + " = @" + ItemMeta.PrimaryIdAttribute;
            DeleteFromBase.CommandText = SQLDelete;
            DeleteFromBase.Parameters.AddWithValue("@" + ItemMeta.PrimaryIdAttribute, ItemToDelete.Id);

            return new List<SqlCommand>() { DeleteFromExtension, DeleteFromBase };
        }
        #endregion

        #region Web Resource Access

        /// <summary>
        /// Retrieves all web resources for a given type.
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="ResourceType">The type of web resource to retrieve. This can also be used to get all the web resource records.</param>
        /// <param name="NonHiddenOnly">This if set, excludes any hidden web resources from the result list of the web resources returned</param>
        /// <param name="Columns">Columns to retrieve for the web resources</param>
        /// <param name="SolutionId">Solution that the web resource should be apart of to be returned.</param>
        /// <returns>A finished list of entities</returns>
        public static EntityCollection GetWebResources(IOrganizationService Service, eResourceType ResourceType, bool NonHiddenOnly, ColumnSet Columns, Guid SolutionId = default(Guid))
        {
            return GetWebResources(Service, new List<eResourceType>() { ResourceType }, NonHiddenOnly, Columns, SolutionId);
        }

        /// <summary>
        /// Retrieves all web resources for a given type.
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="ResourceTypes">The types of web resources to retrieve.</param>
        /// <param name="NonHiddenOnly">This if set, excludes any hidden web resources from the result list of the web resources returned</param>
        /// <param name="Columns">Columns to retrieve</param>
        /// <param name="SolutionId">Solution that the web resource should be apart of to be returned.</param>
        /// <returns>A finished list of entities</returns>
        public static EntityCollection GetWebResources(IOrganizationService Service, List<eResourceType> ResourceTypes, bool NonHiddenOnly, ColumnSet Columns, Guid SolutionId = default(Guid))
        {
            //Sitemaps require the use of the entity in another method.
            if (ResourceTypes.Contains(eResourceType.Sitemap) && ResourceTypes.Count == 1)
            {
                // A request for Sitemap alone is served from the sitemap entity. Sitemap mixed
                // with other types falls through to the webresource queries.
                return GetSolutionItems(Service, "sitemap", new ColumnSet(true), SolutionId);
            }

            //Use a solution condition if applicable or a simpler condition if not
            if (SolutionId != default(Guid))
            {
                //Build a fetch xml to query against.  Since the entities are linked you can't simply filter them unfortunantly
                string FetchXML = "<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\">";
                FetchXML += "<entity name=\"webresource\">";
                if (Columns.AllColumns)
                {
                    FetchXML += "<all-attributes/>";
                }
                else
                {
                    foreach (string Column in Columns.Columns)
                    {
                        FetchXML += "<attribute name=\"" + System.Security.SecurityElement.Escape(Column) + "\" />";
                    }
                }

                FetchXML += "<filter type=\"and\">";
                //Add a web resource level filter
                if (!ResourceTypes.Contains(eResourceType.All) && ResourceTypes.Count == 1)
                {
                    FetchXML += "<condition attribute=\"webresourcetype\" operator=\"eq\" value=\"" + (int)ResourceTypes[0] + "\" />";
                }
                else if (!ResourceTypes.Contains(eResourceType.All))
                {
                    FetchXML += "<condition attribute=\"webresourcetype\" operator=\"in\" >";
                    foreach (eResourceType ResourceType in ResourceTypes)
                    {
                        FetchXML += "<value>" + (int)ResourceType + "</value>";
                    }

                    FetchXML += "</condition>";
                }

                if (NonHiddenOnly)
                {
                    FetchXML += "<condition attribute=\"ishidden\" operator=\"eq\" value=\"false\" />";
                }

                FetchXML += "</filter>";

                FetchXML += "<link-entity name=\"solutioncomponent\" from=\"objectid\" to=\"webresourceid\" alias=\"aa\">";

                FetchXML += "<filter type=\"and\">";
                // The solution id is written in braces, e.g. "{…}", as FetchXML accepts.
                FetchXML += "<condition attribute=\"solutionid\" operator=\"eq\" value=\"{" + SolutionId.ToString() + "}\" />";
                FetchXML += "</filter>";

                FetchXML += "</link-entity>";

                FetchXML += "</entity>";
                FetchXML += "</fetch>";
                // This path reads only the first page of results.
                return ObjectHelper.FindEntities(Service, FetchXML);
            }
            else
            {
                FilterExpression Filter;
                if (!ResourceTypes.Contains(eResourceType.All) && ResourceTypes.Count == 1)
                {
                    Filter = new FilterExpression(LogicalOperator.And);
                    Filter.AddCondition("webresourcetype", ConditionOperator.Equal, (int)ResourceTypes[0]);
                    if (NonHiddenOnly)
                    {
                        Filter.AddCondition("ishidden", ConditionOperator.Equal, false);
                    }

                    // ActiveOnly is false because webresource is filtered by type and ishidden,
                    // not by state.
                    return ObjectHelper.FindEntities(Service, "webresource", Filter, false);
                }
                else
                {
                    Filter = new FilterExpression(LogicalOperator.And);

                    // With All in the list no type condition is added, so every type is returned.
                    if (!ResourceTypes.Contains(eResourceType.All))
                    {
                        Filter.AddCondition(new ConditionExpression("webresourcetype", ConditionOperator.In, (int[])ResourceTypes.Select(ResourceTemp => (int)ResourceTemp).ToArray()));
                    }
                    if (NonHiddenOnly)
                    {
                        Filter.AddCondition(new ConditionExpression("ishidden", ConditionOperator.Equal, false));
                    }

                    return ObjectHelper.FindEntities(Service, "webresource", Filter, false);
                }
            }
        }

        /// <summary>
        /// Gets the web resource type based on the filename.  This is not a foolproof method and might need updating especially
        /// for CssMap/JavascriptMap
        /// </summary>
        /// <param name="FileName">Name of the file based on the file extenstion the resource type will be determined.</param>
        /// <returns>Resource Type</returns>
        public static eResourceType GetResourceType(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                // An empty name and any unrecognized extension both map to All.
                return eResourceType.All;
            }

            string Extension = System.IO.Path.GetExtension(FileName);

            // Extensions are matched case-insensitively, so "Main.JS" gives Javascript.
            switch (Extension.ToLower())
            {
                case ".htm":
                case ".html":
                    return eResourceType.HTML;
                case ".css":
                    return eResourceType.CSS;
                case ".js":
                    return eResourceType.Javascript;
                case ".ts":
                    return eResourceType.TypeScript;
                case ".xml":
                    return eResourceType.XML;
                case ".jpg":
                    return eResourceType.JPG;
                case ".png":
                    return eResourceType.PNG;
                case ".gif":
                    return eResourceType.GIF;
                case ".xap":
                    return eResourceType.Silverlight;
                case ".xsl":
                case ".xslt":
                    return eResourceType.XSL;
                case ".ico":
                    return eResourceType.ICO;
                case ".rdl":
                    return eResourceType.Report;
                case ".crmsitemap":
                    return eResourceType.Sitemap;
                case ".crmuserchart":
                    return eResourceType.UserChart;
                case ".crmsystemchart":
                    return eResourceType.SystemChart;
                default:
                    return eResourceType.All;
            }
        }

        /// <summary>
        /// Gets the solution component type value from a resource type.
        /// </summary>
        /// <param name="Type">Resource Type of the file you which to get the solution component for.</param>
        /// <returns>Solution Component Code</returns>
        public static eSolutionComponentType GetSolutionComponentType(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.HTML:
                case eResourceType.WebPage:
                case eResourceType.CSS:
                case eResourceType.Javascript:
                case eResourceType.XML:
                case eResourceType.PNG:
                case eResourceType.JPG:
                case eResourceType.GIF:
                case eResourceType.Silverlight:
                case eResourceType.XSL:
                case eResourceType.ICO:
                case eResourceType.TypeScript:
                    return eSolutionComponentType.WebResource;
                case eResourceType.CustomAssembly:
                    return eSolutionComponentType.PluginAssembly;
                case eResourceType.Report:
                    return eSolutionComponentType.Report;
                case eResourceType.Unknown:
                case eResourceType.All:
                // These types have no solution component of their own here and are reported as
                // NotValid.
                case eResourceType.Sitemap:
                case eResourceType.UserChart:
                case eResourceType.SystemChart:
                case eResourceType.JavascriptIntellisense:
                    return eSolutionComponentType.NotValid;
                default:
                    // Types missing from this switch raise an exception rather than returning a
                    // default.
                    throw new Exception("Please update the 'GetSolutionComponentType' method to handle the type '" + Type.ToString() + "'");
            }
        }

        /// <summary>
        /// Gets the entity name based on the type
        /// </summary>
        /// <param name="Type">Resource Type</param>
        /// <returns>Name of the entity</returns>
        public static string GetEntityName(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.HTML:
                case eResourceType.WebPage:
                case eResourceType.CSS:
                case eResourceType.Javascript:
                case eResourceType.XML:
                case eResourceType.PNG:
                case eResourceType.JPG:
                case eResourceType.GIF:
                case eResourceType.Silverlight:
                case eResourceType.XSL:
                case eResourceType.ICO:
                case eResourceType.TypeScript:
                    return "webresource";
                case eResourceType.Report:
                    return "report";
                case eResourceType.CustomAssembly:
                    return "pluginassembly";
                case eResourceType.UserChart:
                    return "userqueryvisualization";
                case eResourceType.SystemChart:
                    return "savedqueryvisualization";
                case eResourceType.JavascriptIntellisense:
                case eResourceType.TypeScriptIntellisense:
                    return "systemform";
                case eResourceType.Sitemap:
                    return "sitemap";
                default:
                    throw new Exception("Please update the 'GetEntityName' method to handle the file type of '" + Type.ToString() + "'");
            }
        }

        /// <summary>
        /// Gets the base64 encoded decoded value from an entity based on the type
        /// </summary>
        /// <param name="Entity">Entity Retrieved From CRM</param>
        /// <param name="FileType">Resource Type of the Entity</param>
        /// <returns></returns>
        public static string GetResourceContent(Entity Entity, eResourceType FileType)
        {
            //Custom Entity Names
            switch (FileType)
            {
                case eResourceType.Report:
                    string TempValue = Entity.Attribute<string>("bodytext");
                    // Reports with queryinfo get dynamic command texts restored from it; others
                    // return bodytext unchanged.
                    if (!string.IsNullOrEmpty(Entity.Attribute<string>("queryinfo")))
                    {
                        XElement QueryInformation = XElement.Parse(Entity.Attribute<string>("queryinfo"));
                        XNamespace Report = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";

                        XDocument ReportInformation = XDocument.Parse(TempValue);
                        List<XElement> Datasets = (from Element in ReportInformation.Descendants(Report + "DataSet")
                                                   select Element).ToList();

                        foreach (XElement Dataset in Datasets)
                        {
                            XElement CommandText = (from Element in Dataset.Descendants(Report + "CommandText")
                                                    select Element).FirstOrDefault();

                            //If Dynamic SQL is used the query information should have the element so we will want to set it.
                            if (CommandText != null && CommandText.Value.StartsWith("="))
                            {
                                CommandText.Value = (from Element in QueryInformation.Descendants("DataSet")
                                                     where Element.Attribute("Name").Value == Dataset.Attribute("Name").Value
                                                     select (from InnerElement in Element.Descendants("CommandText")
                                                             select InnerElement).FirstOrDefault().Value).FirstOrDefault();
                            }
                        }

                        TempValue = ReportInformation.ToString();
                    }

                    return TempValue;
                case eResourceType.Sitemap:
                    return Entity.Attribute<string>("sitemapxml");
                case eResourceType.UserChart:
                case eResourceType.SystemChart:
                    XDocument XmlDocument = new XDocument();
                    XElement Element1 = new XElement("visualization");
                    XmlDocument.Add(Element1);
                    // The chart id is written in braces, and isdefault is lower-cased, e.g.
                    // "true".
                    Element1.Add(new XElement("visualizationid", "{" + Entity.Id.ToString() + "}"));
                    Element1.Add(new XElement("name", Entity.Attribute<string>("name")));
                    Element1.Add(new XElement("description", Entity.Attribute<string>("description")));
                    Element1.Add(new XElement("primaryentitytypecode", Entity.Attribute<string>("primaryentitytypecode")));
                    // datadescription and presentationdescription must hold well-formed XML, since
                    // they are parsed and embedded as elements.
                    Element1.Add(new XElement("datadescription", XDocument.Parse(Entity.Attribute<string>("datadescription")).Root));
                    Element1.Add(new XElement("presentationdescription", XDocument.Parse(Entity.Attribute<string>("presentationdescription")).Root));
                    Element1.Add(new XElement("isdefault", Entity.Attribute<bool>("isdefault").ToString().ToLower()));

                    return XmlDocument.ToString();
                case eResourceType.JavascriptIntellisense:
                case eResourceType.TypeScriptIntellisense:
                    return Entity.Attribute<string>("formxml");
                case eResourceType.HTML:
                case eResourceType.WebPage:
                case eResourceType.CSS:
                case eResourceType.Javascript:
                case eResourceType.XML:
                case eResourceType.XSL:
                case eResourceType.TypeScript:
                    string EncodedData = Entity.Attribute<string>("content");
                    if (!string.IsNullOrEmpty(EncodedData))
                    {
                        // Web resource content is stored as base64 and is decoded as UTF-8 text
                        // here.
                        Byte[] Base64Bytes = Convert.FromBase64String(EncodedData);
                        System.Text.Encoding CurrentEncoding = System.Text.Encoding.UTF8;
                        return CurrentEncoding.GetString(Base64Bytes);
                    }
                    else
                    {
                        return EncodedData;
                    }

                default:
                    // Types not listed above fall back to a plain string content attribute when
                    // one exists.
                    if (Entity.Attributes.Contains("content") && Entity.Attributes["content"] is string)
                    {
                        return Entity.Attribute<string>("content");
                    }
                    else
                    {
                        throw new Exception("Please update the 'GetResourceContent' method to handle the entity '" + Entity.LogicalName + "'");
                    }
            }
        }
        #endregion

        #region CRM Version Retrieval

        /// <summary>
        /// Gets the Organization Detail based off the Complete Web Service URL that was typed in by the user.  This must be an exact match.
        /// </summary>
        /// <param name="Service">Discovery Service to use in retrieving organization list</param>
        /// <param name="URL">The specific Web Service URL to get organization information for later usage.</param>
        /// <returns>Organization Detail Information For A Given URL.</returns>
        public static OrganizationDetail GetOrganization(IDiscoveryService Service, Uri URL)
        {
            OrganizationDetailCollection Orgs = CrmServiceHelper.GetOrganizations(Service);
            OrganizationDetail Org = null;
            // Find the matching organization
            foreach (OrganizationDetail OrgDetail in Orgs)
            {
                // First pass: exact, case-insensitive match of the full URL against any endpoint
                // URL.
                IEnumerable<string> OrgUrls = from url in OrgDetail.Endpoints.Values select url.ToLowerInvariant();
                if (OrgUrls.Contains(URL.OriginalString.ToLowerInvariant()))
                {
                    Org = OrgDetail;
                    break;
                }
            }

            if (Org == null)
            {
                //For 2013 deployemnts. They use a redirection policy that created invalid entries.  If they do this we need to try another approach.
                string orgNamFromURL = URL.OriginalString.Substring(URL.OriginalString.LastIndexOf("/") + 1).ToLowerInvariant();
                Org = (from OrgDetailTemp in Orgs where orgNamFromURL == OrgDetailTemp.UrlName.ToLowerInvariant() select OrgDetailTemp).FirstOrDefault();
                if (Org == null)
                {
                    //One more attempt to find the org if we still can't find it.
                    Org = (from OrgDetailTemp in Orgs where URL.OriginalString.ToLowerInvariant().Contains(OrgDetailTemp.UrlName.ToLowerInvariant()) select OrgDetailTemp).FirstOrDefault();
                }
            }

            return Org;
        }

        /// <summary>
        /// Retrieves organization version information. The organization version noted is the database version not the tenant version that's being accessed
        /// </summary>
        /// <param name="service">The organization web service to query the version for</param>
        /// <returns>Version information</returns>
        public static Version GetOrganizationVersion(IOrganizationService service)
        {
            // Create the request
            RetrieveVersionRequest VersionRequest = new RetrieveVersionRequest();

            // Execute the request
            RetrieveVersionResponse VersionResponse = service.Execute(VersionRequest) as RetrieveVersionResponse;

            // Convert result into a version for return
            return new Version(VersionResponse.Version);
        }

        /// <summary>
        /// Retrieves organization version information
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Version Data</param>
        /// <param name="OrganizationId">Organization Service To Compare Version Data For</param>
        /// <returns>Version information</returns>
        public static Version GetOrganizationVersion(IDiscoveryService Service, Guid OrganizationId)
        {
            OrganizationDetailCollection Orgs = CrmServiceHelper.GetOrganizations(Service);
            // Null when no organization has that id.
            return (from OrgDetailTemp in Orgs where OrgDetailTemp.OrganizationId == OrganizationId select new Version(OrgDetailTemp.OrganizationVersion)).FirstOrDefault();
        }

        /// <summary>
        /// Retrieves organization version information based on the url that is entered
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Version Data</param>
        /// <param name="OrganizationName">The friendly name or the organization name of the organization you wish to get version information for.</param>
        /// <returns>Version information</returns>
        public static Version GetOrganizationVersion(IDiscoveryService Service, string OrganizationName)
        {
            OrganizationDetailCollection Orgs = CrmServiceHelper.GetOrganizations(Service);
            // Unique name is tried first, then friendly name; both compare case-insensitively.
            Version TempVersion = (from OrgDetailTemp in Orgs where OrgDetailTemp.UniqueName.ToLowerInvariant() == OrganizationName.ToLowerInvariant() select new Version(OrgDetailTemp.OrganizationVersion)).FirstOrDefault();

            if (TempVersion == null)
            {
                //If no organization has this unique name then we'll want to reference it by its friendly name
                TempVersion = (from OrgDetailTemp in Orgs where OrgDetailTemp.FriendlyName.ToLowerInvariant() == OrganizationName.ToLowerInvariant() select new Version(OrgDetailTemp.OrganizationVersion)).FirstOrDefault();
            }

            return TempVersion;
        }

        /// <summary>
        /// Retrieves organization version information
        /// </summary>
        /// <param name="Service">The deployment web service to query the version for</param>
        /// <returns>Version information</returns>
        public static Version GetOrganizationVersion(DeploymentServiceClient Service)
        {
            // Create the request object.
            RetrieveAllRequest request = new RetrieveAllRequest();
            request.EntityType = DeploymentEntityType.Server;

            // Execute the request.
            RetrieveAllResponse response =
                (RetrieveAllResponse)Service.Execute(request);

            // With a successful call to retrieve all servers 
            // iterate through the collection of server instances.
            foreach (EntityInstanceId instanceId in response.InstanceTags)
            {
                // Retrieve each of the server instances based on the id.
                Server server =
                    (Server)Service.Retrieve(DeploymentEntityType.Server, instanceId);

                // Check to see if this server is the Microsoft Dynamics CRM server.
                if (server.Name == "CRM")
                {
                    return new Version(server.Version);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the organization for from its name
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Version Data</param>
        /// <param name="OrganizationName">Organization name</param>
        /// <returns>Rollup version of the database.</returns>
        public static eRollupVersion GetOrganizationRollupVersion(IDiscoveryService Service, string OrganizationName)
        {
            return GetOrganizationRollupVersion(ObjectHelper.GetOrganizationVersion(Service, OrganizationName));
        }


        /// <summary>
        /// Gets the organization rollup version
        /// </summary>
        /// <param name="Service">CRM Service Used to Send/Request Version Data</param>
        /// <returns>Rollup version of the database.</returns>
        public static eRollupVersion GetOrganizationRollupVersion(DeploymentServiceClient Service)
        {
            return GetOrganizationRollupVersion(ObjectHelper.GetOrganizationVersion(Service));
        }

        /// <summary>
        /// Gets the rollup version from a version object
        /// </summary>
        /// <param name="OrganizationVersion">Version Of The Organization</param>
        /// <returns>Rollup version of the database</returns>
        public static eRollupVersion GetOrganizationRollupVersion(Version OrganizationVersion)
        {
            if (OrganizationVersion != null)
            {
                if (OrganizationVersion >= new Version("6.1.1.132"))
                {
                    return eRollupVersion.RollupUpdate2013SP1_1;
                }
                else if (OrganizationVersion >= new Version("6.1.0.0581"))
                {
                    return eRollupVersion.RTM2013SP1;
                }
                else if (OrganizationVersion >= new Version("6.0.3.0106"))
                {
                    return eRollupVersion.RollupUpdate2013_3;
                }
                else if (OrganizationVersion >= new Version("6.0.2.0046"))
                {
                    return eRollupVersion.RollupUpdate2013_2;
                }
                else if (OrganizationVersion >= new Version("6.0.1.0061"))
                {
                    return eRollupVersion.RollupUpdate2013_1;
                }
                else if (OrganizationVersion >= new Version("6.0.0.0809"))
                {
                    return eRollupVersion.RTM2013;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.4376"))
                {
                    return eRollupVersion.RollupUpdate2011_18;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.4150"))
                {
                    return eRollupVersion.RollupUpdate2011_17;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.3911"))
                {
                    return eRollupVersion.RollupUpdate2011_16;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.3731"))
                {
                    return eRollupVersion.RollupUpdate2011_15;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.3557"))
                {
                    return eRollupVersion.RollupUpdate2011_14;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.3448"))
                {
                    return eRollupVersion.RollupUpdate2011_13;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.3218"))
                {
                    return eRollupVersion.RollupUpdate2011_12;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.2835"))
                {
                    return eRollupVersion.RollupUpdate2011_11;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.2730"))
                {
                    return eRollupVersion.RollupUpdate2011_10;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.2243"))
                {
                    return eRollupVersion.RollupUpdate2011_8;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.2165"))
                {
                    return eRollupVersion.RollupUpdate2011_7;
                }
                else if (OrganizationVersion >= new Version("5.0.9690.1992"))
                {
                    return eRollupVersion.RollupUpdate2011_6;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.1533"))
                {
                    return eRollupVersion.RollupUpdate2011_5;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.1450"))
                {
                    return eRollupVersion.RollupUpdate2011_4;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.1244"))
                {
                    return eRollupVersion.RollupUpdate2011_3;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.1155"))
                {
                    return eRollupVersion.RollupUpdate2011_2;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.1045"))
                {
                    return eRollupVersion.RollupUpdate2011_1;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.583"))
                {
                    return eRollupVersion.RTM2011;
                }
                else if (OrganizationVersion >= new Version("5.0.9688.53"))
                {
                    return eRollupVersion.RC2011;
                }
            }

            // Null versions and versions below the lowest threshold both give Unknown.
            return eRollupVersion.Unknown;
        }
        #endregion

        #region File Categories

        /// <summary>
        /// Gets the file category based on the web resource type of the data.
        /// </summary>
        /// <param name="ResourceType">Resource Type Of The File</param>
        /// <returns>File Category</returns>
        public static eFileCategory GetFileCategory(eResourceType ResourceType)
        {
            switch (ResourceType)
            {
                case eResourceType.Javascript:
                case eResourceType.TypeScript:
                    return eFileCategory.Script;
                case eResourceType.HTML:
                case eResourceType.WebPage:
                case eResourceType.CSS:
                case eResourceType.XML:
                case eResourceType.XSL:
                    return eFileCategory.Web;
                case eResourceType.PNG:
                case eResourceType.JPG:
                case eResourceType.GIF:
                case eResourceType.ICO:
                    return eFileCategory.Images;
                case eResourceType.Report:
                    return eFileCategory.Reports;
                case eResourceType.UserChart:
                case eResourceType.SystemChart:
                    return eFileCategory.Charts;
                case eResourceType.ProxyClass:
                    return eFileCategory.ProxyClass;
                default:
                    return eFileCategory.Other;
            }
        }

        /// <summary>
        /// Gets the Name to display for a given file category
        /// </summary>
        /// <param name="Category">File Category</param>
        /// <returns>The Name to display for a given file category</returns>
        public static string GetFileCategoryDisplayName(eFileCategory Category)
        {
            switch (Category)
            {
                case eFileCategory.Script:
                    return "Javascript";
                case eFileCategory.Images:
                    return "Images";
                case eFileCategory.Web:
                    return "Web Files";
                case eFileCategory.Reports:
                    return "Reports";
                case eFileCategory.Charts:
                    return "Charts";
                case eFileCategory.JavaScriptIntellisense:
                    return "JavaScript Intellisense Entity Files";
                case eFileCategory.TypeScriptIntellisense:
                    return "TypeScript Intellisense Entity Files";
                case eFileCategory.ProxyClass:
                    return "Proxy Classes";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Gets the display name of a given resource by the resource type
        /// </summary>
        /// <param name="ResourceType">Resource Type of the web resource</param>
        /// <returns>The name to display to the end user</returns>
        public static string GetResourceTypeDisplayName(eResourceType ResourceType)
        {
            switch (ResourceType)
            {
                case eResourceType.CSS: return "CSS";
                case eResourceType.CustomAssembly: return ".dll";
                case eResourceType.JavascriptIntellisense: return "JavaScript Intellisense";
                case eResourceType.TypeScriptIntellisense: return "TypeScript Intellisense";
                case eResourceType.GIF: return "GIF Image";
                case eResourceType.WebPage:
                case eResourceType.HTML: return "HTML";
                case eResourceType.ICO: return "ICO Image";
                case eResourceType.Javascript: return "JavaScript";
                case eResourceType.TypeScript: return "TypeScript";
                case eResourceType.JPG: return "JPG Image";
                case eResourceType.PNG: return "PNG Image";
                case eResourceType.Report: return "SSRS Report";
                case eResourceType.Silverlight: return "Silverlight Application";
                case eResourceType.Sitemap: return "Sitemap";
                case eResourceType.SystemChart: return "System Chart XML";
                case eResourceType.UserChart: return "User Chart XML";
                case eResourceType.XML: return "XML";
                case eResourceType.XSL: return "XSL";
                case eResourceType.CodeFile: return "Code File";
                case eResourceType.All: return null;
                // All has no display name; unlisted types raise an exception.
                default: throw new Exception("Please update the 'GetResourceTypeDisplayName' method to handle the type '" + ResourceType.ToString() + "'");
            }
        }
        #endregion

        #region Solution

        /// <summary>
        /// Retrieves all sitemaps from the system regardless if they are part of a solution or not.  This is due to the fact that sitemaps have a different entity structure
        /// and we need to handle them differently.
        /// </summary>
        /// <param name="Service">The organization service to use when sending CRM Requests</param>
        /// <param name="EntityName">Entity Name of the item to retrieve</param>
        /// <param name="Columns">Columns to retrieve from the results</param>
        /// <param name="SolutionId">The ID of the solution to limit the scope of the query to fetch.  If this is passed in it will only retrieve results from the specified solution</param>
        /// <returns></returns>
        public static EntityCollection GetSolutionItems(IOrganizationService Service, string EntityName, ColumnSet Columns, Guid SolutionId = default(Guid))
        {
            //Build a fetch xml to query against.  Since the entities are linked you can't simply filter them unfortunantly
            string FetchXML = "<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\">";
            FetchXML += "<entity name=\"" + System.Security.SecurityElement.Escape(EntityName) + "\">";
            if (Columns.AllColumns)
            {
                FetchXML += "<all-attributes/>";
            }
            else
            {
                foreach (string Column in Columns.Columns)
                {
                    FetchXML += "<attribute name=\"" + System.Security.SecurityElement.Escape(Column) + "\" />";
                }
            }

            // Sitemap, ribbon and report are not filtered on iscustomizable; every other entity
            // returns customizable rows only.
            if (EntityName != "sitemap" && EntityName != "ribbon" && EntityName != "report")
            {
                FetchXML += "<filter type=\"and\">";
                FetchXML += "<condition attribute=\"iscustomizable\" operator=\"eq\" value=\"true\" />";
                FetchXML += "</filter>";
            }

            if (SolutionId != default(Guid))
            {
                // The join key is the entity name plus "id", so the entity's primary key must
                // follow that pattern.
                FetchXML += "<link-entity name=\"solutioncomponent\" from=\"objectid\" to=\"" + System.Security.SecurityElement.Escape(EntityName) + "id\" alias=\"aa\">";

                FetchXML += "<filter type=\"and\">";
                FetchXML += "<condition attribute=\"solutionid\" operator=\"eq\" value=\"{" + SolutionId.ToString() + "}\" />";
                FetchXML += "</filter>";

                FetchXML += "</link-entity>";
            }

            FetchXML += "</entity>";
            FetchXML += "</fetch>";
            return ObjectHelper.FindEntities(Service, FetchXML);
        }

        /// <summary>
        /// Finds solutions in the system.  This assumed that systems with isvisible set to false don't exist in the UX since it is what solution is using to determine
        /// a solutions existance.
        /// </summary>
        /// <param name="Service">Organization Service to use when sending CRM Requests</param>
        /// <param name="ExcludeManaged">True to not display managed solutions (recommended since managed solutions should not be changed anyway)</param>
        /// <returns>A collection of solution entities</returns>
        public static EntityCollection FindSolutions(IOrganizationService Service, bool ExcludeManaged = true)
        {
            List<ConditionExpression> Clauses = new List<ConditionExpression>();
            // Only visible solutions are returned; managed ones are also dropped when
            // ExcludeManaged is true.
            Clauses.Add(new ConditionExpression("isvisible", ConditionOperator.Equal, true));

            if (ExcludeManaged)
            {
                Clauses.Add(new ConditionExpression("ismanaged", ConditionOperator.Equal, false));
            }

            return ObjectHelper.FindEntities(Service, "solution", false, Clauses.ToArray());
        }

        /// <summary>
        /// Adds a given component to an existing solution
        /// </summary>
        /// <param name="Service">Organization Service to use when sending CRM Requests</param>
        /// <param name="SolutionUniqueName">Solution unique name that you wish to add the component too.</param>
        /// <param name="ComponentType">Component type of the item you wish to add to the solution.</param>
        /// <param name="Id">The CRM Identity of the element you wish to add to the solution.</param>
        public static void AddToSolution(IOrganizationService Service, string SolutionUniqueName, eSolutionComponentType ComponentType, Guid Id)
        {
            AddSolutionComponentRequest Request = new AddSolutionComponentRequest()
            {
                ComponentType = (int)ComponentType,
                ComponentId = Id,
                SolutionUniqueName = SolutionUniqueName
            };

            Service.Execute(Request);
        }
        #endregion

        #region Form Assistance

        /// <summary>
        /// Retrieves forms for a given entity. This also gets all of the form editor templates that can be used to
        /// create new forms for an entity.
        /// </summary>
        /// <param name="Service">Organization Service to use when sending CRM Requests</param>
        /// <param name="EntityName">Name of the entity to retrieve forms for</param>
        /// <returns>An array of form entities available to be customized</returns>
        public static EntityCollection GetFormEntities(IOrganizationService Service, string EntityName)
        {
            //Get all of the forms for that entity.
            ConditionExpression EntityCondition = new ConditionExpression("objecttypecode", ConditionOperator.Equal, EntityName);

            //Get form editor templates for main level forms.
            ConditionExpression FormType = new ConditionExpression("type", ConditionOperator.Equal, 2);
            return ObjectHelper.FindEntities(Service, "systemform", false, EntityCondition, FormType);
        }
        #endregion

        #region Address Formatting

        /// <summary>
        /// Formats an address based on the field values
        /// </summary>
        /// <param name="Name">If address name check or aliastype is account then input account name otherwise set name null</param>
        /// <param name="Address1">CRM Assigned Line 1 for the address</param>
        /// <param name="Address2">CRM Assigned Line 2 for the address</param>
        /// <param name="City">City of the address</param>
        /// <param name="State">State of the Address</param>
        /// <param name="PostalCode">Postal Code of the address</param>
        /// <returns>A formatted address</returns>
        public static string FormatAddress(string Name, string Address1, string Address2, string City, string State, string PostalCode)
        {
            string Result = string.Empty;

            //Append the name to the address it was provided.
            if (!string.IsNullOrEmpty(Name))
            {
                Result = Name;
            }

            //If the first line is filled in
            if (!string.IsNullOrEmpty(Address1))
            {
                //If something already exists for the name append a new line to it.
                if (!string.IsNullOrEmpty(Result))
                {
                    // A line break goes in only when something precedes it, so empty parts leave
                    // no blank lines.
                    Result += Environment.NewLine;
                }

                Result += Address1;
            }

            //If the second line is filled in
            if (!string.IsNullOrEmpty(Address2))
            {
                //If something already exists for the name append a new line to it.
                if (!string.IsNullOrEmpty(Result))
                {
                    Result += Environment.NewLine;
                }

                Result += Address2;
            }

            //If the city has been filled in
            if (!string.IsNullOrEmpty(City))
            {
                //If something already exists for the address line append a new line to it.
                if (!string.IsNullOrEmpty(Result))
                {
                    Result += Environment.NewLine;
                }

                Result += City;
                // City, state and postal code share one line, e.g. "Austin, TX 78701". State and
                // postal code without a city share one line as "TX 78701".
                if (!string.IsNullOrEmpty(State))
                {
                    Result += ", " + State;
                }

                if (!string.IsNullOrEmpty(PostalCode))
                {
                    Result += " " + PostalCode;
                }
            }
            else if (!string.IsNullOrEmpty(State))
            {
                //If something already exists for the address line append a new line to it.
                if (!string.IsNullOrEmpty(Result))
                {
                    Result += Environment.NewLine;
                }

                Result += State;
                if (!string.IsNullOrEmpty(PostalCode))
                {
                    Result += " " + PostalCode;
                }
            }
            else if (!string.IsNullOrEmpty(PostalCode))
            {
                //If something already exists for the address line append a new line to it.
                if (!string.IsNullOrEmpty(Result))
                {
                    Result += Environment.NewLine;
                }

                Result += PostalCode;
            }

            return Result;
        }
        #endregion
    }
}
