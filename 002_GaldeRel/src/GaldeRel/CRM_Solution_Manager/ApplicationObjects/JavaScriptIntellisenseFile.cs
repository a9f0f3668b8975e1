/*
 * Describes a generated JavaScript IntelliSense file linked into a project. Unlike the web
 * resource types, it derives directly from FileLinkBase. It reports
 * eResourceType.JavaScriptIntellisense with Base64 string storage, and it implements IAutoUpdate
 * through AutoRefreshOnChanges.
 */
namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    using GaldeRel.Crm.Common2011;
    using GaldeRel.CRM_Solution_Manager.Helpers;
    using System.Xml.Linq;

    using GaldeRel.Xml;

    public class JavaScriptIntellisenseFile : FileLinkBase, IAutoUpdate
    {
        public JavaScriptIntellisenseFile()
        {
        }

        public JavaScriptIntellisenseFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.JavaScriptIntellisense; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }

        public bool AutoRefreshOnChanges
        {
            // The fallback is true, so automatic refresh is on when the element is absent.
            get { return this.GetElementValue("AutoRefreshOnChanges", true); }
            set { this.SetElementValue("AutoRefreshOnChanges", value); }
        }
    }
}
