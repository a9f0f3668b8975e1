/*
 * An image web resource for icon files. It reports eResourceType.ICO with Base64 string storage
 * and adds nothing else to ImageFile. The explicit constructor forwards the FileCollection and
 * element, and the parameterless one calls the base default implicitly.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class ICOFile : ImageFile
    {
        public ICOFile()
        {
        }

        public ICOFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.ICO; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
    }
}
