/*
 * Describes an HTML web resource. It reports its type as WebPage, declares Base64 string content
 * storage, and carries an optional DebugInfo child object, which it exposes as IDebuggable. The
 * parameterless constructor relies on the base class default, and the other attaches the file to a
 * FileCollection.
 */
using System.Xml.Linq;

using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class HTMLFile : WebResourceFile, IDebuggable
    {
        public HTMLFile()
        {
        }

        public HTMLFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.WebPage; }
        }

        public DebugInfo DebugInfo
        {
            get { return this.GetChildObject<DebugInfo>("DebugInfo"); }
            set { this.SetChildObject("DebugInfo", value); }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
    }
}
