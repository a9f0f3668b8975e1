/*
 * Attaches a display name and an optional value to enum members and reads them back by reflection.
 * GetDisplayName finds the field whose name matches the value's "G" format and uses its attribute,
 * and otherwise splits the name into words; GetValue does the same lookup for the stored value.
 * The dictionary builders parse every public field of the enum type into a map from value to
 * display name, which FindEnum searches case-insensitively to get from display text back to an
 * enum member.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xrm.Sdk;

namespace CRM_Solution_Manager_Common
{
    public class EnumDisplayValue : Attribute
    {
        private string mDisplayName;
        private object mValue;

        public EnumDisplayValue(string DisplayName)
        {
            this.mDisplayName = DisplayName;
            this.mValue = null;
        }

        /// <summary>
        /// A call with one argument picks the single-parameter constructor above, so both
        /// constructors then leave Value null.
        /// </summary>
        public EnumDisplayValue(string DisplayName, object Value = null)
        {
            this.mDisplayName = DisplayName;
            this.mValue = Value;
        }

        public string DisplayName
        {
            get { return this.mDisplayName; }
        }

        public object Value
        {
            get { return this.mValue; }
        }

        public static string GetDisplayName<EnumType>(EnumType Value)
        {
            return GetDisplayName(((object)Value));
        }

        public static string GetDisplayName(object Value)
        {
            FieldInfo[] info = Value.GetType().GetFields();
            // The "G" format gives the member name, such as "CustomEntity". For a combined flags
            // value it gives a comma list such as "A, B", which matches no field and falls through
            // to the word split.
            string display = Enum.Format(Value.GetType(), Value, "G");
            bool found = false;
            foreach (FieldInfo field in info)
                if (field.Name == display)
                {
                    EnumDisplayValue attribute = (EnumDisplayValue)Attribute.GetCustomAttribute(field, typeof(EnumDisplayValue));
                    if (attribute != null)
                    {
                        display = attribute.DisplayName;
                        found = true;
                        break;
                    }
                }
            // Reached when no field matches or the matching field has no attribute.
            if (!found)
                display = GetDisplayName(display);
            return display;
        }

        /// <summary>
        /// Inserts a space before an upper-case letter that follows a lower-case one, and before a
        /// digit that follows a letter: "CustomEntity2" gives "Custom Entity 2", while "XMLFile"
        /// stays whole. An empty string returns null.
        /// </summary>
        public static string GetDisplayName(string Value)
        {

            string value = null;
            for (int ii = 0; ii <= Value.Length - 1; ii++)
            {
                if (ii > 0)
                {
                    if ((char.IsUpper(Value[ii]) && char.IsLower(Value[ii - 1])) ||
                        (char.IsNumber(Value[ii]) && char.IsLetter(Value[ii - 1]))
                        )
                        value += " ";
                }
                value += Value[ii];
            }
            return value;
        }

        public static object GetValue(object EnumValue)
        {
            FieldInfo[] info = EnumValue.GetType().GetFields();
            // Falls back to the enum value itself when no attribute is found; an attribute without
            // a Value yields null.
            object value = EnumValue;
            foreach (FieldInfo field in info)
                if (field.Name == Enum.Format(EnumValue.GetType(), EnumValue, "G"))
                {
                    EnumDisplayValue attribute = (EnumDisplayValue)Attribute.GetCustomAttribute(field, typeof(EnumDisplayValue));
                    if (attribute != null)
                    {
                        value = attribute.Value;
                        break;
                    }
                }
            return value;
        }

        public static object GetValue<EnumType>(EnumType Value)
        {
            return GetValue((object)Value);
        }

        public static EnumType FindEnum<EnumType>(string DisplayName)
        {
            Dictionary<EnumType, string> values = GetDisplayNamesDictionary<EnumType>();
            foreach (EnumType value in values.Keys)
                if (values[value].ToLower() == DisplayName.ToLower())
                {
                    return value;
                }
            // When nothing matches, returns -1 cast to EnumType.
            return (EnumType)((object)(-1));
        }

        public static List<string> GetDisplayNames<EnumType>()
        {
            return GetDisplayNames(typeof(EnumType));
        }

        public static List<string> GetDisplayNames(Type EnumType)
        {
            return new List<string>(GetDisplayNamesDictionary(EnumType).Values);
        }

        public static Dictionary<EnumType, string> GetDisplayNamesDictionary<EnumType>()
        {
            Dictionary<Enum, string> list = GetDisplayNamesDictionary(typeof(EnumType));
            Dictionary<EnumType, string> returnList = new Dictionary<EnumType, string>();
            foreach (Enum key in list.Keys)
            {
                returnList.Add((EnumType)(object)key, list[key]);
            }
            return returnList;
        }

        public static Dictionary<Enum, string> GetDisplayNamesDictionary(Type EnumType)
        {
            // GetFields also returns the enum's public instance field that holds the underlying
            // value. Enum.Parse rejects that name, and the empty catch skips it. A second member
            // with an already-added value makes Add throw and is skipped, so the first name wins.
            FieldInfo[] info = EnumType.GetFields();
            Dictionary<Enum, string> returnList = new Dictionary<Enum, string>();
            foreach (FieldInfo info1 in info)
            {
                try
                {
                    object value = Enum.Parse(EnumType, info1.Name);
                    returnList.Add((Enum)value, GetDisplayName(value));
                }
                catch (Exception){}
            }
            return returnList;
        }
        
        public static List<EnumType> GetEnumValues<EnumType>()
        {
            // Keeps the order that Enum.GetValues gives, which sorts by unsigned binary value
            // rather than by declaration.
            EnumType[] enumvalues = (EnumType[])Enum.GetValues(typeof(EnumType));
            return new List<EnumType>((IEnumerable<EnumType>)enumvalues);
        }
    }
}
