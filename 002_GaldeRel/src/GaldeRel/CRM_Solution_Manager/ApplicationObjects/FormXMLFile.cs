/*
 * Describes a form XML resource that is stored in CRM as Base64 string content and can refresh
 * automatically when it changes. The auto-refresh flag is kept in an "AutoUpdate" element and
 * defaults to true.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class FormXMLFile : FileLinkBase, IAutoUpdate
    {
        public FormXMLFile() { }
        public FormXMLFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

        public override eResourceType FileType
        {
            get { return eResourceType.FormXml; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }

        public bool AutoRefreshOnChanges
        {
            get { return GetElementValue<bool>("AutoUpdate", true); }
            set { SetElementValue<bool>("AutoUpdate", value); }
        }
    }
}
