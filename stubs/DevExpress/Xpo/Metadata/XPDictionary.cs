// Stand-in for DevExpress XPO's class metadata (DevExpress.Xpo.Metadata.XPDictionary, ReflectionDictionary,
// XPClassInfo): the persistent classes found by reflection, each mapped to a table of its name, with its key and
// its persistent members (public fields, public read-write properties and members marked Persistent, less those
// marked NonPersistent) and their converters and sizes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.Xpo.Metadata
{
    public abstract class XPDictionary
    {
        private readonly Dictionary<Type, XPClassInfo> mClasses = new Dictionary<Type, XPClassInfo>();

        /// <summary>
        /// Adds every persistent class of the assemblies.
        /// </summary>
        public XPClassInfo[] GetDataStoreSchema(params Assembly[] Assemblies)
        {
            foreach (Assembly AssemblyTemp in Assemblies)
            {
                Type[] Types;
                try
                {
                    Types = AssemblyTemp.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // Types whose base classes cannot be loaded here are not persistent ones.
                    Types = ex.Types.Where(TypeTemp => TypeTemp != null).ToArray();
                }
                foreach (Type TypeTemp in Types.Where(TypeTemp => typeof(XPBaseObject).IsAssignableFrom(TypeTemp)))
                {
                    GetClassInfo(TypeTemp);
                }
            }
            return Classes.ToArray();
        }

        internal XPClassInfo[] Classes
        {
            get
            {
                lock (mClasses)
                {
                    return mClasses.Values.ToArray();
                }
            }
        }

        internal XPClassInfo GetClassInfo(Type ClassType)
        {
            lock (mClasses)
            {
                XPClassInfo Info;
                if (!mClasses.TryGetValue(ClassType, out Info))
                {
                    Info = new XPClassInfo(ClassType);
                    mClasses.Add(ClassType, Info);
                }
                return Info;
            }
        }
    }

    public class ReflectionDictionary : XPDictionary
    {
    }

    public class XPClassInfo
    {
        private readonly List<XPMemberInfo> mMembers = new List<XPMemberInfo>();

        internal XPClassInfo(Type ClassType)
        {
            this.ClassType = ClassType;
            List<Type> Types = new List<Type>();
            for (Type TypeTemp = ClassType; TypeTemp != typeof(XPBaseObject); TypeTemp = TypeTemp.BaseType)
            {
                Types.Insert(0, TypeTemp);
            }
            BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Type TypeTemp in Types)
            {
                foreach (FieldInfo Field in TypeTemp.GetFields(Flags))
                {
                    if ((Field.IsPublic && !Field.IsDefined(typeof(NonPersistentAttribute), true)) || Field.IsDefined(typeof(PersistentAttribute), true))
                    {
                        mMembers.Add(new XPMemberInfo(Field, Field.FieldType));
                    }
                }
                foreach (PropertyInfo Property in TypeTemp.GetProperties(Flags))
                {
                    bool ReadWrite = Property.GetGetMethod() != null && Property.GetSetMethod() != null && Property.GetIndexParameters().Length == 0;
                    if ((ReadWrite && !Property.IsDefined(typeof(NonPersistentAttribute), true)) || Property.IsDefined(typeof(PersistentAttribute), true))
                    {
                        mMembers.Add(new XPMemberInfo(Property, Property.PropertyType));
                    }
                }
            }
            KeyMember = mMembers.FirstOrDefault(Member => Member.Key != null);
        }

        public Type ClassType { get; private set; }

        public string TableName
        {
            // The table always takes the class's name in this stub, whereas XPO uses the name
            // given by a Persistent attribute on the class when there is one.
            get { return ClassType.Name; }
        }

        internal XPMemberInfo KeyMember { get; private set; }

        internal IEnumerable<XPMemberInfo> Members
        {
            get { return mMembers; }
        }

        /// <summary>
        /// The table's definition: one column a persistent member.
        /// </summary>
        internal XElement GetTableSchema()
        {
            return new XElement("Table", new XAttribute("Name", TableName), mMembers.Select(Member => Member.GetColumnSchema()));
        }
    }

    internal class XPMemberInfo
    {
        private readonly MemberInfo mMember;

        public XPMemberInfo(MemberInfo Member, Type MemberType)
        {
            mMember = Member;
            this.MemberType = MemberType;
            PersistentAttribute Persistent = (PersistentAttribute)Attribute.GetCustomAttribute(Member, typeof(PersistentAttribute));
            Name = Persistent != null && !string.IsNullOrEmpty(Persistent.MapTo) ? Persistent.MapTo : Member.Name;
            ValueConverterAttribute ConverterAttribute = (ValueConverterAttribute)Attribute.GetCustomAttribute(Member, typeof(ValueConverterAttribute));
            Converter = ConverterAttribute != null ? ConverterAttribute.Converter : null;
            SizeAttribute Size = (SizeAttribute)Attribute.GetCustomAttribute(Member, typeof(SizeAttribute));
            this.Size = Size != null ? Size.Size : 100;
            Key = (KeyAttribute)Attribute.GetCustomAttribute(Member, typeof(KeyAttribute));
        }

        /// <summary>
        /// The column name.
        /// </summary>
        public string Name { get; private set; }

        public Type MemberType { get; private set; }

        public ValueConverter Converter { get; private set; }

        public int Size { get; private set; }

        public KeyAttribute Key { get; private set; }

        /// <summary>
        /// A reference to another persistent object, stored as that object's key.
        /// </summary>
        public bool IsReference
        {
            get { return typeof(XPBaseObject).IsAssignableFrom(MemberType); }
        }

        public object GetValue(object Target)
        {
            FieldInfo Field = mMember as FieldInfo;
            return Field != null ? Field.GetValue(Target) : ((PropertyInfo)mMember).GetValue(Target, null);
        }

        public void SetValue(object Target, object Value)
        {
            FieldInfo Field = mMember as FieldInfo;
            if (Field != null)
            {
                Field.SetValue(Target, Value);
            }
            else
            {
                ((PropertyInfo)mMember).SetValue(Target, Value, null);
            }
        }

        public XElement GetColumnSchema()
        {
            // A reference column is always typed Guid in this stub, whereas XPO gives it the type
            // of the referenced class's key.
            Type StorageType = Converter != null ? Converter.StorageType : IsReference ? typeof(Guid) : MemberType;
            return new XElement("Column", new XAttribute("Name", Name), new XAttribute("Type", StorageType.FullName),
                StorageType == typeof(string) ? new XAttribute("Size", Size == SizeAttribute.Unlimited ? "Unlimited" : Size.ToString(CultureInfo.InvariantCulture)) : null,
                Key != null ? new XAttribute("Key", true) : null);
        }

        /// <summary>
        /// The text stored for a value (null for none).
        /// </summary>
        public static string ToText(object Value)
        {
            if (Value == null)
            {
                return null;
            }
            if (Value is DateTime)
            {
                return XmlConvert.ToString((DateTime)Value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (Value is Enum)
            {
                return Convert.ToInt64(Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        public static object FromText(string Text, Type ValueType)
        {
            if (Text == null)
            {
                return null;
            }
            ValueType = Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            if (ValueType == typeof(Guid))
            {
                return new Guid(Text);
            }
            if (ValueType == typeof(DateTime))
            {
                return XmlConvert.ToDateTime(Text, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (ValueType.IsEnum)
            {
                return Enum.ToObject(ValueType, long.Parse(Text, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(Text, ValueType, CultureInfo.InvariantCulture);
        }
    }
}
