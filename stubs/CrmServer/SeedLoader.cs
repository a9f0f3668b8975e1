// Stand-in for the CRM server: reads the seed data file (CrmServer.seed.xml, a format of this
// stand-in's own, described at its top) into the organization's metadata and records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;

namespace CrmServer
{
    internal static class SeedLoader
    {
        private static readonly PrivilegeType[] mUserOwnedPrivileges = { PrivilegeType.Create, PrivilegeType.Read, PrivilegeType.Write, PrivilegeType.Delete, PrivilegeType.Assign, PrivilegeType.Share, PrivilegeType.Append, PrivilegeType.AppendTo };
        private static readonly PrivilegeType[] mOrganizationOwnedPrivileges = { PrivilegeType.Create, PrivilegeType.Read, PrivilegeType.Write, PrivilegeType.Delete, PrivilegeType.Append, PrivilegeType.AppendTo };

        public static CrmState Load(string FileName)
        {
            XElement Root = XDocument.Load(FileName).Root;
            CrmState State = new CrmState();

            XElement Organization = Root.Element("Organization");
            State.Organization.UniqueName = (string)Organization.Attribute("UniqueName");
            State.Organization.FriendlyName = (string)Organization.Attribute("FriendlyName") ?? State.Organization.UniqueName;
            State.Organization.UrlName = (string)Organization.Attribute("UrlName") ?? State.Organization.UniqueName;
            State.Organization.Version = (string)Organization.Attribute("Version");
            State.Organization.Id = Organization.Attribute("Id") != null ? Guid.Parse((string)Organization.Attribute("Id")) : Support.StableGuid("organization", State.Organization.UniqueName);

            foreach (XElement OptionSet in Root.Elements("OptionSet"))
            {
                OptionSetMetadata Global = MakeOptionSet((string)OptionSet.Attribute("Name"), OptionSet, true);
                Global.DisplayName = Support.MakeLabel((string)OptionSet.Attribute("Display"), "optionset:" + Global.Name);
                State.GlobalOptionSets[Global.Name] = Global;
            }

            foreach (XElement Entity in Root.Elements("Entity"))
            {
                EntityDefinition Definition = MakeEntity(State, Entity);
                State.Entities[Definition.Name] = Definition;
                State.Versions[Definition.Metadata.MetadataId.Value] = 1;
                foreach (AttributeMetadata Attribute in Definition.Metadata.Attributes)
                {
                    State.Versions[Attribute.MetadataId.Value] = 1;
                }
            }

            foreach (XElement Relationship in Root.Elements("Relationship"))
            {
                RelationshipMetadataBase Metadata = MakeRelationship(State, Relationship);
                State.Relationships.Add(Metadata);
                State.Versions[Metadata.MetadataId.Value] = 1;
            }

            LoadRecords(State, Root);
            return State;
        }

        #region Metadata

        private static EntityDefinition MakeEntity(CrmState State, XElement Element)
        {
            string Name = (string)Element.Attribute("Name");
            string Display = (string)Element.Attribute("Display") ?? Name;
            string Schema = (string)Element.Attribute("Schema") ?? Display.Replace(" ", "");
            bool IsIntersect = (bool?)Element.Attribute("Intersect") ?? false;
            bool IsCustom = (bool?)Element.Attribute("Custom") ?? Name.Contains("_");
            OwnershipTypes Ownership = (OwnershipTypes)Enum.Parse(typeof(OwnershipTypes), (string)Element.Attribute("Ownership") ?? "None");
            string PrimaryId = (string)Element.Attribute("PrimaryId") ?? Name + "id";

            EntityMetadata Metadata = new EntityMetadata();
            Metadata.LogicalName = Name;
            Metadata.SchemaName = Schema;
            Metadata.MetadataId = Support.StableGuid("entity", Name);
            Metadata.DisplayName = Support.MakeLabel(Display, "entity:" + Name);
            Metadata.DisplayCollectionName = Support.MakeLabel((string)Element.Attribute("Plural") ?? Display, "entityplural:" + Name);
            Metadata.Description = Support.MakeLabel((string)Element.Attribute("Description") ?? Display, "entitydescription:" + Name);
            Metadata.OwnershipType = Ownership;
            // IsActivity is always false here, so no seeded entity is an activity. CRM sets it to
            // true for activity entities such as email.
            Metadata.IsActivity = false;
            Metadata.IsCustomizable = new BooleanManagedProperty(true);
            Metadata.Set("ObjectTypeCode", (int?)(int)Element.Attribute("TypeCode"));
            Metadata.Set("PrimaryIdAttribute", PrimaryId);
            Metadata.Set("PrimaryNameAttribute", (string)Element.Attribute("PrimaryName"));
            Metadata.Set("IsCustomEntity", (bool?)IsCustom);
            Metadata.Set("IsIntersect", (bool?)IsIntersect);
            Metadata.Set("IsManaged", (bool?)false);
            Metadata.Set("IsValidForAdvancedFind", (bool?)!IsIntersect);
            Metadata.Set("IntroducedVersion", "6.1.0.0");
            Metadata.IconSmallName = (string)Element.Attribute("Icon");

            List<AttributeMetadata> Attributes = new List<AttributeMetadata>();
            if ((bool?)Element.Attribute("System") ?? true)
            {
                Attributes.Add(MakeSystemAttribute(Name, PrimaryId, "Uniqueidentifier", Display, null, true));
                Attributes.Add(MakeSystemAttribute(Name, "createdon", "DateTime", "Created On", null, false));
                Attributes.Add(MakeSystemAttribute(Name, "modifiedon", "DateTime", "Modified On", null, false));
                Attributes.Add(MakeSystemAttribute(Name, "createdby", "Lookup", "Created By", "systemuser", false));
                Attributes.Add(MakeSystemAttribute(Name, "modifiedby", "Lookup", "Modified By", "systemuser", false));
                if (Ownership == OwnershipTypes.UserOwned)
                {
                    Attributes.Add(MakeSystemAttribute(Name, "ownerid", "Owner", "Owner", "systemuser,team", true));
                    Attributes.Add(MakeSystemAttribute(Name, "owningbusinessunit", "Lookup", "Owning Business Unit", "businessunit", false));
                    Attributes.Add(MakeSystemAttribute(Name, "owninguser", "Lookup", "Owning User", "systemuser", false));
                }
                else if (Ownership == OwnershipTypes.OrganizationOwned && Name != "organization")
                {
                    Attributes.Add(MakeSystemAttribute(Name, "organizationid", "Lookup", "Organization", "organization", false));
                }
            }

            List<XElement> States = Element.Elements("State").ToList();
            if (States.Count > 0)
            {
                Attributes.Add(MakeStateAttributes(Name, States, true));
                Attributes.Add(MakeStateAttributes(Name, States, false));
            }

            foreach (XElement Attribute in Element.Elements("Attribute"))
            {
                Attributes.Add(MakeAttribute(State, Name, Attribute));
            }

            foreach (AttributeMetadata Attribute in Attributes)
            {
                Attribute.Set("IsPrimaryId", (bool?)(Attribute.LogicalName == PrimaryId));
                Attribute.Set("IsPrimaryName", (bool?)(Attribute.LogicalName == Metadata.PrimaryNameAttribute));
            }

            Metadata.Set("Attributes", Attributes.ToArray());
            Metadata.Set("Privileges", MakePrivileges(Element, Schema, Ownership, IsIntersect));

            EntityDefinition Definition = new EntityDefinition { Metadata = Metadata, Publishable = (bool?)Element.Attribute("Publish") ?? false };
            foreach (BooleanAttributeMetadata TwoOptions in Attributes.OfType<BooleanAttributeMetadata>())
            {
                Definition.Defaults[TwoOptions.LogicalName] = TwoOptions.DefaultValue ?? false;
            }

            foreach (XElement Attribute in Element.Elements("Attribute").Where(AttributeTemp => AttributeTemp.Attribute("Default") != null))
            {
                Definition.Defaults[(string)Attribute.Attribute("Name")] = ParseValue(State, Definition.RequireAttribute((string)Attribute.Attribute("Name")), new XElement("Default", (string)Attribute.Attribute("Default")));
            }

            return Definition;
        }

        private static SecurityPrivilegeMetadata[] MakePrivileges(XElement Element, string Schema, OwnershipTypes Ownership, bool IsIntersect)
        {
            if (IsIntersect || !((bool?)Element.Attribute("Privileges") ?? true) || (Ownership != OwnershipTypes.UserOwned && Ownership != OwnershipTypes.OrganizationOwned))
            {
                return new SecurityPrivilegeMetadata[0];
            }

            bool UserOwned = Ownership == OwnershipTypes.UserOwned;
            return (UserOwned ? mUserOwnedPrivileges : mOrganizationOwnedPrivileges).Select(Type =>
            {
                string Name = "prv" + Type + Schema;
                SecurityPrivilegeMetadata Privilege = (SecurityPrivilegeMetadata)Activator.CreateInstance(typeof(SecurityPrivilegeMetadata), true);
                Privilege.Set("Name", Name);
                Privilege.Set("PrivilegeId", Support.StableGuid("privilege", Name));
                Privilege.Set("PrivilegeType", Type);
                Privilege.Set("CanBeBasic", UserOwned);
                Privilege.Set("CanBeLocal", UserOwned);
                Privilege.Set("CanBeDeep", UserOwned);
                Privilege.Set("CanBeGlobal", true);
                return Privilege;
            }).ToArray();
        }

        private static AttributeMetadata MakeSystemAttribute(string EntityName, string Name, string Type, string Display, string Targets, bool ValidForCreate)
        {
            XElement Element = new XElement("Attribute", new XAttribute("Name", Name), new XAttribute("Type", Type), new XAttribute("Display", Display));
            if (Targets != null)
            {
                Element.Add(new XAttribute("Targets", Targets));
            }

            AttributeMetadata Result = MakeAttribute(null, EntityName, Element);
            Result.IsValidForCreate = ValidForCreate;
            Result.IsValidForUpdate = Name == "ownerid";
            Result.Set("IsCustomAttribute", (bool?)false);
            return Result;
        }

        private static AttributeMetadata MakeStateAttributes(string EntityName, List<XElement> States, bool IsState)
        {
            AttributeMetadata Result;
            if (IsState)
            {
                OptionSetMetadata Options = new OptionSetMetadata();
                foreach (XElement State in States)
                {
                    StateOptionMetadata Option = new StateOptionMetadata();
                    Option.Value = (int)State.Attribute("Value");
                    Option.Label = Support.MakeLabel((string)State.Attribute("Name"), "option:" + EntityName + ".statecode." + Option.Value);
                    Option.InvariantName = (string)State.Attribute("Name");
                    Option.DefaultStatus = (int)State.Attribute("Status");
                    Options.Options.Add(Option);
                }

                Result = new StateAttributeMetadata { OptionSet = FinishOptionSet(Options, EntityName + "_statecode", OptionSetType.State, false) };
                Result.LogicalName = "statecode";
                Result.DisplayName = Support.MakeLabel("Status", "attribute:" + EntityName + ".statecode");
            }
            else
            {
                OptionSetMetadata Options = new OptionSetMetadata();
                foreach (XElement State in States)
                {
                    StatusOptionMetadata Option = new StatusOptionMetadata();
                    Option.Value = (int)State.Attribute("Status");
                    Option.State = (int)State.Attribute("Value");
                    Option.Label = Support.MakeLabel((string)State.Attribute("StatusName") ?? (string)State.Attribute("Name"), "option:" + EntityName + ".statuscode." + Option.Value);
                    Options.Options.Add(Option);
                }

                Result = new StatusAttributeMetadata { OptionSet = FinishOptionSet(Options, EntityName + "_statuscode", OptionSetType.Status, false) };
                Result.LogicalName = "statuscode";
                Result.DisplayName = Support.MakeLabel("Status Reason", "attribute:" + EntityName + ".statuscode");
            }

            FinishAttribute(Result, EntityName, false);
            Result.IsValidForCreate = !IsState;
            Result.IsValidForUpdate = !IsState;
            return Result;
        }

        /// <summary>
        /// One attribute of the types CRM 2013 has. Also used by CreateAttribute's caller-built
        /// metadata through FinishAttribute.
        /// </summary>
        private static AttributeMetadata MakeAttribute(CrmState State, string EntityName, XElement Element)
        {
            string Name = (string)Element.Attribute("Name");
            string Type = (string)Element.Attribute("Type");
            int? MaxLength = (int?)Element.Attribute("MaxLength");
            AttributeMetadata Result;
            switch (Type)
            {
                case "String":
                    Result = new StringAttributeMetadata { MaxLength = MaxLength ?? 100, Format = Microsoft.Xrm.Sdk.Metadata.StringFormat.Text };
                    break;
                case "Memo":
                    Result = new MemoAttributeMetadata { MaxLength = MaxLength ?? 1048576, Format = Microsoft.Xrm.Sdk.Metadata.StringFormat.TextArea };
                    break;
                case "Integer":
                    Result = new IntegerAttributeMetadata { MinValue = int.MinValue, MaxValue = int.MaxValue, Format = IntegerFormat.None };
                    break;
                case "BigInt":
                    Result = new BigIntAttributeMetadata();
                    Result.Set("MinValue", (long?)long.MinValue).Set("MaxValue", (long?)long.MaxValue);
                    break;
                case "Decimal":
                    Result = new DecimalAttributeMetadata { Precision = 2, MinValue = -100000000000m, MaxValue = 100000000000m };
                    break;
                case "Double":
                    Result = new DoubleAttributeMetadata { Precision = 5, MinValue = -100000000000d, MaxValue = 100000000000d };
                    break;
                case "Money":
                    Result = new MoneyAttributeMetadata { Precision = 2, MinValue = -922337203685477d, MaxValue = 922337203685477d };
                    break;
                case "DateTime":
                    Result = new DateTimeAttributeMetadata { Format = DateTimeFormat.DateAndTime };
                    break;
                case "Boolean":
                    BooleanOptionSetMetadata TwoOptions = new BooleanOptionSetMetadata(
                        new OptionMetadata(Support.MakeLabel((string)Element.Attribute("True") ?? "Yes", "option:" + EntityName + "." + Name + ".1"), 1),
                        new OptionMetadata(Support.MakeLabel((string)Element.Attribute("False") ?? "No", "option:" + EntityName + "." + Name + ".0"), 0));
                    TwoOptions.MetadataId = Support.StableGuid("optionset", EntityName + "." + Name);
                    TwoOptions.Name = EntityName + "_" + Name;
                    TwoOptions.OptionSetType = OptionSetType.Boolean;
                    Result = new BooleanAttributeMetadata(TwoOptions) { DefaultValue = (bool?)Element.Attribute("Default") ?? false };
                    break;
                case "Picklist":
                    string GlobalName = (string)Element.Attribute("OptionSet");
                    Result = new PicklistAttributeMetadata { OptionSet = GlobalName != null ? State.GlobalOptionSets[GlobalName] : MakeOptionSet(EntityName + "_" + Name, Element, false) };
                    break;
                case "Lookup":
                case "Owner":
                case "Customer":
                    Result = new LookupAttributeMetadata { Targets = ((string)Element.Attribute("Targets")).Split(',') };
                    Result.Set("AttributeType", (AttributeTypeCode?)Enum.Parse(typeof(AttributeTypeCode), Type));
                    break;
                case "Uniqueidentifier":
                    Result = new UniqueIdentifierAttributeMetadata();
                    break;
                case "EntityName":
                    Result = new EntityNameAttributeMetadata();
                    break;
                case "ManagedProperty":
                    Result = new ManagedPropertyAttributeMetadata();
                    Result.Set("ValueAttributeTypeCode", AttributeTypeCode.Boolean);
                    Result.Set("ManagedPropertyLogicalName", Name);
                    break;
                default:
                    throw new FormatException("Unknown attribute type '" + Type + "' for " + EntityName + "." + Name);
            }

            Result.LogicalName = Name;
            Result.DisplayName = Support.MakeLabel((string)Element.Attribute("Display") ?? Name, "attribute:" + EntityName + "." + Name);
            Result.RequiredLevel = new AttributeRequiredLevelManagedProperty((AttributeRequiredLevel)Enum.Parse(typeof(AttributeRequiredLevel), (string)Element.Attribute("Required") ?? "None"));
            FinishAttribute(Result, EntityName, (bool?)Element.Attribute("Custom") ?? Name.Contains("_"));
            return Result;
        }

        /// <summary>
        /// Fills what every attribute carries; used for seeded attributes and for those added by
        /// CreateAttribute.
        /// </summary>
        public static void FinishAttribute(AttributeMetadata Attribute, string EntityName, bool IsCustom)
        {
            Attribute.SchemaName = Attribute.SchemaName ?? Attribute.LogicalName;
            Attribute.MetadataId = Attribute.MetadataId ?? Support.StableGuid("attribute", EntityName + "." + Attribute.LogicalName);
            Attribute.Set("EntityLogicalName", EntityName);
            Attribute.Set("IsCustomAttribute", (bool?)IsCustom);
            Attribute.Set("IsManaged", (bool?)false);
            Attribute.Set("IsValidForRead", (bool?)true);
            Attribute.Set("IntroducedVersion", "6.1.0.0");
            Attribute.IsValidForCreate = Attribute.IsValidForCreate ?? true;
            Attribute.IsValidForUpdate = Attribute.IsValidForUpdate ?? true;
            Attribute.IsValidForAdvancedFind = Attribute.IsValidForAdvancedFind ?? new BooleanManagedProperty(true);
            Attribute.IsCustomizable = Attribute.IsCustomizable ?? new BooleanManagedProperty(true);
            Attribute.RequiredLevel = Attribute.RequiredLevel ?? new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None);
            Attribute.Description = Attribute.Description ?? Support.MakeLabel(Attribute.DisplayName != null && Attribute.DisplayName.UserLocalizedLabel != null ? Attribute.DisplayName.UserLocalizedLabel.Label : Attribute.LogicalName, "attributedescription:" + EntityName + "." + Attribute.LogicalName);
        }

        private static OptionSetMetadata MakeOptionSet(string Name, XElement Element, bool IsGlobal)
        {
            OptionSetMetadata Result = new OptionSetMetadata();
            foreach (XElement Option in Element.Elements("Option"))
            {
                int Value = (int)Option.Attribute("Value");
                Result.Options.Add(new OptionMetadata(Support.MakeLabel((string)Option.Attribute("Label"), "option:" + Name + "." + Value), Value));
            }

            return FinishOptionSet(Result, Name, OptionSetType.Picklist, IsGlobal);
        }

        private static OptionSetMetadata FinishOptionSet(OptionSetMetadata OptionSet, string Name, OptionSetType Type, bool IsGlobal)
        {
            OptionSet.Name = Name;
            OptionSet.MetadataId = Support.StableGuid("optionset", Name);
            OptionSet.IsGlobal = IsGlobal;
            OptionSet.OptionSetType = Type;
            OptionSet.IsCustomOptionSet = Name.Contains("_") && !Name.EndsWith("_statecode") && !Name.EndsWith("_statuscode");
            foreach (OptionMetadata Option in OptionSet.Options)
            {
                Option.MetadataId = Support.StableGuid("option", Name + "." + Option.Value);
            }

            return OptionSet;
        }

        private static RelationshipMetadataBase MakeRelationship(CrmState State, XElement Element)
        {
            string Name = (string)Element.Attribute("Name");
            RelationshipMetadataBase Result;
            if ((string)Element.Attribute("Type") == "ManyToMany")
            {
                ManyToManyRelationshipMetadata ManyToMany = new ManyToManyRelationshipMetadata();
                ManyToMany.Entity1LogicalName = (string)Element.Attribute("Entity1");
                ManyToMany.Entity2LogicalName = (string)Element.Attribute("Entity2");
                ManyToMany.IntersectEntityName = (string)Element.Attribute("Intersect");
                ManyToMany.Entity1IntersectAttribute = State.Entity(ManyToMany.Entity1LogicalName).Metadata.PrimaryIdAttribute;
                ManyToMany.Entity2IntersectAttribute = State.Entity(ManyToMany.Entity2LogicalName).Metadata.PrimaryIdAttribute;
                ManyToMany.Entity1AssociatedMenuConfiguration = new AssociatedMenuConfiguration { Behavior = AssociatedMenuBehavior.UseCollectionName, Group = AssociatedMenuGroup.Details, Order = 10000 };
                ManyToMany.Entity2AssociatedMenuConfiguration = new AssociatedMenuConfiguration { Behavior = AssociatedMenuBehavior.UseCollectionName, Group = AssociatedMenuGroup.Details, Order = 10000 };
                Result = ManyToMany;
            }
            else
            {
                OneToManyRelationshipMetadata OneToMany = new OneToManyRelationshipMetadata();
                OneToMany.ReferencedEntity = (string)Element.Attribute("Referenced");
                OneToMany.ReferencedAttribute = State.Entity(OneToMany.ReferencedEntity).Metadata.PrimaryIdAttribute;
                OneToMany.ReferencingEntity = (string)Element.Attribute("Referencing");
                OneToMany.ReferencingAttribute = (string)Element.Attribute("Attribute");
                State.Entity(OneToMany.ReferencingEntity).RequireAttribute(OneToMany.ReferencingAttribute);
                OneToMany.AssociatedMenuConfiguration = new AssociatedMenuConfiguration { Behavior = AssociatedMenuBehavior.UseCollectionName, Group = AssociatedMenuGroup.Details, Order = 10000 };
                OneToMany.CascadeConfiguration = new CascadeConfiguration { Assign = CascadeType.NoCascade, Delete = CascadeType.RemoveLink, Merge = CascadeType.NoCascade, Reparent = CascadeType.NoCascade, Share = CascadeType.NoCascade, Unshare = CascadeType.NoCascade };
                Result = OneToMany;
            }

            Result.SchemaName = Name;
            Result.MetadataId = Support.StableGuid("relationship", Name);
            Result.IsCustomRelationship = Name.Contains("_") && Name.StartsWith("ss_");
            Result.IsCustomizable = new BooleanManagedProperty(true);
            Result.IsValidForAdvancedFind = true;
            Result.SecurityTypes = SecurityTypes.Append;
            Result.Set("IsManaged", (bool?)false);
            return Result;
        }

        #endregion

        #region Records

        /// <summary>
        /// Records are read in two passes: first each gets its id, then values are set, so a
        /// value may name another record by "@entity:primary name" wherever it stands.
        /// </summary>
        private static void LoadRecords(CrmState State, XElement Root)
        {
            DateTime Now = DateTime.UtcNow;
            if (State.Entities.ContainsKey("organization"))
            {
                StoredRecord Organization = NewRecord(State, "organization", State.Organization.Id);
                Organization.Published["name"] = State.Organization.UniqueName;
            }

            if (State.Entities.ContainsKey("privilege"))
            {
                foreach (SecurityPrivilegeMetadata Privilege in State.Entities.Values.SelectMany(EntityTemp => EntityTemp.Metadata.Privileges))
                {
                    StoredRecord Record = NewRecord(State, "privilege", Privilege.PrivilegeId);
                    Record.Published["name"] = Privilege.Name;
                    // Here accessright is 2 raised to the PrivilegeType value minus one, so Create
                    // gives 1, Read 2, Write 4 and AppendTo 128. CRM stores AccessRights flags
                    // instead, where ReadAccess is 1, WriteAccess 2 and CreateAccess 32.
                    Record.Published["accessright"] = (int)Math.Pow(2, (int)Privilege.PrivilegeType - 1);
                    Record.Published["canbebasic"] = Privilege.CanBeBasic;
                    Record.Published["canbelocal"] = Privilege.CanBeLocal;
                    Record.Published["canbedeep"] = Privilege.CanBeDeep;
                    Record.Published["canbeglobal"] = Privilege.CanBeGlobal;
                }
            }

            List<KeyValuePair<StoredRecord, XElement>> Pending = new List<KeyValuePair<StoredRecord, XElement>>();
            int Index = 0;
            foreach (XElement Element in Root.Elements("Record"))
            {
                string EntityName = (string)Element.Attribute("Entity");
                EntityDefinition Definition = State.Entity(EntityName);
                string PrimaryName = Definition.Metadata.PrimaryNameAttribute != null ? (string)Element.Element(Definition.Metadata.PrimaryNameAttribute) : null;
                Guid Id = Element.Attribute("Id") != null ? Guid.Parse((string)Element.Attribute("Id")) : Support.StableGuid(EntityName, PrimaryName ?? ("record#" + Index));
                Pending.Add(new KeyValuePair<StoredRecord, XElement>(NewRecord(State, EntityName, Id), Element));
                Index++;
            }

            foreach (KeyValuePair<StoredRecord, XElement> Item in Pending)
            {
                EntityDefinition Definition = State.Entities[Item.Key.LogicalName];
                foreach (XElement Value in Item.Value.Elements())
                {
                    Item.Key.Published[Value.Name.LocalName] = ParseValue(State, Definition.RequireAttribute(Value.Name.LocalName), Value);
                }
            }

            // The first system user is the one every call runs as.
            StoredRecord User = State.Entity("systemuser").Records.Values.First();
            State.UserId = User.Id;
            State.BusinessUnitId = ((EntityReference)User.Published["businessunitid"]).Id;

            foreach (XElement Grant in Root.Elements("RolePrivileges"))
            {
                Guid RoleId = ResolveName(State, "role", (string)Grant.Attribute("Role"));
                int Mask = 1 << (int)(PrivilegeDepth)Enum.Parse(typeof(PrivilegeDepth), (string)Grant.Attribute("Depth"));
                string Names = (string)Grant.Attribute("Privileges");
                IEnumerable<Guid> Privileges = Names == "*"
                    ? State.Entity("privilege").Records.Keys.ToList()
                    : Names.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(NameTemp => ResolveName(State, "privilege", NameTemp));
                foreach (Guid PrivilegeId in Privileges)
                {
                    StoredRecord Record = NewRecord(State, "roleprivileges", Support.StableGuid("roleprivileges", RoleId + ":" + PrivilegeId));
                    Record.Published["roleid"] = RoleId;
                    Record.Published["privilegeid"] = PrivilegeId;
                    Record.Published["privilegedepthmask"] = Mask;
                }
            }

            foreach (EntityDefinition Definition in State.Entities.Values)
            {
                foreach (StoredRecord Record in Definition.Records.Values)
                {
                    Records.AddSystemValues(State, Definition, Record.Published, Now, true);
                }
            }
        }

        private static StoredRecord NewRecord(CrmState State, string EntityName, Guid Id)
        {
            EntityDefinition Definition = State.Entity(EntityName);
            StoredRecord Record = new StoredRecord { LogicalName = EntityName, Id = Id };
            Record.Published[Definition.Metadata.PrimaryIdAttribute] = Id;
            Definition.Records.Add(Id, Record);
            return Record;
        }

        private static Guid ResolveName(CrmState State, string EntityName, string Name)
        {
            EntityDefinition Definition = State.Entity(EntityName);
            StoredRecord Record = Definition.Records.Values.FirstOrDefault(RecordTemp => Name.Equals(RecordTemp.Published.ContainsKey(Definition.Metadata.PrimaryNameAttribute) ? RecordTemp.Published[Definition.Metadata.PrimaryNameAttribute] as string : null, StringComparison.OrdinalIgnoreCase));
            if (Record == null)
            {
                throw new FormatException("The seed names no " + EntityName + " called '" + Name + "'");
            }

            return Record.Id;
        }

        /// <summary>
        /// Reads "@entity:primary name", "entity:guid" or a bare id (for a single-target lookup).
        /// </summary>
        private static EntityReference ParseReference(CrmState State, string Text, string[] Targets)
        {
            string EntityName = Targets != null && Targets.Length == 1 ? Targets[0] : null;
            if (Text.StartsWith("@"))
            {
                int Colon = Text.IndexOf(':');
                EntityName = Text.Substring(1, Colon - 1);
                return new EntityReference(EntityName, ResolveName(State, EntityName, Text.Substring(Colon + 1)));
            }

            if (Text.IndexOf(':') > 0)
            {
                EntityName = Text.Substring(0, Text.IndexOf(':'));
                Text = Text.Substring(Text.IndexOf(':') + 1);
            }

            return new EntityReference(EntityName, Guid.Parse(Text));
        }

        private static object ParseValue(CrmState State, AttributeMetadata Attribute, XElement Element)
        {
            string Text = Element.Value;
            switch (Attribute.AttributeType.Value)
            {
                case AttributeTypeCode.String:
                case AttributeTypeCode.EntityName:
                    return Text;
                case AttributeTypeCode.Memo:
                    // Content that CRM keeps base64-encoded (web resources) may be written as text.
                    return (string)Element.Attribute("Encode") == "base64" ? Convert.ToBase64String(Encoding.UTF8.GetBytes(Text.Trim())) : Text.Trim();
                case AttributeTypeCode.Integer:
                    return int.Parse(Text, CultureInfo.InvariantCulture);
                case AttributeTypeCode.BigInt:
                    return long.Parse(Text, CultureInfo.InvariantCulture);
                case AttributeTypeCode.Decimal:
                    return decimal.Parse(Text, CultureInfo.InvariantCulture);
                case AttributeTypeCode.Double:
                    return double.Parse(Text, CultureInfo.InvariantCulture);
                case AttributeTypeCode.Money:
                    return new Money(decimal.Parse(Text, CultureInfo.InvariantCulture));
                case AttributeTypeCode.Boolean:
                    return bool.Parse(Text);
                case AttributeTypeCode.DateTime:
                    return DateTime.Parse(Text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                case AttributeTypeCode.Picklist:
                case AttributeTypeCode.State:
                case AttributeTypeCode.Status:
                    return new OptionSetValue(int.Parse(Text, CultureInfo.InvariantCulture));
                case AttributeTypeCode.Lookup:
                case AttributeTypeCode.Owner:
                case AttributeTypeCode.Customer:
                    return ParseReference(State, Text, ((LookupAttributeMetadata)Attribute).Targets);
                case AttributeTypeCode.Uniqueidentifier:
                    return Text.StartsWith("@") ? ParseReference(State, Text, null).Id : Guid.Parse(Text);
                case AttributeTypeCode.ManagedProperty:
                    return new BooleanManagedProperty(bool.Parse(Text));
                default:
                    throw new FormatException("No seed format for " + Attribute.AttributeType);
            }
        }

        #endregion
    }
}
