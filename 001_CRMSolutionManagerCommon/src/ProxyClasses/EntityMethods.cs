using System;
using System.Linq;
using Microsoft.Xrm.Sdk;
using System.Collections.Generic;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// Each method acts on the record this proxy wraps, using its Id as the campaign, list, team,
    /// role or destination queue, so Id must be set before any call.
    /// </summary>
    internal class EntityMethods : BaseProxyClass
    {
        /// <summary>
        /// Starts with an empty Entity, so Id and attributes stay unset until the base class is
        /// given real values.
        /// </summary>
        public EntityMethods()
            : base(new Entity())
        { }

        #region ACTIONS
        #region Entity Campaign
        /// <summary>
        /// Adds an entity item to target marketing list.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="Item">Entity Reference to be added.</param>
        /// <returns>The new campaign item Id</returns>
        public Guid AddItemCampaignRequest(IOrganizationService Service, EntityReference Item)
        {
            AddItemCampaignRequest Request = new AddItemCampaignRequest
            {
                CampaignId = Id,
                EntityId = Item.Id,
                EntityName = Item.LogicalName
            };
            // The cast throws InvalidCastException if the service returns any other response type.
            return ((AddItemCampaignResponse)Service.Execute(Request)).CampaignItemId;
        }
        #endregion

        #region Entity CampaignActivity
        /// <summary>
        /// Adds an entity item to target marketing activity list.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="Item">Entity Reference to be added.</param>
        /// <returns>The new campaign activity item Id</returns>
        public Guid AddItemCampaignActivityRequest(IOrganizationService Service, EntityReference Item)
        {
            AddItemCampaignActivityRequest Request = new AddItemCampaignActivityRequest
            {
                CampaignActivityId = Id,
                ItemId = Item.Id,
                EntityName = Item.LogicalName
            };
            return ((AddItemCampaignActivityResponse)Service.Execute(Request)).CampaignActivityItemId;
        }
        #endregion

        #region Entity List
        /// <summary>
        /// Adds members to static marketing list.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="MemberIds">List of members to be added to the list.</param>
        public void AddListMembersListRequest(IOrganizationService Service, List<Guid> MemberIds)
        {
            // MemberIds must not be null, since ToArray throws on null; an empty list still sends
            // a request.
            AddListMembersListRequest Request = new AddListMembersListRequest
            {
                ListId = Id,
                MemberIds = MemberIds.ToArray()
            };
            Service.Execute(Request);
        }

        /// <summary>
        /// Adds a member to static marketing list.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="Entity">Entity Id to be aded to the list.</param>
        public void AddMemberListRequest(IOrganizationService Service, Guid Entity)
        {
            AddMemberListRequest Request = new AddMemberListRequest
            {
                ListId = Id,
                EntityId = Entity
            };
            Service.Execute(Request);
        }

        #endregion

        #region Entity Team
        /// <summary>
        /// Adds Members to a Team
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="MemberIds">List of Members to be aded to the team.</param>
        public void AddMembersTeamRequest(IOrganizationService Service, List<Guid> MemberIds)
        {
            // MemberIds must not be null, since ToArray throws on null.
            AddMembersTeamRequest Request = new AddMembersTeamRequest
            {
                TeamId = Id,
                MemberIds = MemberIds.ToArray()
            };
            Service.Execute(Request);
        } 
        #endregion

        #region Entity Role
        /// <summary>
        /// Add Privileges to a Role.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="Privileges">Lisf of privileges to be added.</param>
        public void AddPrivilegesRoleRequest1(IOrganizationService Service, List<RolePrivilege> Privileges)
        {
            // Privileges must not be null, since ToArray throws on null.
            AddPrivilegesRoleRequest Request = new AddPrivilegesRoleRequest
            {
                RoleId = Id,
                Privileges = Privileges.ToArray()
            };
            Service.Execute(Request);
        }

        public void AddPrivilegesRoleRequest2(IOrganizationService Service, string EntityLogicalName, PrivilegeType Type, PrivilegeDepth Depth)
        {
            RetrieveEntityRequest EntityRequest = new RetrieveEntityRequest
            {
                LogicalName = EntityLogicalName,
                EntityFilters = EntityFilters.Privileges
            };
            // The "as" cast yields null on an unexpected response, and the next line would then
            // throw NullReferenceException.
            var EntityResponse = Service.Execute(EntityRequest) as RetrieveEntityResponse;

            // Takes the first privilege of the requested type; an entity that has no such
            // privilege yields null.
            var Privilege = EntityResponse.EntityMetadata.Privileges.Where(Priv =>
            {
                return Priv.PrivilegeType == Type;
            })
            .FirstOrDefault();

            // When no matching privilege exists the role is left unchanged and no error is raised.
            if (Privilege != null)
            {
                AddPrivilegesRoleRequest Request = new AddPrivilegesRoleRequest
                {
                    RoleId = Id,
                    Privileges = new RolePrivilege[]
                    {
                        new RolePrivilege
                        {
                            // GetAttributeValue returns Guid.Empty when the wrapped record has no
                            // businessunitid, and that empty value is sent unchanged.
                            BusinessUnitId = Entity.GetAttributeValue<Guid>("businessunitid"),
                            PrivilegeId = Privilege.PrivilegeId,
                            Depth = Depth
                        }
                    }
                };
                Service.Execute(Request);
            }
        }

        /// <summary>
        /// Remove privileges from a role.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="Privilege">Privilege to be deleted.</param>
        public void RemovePrivilegeRoleRequest(IOrganizationService Service, Guid Privilege)
        {
            // The role is the wrapped record and the privilege is the Guid passed in.
            RemovePrivilegeRoleRequest Request = new RemovePrivilegeRoleRequest
            {
                RoleId = Id,
                PrivilegeId = Privilege
            };
            Service.Execute(Request);
        }
        #endregion

        #region Entity Queue
        /// <summary>
        /// Adds an item to a queue.
        /// </summary>
        /// <param name="Service">Service to be used for the creation.</param>
        /// <param name="SourceQueueId">SourceQueue Id.</param>
        /// <param name="Item">Item to be added.</param>
        public void AddToQueueRequest(IOrganizationService Service, Guid SourceQueueId, EntityReference Item)
        {
            // The wrapped record is the destination queue and SourceQueueId is where the item
            // comes from.
            AddToQueueRequest Request = new AddToQueueRequest
            {
                DestinationQueueId = Id,
                SourceQueueId = SourceQueueId,
                Target = Item
            };
            Service.Execute(Request);
        }
        #endregion
        #endregion
    }
}
