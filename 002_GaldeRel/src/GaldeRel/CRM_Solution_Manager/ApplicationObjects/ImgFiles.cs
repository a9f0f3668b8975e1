/*
 * Defines the abstract ImageFile base shared by the image web resources, plus GIFFile as one
 * concrete image type. ImageFile adds no members: it groups the image types under WebResourceFile
 * and forwards both constructors, and because it is abstract it cannot be created directly.
 * GIFFile reports eResourceType.GIF with Base64 string storage.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public abstract class ImageFile : WebResourceFile
    {
        protected ImageFile() : base()
        {
        }

        protected ImageFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }
    }

    public class GIFFile : ImageFile
    {
        public GIFFile()
        {
        }

        public GIFFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.GIF; }
        }


        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
    }
}
