using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A Description element: the description of an area, group or sub-area in one language.
    /// </summary>
    public class DescriptionObject : BaseXMLObject
    {
        private readonly XElement mParentElement;

        public DescriptionObject(XElement ParentElement, XElement Element) : base(Element)
        {
            mParentElement = ParentElement;
        }

        /// <summary>
        /// The Descriptions element holding this one.
        /// </summary>
        public XElement ParentElement
        {
            get { return mParentElement; }
        }

        public string Description
        {
            get { return GetAttributeValue("Description"); }
            set { SetAttributeValue("Description", value); }
        }

        /// <summary>
        /// The language, from the LCID attribute.
        /// </summary>
        public eLanguageCode Language
        {
            get
            {
                int Lcid;
                return int.TryParse(GetAttributeValue("LCID"), out Lcid) ? (eLanguageCode)Lcid : 0;
            }
            set { SetAttributeValue("LCID", ((int)value).ToString()); }
        }
    }
}
