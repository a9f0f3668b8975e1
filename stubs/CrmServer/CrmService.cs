// Stand-in for the CRM server: the organization service (the SDK's IOrganizationService) and the
// data messages of Execute. Every call runs under the state's lock; what the state does not hold
// comes back as CRM's fault with its error code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace CrmServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal sealed partial class CrmService : IOrganizationService
    {
        // The customization components whose updates wait for PublishXml, by the element names
        // of PublishXml's parameter XML.
        private static readonly Dictionary<string, string> mPublishElements = new Dictionary<string, string>
        {
            { "webresource", "webresource" }, { "sitemap", "sitemap" }, { "dashboard", "systemform" }
        };

        // Solution component types (CRM's componenttype values) that are records.
        private static readonly Dictionary<int, string> mComponentEntities = new Dictionary<int, string>
        {
            { 26, "savedquery" }, { 31, "report" }, { 59, "savedqueryvisualization" }, { 60, "systemform" }, { 61, "webresource" },
            { 62, "sitemap" }, { 90, "plugintype" }, { 91, "pluginassembly" }, { 92, "sdkmessageprocessingstep" }, { 93, "sdkmessageprocessingstepimage" }
        };

        private readonly CrmState mState;

        public CrmService(CrmState State)
        {
            mState = State;
        }

        /// <summary>
        /// Runs one call under the lock. An error that is not already CRM's fault is returned as
        /// CRM returns unexpected errors.
        /// </summary>
        private T Run<T>(string Description, Func<T> Body)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + Description);
            try
            {
                // Every call holds the single state lock for its whole run, so calls to this stub
                // never overlap, whereas the CRM server handles requests concurrently.
                lock (mState.Lock)
                {
                    return Body();
                }
            }
            catch (FaultException<OrganizationServiceFault> ex)
            {
                Console.WriteLine("  fault " + ex.Detail.ErrorCode + ": " + ex.Detail.Message);
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine("  error " + ex);
                throw Support.Fault(ErrorCodes.UnexpectedError, ex.GetType().Name + ": " + ex.Message);
            }
        }

        #region IOrganizationService

        public Guid Create(Entity Entity)
        {
            return Run("Create " + Entity.LogicalName, () => CreateRecord(Entity));
        }

        public Entity Retrieve(string EntityName, Guid Id, ColumnSet ColumnSet)
        {
            return Run("Retrieve " + EntityName + " " + Id, () => RetrieveRecord(EntityName, Id, ColumnSet, false));
        }

        public void Update(Entity Entity)
        {
            Run("Update " + Entity.LogicalName + " " + Entity.Id, () => UpdateRecord(Entity));
        }

        public void Delete(string EntityName, Guid Id)
        {
            Run("Delete " + EntityName + " " + Id, () => DeleteRecord(EntityName, Id));
        }

        public EntityCollection RetrieveMultiple(QueryBase Query)
        {
            return Run("RetrieveMultiple " + QueryName(Query), () => new QueryEngine(mState, false).Run(Query));
        }

        public void Associate(string EntityName, Guid EntityId, Relationship Relationship, EntityReferenceCollection RelatedEntities)
        {
            Run("Associate " + Relationship.SchemaName, () => Relate(EntityName, EntityId, Relationship, RelatedEntities, true));
        }

        public void Disassociate(string EntityName, Guid EntityId, Relationship Relationship, EntityReferenceCollection RelatedEntities)
        {
            Run("Disassociate " + Relationship.SchemaName, () => Relate(EntityName, EntityId, Relationship, RelatedEntities, false));
        }

        public OrganizationResponse Execute(OrganizationRequest Request)
        {
            return Run("Execute " + Request.RequestName, () => Dispatch(Request));
        }

        private static string QueryName(QueryBase Query)
        {
            return Query is QueryExpression ? ((QueryExpression)Query).EntityName : Query is QueryByAttribute ? ((QueryByAttribute)Query).EntityName : Query.GetType().Name;
        }

        #endregion

        #region Execute

        private OrganizationResponse Dispatch(OrganizationRequest Request)
        {
            switch (Request.RequestName)
            {
                case "WhoAmI":
                    return Respond(new WhoAmIResponse(), "UserId", mState.UserId, "BusinessUnitId", mState.BusinessUnitId, "OrganizationId", mState.Organization.Id);
                case "RetrieveVersion":
                    return Respond(new RetrieveVersionResponse(), "Version", mState.Organization.Version);
                case "Create":
                    return Respond(new CreateResponse(), "id", CreateRecord(Parameter<Entity>(Request, "Target")));
                case "Retrieve":
                    EntityReference Target = Parameter<EntityReference>(Request, "Target");
                    return Respond(new RetrieveResponse(), "Entity", RetrieveRecord(Target.LogicalName, Target.Id, Parameter<ColumnSet>(Request, "ColumnSet"), false));
                case "Update":
                    UpdateRecord(Parameter<Entity>(Request, "Target"));
                    return new UpdateResponse();
                case "Delete":
                    DeleteRecord(Parameter<EntityReference>(Request, "Target").LogicalName, Parameter<EntityReference>(Request, "Target").Id);
                    return new DeleteResponse();
                case "RetrieveMultiple":
                    return Respond(new RetrieveMultipleResponse(), "EntityCollection", new QueryEngine(mState, false).Run(Parameter<QueryBase>(Request, "Query")));
                case "Associate":
                case "Disassociate":
                    Target = Parameter<EntityReference>(Request, "Target");
                    Relate(Target.LogicalName, Target.Id, Parameter<Relationship>(Request, "Relationship"), Parameter<EntityReferenceCollection>(Request, "RelatedEntities"), Request.RequestName == "Associate");
                    return Request.RequestName == "Associate" ? (OrganizationResponse)new AssociateResponse() : new DisassociateResponse();
                case "SetState":
                    SetState(Parameter<EntityReference>(Request, "EntityMoniker"), Parameter<OptionSetValue>(Request, "State"), Parameter<OptionSetValue>(Request, "Status"));
                    return new SetStateResponse();
                case "RetrieveUnpublished":
                    Target = Parameter<EntityReference>(Request, "Target");
                    return Respond(new RetrieveUnpublishedResponse(), "Entity", RetrieveRecord(Target.LogicalName, Target.Id, Parameter<ColumnSet>(Request, "ColumnSet"), true));
                case "RetrieveUnpublishedMultiple":
                    return Respond(new RetrieveUnpublishedMultipleResponse(), "EntityCollection", new QueryEngine(mState, true).Run(Parameter<QueryBase>(Request, "Query")));
                case "PublishXml":
                    PublishXml(Parameter<string>(Request, "ParameterXml"));
                    return new PublishXmlResponse();
                case "PublishAllXml":
                    foreach (EntityDefinition Definition in mState.Entities.Values.Where(DefinitionTemp => DefinitionTemp.Publishable))
                    {
                        Definition.Records.Values.ToList().ForEach(Publish);
                    }

                    return new PublishAllXmlResponse();
                case "AddSolutionComponent":
                    // Only ComponentId, ComponentType and SolutionUniqueName are read.
                    // AddRequiredComponents and DoNotIncludeSubcomponents are ignored, so no
                    // required components are ever added, which CRM does when
                    // AddRequiredComponents is true.
                    return Respond(new AddSolutionComponentResponse(), "id", AddSolutionComponent(Parameter<Guid>(Request, "ComponentId"), Parameter<int>(Request, "ComponentType"), Parameter<string>(Request, "SolutionUniqueName")));
                case "AddPrivilegesRole":
                    foreach (RolePrivilege Privilege in Parameter<RolePrivilege[]>(Request, "Privileges") ?? new RolePrivilege[0])
                    {
                        SetRolePrivilege(Parameter<Guid>(Request, "RoleId"), Privilege.PrivilegeId, 1 << (int)Privilege.Depth);
                    }

                    return new AddPrivilegesRoleResponse();
                case "RemovePrivilegeRole":
                    SetRolePrivilege(Parameter<Guid>(Request, "RoleId"), Parameter<Guid>(Request, "PrivilegeId"), 0);
                    return new RemovePrivilegeRoleResponse();
                case "RetrieveRolePrivilegesRole":
                    return Respond(new RetrieveRolePrivilegesRoleResponse(), "RolePrivileges", RolePrivileges(Parameter<Guid>(Request, "RoleId")));
                case "FetchXmlToQueryExpression":
                    return Respond(new FetchXmlToQueryExpressionResponse(), "Query", FetchXml.ToQueryExpression(Parameter<string>(Request, "FetchXml")));
                default:
                    return DispatchMetadata(Request);
            }
        }

        private static T Respond<T>(T Response, params object[] NamesAndValues) where T : OrganizationResponse
        {
            for (int Index = 0; Index < NamesAndValues.Length; Index += 2)
            {
                Response.Results[(string)NamesAndValues[Index]] = NamesAndValues[Index + 1];
            }

            return Response;
        }

        /// <summary>
        /// A parameter that is missing or null gives default(T) here, such as null, Guid.Empty or
        /// 0, and the request goes on with it. CRM instead rejects a request that lacks a required
        /// parameter.
        /// </summary>
        private static T Parameter<T>(OrganizationRequest Request, string Name)
        {
            object Value;
            if (Request.Parameters.TryGetValue(Name, out Value) && Value is T)
            {
                return (T)Value;
            }

            if (Value != null)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "The parameter " + Name + " of " + Request.RequestName + " is not a " + typeof(T).Name + ".");
            }

            return default(T);
        }

        #endregion

        #region Records

        private Guid CreateRecord(Entity Entity)
        {
            EntityDefinition Definition = mState.Entity(Entity.LogicalName);
            Guid Id = Entity.Id;
            object IdValue;
            if (Id == Guid.Empty && Entity.Attributes.TryGetValue(Definition.Metadata.PrimaryIdAttribute, out IdValue) && IdValue is Guid)
            {
                Id = (Guid)IdValue;
            }

            Id = Id == Guid.Empty ? Guid.NewGuid() : Id;
            if (Definition.Records.ContainsKey(Id))
            {
                throw Support.Fault(ErrorCodes.DuplicateRecord, "Cannot insert duplicate key.");
            }

            StoredRecord Record = new StoredRecord { LogicalName = Definition.Name, Id = Id };
            Records.Apply(Definition, Entity, Record.Published);
            Record.Published[Definition.Metadata.PrimaryIdAttribute] = Id;
            Records.AddSystemValues(mState, Definition, Record.Published, DateTime.UtcNow, true);
            Definition.Records.Add(Id, Record);
            return Id;
        }

        private Entity RetrieveRecord(string EntityName, Guid Id, ColumnSet Columns, bool Unpublished)
        {
            EntityDefinition Definition = mState.Entity(EntityName);
            if (Columns != null && !Columns.AllColumns)
            {
                Columns.Columns.ToList().ForEach(Column => Definition.RequireAttribute(Column));
            }

            return Records.ToEntity(mState, Definition, mState.Require(EntityName, Id).Layer(Unpublished), Columns);
        }

        /// <summary>
        /// An update of a customization component (web resource, site map, form, view, chart)
        /// goes to its unpublished layer until it is published, as in CRM.
        /// </summary>
        private bool UpdateRecord(Entity Entity)
        {
            EntityDefinition Definition = mState.Entity(Entity.LogicalName);
            Guid Id = Entity.Id;
            if (Id == Guid.Empty && Entity.Attributes.ContainsKey(Definition.Metadata.PrimaryIdAttribute))
            {
                Id = (Guid)Entity[Definition.Metadata.PrimaryIdAttribute];
            }

            StoredRecord Record = mState.Require(Entity.LogicalName, Id);
            Dictionary<string, object> Target = Record.Published;
            if (Definition.Publishable)
            {
                Record.Unpublished = Record.Unpublished ?? new Dictionary<string, object>(Record.Published);
                Target = Record.Unpublished;
            }

            Records.Apply(Definition, Entity, Target);
            Target[Definition.Metadata.PrimaryIdAttribute] = Id;
            Records.AddSystemValues(mState, Definition, Target, DateTime.UtcNow, false);
            return true;
        }

        /// <summary>
        /// Only the record itself is removed. Unlike CRM, nothing cascades, so the record's
        /// many-to-many intersect records stay in the state, and so do the lookups on other records
        /// that point to it.
        /// </summary>
        private bool DeleteRecord(string EntityName, Guid Id)
        {
            mState.Require(EntityName, Id);
            mState.Entities[EntityName].Records.Remove(Id);
            return true;
        }

        private bool SetState(EntityReference Moniker, OptionSetValue State, OptionSetValue Status)
        {
            EntityDefinition Definition = mState.Entity(Moniker.LogicalName);
            StoredRecord Record = mState.Require(Moniker.LogicalName, Moniker.Id);
            StateAttributeMetadata StateCode = Definition.Attribute("statecode") as StateAttributeMetadata;
            StatusAttributeMetadata StatusCode = Definition.Attribute("statuscode") as StatusAttributeMetadata;
            StateOptionMetadata StateOption = StateCode == null || State == null ? null : StateCode.OptionSet.Options.Cast<StateOptionMetadata>().FirstOrDefault(OptionTemp => OptionTemp.Value == State.Value);
            if (StateOption == null)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, State == null ? "State is missing." : State.Value + " is not a valid state code on " + Moniker.LogicalName + ".");
            }

            int StatusValue = Status == null || Status.Value == -1 ? StateOption.DefaultStatus.Value : Status.Value;
            if (StatusCode != null && !StatusCode.OptionSet.Options.Cast<StatusOptionMetadata>().Any(OptionTemp => OptionTemp.Value == StatusValue && OptionTemp.State == State.Value))
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, StatusValue + " is not a valid status code for state code " + Moniker.LogicalName + "State." + StateOption.InvariantName + ".");
            }

            Record.Published["statecode"] = new OptionSetValue(State.Value);
            Record.Published["statuscode"] = new OptionSetValue(StatusValue);
            Records.AddSystemValues(mState, Definition, Record.Published, DateTime.UtcNow, false);
            return true;
        }

        /// <summary>
        /// A many-to-many relationship keeps a record of its intersect entity per pair; a
        /// one-to-many one sets or clears the lookup on the referencing side.
        /// </summary>
        private bool Relate(string EntityName, Guid EntityId, Relationship Relationship, EntityReferenceCollection RelatedEntities, bool Associate)
        {
            RelationshipMetadataBase Metadata = mState.Relationship(Relationship.SchemaName);
            mState.Require(EntityName, EntityId);
            foreach (EntityReference Related in RelatedEntities)
            {
                mState.Require(Related.LogicalName, Related.Id);
                ManyToManyRelationshipMetadata ManyToMany = Metadata as ManyToManyRelationshipMetadata;
                if (ManyToMany != null)
                {
                    bool FirstSide = EntityName == ManyToMany.Entity1LogicalName;
                    Guid Id1 = FirstSide ? EntityId : Related.Id;
                    Guid Id2 = FirstSide ? Related.Id : EntityId;
                    EntityDefinition Intersect = mState.Entity(ManyToMany.IntersectEntityName);
                    StoredRecord Existing = Intersect.Records.Values.FirstOrDefault(RecordTemp => Id1.Equals(RecordTemp.Published[ManyToMany.Entity1IntersectAttribute]) && Id2.Equals(RecordTemp.Published[ManyToMany.Entity2IntersectAttribute]));
                    if (Associate && Existing != null)
                    {
                        throw Support.Fault(ErrorCodes.DuplicateRecord, "Cannot insert duplicate key.");
                    }

                    if (Associate)
                    {
                        Entity Pair = new Entity(Intersect.Name);
                        Pair[ManyToMany.Entity1IntersectAttribute] = Id1;
                        Pair[ManyToMany.Entity2IntersectAttribute] = Id2;
                        CreateRecord(Pair);
                    }
                    else if (Existing != null)
                    {
                        Intersect.Records.Remove(Existing.Id);
                    }
                }
                else
                {
                    OneToManyRelationshipMetadata OneToMany = (OneToManyRelationshipMetadata)Metadata;
                    EntityReference Parent = EntityName == OneToMany.ReferencedEntity ? new EntityReference(EntityName, EntityId) : Related;
                    EntityReference Child = EntityName == OneToMany.ReferencedEntity ? Related : new EntityReference(EntityName, EntityId);
                    mState.Require(Child.LogicalName, Child.Id).Published[OneToMany.ReferencingAttribute] = Associate ? new EntityReference(Parent.LogicalName, Parent.Id) : null;
                }
            }

            return true;
        }

        #endregion

        #region Publishing, solutions, roles

        private static void Publish(StoredRecord Record)
        {
            if (Record.Unpublished != null)
            {
                Record.Published = Record.Unpublished;
                Record.Unpublished = null;
            }
        }

        /// <summary>
        /// Publishes the components PublishXml names: web resources, site maps and dashboards by
        /// id, and for each entity its forms, views and charts.
        /// </summary>
        private void PublishXml(string ParameterXml)
        {
            XElement Root;
            try
            {
                Root = XElement.Parse(ParameterXml ?? "");
            }
            catch (System.Xml.XmlException ex)
            {
                throw Support.Fault(ErrorCodes.InvalidArgument, "The publish parameter XML is not valid: " + ex.Message);
            }

            foreach (XElement Item in Root.Elements().SelectMany(Group => Group.Elements()))
            {
                string Name = Item.Name.LocalName;
                string Text = Item.Value.Trim();
                if (Name == "entity")
                {
                    mState.Entity(Text);
                    foreach (var Component in new[] { Tuple.Create("systemform", "objecttypecode"), Tuple.Create("savedquery", "returnedtypecode"), Tuple.Create("savedqueryvisualization", "primaryentitytypecode") })
                    {
                        EntityDefinition Definition;
                        if (mState.Entities.TryGetValue(Component.Item1, out Definition))
                        {
                            Definition.Records.Values.Where(RecordTemp => Text.Equals(RecordTemp.Layer(true).ContainsKey(Component.Item2) ? RecordTemp.Layer(true)[Component.Item2] as string : null)).ToList().ForEach(Publish);
                        }
                    }
                }
                else if (mPublishElements.ContainsKey(Name) && mState.Entities.ContainsKey(mPublishElements[Name]))
                {
                    EntityDefinition Definition = mState.Entities[mPublishElements[Name]];
                    if (Text.Length == 0)
                    {
                        Definition.Records.Values.ToList().ForEach(Publish);
                    }
                    else
                    {
                        Guid Id;
                        if (!Guid.TryParse(Text, out Id))
                        {
                            throw Support.Fault(ErrorCodes.InvalidArgument, "'" + Text + "' is not the id of a " + Definition.Name + ".");
                        }

                        Publish(mState.Require(Definition.Name, Id));
                    }
                }
            }
        }

        private Guid AddSolutionComponent(Guid ComponentId, int ComponentType, string SolutionUniqueName)
        {
            EntityDefinition Solutions = mState.Entity("solution");
            StoredRecord Solution = Solutions.Records.Values.FirstOrDefault(RecordTemp => string.Equals(RecordTemp.Published["uniquename"] as string, SolutionUniqueName, StringComparison.OrdinalIgnoreCase));
            if (Solution == null)
            {
                throw Support.Fault(ErrorCodes.ObjectDoesNotExist, "The solution with unique name " + SolutionUniqueName + " does not exist.");
            }

            if (mComponentEntities.ContainsKey(ComponentType))
            {
                mState.Require(mComponentEntities[ComponentType], ComponentId);
            }

            EntityDefinition Components = mState.Entity("solutioncomponent");
            StoredRecord Existing = Components.Records.Values.FirstOrDefault(RecordTemp => ComponentId.Equals(RecordTemp.Published["objectid"]) && Solution.Id.Equals(QueryEngine.Normalize(RecordTemp.Published["solutionid"])));
            if (Existing != null)
            {
                return Existing.Id;
            }

            Entity Component = new Entity("solutioncomponent");
            Component["solutionid"] = new EntityReference("solution", Solution.Id);
            Component["objectid"] = ComponentId;
            Component["componenttype"] = new OptionSetValue(ComponentType);
            Component["ismetadata"] = ComponentType < 20;
            return CreateRecord(Component);
        }

        /// <summary>
        /// Gives a role a privilege at a depth (CRM's depth mask: 1 basic, 2 local, 4 deep,
        /// 8 global); mask 0 takes it away.
        /// </summary>
        private void SetRolePrivilege(Guid RoleId, Guid PrivilegeId, int DepthMask)
        {
            mState.Require("role", RoleId);
            mState.Require("privilege", PrivilegeId);
            EntityDefinition RolePrivileges = mState.Entity("roleprivileges");
            StoredRecord Existing = RolePrivileges.Records.Values.FirstOrDefault(RecordTemp => RoleId.Equals(RecordTemp.Published["roleid"]) && PrivilegeId.Equals(RecordTemp.Published["privilegeid"]));
            if (DepthMask == 0)
            {
                if (Existing != null)
                {
                    RolePrivileges.Records.Remove(Existing.Id);
                }
            }
            else if (Existing != null)
            {
                Existing.Published["privilegedepthmask"] = DepthMask;
            }
            else
            {
                Entity Grant = new Entity("roleprivileges");
                Grant["roleid"] = RoleId;
                Grant["privilegeid"] = PrivilegeId;
                Grant["privilegedepthmask"] = DepthMask;
                CreateRecord(Grant);
            }
        }

        private RolePrivilege[] RolePrivileges(Guid RoleId)
        {
            StoredRecord Role = mState.Require("role", RoleId);
            Guid BusinessUnitId = (Guid)QueryEngine.Normalize(Role.Published["businessunitid"]);
            return mState.Entity("roleprivileges").Records.Values.Where(RecordTemp => RoleId.Equals(RecordTemp.Published["roleid"])).Select(RecordTemp =>
            {
                int Mask = (int)RecordTemp.Published["privilegedepthmask"];
                PrivilegeDepth Depth = Mask >= 8 ? PrivilegeDepth.Global : Mask >= 4 ? PrivilegeDepth.Deep : Mask >= 2 ? PrivilegeDepth.Local : PrivilegeDepth.Basic;
                return new RolePrivilege((int)Depth, (Guid)RecordTemp.Published["privilegeid"], BusinessUnitId);
            }).ToArray();
        }

        #endregion
    }
}
