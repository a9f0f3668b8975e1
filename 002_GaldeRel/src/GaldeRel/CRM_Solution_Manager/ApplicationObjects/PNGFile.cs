/*
 * An image web resource for PNG files. It reports eResourceType.PNG with Base64 string content
 * storage and inherits everything else from ImageFile. Both constructors forward to ImageFile, the
 * explicit one attaching the file to a FileCollection.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class PNGFile : ImageFile
    {
        public PNGFile()
            :base()
        {
        }

        public PNGFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.PNG; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
    }
}
