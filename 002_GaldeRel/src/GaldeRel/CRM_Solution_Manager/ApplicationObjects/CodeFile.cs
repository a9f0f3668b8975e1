/*
 * Links a code file of a project. Its bytes go to CRM as a Base64 string read from FilePath, since
 * GetOutputFilePath is not overridden here.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class CodeFile : FileLinkBase
    {
        #region Constructor(s)
        public CodeFile() { }

        public CodeFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }
        #endregion

        #region Properties
        public override eResourceType FileType
        {
            get { return eResourceType.Code; }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
        #endregion
    }
}
