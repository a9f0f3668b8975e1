/*
 * Mirrors an SDK managed property of type T as an XML element, keeping its logical name, whether
 * it can be changed, and its value as attributes. PopulateFromCRM copies all three from the SDK
 * object in one step.
 */
using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sdk = Microsoft.Crm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class ManagedProperty<T> : Sxml.BaseXMLObject
    {
        #region Constructors

        public ManagedProperty()
            : this(null, new Xlinq.XElement("ManagedProperty"))
        {
        }

        public ManagedProperty(Sxml.BaseXMLObject Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        #endregion Constructors

        #region Properties

        public string ManagedPropertyLogicalName
        {
            get
            {
                // Uses the non-generic reader, unlike the other two properties.
                return GetAttributeValue("ManagedPropertyLogicalName");
            }
            set
            {
                SetAttributeValue("ManagedPropertyLogicalName", value);
            }
        }

        public bool CanBeChanged
        {
            get
            {
                return GetAttributeValue<bool>("CanBeChanged", false);
            }
            set
            {
                SetAttributeValue<bool>("CanBeChanged", value);
            }
        }

        public T Value
        {
            get
            {
                // Passes default(T) as the fallback, so for a value type a missing attribute reads
                // as that type's zero value, such as false for bool.
                return GetAttributeValue<T>("Value", default(T));
            }
            set
            {
                SetAttributeValue<T>("Value", value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Overwrites all three attributes on every call; nothing is merged with what was stored
        /// before.
        /// </summary>
        public void PopulateFromCRM(Xrmsdk.ManagedProperty<T> ManagedProperty)
        {
            ManagedPropertyLogicalName = ManagedProperty.ManagedPropertyLogicalName;
            CanBeChanged = ManagedProperty.CanBeChanged;
            Value = ManagedProperty.Value;
        }

        #endregion Methods
    }
}
