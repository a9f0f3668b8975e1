using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// An object of the sitemap model standing for one element of the sitemap document. Its values are the
    /// element's attributes, so setting a property edits the document; a value set to what it already is leaves
    /// the document untouched.
    /// </summary>
    public class BaseXMLObject : INotifyPropertyChanged
    {
        #region Member Variables

        private readonly XElement mElement;

        // The objects made for child elements, so that the same element keeps the same object.
        private readonly Dictionary<XElement, BaseXMLObject> mChildObjects = new Dictionary<XElement, BaseXMLObject>();

        #endregion Member Variables

        public BaseXMLObject(XElement Element)
        {
            mElement = Element;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        public XElement Element
        {
            get { return mElement; }
        }

        #endregion Properties

        #region Attribute Values

        /// <summary>
        /// The attribute's text, or null when the element has no such attribute.
        /// </summary>
        protected string GetAttributeValue(string Name)
        {
            XAttribute Attribute = mElement.Attribute(Name);
            return Attribute == null ? null : Attribute.Value;
        }

        /// <summary>
        /// An empty value removes the attribute.
        /// </summary>
        protected void SetAttributeValue(string Name, string Value, [CallerMemberName] string PropertyName = null)
        {
            if (string.IsNullOrEmpty(Value))
            {
                Value = null;
            }
            if (GetAttributeValue(Name) == Value)
            {
                return;
            }
            mElement.SetAttributeValue(Name, Value);
            OnPropertyChanged(PropertyName);
        }

        protected bool GetBooleanAttribute(string Name)
        {
            bool Value;
            return bool.TryParse(GetAttributeValue(Name), out Value) && Value;
        }

        protected void SetBooleanAttribute(string Name, bool Value, [CallerMemberName] string PropertyName = null)
        {
            if (GetBooleanAttribute(Name) != Value)
            {
                SetAttributeValue(Name, Value ? "true" : "false", PropertyName);
            }
        }

        /// <summary>
        /// A flags enum written as its member names separated by commas, for example "Outlook,Web". Names the enum
        /// does not know are left out.
        /// </summary>
        protected T GetFlagsAttribute<T>(string Name) where T : struct
        {
            long Bits = 0;
            foreach (string NameTemp in (GetAttributeValue(Name) ?? string.Empty).Split(','))
            {
                T Flag;
                if (Enum.TryParse(NameTemp.Trim(), true, out Flag) && Enum.IsDefined(typeof(T), Flag))
                {
                    Bits |= Convert.ToInt64(Flag);
                }
            }
            return (T)Enum.ToObject(typeof(T), Bits);
        }

        /// <summary>
        /// No flag set removes the attribute.
        /// </summary>
        protected void SetFlagsAttribute<T>(string Name, T Value, [CallerMemberName] string PropertyName = null) where T : struct
        {
            if (GetFlagsAttribute<T>(Name).Equals(Value))
            {
                return;
            }
            string Text = Convert.ToInt64(Value) == 0 ? null : Value.ToString().Replace(" ", string.Empty);
            SetAttributeValue(Name, Text, PropertyName);
        }

        protected void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        #endregion Attribute Values

        #region Child Objects

        /// <summary>
        /// The objects for the child elements of that name, in document order; an element seen before gets the
        /// object made for it then.
        /// </summary>
        protected List<T> GetChildObjects<T>(string Name, Func<XElement, T> Create) where T : BaseXMLObject
        {
            List<T> Children = new List<T>();
            foreach (XElement ChildTemp in mElement.Elements(Name))
            {
                BaseXMLObject Child;
                if (!mChildObjects.TryGetValue(ChildTemp, out Child) || !(Child is T))
                {
                    Child = Create(ChildTemp);
                    mChildObjects[ChildTemp] = Child;
                }
                Children.Add((T)Child);
            }
            return Children;
        }

        #endregion Child Objects
    }
}
