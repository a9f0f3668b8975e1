using System.Collections.Generic;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// The SiteMap element of a sitemap document, holding its areas.
    /// </summary>
    public class SiteMap : BaseXMLObject
    {
        public SiteMap(XElement Element) : base(Element)
        {
        }

        public List<Area> Areas
        {
            get { return GetChildObjects("Area", ElementTemp => new Area(Element, ElementTemp)); }
        }
    }
}
