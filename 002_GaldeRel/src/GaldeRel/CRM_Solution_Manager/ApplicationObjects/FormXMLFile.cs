using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class FormXMLFile : FileLinkBase, IAutoUpdate
    {
        public FormXMLFile() { }
        public FormXMLFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

        public override CRMHelpers.eResourceType FileType
        {
            get { return CRMHelpers.eResourceType.FormXml; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }

        public bool AutoUpdate
        {
            // Absent the AutoUpdate element, a form XML file defaults to being updated
            // automatically.
            get { return GetElementValue<bool>("AutoUpdate", true); }
            set { SetElementValue<bool>("AutoUpdate", value); }
        }
    }
}
