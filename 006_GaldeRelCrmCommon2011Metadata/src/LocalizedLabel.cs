/*
 * Stores one language's text of a Label as XML attributes, with the metadata id inherited from
 * BaseMetadataObject.
 */
using Microsoft.Crm.Sdk;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sxml = GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class LocalizedLabel : BaseMetadataObject
    {
        #region Constructors

        public LocalizedLabel()
            : this(null, new Xlinq.XElement("LocalizedLabel"))
        {
        }

        public LocalizedLabel(Sxml.BaseXMLObject Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        #endregion Constructors

        #region Properties

        public string Label
        {
            get
            {
                // Null is passed as the default, so a missing attribute reads back as null.
                return GetAttributeValue<string>("Label", null);
            }
            set
            {
                SetAttributeValue("Label", value);
            }
        }

        public int LanguageCode
        {
            get
            {
                // Passes 0 as the default, so an entry without a stored code never matches
                // Label.CurrentLanguageCode unless that is also 0.
                return GetAttributeValue<int>("LanguageCode", 0);
            }
            set
            {
                SetAttributeValue("LanguageCode", value);
            }
        }

        #endregion Properties
    }
}
