/*
 * Defines the projects of a solution, each stored as an XML element holding a FileCollection of
 * linked files. A project is matched to a Visual Studio project by Name to find its file path, and
 * file links build their paths from that. AssemblyProject adds build and ILMerge settings plus
 * three sub-collections created in AfterConstruction. Its GetOutputFilePath gives the assembly
 * path that AssemblyFile reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Xml;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class ProjectBase : BaseXMLCollectionItemObject<ProjectBase>
	{
		#region Private Member Variables
		/// <summary>
		/// Created in the constructor, so Files is never null on a constructed project.
		/// </summary>
		private FileCollection mFiles;
        #endregion

		#region Constructor(s)
		/// <summary>
		/// Builds a detached project with a fresh "Project" element and no parent collection.
		/// </summary>
		protected ProjectBase() : this(null, new XElement("Project")) { }

		protected ProjectBase(ProjectCollection Parent, XElement Element)
            : base(Parent, Element)
		{
			// Stamps the subclass's ProjectType onto a new element so the saved XML records which
			// project class it is.
			string type = GetAttributeValue("type");

			if (string.IsNullOrEmpty(type))
			{
                SetAttributeValue("type", ProjectType);
			}
			mFiles = new FileCollection(this, "Files");
		}
		#endregion

		#region Properties
		public abstract string ProjectType
		{
			get;
		}

		public CRMOrganization Organization
		{
			get
			{
				if (Parent != null)
				{
					// The organization comes from the owning ProjectCollection; a detached project
					// has none.
					return ((ProjectCollection)Parent).Organization;
				}
				return null;
			}
		}
        
        public string Name
		{
			get
			{
				return GetElementValue("Name");
			}
			set
			{
				SetElementValue("Name", value);
			}
		}

		/// <summary>
		/// "Unknown" marks a path not yet looked up. After a lookup it holds either the found path
		/// or an empty string.
		/// </summary>
		private string mFilePath = "Unknown";
		public string FilePath
		{
			get
			{
				// An empty value also triggers a lookup, so a project not found in the solution is
				// searched for again on each access rather than cached as missing.
				if (mFilePath == "Unknown" || string.IsNullOrEmpty(mFilePath))
				{
					mFilePath = string.Empty;
					EnvDTE.Project project = VisualStudioHelper.FindVisualStudioProject(CRM_Solution_ManagerPackage.Instance.Solution, Name);
					
					if (project != null)
					{
						// The value returned by VisualStudioHelper.GetProjectName becomes the
						// cached path.
						mFilePath = VisualStudioHelper.GetProjectName(project);
					}
				}
				return mFilePath;
			}
		}

		public string DirectoryPath
		{
			get
			{
				if (!string.IsNullOrEmpty(FilePath))
				{
					return Path.GetDirectoryName(FilePath);
				}
				// Null, not an empty string, when the project could not be located.
				return null;
			}
		}
        		
		public FileCollection Files
		{
			get
			{
				return mFiles;
			}
        }
        #endregion

        #region Public Methods
        public FileLinkBase FindFile(Guid Id, eResourceType Type)
        {
            // Returns the first link with both the given CRM id and resource type, or null.
            return Files.Where(FileTemp => FileTemp.CRMId == Id && FileTemp.FileType == Type).FirstOrDefault();
        }

        public T FindFile<T>(Guid Id)
            where T : FileLinkBase
        {
            // Compares the exact runtime type, so a link of a subclass of T does not match.
            return Files.Where(FileTemp => FileTemp.CRMId == Id && FileTemp.GetType() == typeof(T)).Select(FileTemp => FileTemp as T).FirstOrDefault();
        }
        #endregion
    }


	public class ApplicationProject : ProjectBase
	{
		public ApplicationProject() : base() { }

		public ApplicationProject(ProjectCollection Parent, XElement Element)
			: base(Parent, Element)
		{
		}

		/// <summary>
		/// Application projects have no extra collections to set up.
		/// </summary>
		protected override void AfterConstruction()
		{
		}
		
		public override string ProjectType
		{
			get
			{
				return "Application";
			}
		}
	}

	public class AssemblyProject : ProjectBase
	{
		#region private member variables
		private BaseXMLCollectionObject<ILMergeDuplicateType> mDuplicateTypes;
		private BaseXMLCollectionObject<AssemblyReference> mAssemblyReferences;
		private BaseXMLCollectionObject<ILMergeReferenceDirectory> mReferenceDirectories;
		#endregion

		#region Constructor(s)
		public AssemblyProject() : base() { }
		
		public AssemblyProject(ProjectCollection Parent, XElement Element)
			: base(Parent, Element)
		{
		}

		/// <summary>
		/// Builds the three ILMerge-related collections over child elements of the names given
		/// here.
		/// </summary>
		protected override void AfterConstruction()
		{
            mAssemblyReferences = new BaseXMLCollectionObject<AssemblyReference>(this, "AssemblyReferences");
            mDuplicateTypes = new BaseXMLCollectionObject<ILMergeDuplicateType>(this, "DuplicateTypes");
            mReferenceDirectories = new BaseXMLCollectionObject<ILMergeReferenceDirectory>(this, "ReferenceDirectories");
        }
		#endregion

		#region Properties
		public override string ProjectType
		{
			get
			{
				return "Assembly";
			}
		}

		public AssemblyFile AssemblyFile
		{
			get
			{
				// First link of Assembly type in Files, or null when the project has none.
				return Files.Where(FileTemp => FileTemp.FileType == eResourceType.Assembly).FirstOrDefault() as AssemblyFile;
			}
		}

		public bool CopyAttributes
		{
			get
			{
				// Defaults to true when the setting is absent.
				return GetElementValue<bool>("CopyAttributes", true);
			}
			set
			{
				SetElementValue<bool>("CopyAttributes", value);
			}
		}

		public bool Log
		{
			get
			{
				return GetElementValue<bool>("Log", false);
			}
			set
			{
				SetElementValue<bool>("Log", value);
			}
		}

		public bool Closed
		{
			get
			{
				// Defaults to true when the setting is absent.
				return GetElementValue<bool>("Closed", true);
			}
			set
			{
				SetElementValue<bool>("Closed", value);
			}
		}

		public bool UseILMerge
		{
			get
			{
				return GetElementValue<bool>("UseILMerge", false);
			}
			set
			{
				SetElementValue<bool>("UseILMerge", value);
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether [produce debug information].
		/// </summary>
		/// <value>
		///   <c>true</c> if [produce debug information]; otherwise, <c>false</c>.
		/// </value>
		public bool ProduceDebugInfo
		{
			get
			{
				// Defaults to true when the setting is absent.
				return this.GetElementValue<bool>("ProduceDebugInfo", true);
			}
			set
			{
				this.SetElementValue<bool>("ProduceDebugInfo", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [create new organization service before each publish].
		/// </summary>
		/// <value>
		///   <c>true</c> if [create new organization service before each publish]; otherwise, <c>false</c>.
		/// </value>
		public bool CreateNewOrganizationServiceBeforeEachPublish
		{
			get
			{
				return this.GetElementValue<bool>("CreateNewOrganizationServiceBeforeEachPublish", false);
			}
			set
			{
				this.SetElementValue<bool>("CreateNewOrganizationServiceBeforeEachPublish", value);
			}
		}

		public bool OverrideCRMReferenceDirectory
        {
            get
            {
                return GetElementValue<bool>("OverrideCRMReferenceDirectory", false);
            }
            set
            {
                SetElementValue<bool>("OverrideCRMReferenceDirectory", value);
            }
        }

        public string CRMReferenceDirectory
        {
            get
            {
                return GetElementValue<string>("CRMReferenceDirectory", string.Empty);
            }
            set
            {
                SetElementValue("CRMReferenceDirectory", value);
            }
        }

        public string ILMergeOuputDirectory
		{
			get
			{
				// Defaults to "\ILMerge" when unset.
				return GetElementValue<string>("ILMergeOuputDirectory", "\\" + "ILMerge");
			}
			set
			{
				// Normalizes relative values to start with a backslash and keeps drive paths as
				// given. For example, "bin\Merged" becomes "\bin\Merged", while "D:\Out" stays
				// unchanged.
				if (!value.StartsWith(@"\") && !value.Contains(":"))
				{
					value = @"\" + value;
				}

				SetElementValue("ILMergeOuputDirectory", value);
			}
		}

		public string ILMergeOutputAssemblyName
		{
			get
			{
				// The default name is the file name of the built assembly. For example, an
				// assembly path ending in "bin\Debug\My.Plugins.dll" gives "My.Plugins.dll".
				EnvDTE.Project project = VisualStudioHelper.FindVisualStudioProject(this);
				string assemblyName = VisualStudioHelper.GetAssemblyPath(project);
				assemblyName = Path.GetFileName(assemblyName);
				return GetElementValue<string>("ILMergeOutputAssemblyName", assemblyName);
			}
			set
			{
				SetElementValue("ILMergeOutputAssemblyName", value);
			}
		}

		public bool OverrideTargetFrameworkLocation
		{
			get
			{
				return GetElementValue<bool>("OverrideTargetFrameworkLocation", false);
			}
			set
			{
				SetElementValue<bool>("OverrideTargetFrameworkLocation", value);
			}
		}

		public string TargetFrameworkLocation
		{
			get
			{
				// Default location used when no TargetFrameworkLocation has been stored.
				return GetElementValue<string>("TargetFrameworkLocation", @"C:\Windows\Microsoft.NET\Framework\v4.0.30319");
			}
			set
			{
				SetElementValue("TargetFrameworkLocation", value);
			}
		}

		public bool AllowDuplicateTypes
		{
            get
            {
                return GetElementValue<bool>("AllowDuplicateTypes", false);
            }
            set
            {
                SetElementValue<bool>("AllowDuplicateTypes", value);
            }
        }

		
		public BaseXMLCollectionObject<ILMergeDuplicateType> DuplicateTypes
		{
			get
			{
				return mDuplicateTypes;
			}
		}

		public bool AllowDuplicateResources
		{
			get
			{
				return GetElementValue<bool>("AllowDuplicateResources", false);
			}
			set
			{
				SetElementValue<bool>("AllowDuplicateResources", value);
			}
		}

		public BaseXMLCollectionObject<AssemblyReference> AssemblyReferences
		{
			get
			{
				return mAssemblyReferences;
			}
		}

        public BaseXMLCollectionObject<ILMergeReferenceDirectory> ReferenceDirectories
        {
            get
            {
                return mReferenceDirectories;
            }
        }
		#endregion

		#region Public Methods
		public string GetOutputFilePath()
		{
			// Starts from the Visual Studio build output path of the matching project.
			EnvDTE.Project project = VisualStudioHelper.FindVisualStudioProject(this);
			string assemblyPath = VisualStudioHelper.GetAssemblyPath(project);

			if (UseILMerge)
			{
				// With ILMerge on, the output directory is resolved against the assembly path. A
				// trailing backslash is ensured and the merged assembly name is appended. For
				// example, a resolved "D:\Out" and "My.Plugins.dll" give "D:\Out\My.Plugins.dll".
				string filePath = FileHelper.GetFilePath(ILMergeOuputDirectory, assemblyPath);
				if (string.IsNullOrEmpty(filePath) || !filePath.EndsWith(@"\"))
				{
					filePath += @"\";
				}
				filePath += ILMergeOutputAssemblyName;
				assemblyPath = filePath;
			}
			return assemblyPath;
		}
		#endregion
	}

    /// <summary>
    /// One referenced assembly of an assembly project, with a flag for including it in the ILMerge
    /// step.
    /// </summary>
    public class AssemblyReference : BaseXMLObject
    {
        #region Constructor(s)
        /// <summary>
        /// Builds a detached reference with a fresh "AssemblyReference" element and no parent.
        /// </summary>
        public AssemblyReference() : this(null, new XElement("AssemblyReference")) { }

        public AssemblyReference(BaseXMLObject Parent,
            XElement Element)
            : base(Parent, Element)
        {
        }
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return GetElementValue("Name");
            }
            set
            {
                SetElementValue("Name", value);
            }
        }

        public bool IncludeInILMerge
        {
            get
            {
                // Defaults to false when the setting is absent.
                return GetElementValue<bool>("IncludeInILMerge", false);
            }
            set
            {
                SetElementValue<bool>("IncludeInILMerge", value);
            }
        }
        #endregion
    }
}
