/*
 * Links an assembly project's built assembly into its file collection. Content is read as Base64
 * from the project's output path, which may be the ILMerge output, rather than from the link's own
 * FilePath.
 */
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public class AssemblyFile : FileLinkBase
	{
		#region Constructor(s)
		public AssemblyFile() { }

		public AssemblyFile(FileCollection Parent, XElement Element)
			: base(Parent, Element)
		{
		}
		#endregion

		#region Properties
		public override eResourceType FileType
		{
			get { return eResourceType.Assembly; }
        }
        
		protected override string GetOutputFilePath()
		{
			return AssemblyProject.GetOutputFilePath();
		}

		public AssemblyProject AssemblyProject
		{
			get
			{
				// Null when the owning project is not an AssemblyProject, or when the link has no
				// parent collection.
				return Project as AssemblyProject;
			}
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
        #endregion
    }
}
