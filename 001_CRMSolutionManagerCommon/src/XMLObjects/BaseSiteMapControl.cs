using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraTreeList;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// An Area, Group or SubArea of a sitemap: the attributes they share, their localized titles and descriptions,
    /// and their place in the editor's tree list, where each one gives its child elements as its child nodes.
    /// </summary>
    public abstract class BaseSiteMapControl : BaseXMLObject, TreeList.IVirtualTreeListData
    {
        private readonly XElement mParentElement;

        protected BaseSiteMapControl(XElement ParentElement, XElement Element) : base(Element)
        {
            mParentElement = ParentElement;
        }

        #region Properties

        /// <summary>
        /// The element holding this one. Setting it moves the element to the end of the new parent.
        /// </summary>
        public XElement ParentElement
        {
            get { return Element.Parent ?? mParentElement; }
            set
            {
                if (Element.Parent != null)
                {
                    Element.Remove();
                }
                value.Add(Element);
            }
        }

        /// <summary>
        /// The Id, which names the item where it has no title; the element's name when it has no Id.
        /// </summary>
        public string DisplayName
        {
            get { return string.IsNullOrEmpty(Id) ? Element.Name.LocalName : Id; }
        }

        public string Id
        {
            get { return GetAttributeValue("Id"); }
            set { SetAttributeValue("Id", value); }
        }

        public string Icon
        {
            get { return GetAttributeValue("Icon"); }
            set { SetAttributeValue("Icon", value); }
        }

        public string ResourceId
        {
            get { return GetAttributeValue("ResourceId"); }
            set { SetAttributeValue("ResourceId", value); }
        }

        public string DescriptionResourceID
        {
            get { return GetAttributeValue("DescriptionResourceId"); }
            set { SetAttributeValue("DescriptionResourceId", value); }
        }

        public string Url
        {
            get { return GetAttributeValue("Url"); }
            set { SetAttributeValue("Url", value); }
        }

        public string Title
        {
            get { return GetAttributeValue("Title"); }
            set { SetAttributeValue("Title", value); }
        }

        public string Description
        {
            get { return GetAttributeValue("Description"); }
            set { SetAttributeValue("Description", value); }
        }

        public string License
        {
            get { return GetAttributeValue("License"); }
            set { SetAttributeValue("License", value); }
        }

        /// <summary>
        /// The Title elements under Titles, one per language.
        /// </summary>
        public List<TitleObject> Titles
        {
            get { return GetLocalizedElements("Titles", "Title").Select(ElementTemp => new TitleObject(ElementTemp.Parent, ElementTemp)).ToList(); }
        }

        /// <summary>
        /// The Description elements under Descriptions, one per language.
        /// </summary>
        public List<DescriptionObject> Descriptions
        {
            get { return GetLocalizedElements("Descriptions", "Description").Select(ElementTemp => new DescriptionObject(ElementTemp.Parent, ElementTemp)).ToList(); }
        }

        #endregion Properties

        #region Titles and Descriptions

        private IEnumerable<XElement> GetLocalizedElements(string ListName, string ItemName)
        {
            XElement List = Element.Element(ListName);
            return List == null ? Enumerable.Empty<XElement>() : List.Elements(ItemName);
        }

        /// <summary>
        /// Adds an English title, making the Titles element (first in the element) when there is none.
        /// </summary>
        public void AddNewTitle()
        {
            XElement TitlesElement = Element.Element("Titles");
            if (TitlesElement == null)
            {
                TitlesElement = new XElement("Titles");
                Element.AddFirst(TitlesElement);
            }
            TitlesElement.Add(new XElement("Title", new XAttribute("LCID", (int)eLanguageCode.English_UnitedStates), new XAttribute("Title", "New Title")));
        }

        /// <summary>
        /// Adds an English description, making the Descriptions element (after Titles) when there is none.
        /// </summary>
        public void AddNewDescription()
        {
            XElement DescriptionsElement = Element.Element("Descriptions");
            if (DescriptionsElement == null)
            {
                DescriptionsElement = new XElement("Descriptions");
                XElement TitlesElement = Element.Element("Titles");
                if (TitlesElement != null)
                {
                    TitlesElement.AddAfterSelf(DescriptionsElement);
                }
                else
                {
                    Element.AddFirst(DescriptionsElement);
                }
            }
            DescriptionsElement.Add(new XElement("Description", new XAttribute("LCID", (int)eLanguageCode.English_UnitedStates), new XAttribute("Description", "New Description")));
        }

        #endregion Titles and Descriptions

        #region IVirtualTreeListData Members

        /// <summary>
        /// The objects shown as this one's child nodes; none by default.
        /// </summary>
        protected virtual IList ChildNodes
        {
            get { return null; }
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = ChildNodes;
        }

        /// <summary>
        /// A cell shows the property its column names.
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            PropertyDescriptor Property = TypeDescriptor.GetProperties(this)[info.Column.FieldName];
            info.CellData = Property == null ? null : Property.GetValue(this);
        }

        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            info.Cancel = true;
        }

        #endregion IVirtualTreeListData Members
    }
}
