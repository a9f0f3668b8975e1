/*
 * Extension methods for Dynamics CRM SDK types and a few plain .NET types: converting between
 * Entity and EntityReference, reading attributes, parameters, images, metadata and data-row
 * columns by name, changing record state, and filtering strings. The typed readers return
 * default(T) or null when a key or name is missing, but a present value of another type still
 * fails its cast. The four SetState overloads all reach the one that builds a SetStateRequest and
 * runs it through IOrganizationService.Execute. Entity.Attribute<T> relies on
 * AttributeCollection.Item<T>, so both get its OptionSetValue-to-enum and Money-to-decimal
 * conversions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Metadata;

namespace GaldeRel.Crm.Common2011.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Gets the minimum allowable SQL date
        /// </summary>
        public static DateTime MinimumSQLDate(this DateTime value)
        {
            // The value argument is ignored and only lets the method be called on any DateTime;
            // 1753-01-01 is the lower bound of SQL Server's datetime type.
            return new DateTime(1753, 1, 1);
        }
        /// <summary>
        /// Like MinimumSQLDate, it ignores the instance and returns midnight at the start of
        /// 9999-12-31, not the last tick of that day.
        /// </summary>
        public static DateTime MaximumSQLDate(this DateTime value) { return new DateTime(9999, 12, 31); }

        public static int ToInt(this decimal value)
        {
            // Format "#" rounds to a whole number and gives an empty string for zero: 2.6 gives
            // "3" and 0.4 gives "", which becomes 0. Values outside the int range make int.Parse
            // throw.
            string Text = value.ToString("#");
            return string.IsNullOrEmpty(Text) ? 0 : int.Parse(Text);
        }

        public static int ToInt(this decimal? value)
        {
            // Null maps to 0, the same as a zero value.
            if (value.HasValue)
            {
                return value.Value.ToInt();
            }
            else
            {
                return 0;
            }
        }

        public static bool TryParse(this string value, out bool result)
        {
            // "yes" and "no" in any letter case are checked before bool.TryParse, so "YES" gives
            // true, while "maybe" returns false and sets result to false.
            if ("yes".Equals(value, StringComparison.OrdinalIgnoreCase))
            {
                result = true;
                return true;
            }

            if ("no".Equals(value, StringComparison.OrdinalIgnoreCase))
            {
                result = false;
                return true;
            }

            return bool.TryParse(value, out result);
        }

        public static List<T> Clone<T>(this List<T> List)
        {
            // This is a shallow copy: reference-type items are shared with the source list, and a
            // null source throws at the foreach.
            List<T> Temp = new List<T>();

            foreach (T Item in List)
                Temp.Add(Item);

            return Temp;
        }

        /// <summary>
        /// Builds a bare entity from the name and Id only, with no attributes and no service call;
        /// the overload that takes an IOrganizationService goes through ObjectHelper instead.
        /// </summary>
        public static Entity ToEntity(this EntityReference Reference) { return new Entity(Reference.LogicalName) { Id = Reference.Id }; }

        public static string LabelText(this Label LabelTemp)
        {
            // Prefers the label in the user's language, then the first localized label, and
            // returns null when neither exists.
            if (LabelTemp.UserLocalizedLabel != null)
                return LabelTemp.UserLocalizedLabel.Label;
            else if (LabelTemp.LocalizedLabels != null && LabelTemp.LocalizedLabels.Count > 0)
                return LabelTemp.LocalizedLabels[0].Label;
            else
                return null;
        }

        /// <summary>
        /// Returns a new Entity with the same Id and Type, suitable for updating without subsequent conversions to Post does not blur the lines of what was originally passed in for the 
        /// Id and LogicalName, and updates
        /// </summary>
        /// <param name="CurrentEntity">Entity To Clone for Update</param>
        /// <returns>Entity</returns>
        public static Entity CreateEntityForUpdate(this Entity CurrentEntity)
        {
            // Only LogicalName and Id are copied, so the result starts with an empty attribute
            // collection.
            return new Entity(CurrentEntity.LogicalName) { Id = CurrentEntity.Id };
        }

        /// <summary>
        /// Returns a item a row
        /// </summary>
        /// <typeparam name="T">Type of value being returned</typeparam>
        /// <param name="Row">DataRow To Extend</param>
        /// <param name="Name">Column Name</param>
        /// <returns>Data</returns>
        public static T Item<T>(this DataRow Row, string Name)
        {
            // The first column whose name or caption equals Name wins. A missing column gives
            // default(T), and a DBNull cell is returned as DBNull, so casting it to most types
            // throws.
            for (int ColumnInt = 0; ColumnInt < Row.Table.Columns.Count; ColumnInt++)
            {
                DataColumn Col = Row.Table.Columns[ColumnInt];

                if (Col.ColumnName == Name || Col.Caption == Name)
                    return (T)Row[ColumnInt];
            }

            return default(T);
        }

        /// <param name="EntityMeta">Entity Metadata</param>
        /// <param name="AttributeName">Attribute Logical or Schema Name</param>
        public static AttributeMetadata Attribute(this EntityMetadata EntityMeta, string AttributeName)
        {
            // This is a linear search on either the logical or the schema name, giving the first
            // match or null.
            foreach (AttributeMetadata Attribute in EntityMeta.Attributes)
            {
                if (Attribute.LogicalName == AttributeName || Attribute.SchemaName == AttributeName)
                    return Attribute;
            }

            return null;
        }

        public static void Delete(this IOrganizationService Service, Entity Entity)
        {
            // Only the entity's LogicalName and Id are used; its attributes are ignored.
            Service.Delete(Entity.LogicalName, Entity.Id);
        }

        public static void Delete(this IOrganizationService Service, EntityReference Reference)
        {
            Service.Delete(Reference.LogicalName, Reference.Id);
        }

        public static Entity ToEntity(this EntityReference Reference, IOrganizationService Service)
        {
            // Unlike the parameterless ToEntity, this one delegates to
            // ObjectHelper.GetEntityFromEntityReference with the service.
            return ObjectHelper.GetEntityFromEntityReference(Service, Reference);
        }

        public static EntityReference ToEntityReference(this Entity Entity)
        {
            return new EntityReference(Entity.LogicalName, Entity.Id);
        }

        public static OptionSetValue FindOptionSetValue(this PicklistAttributeMetadata PicklistMeta, string Value)
        {
            // Searches the option set attached to the picklist metadata.
            return FindOptionSetValue(PicklistMeta.OptionSet, Value);
        }

        public static OptionSetValue FindOptionSetValue(this OptionSetMetadata OptionMeta, string Value)
        {
            // Value is compared exactly and case-sensitively against each option's user-localized
            // label; the first match becomes a new OptionSetValue, and null means no label
            // matched.
            foreach (OptionMetadata Option in OptionMeta.Options)
            {
                if (Option.Label.UserLocalizedLabel.Label == Value)
                    return new OptionSetValue(Option.Value.Value);
            }

            return null;
        }

        public static void SetState(this Entity Entity, IOrganizationService Service, OptionSetValue State, OptionSetValue Status)
        {
            // Turns the entity into a reference through ObjectHelper, then takes the reference
            // path.
            EntityReference Reference = Helpers.ObjectHelper.GetEntityReference(Entity);
            SetState(Reference, Service, State, Status);
        }

        public static void SetState(this EntityReference Entity, IOrganizationService Service, OptionSetValue State, OptionSetValue Status)
        {
            // Forwards to the service-first overload, which builds the request.
            Service.SetState(Entity, State, Status);
        }

        public static void SetState(this IOrganizationService Service, Entity Entity, OptionSetValue State, OptionSetValue Status)
        {
            // Same conversion as the entity-first overload, with the parameters in service-first
            // order.
            EntityReference Reference = Helpers.ObjectHelper.GetEntityReference(Entity);
            Service.SetState(Reference, State, Status);
        }

        public static void SetState(this IOrganizationService Service, EntityReference Entity, OptionSetValue State, OptionSetValue Status)
        {
            // Every SetState overload ends here: one request per call, executed at once, and the
            // response is discarded.
            SetStateRequest Request = new SetStateRequest();
            Request.EntityMoniker = Entity;
            Request.State = State;
            Request.Status = Status;

            Service.Execute(Request);
        }

        public static string RemoveInvalidFileNameChars(this string StringToStrip, string ReplacementString, bool DirectoryCharsOK = true)
        {
            foreach (char C in Path.GetInvalidFileNameChars())
            {
                // When DirectoryCharsOK is true, backslash and colon are kept, so with "_" as
                // ReplacementString, "C:\dir\a?b" becomes "C:\dir\a_b"; when it is false they are
                // replaced too. An empty ReplacementString removes the characters.
                if (!DirectoryCharsOK || (C != '\\' && C != ':'))
                    StringToStrip = StringToStrip.Replace(C.ToString(), ReplacementString);
            }

            return StringToStrip;
        }

        public static string LettersOnly(this string StringToStrip)
        {
            string TempString = string.Empty;

            // Keeps only the characters for which Char.IsLetter is true, so "a1-b" gives "ab"; a
            // null input throws at ToCharArray.
            foreach (char C in StringToStrip.ToCharArray())
            {
                if (Char.IsLetter(C))
                    TempString += C;
            }

            return TempString;
        }

        public static string NumbersOnly(this string StringToStrip)
        {
            string TempString = string.Empty;

            foreach (char C in StringToStrip.ToCharArray())
            {
                // Char.IsDigit keeps decimal digits, so "(12) 3-4" gives "1234".
                if (Char.IsDigit(C))
                    TempString += C;
            }

            return TempString;
        }

        public static Entity FirstOrDefault(this EntityImageCollection Collection)
        {
            // Returns the image under whichever key the enumeration yields first, or null for an
            // empty collection; which image that is follows the collection's key order.
            foreach (string K in Collection.Keys)
                return Collection[K];

            return null;
        }

        public static Entity Item(this EntityImageCollection Collection, string Name)
        {
            // A missing image name gives null instead of throwing.
            if (Collection.ContainsKey(Name))
                return Collection[Name];
            else
                return null;
        }

        public static T Item<T>(this ParameterCollection ParameterCollection, string PropertyName)
        {
            // A missing parameter gives default(T). A present value is cast directly, so a value
            // of another type throws InvalidCastException.
            if (ParameterCollection.Contains(PropertyName))
                return (T)ParameterCollection[PropertyName];
            else
                return default(T);
        }

        public static T Item<T>(this AttributeCollection AttributeCollection, string PropertyName)
        {
            if (AttributeCollection.Contains(PropertyName))
            {
                object Item = AttributeCollection[PropertyName];

                // The option's int is boxed and then unboxed as T, so an option value of 3 yields
                // the enum value 3 even if no member is named for it.
                if (typeof(T).IsEnum && Item is OptionSetValue)
                    return (T)(object)((OptionSetValue)Item).Value;   // Can cast int to enum

                if (typeof(T) == typeof(Decimal) && Item is Money)    // Allow Decimal or Money to auto box
                    return (T)(object)((Money)Item).Value;            // for values retrieved >>>>from CRM<<<< in package as money but needed in plugin as decimal

                // Any other value is cast as stored; a null stored under the key gives null for
                // reference types but throws for value types.
                return (T)Item;
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Retrieves an attribute from an entity if it exists, otherwise returns the default value
        /// </summary>
        /// <typeparam name="T">Type of value to return</typeparam>
        /// <param name="Entity">Entity to Check for Attribute</param>
        /// <param name="AttributeName">Logical or Schema Name of Attribute</param>
        /// <returns>Attribute Value</returns>
        public static T Attribute<T>(this Entity Entity, string AttributeName)
        {
            // Delegating here gives entity attributes the enum and Money conversions too.
            return Entity.Attributes.Item<T>(AttributeName);
        }

        /// <summary>
        /// Retrieves an attribute from an entity if it exists, otherwise returns null
        /// </summary>
        /// <param name="Entity">Entity to Check for Attribute</param>
        /// <param name="AttributeName">Logical or Schema Name of Attribute</param>
        /// <returns>Attribute Value</returns>
        public static object Attribute(this Entity Entity, string AttributeName)
        {
            // Untyped read: no conversion, and null when the attribute is absent.
            if (Entity.Attributes.ContainsKey(AttributeName))
                return Entity.Attributes[AttributeName];
            else
                return null;
        }

        public static bool IsEqual(this EntityReference Reference1, EntityReference Reference2)
        {
            // Two references are equal when both are non-null with the same LogicalName
            // (case-sensitive) and Id, or when both are null; one null and one non-null are
            // unequal.
            if (Reference1 != null && Reference2 != null &&
                Reference1.LogicalName == Reference2.LogicalName && Reference1.Id == Reference2.Id)
                return true;
            else if (Reference1 == null && Reference2 == null)
                return true;

            return false;
        }

        public static bool IsEqual(this Entity Entity1, Entity Entity2)
        {
            // Compares only name and Id through references, so two entities with different
            // attribute values but the same Id count as equal.
            if (Entity1 != null && Entity2 != null)
                return IsEqual(Entity1.ToEntityReference(), Entity2.ToEntityReference());
            else if (Entity1 == null && Entity2 == null)
                return true;

            return false;
        }

        public static void AppendLineIfNotNull(this StringBuilder SB, string value)
        {
            // An empty string is skipped as well as null, so no blank line is appended.
            if (!string.IsNullOrEmpty(value))
                SB.AppendLine(value);
        }

        public static void AppendIfNotNull(this StringBuilder SB, string value)
        {
            // Same null-or-empty check as AppendLineIfNotNull, without the line break.
            if (!string.IsNullOrEmpty(value))
                SB.Append(value);
        }
    }
}
