using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A Title element: the title of an area, group or sub-area in one language.
    /// </summary>
    public class TitleObject : BaseXMLObject
    {
        private readonly XElement mParentElement;

        public TitleObject(XElement ParentElement, XElement Element) : base(Element)
        {
            mParentElement = ParentElement;
        }

        /// <summary>
        /// The Titles element holding this one.
        /// </summary>
        public XElement ParentElement
        {
            get { return mParentElement; }
        }

        public string Title
        {
            get { return GetAttributeValue("Title"); }
            set { SetAttributeValue("Title", value); }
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
