using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace GaldeRel.Xml
{
    /// <summary>
    /// An object whose state lives in an XML element: values are child elements or attributes, and
    /// child objects wrap child elements. A detached object holds an element of its own that is
    /// attached when the object is added to a collection or set as a child.
    /// </summary>
    public class BaseXMLObject
    {
        #region Member Variables

        private BaseXMLObject mParent;
        private XElement mElement;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// AfterConstruction runs here, before the constructor bodies of derived classes, for new
        /// and for loaded objects alike.
        /// </summary>
        public BaseXMLObject(BaseXMLObject Parent, XElement Element)
        {
            mParent = Parent;
            mElement = Element;
            AfterConstruction();
        }

        protected virtual void AfterConstruction()
        {
        }

        #endregion Constructors

        #region Properties

        public BaseXMLObject Parent
        {
            get { return mParent; }
            internal set { mParent = value; }
        }

        public XElement Element
        {
            get { return mElement; }
        }

        #endregion Properties

        #region Element Values

        /// <summary>
        /// The text of the named child element, or null when there is none.
        /// </summary>
        public string GetElementValue(string Name)
        {
            XElement Child = mElement.Element(Name);
            return Child == null ? null : Child.Value;
        }

        public T GetElementValue<T>(string Name, T DefaultValue)
        {
            return ConvertFromString(GetElementValue(Name), DefaultValue);
        }

        /// <summary>
        /// A null value removes the child element.
        /// </summary>
        public void SetElementValue(string Name, string Value)
        {
            mElement.SetElementValue(Name, Value);
        }

        public void SetElementValue<T>(string Name, T Value)
        {
            mElement.SetElementValue(Name, ConvertToString(Value));
        }

        #endregion Element Values

        #region Attribute Values

        /// <summary>
        /// The value of the named attribute, or null when there is none.
        /// </summary>
        public string GetAttributeValue(string Name)
        {
            XAttribute Attribute = mElement.Attribute(Name);
            return Attribute == null ? null : Attribute.Value;
        }

        public T GetAttributeValue<T>(string Name, T DefaultValue = default(T))
        {
            return ConvertFromString(GetAttributeValue(Name), DefaultValue);
        }

        /// <summary>
        /// A null value removes the attribute.
        /// </summary>
        public void SetAttributeValue(string Name, string Value)
        {
            mElement.SetAttributeValue(Name, Value);
        }

        public void SetAttributeValue<T>(string Name, T Value)
        {
            mElement.SetAttributeValue(Name, ConvertToString(Value));
        }

        #endregion Attribute Values

        #region Child Objects

        /// <summary>
        /// Wraps the named child element, or returns null when there is none.
        /// </summary>
        public T GetChildObject<T>(string ElementName) where T : BaseXMLObject
        {
            XElement Child = mElement.Element(ElementName);
            if (Child == null)
            {
                return null;
            }
            return (T)CreateObject(typeof(T), this, Child);
        }

        /// <summary>
        /// Stores the object's own element under the given name, replacing the child there; the
        /// object keeps its values and from then on writes into this element. Null removes the child.
        /// </summary>
        public void SetChildObject(string ElementName, BaseXMLObject Value)
        {
            XElement Existing = mElement.Element(ElementName);
            if (Value == null)
            {
                if (Existing != null)
                {
                    Existing.Remove();
                }
                return;
            }
            if (Existing == Value.Element)
            {
                return;
            }
            if (Value.Element.Parent != null)
            {
                Value.Element.Remove();
            }
            Value.Element.Name = ElementName;
            if (Existing != null)
            {
                Existing.ReplaceWith(Value.Element);
            }
            else
            {
                mElement.Add(Value.Element);
            }
            Value.Parent = this;
        }

        /// <summary>
        /// Builds an object of the given type over an element through its (parent, element) or
        /// (element, parent) constructor; the parent given is the nearest of Parent and its
        /// ancestors that the constructor accepts.
        /// </summary>
        internal static object CreateObject(Type ObjectType, BaseXMLObject Parent, XElement Element)
        {
            for (BaseXMLObject Owner = Parent; Owner != null; Owner = Owner.Parent)
            {
                foreach (ConstructorInfo Constructor in ObjectType.GetConstructors())
                {
                    ParameterInfo[] Parameters = Constructor.GetParameters();
                    if (Parameters.Length != 2)
                    {
                        continue;
                    }
                    if (Parameters[1].ParameterType == typeof(XElement) && Parameters[0].ParameterType.IsInstanceOfType(Owner))
                    {
                        return Constructor.Invoke(new object[] { Owner, Element });
                    }
                    if (Parameters[0].ParameterType == typeof(XElement) && Parameters[1].ParameterType.IsInstanceOfType(Owner))
                    {
                        return Constructor.Invoke(new object[] { Element, Owner });
                    }
                }
            }
            throw new MissingMethodException(ObjectType.FullName, ".ctor(" + Parent.GetType().Name + ", XElement)");
        }

        #endregion Child Objects

        #region Saving

        /// <summary>
        /// An object is saved with the document that holds it.
        /// </summary>
        public virtual void Save()
        {
            if (mParent != null)
            {
                mParent.Save();
            }
        }

        #endregion Saving

        #region Conversion

        /// <summary>
        /// Lower case, without a trailing slash, so that URLs compare equal however they were typed.
        /// </summary>
        public static string FormatURL(string URL)
        {
            if (!string.IsNullOrEmpty(URL))
            {
                URL = URL.ToLower();
            }
            if (!string.IsNullOrEmpty(URL) && URL.EndsWith("/"))
            {
                URL = URL.Substring(0, URL.Length - 1);
            }
            return URL;
        }

        /// <summary>
        /// An absent or empty value gives the default. Enums are read by name, other types by
        /// their invariant text.
        /// </summary>
        private static T ConvertFromString<T>(string Value, T DefaultValue)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return DefaultValue;
            }
            Type TargetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object Result;
            if (TargetType == typeof(string))
            {
                Result = Value;
            }
            else if (TargetType.IsEnum)
            {
                Result = Enum.Parse(TargetType, Value);
            }
            else if (TargetType == typeof(Guid))
            {
                Result = new Guid(Value);
            }
            else if (TargetType == typeof(Version))
            {
                Result = new Version(Value);
            }
            else if (TargetType == typeof(DateTime))
            {
                Result = XmlConvert.ToDateTime(Value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            else
            {
                Result = Convert.ChangeType(Value, TargetType, CultureInfo.InvariantCulture);
            }
            return (T)Result;
        }

        /// <summary>
        /// Null gives null, so that the value is removed; enums are written by name.
        /// </summary>
        private static string ConvertToString<T>(T Value)
        {
            object Boxed = Value;
            if (Boxed == null)
            {
                return null;
            }
            if (Boxed is bool)
            {
                return XmlConvert.ToString((bool)Boxed);
            }
            if (Boxed is DateTime)
            {
                return XmlConvert.ToString((DateTime)Boxed, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (Boxed is IConvertible)
            {
                return Convert.ToString(Boxed, CultureInfo.InvariantCulture);
            }
            return Boxed.ToString();
        }

        #endregion Conversion
    }
}
