/*
 * Reads EnumDisplayValue attributes on enum members to give each member a display name and an
 * optional attached value. A single-member lookup formats the value to its member name, finds the
 * public field with that name and reads its attribute. Members without the attribute fall back to
 * their name split into words. The dictionary and list helpers run that lookup for every member of
 * an enum type, and FindEnum searches their result backwards from a display name.
 */
using System;
using System.Collections.Generic;

namespace CustomControls
{
    public class EnumDisplayValue : System.Attribute
    {
        private string mDisplayName;
        /// <summary>
        /// Stays null when the attribute is written without a second argument.
        /// </summary>
        private object mValue;

        public EnumDisplayValue(string DisplayName, object Value = null)
        {
            mDisplayName = DisplayName;
            mValue = Value;
        }


        public string DisplayName
        {
            get { return mDisplayName; }
        }

        public object Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Boxes the value and hands it to the object overload, so both overloads share one lookup.
        /// </summary>
        public static string GetDisplayName<EnumType>(EnumType Value)
        {
            return GetDisplayName((object)Value);
        }

        public static string GetDisplayName(object Value)
        {
            System.Reflection.FieldInfo[] TheFields = Value.GetType().GetFields();
            // "G" gives the member name for a defined value, a comma-separated list such as "Read,
            // Write" for a flag combination, or the number for an undefined value; only the first
            // can equal a field name.
            string TheStringValue = System.Enum.Format(Value.GetType(), Value, "G");
            bool IsFound = false;
            foreach (System.Reflection.FieldInfo TheField in TheFields)
            {
                if (TheField.Name == TheStringValue)
                {
                    EnumDisplayValue Attribute = System.Attribute.GetCustomAttribute(
                            TheField,
                            typeof(EnumDisplayValue)
                        ) as EnumDisplayValue;
                    if (Attribute != null)
                    {
                        TheStringValue = Attribute.DisplayName;
                        IsFound = true;
                        break;
                    }


                }
            }
            // Without an attribute the formatted text is split into words, so "FirstName" becomes
            // "First Name" and an undefined value 5 stays "5".
            if (!IsFound)
            {
                TheStringValue = GetDisplayName(TheStringValue);
            }
            return (TheStringValue);
        }

        public static string GetDisplayName(string Value)
        {
            string ResultStringValue = null;
            // A space goes before an uppercase letter that follows a lowercase one, and before a
            // digit that follows a letter: "PageCount2" gives "Page Count 2", while "HTMLPage"
            // stays unchanged because no lowercase letter comes before its capitals. An empty
            // string returns null, since nothing is ever appended.
            for (int i = 0; i <= (Value.Length) - 1; i++)
            {
                if (i > 0)
                {
                    if ((char.IsUpper(Value[i]) && char.IsLower(Value[i - 1])) || (char.IsNumber(Value[i]) && char.IsLetter(Value[i - 1])))
                    {
                        ResultStringValue += " ";
                    }
                }
                ResultStringValue += Value[i];

            }
            return (ResultStringValue);
        }

        public static object GetValue(object EnumValue)
        {
            System.Reflection.FieldInfo[] TheFields = EnumValue.GetType().GetFields();
            // Starts as the enum value itself, so a member without the attribute is returned
            // unchanged.
            object TheValue = EnumValue;
            foreach (System.Reflection.FieldInfo TheField in TheFields)
            {
                if (TheField.Name == System.Enum.Format(EnumValue.GetType(), EnumValue, "G"))
                {
                    EnumDisplayValue Attribute = System.Attribute.GetCustomAttribute(
                            TheField,
                            typeof(EnumDisplayValue)
                        ) as EnumDisplayValue;
                    if (Attribute != null)
                    {
                        // A member whose attribute has no second argument yields null here, not
                        // the enum value.
                        TheValue = Attribute.Value;
                        break;
                    }

                }
            }

            return (TheValue);
        }

        public static object GetValue<EnumType>(EnumType Value)
        {
            return GetValue((object)Value);
        }

        /// <summary>
        /// Compares lowercased display names, so "first name" finds the member shown as "First
        /// Name". When nothing matches, the number -1 is cast to EnumType and returned.
        /// </summary>
        public static EnumType FindEnum<EnumType>(string DisplayName)
        {
            System.Collections.Generic.Dictionary<EnumType, string> MyDictionary = GetDisplayNamesDictionary<EnumType>();
            foreach (EnumType TheEnumValue in MyDictionary.Keys)
            {
                if (MyDictionary[TheEnumValue].ToLower() == DisplayName.ToLower())
                {
                    return (TheEnumValue);
                }

            }
            return ((EnumType)(object)-1);
        }

        public static System.Collections.Generic.List<string> GetDisplayNames<EnumType>()
        {
            return GetDisplayNames(typeof(EnumType));

        }

        public static System.Collections.Generic.List<string> GetDisplayNames(System.Type EnumType)
        {
            System.Collections.Generic.Dictionary<System.Enum, string> TheDictionary = GetDisplayNamesDictionary(EnumType);

            return (new System.Collections.Generic.List<string>(TheDictionary.Values));
        }

        public static System.Collections.Generic.Dictionary<EnumType, string> GetDisplayNamesDictionary<EnumType>()
        {
            System.Collections.Generic.Dictionary<System.Enum, string> TheList = GetDisplayNamesDictionary(typeof(EnumType));
            System.Collections.Generic.Dictionary<EnumType, string> TheTypedList = new System.Collections.Generic.Dictionary<EnumType, string>();
            foreach (System.Enum TheKey in TheList.Keys)
            {
                TheTypedList.Add((EnumType)((object)TheKey), TheList[TheKey]);

            }
            return (TheTypedList);
        }

        public static System.Collections.Generic.Dictionary<System.Enum, string> GetDisplayNamesDictionary(System.Type EnumType)
        {
            System.Reflection.FieldInfo[] TheFields = EnumType.GetFields();
            System.Collections.Generic.Dictionary<System.Enum, string> TheList = new System.Collections.Generic.Dictionary<System.Enum, string>();
            foreach (System.Reflection.FieldInfo TheField in TheFields)
            {
                // A field that Enum.Parse cannot turn into a member throws and is skipped. A
                // second name for a value already added is skipped too, because Dictionary.Add
                // rejects the duplicate key, so the first name seen keeps the entry.
                try
                {
                    object EnumValue = System.Enum.Parse(EnumType, TheField.Name);

                    TheList.Add((System.Enum)EnumValue, GetDisplayName(EnumValue));

                }
                catch (Exception)
                {
                }

            }
            return (TheList);
        }

        public static System.Collections.Generic.List<EnumType> GetEnumValues<EnumType>()
        {
            EnumType[] Values = (EnumType[])System.Enum.GetValues(typeof(EnumType));
            return (new System.Collections.Generic.List<EnumType>(Values));
        }

    }

}
