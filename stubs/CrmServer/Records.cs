// Stand-in for the CRM server: records going in and out. Values are checked against the entity's
// attributes on the way in, the system columns CRM maintains are filled, and on the way out only
// the asked columns are given, with the names of referenced records and the labels of options.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace CrmServer
{
    internal static class Records
    {
        public static Entity ToEntity(CrmState State, EntityDefinition Definition, Dictionary<string, object> Values, ColumnSet Columns)
        {
            Entity Result = new Entity(Definition.Name);
            object Id;
            if (Values.TryGetValue(Definition.Metadata.PrimaryIdAttribute, out Id) && Id is Guid)
            {
                Result.Id = (Guid)Id;
                Result[Definition.Metadata.PrimaryIdAttribute] = Id;
            }

            // Column-set names that the entity lacks, or that have no stored value, are skipped
            // silently here. CRM refuses a column set that names an attribute the entity does not
            // have.
            IEnumerable<string> Names = Columns == null || Columns.AllColumns ? Values.Keys.ToList() : (IEnumerable<string>)Columns.Columns;
            foreach (string Name in Names)
            {
                object Value;
                if (Values.TryGetValue(Name, out Value) && Value != null)
                {
                    Result[Name] = Copy(State, Value);
                    // Only option-set and two-option values get a formatted value in this stub
                    // (see Format). CRM also returns formatted values for other types, such as
                    // money and dates.
                    string Formatted = Format(Definition.Attribute(Name), Value);
                    if (Formatted != null)
                    {
                        Result.FormattedValues[Name] = Formatted;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// A fresh copy of a mutable SDK value, a reference with the name of the record it points
        /// at.
        /// </summary>
        private static object Copy(CrmState State, object Value)
        {
            if (Value is EntityReference)
            {
                EntityReference Reference = (EntityReference)Value;
                return new EntityReference(Reference.LogicalName, Reference.Id) { Name = State.PrimaryName(Reference.LogicalName, Reference.Id) ?? Reference.Name };
            }

            if (Value is OptionSetValue)
            {
                return new OptionSetValue(((OptionSetValue)Value).Value);
            }

            if (Value is Money)
            {
                return new Money(((Money)Value).Value);
            }

            if (Value is BooleanManagedProperty)
            {
                return new BooleanManagedProperty(((BooleanManagedProperty)Value).Value);
            }

            return Value;
        }

        private static string Format(AttributeMetadata Attribute, object Value)
        {
            EnumAttributeMetadata Enum = Attribute as EnumAttributeMetadata;
            if (Enum != null && Value is OptionSetValue && Enum.OptionSet != null)
            {
                OptionMetadata Option = Enum.OptionSet.Options.FirstOrDefault(OptionTemp => OptionTemp.Value == ((OptionSetValue)Value).Value);
                return Option != null && Option.Label.UserLocalizedLabel != null ? Option.Label.UserLocalizedLabel.Label : null;
            }

            BooleanAttributeMetadata TwoOptions = Attribute as BooleanAttributeMetadata;
            if (TwoOptions != null && Value is bool && TwoOptions.OptionSet != null)
            {
                OptionMetadata Option = (bool)Value ? TwoOptions.OptionSet.TrueOption : TwoOptions.OptionSet.FalseOption;
                return Option != null && Option.Label.UserLocalizedLabel != null ? Option.Label.UserLocalizedLabel.Label : null;
            }

            return null;
        }

        /// <summary>
        /// Copies the caller's values into the stored ones, refusing an attribute the entity does
        /// not have as CRM does.
        /// </summary>
        public static void Apply(EntityDefinition Definition, Entity Source, Dictionary<string, object> Target)
        {
            foreach (KeyValuePair<string, object> Pair in Source.Attributes)
            {
                AttributeMetadata Attribute = Definition.RequireAttribute(Pair.Key);
                object Value = Pair.Value;
                if (Attribute.AttributeType == AttributeTypeCode.Uniqueidentifier && Value is EntityReference)
                {
                    Value = ((EntityReference)Value).Id;
                }

                Target[Pair.Key] = Value;
            }
        }

        /// <summary>
        /// The columns CRM maintains itself: created/modified on and by, the owner, and the first
        /// state with its default status for a new record.
        /// </summary>
        public static void AddSystemValues(CrmState State, EntityDefinition Definition, Dictionary<string, object> Values, DateTime Now, bool IsCreate)
        {
            EntityReference User = new EntityReference("systemuser", State.UserId);
            SetIfMissing(Definition, Values, "modifiedon", Now, !IsCreate);
            SetIfMissing(Definition, Values, "modifiedby", User, !IsCreate);
            if (!IsCreate)
            {
                return;
            }

            SetIfMissing(Definition, Values, "createdon", Now, false);
            SetIfMissing(Definition, Values, "createdby", User, false);
            SetIfMissing(Definition, Values, "ownerid", User, false);
            EntityReference Owner = Values.ContainsKey("ownerid") ? Values["ownerid"] as EntityReference : null;
            SetIfMissing(Definition, Values, "owninguser", Owner != null && Owner.LogicalName == "systemuser" ? Owner : null, false);
            SetIfMissing(Definition, Values, "owningbusinessunit", new EntityReference("businessunit", State.BusinessUnitId), false);
            SetIfMissing(Definition, Values, "organizationid", new EntityReference("organization", State.Organization.Id), false);

            foreach (KeyValuePair<string, object> Default in Definition.Defaults)
            {
                SetIfMissing(Definition, Values, Default.Key, Copy(State, Default.Value), false);
            }

            StateAttributeMetadata StateCode = Definition.Attribute("statecode") as StateAttributeMetadata;
            if (StateCode != null && !Values.ContainsKey("statecode"))
            {
                StateOptionMetadata First = (StateOptionMetadata)StateCode.OptionSet.Options.OrderBy(OptionTemp => OptionTemp.Value).First();
                Values["statecode"] = new OptionSetValue(First.Value.Value);
                SetIfMissing(Definition, Values, "statuscode", new OptionSetValue(First.DefaultStatus.Value), false);
            }
        }

        private static void SetIfMissing(EntityDefinition Definition, Dictionary<string, object> Values, string Name, object Value, bool Overwrite)
        {
            if (Value != null && Definition.Attribute(Name) != null && (Overwrite || !Values.ContainsKey(Name) || Values[Name] == null))
            {
                Values[Name] = Value;
            }
        }
    }
}
