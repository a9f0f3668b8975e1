/*
 * Base for every project file link stored as an XML element. It records the file's type, its path
 * relative to the project, and the Guid of its CRM record. It reads content as text or Base64
 * according to CRMStorageType, and finds or creates a BackupFile record keyed by that Guid. Static
 * factories map an eResourceType to its concrete subclass, both for new links and for
 * FileCollection.LoadObjects.
 */
using System;
using System.IO;
using System.Xml.Linq;
using BitFactory.Logging;
using CRM_Solution_Manager_Common.ProxyClasses;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class FileLinkBase : BaseXMLCollectionItemObject<FileLinkBase>
	{
		#region Properties
		public abstract eResourceType FileType
		{
			get;
		}

        public abstract eCRMFileStorageType CRMStorageType
        {
            get;
        }
        
		protected static Logger Logger
		{
			get
			{
				return CRM_Solution_ManagerPackage.Logger;
			}
		}
		#endregion

		#region Constructor(s)
		/// <summary>
		/// Builds a detached link with a fresh "File" element and no parent collection.
		/// </summary>
		protected FileLinkBase() : this(null, new XElement("File")) { }

		protected FileLinkBase(FileCollection Parent, XElement Element)
			: base(Parent, Element)
		{
			// Stamps the subclass's FileType onto a new element. FileCollection later reads that
			// attribute to pick the class when reloading.
			string type = GetAttributeValue("FileType");

			if (string.IsNullOrEmpty(type))
			{
				SetAttributeValue("FileType", FileType);
			}
		}
		#endregion

		#region Public Methods
		public void PopulateFromEntity(Entity Entity)
		{
			if (Entity != null)
			{
				// A null entity leaves CRMId unchanged.
				CRMId = Entity.Id;
			}
        }
        #endregion

		#region Properties
		public ProjectBase Project
		{
			get
			{
				if (Parent != null)
				{
					return ((FileCollection)Parent).Project;
				}
				return null;
			}
		}

		public string Name
		{
			get
			{
				// An assembly link is named after its project, since its file lives in build
				// output. Every other type uses the file name, e.g. "Scripts\a.js" gives "a.js".
				switch (FileType)
				{
					case eResourceType.Assembly:
						return Project.Name;
					default:
						return Path.GetFileName(FilePath);
				}
			}
		}

		public eFileCategory FileCategory
		{
			get
			{
				return ObjectHelper.GetFileCategory(FileType);
			}
		}
		
		public string RelativeFilePath
		{
			get
			{
				return GetElementValue("RelativeFilePath");
			}
			set
			{
				SetElementValue("RelativeFilePath", value);
			}
		}

		public string FilePath
		{
			get
			{
				// A RelativeFilePath that already resolves to an existing file, absolute or
				// relative to the current directory, is used directly. Otherwise it is joined to
				// the project file's directory. For example, a project at C:\Sln\Web\Web.csproj
				// with "Scripts\a.js" gives C:\Sln\Web\Scripts\a.js.
				if (File.Exists(RelativeFilePath))
				{
					return RelativeFilePath;
				}
				else
				{
					return Path.GetDirectoryName(Project.FilePath) + @"\" + RelativeFilePath;
				}
			}
		}

		public Guid CRMId
		{
			get
			{
				// Guid.Empty when the link has never been matched to a CRM record.
				return GetElementValue<Guid>("CRMId", new Guid());
			}
			set
			{
				SetElementValue<Guid>("CRMId", value);
			}
		}

		public bool AutoBackupFileOnPublish
		{
			get
			{
				return GetElementValue<bool>("AutoBackupFileOnPublish", false);
			}
			set
			{
				SetElementValue<bool>("AutoBackupFileOnPublish", value);
			}
		}
		#endregion

		#region Public Methods
		public BackupFile GetBackupFile(IOrganizationService Service)
		{
			// Looks up the BackupFile whose entity id is this link's CRMId and whose logical name
			// is the CRM entity for this FileType.
			return Service.FindEntity(BackupFile.GetLogicalName(), false,
				new ConditionExpression("ss_entityid", ConditionOperator.Equal, CRMId.ToString()),
				new ConditionExpression("ss_logicalname", ConditionOperator.Equal, ObjectHelper.GetEntityName(FileType))).ToProxy<BackupFile>();
		}
	
		public BackupFile CreateBackupFile(IOrganizationService Service)
		{
			BackupFile file = new BackupFile();
			file.EntityID = CRMId.ToString();
			file.LogicalName = ObjectHelper.GetEntityName(FileType);
			file.Save(Service);
			return file;
        }
        
		/// <summary>
		/// Reuses an existing backup record and creates and saves a new one only when the lookup
		/// finds none.
		/// </summary>
		public BackupFile FindOrCreateBackupFile(IOrganizationService Service)
		{
			BackupFile file = GetBackupFile(Service);
			if (file == null)
			{
				file = CreateBackupFile(Service);
			}
			return file;
		}

		/// <summary>
		/// Both HTM and HTML map to HTMLFile. Any type not listed throws, so a new eResourceType
		/// needs a case here before files of that type can load.
		/// </summary>
		public static Type GetFileType(eResourceType Type)
		{
			switch (Type)
			{
				case eResourceType.CSS:
					return typeof(CSSFile);
				case eResourceType.GIF:
					return typeof(GIFFile);
				case eResourceType.HTM:
					return typeof(HTMLFile);
				case eResourceType.JS:
					return typeof(JavascriptFile);
				case eResourceType.JPG:
					return typeof(JPGFile);
				case eResourceType.PNG:
					return typeof(PNGFile);
				case eResourceType.Silverlight:
					return typeof(SilverlightFile);
				case eResourceType.XSL:
					return typeof(XSLFile);
				case eResourceType.ICO:
					return typeof(ICOFile);
				case eResourceType.FormXml:
					return typeof(FormXMLFile);
				case eResourceType.HTML:
					return typeof(HTMLFile);
				case eResourceType.Sitemap:
					return typeof(SitemapFile);
				case eResourceType.Report:
					return typeof(ReportFile);
				case eResourceType.Assembly:
					return typeof(AssemblyFile);
				case eResourceType.XML:
					return typeof(XMLFile);
				case eResourceType.UserChart:
					return typeof(UserChartFile);
				case eResourceType.SystemChart:
					return typeof(SystemChartFile);
				case eResourceType.JavaScriptIntellisense:
					return typeof(JavaScriptIntellisenseFile);
                case eResourceType.Code:
                    return typeof(CodeFile);
                case eResourceType.Proxy:
                    return typeof(ProxyFile);
                case eResourceType.TypeScript:
                    return typeof(TypeScriptFile);
                case eResourceType.TypeScriptIntellisense:
                    return typeof(TypeScriptIntellisenseFile);
				default:
					throw new Exception("No file type exists for the resource type of " + Type);
			}
        }

        /// <summary>
        /// AssemblyFile overrides this to read from the build output instead of the linked path.
        /// </summary>
        protected virtual string GetOutputFilePath()
        {
            return FilePath;
        }

        public virtual string GetFileContent()
        {
            // Chooses the encoding from CRMStorageType; each subclass picks either plain text or
            // Base64.
            if (CRMStorageType == eCRMFileStorageType.StringContent)
            {
                return GetFileContentAsString(this);
            }
            else if (CRMStorageType == eCRMFileStorageType.Base64StringContent)
            {
                return GetFileContentAsBase64String(this);
            }
            else
            {
                throw new NotSupportedException("Please modify the 'FileLinkBase.GetFileContent' method to handle the CRMStorageType of '" + CRMStorageType + "'");
            }
        }

        protected static string GetFileContentAsString(FileLinkBase File)
        {
            if (System.IO.File.Exists(File.GetOutputFilePath()))
            {
                return System.IO.File.ReadAllText(File.GetOutputFilePath());
            }
            // A missing output file yields an empty string rather than an exception.
            return string.Empty;
        }

        protected static string GetFileContentAsBase64String(FileLinkBase File)
        {
            if (System.IO.File.Exists(File.GetOutputFilePath()))
            {
                byte[] bytes = System.IO.File.ReadAllBytes(File.GetOutputFilePath());
                return Convert.ToBase64String(bytes);
            }
            return string.Empty;
        }

		public static DateTime GetPublishedDate(Entity Entity)
		{
			// Precedence: createdon, then modifiedon when it is set (not the default DateTime).
			// System forms use publishedon, and sitemaps always report the current time.
			DateTime date;

			date = Entity.Attribute<DateTime>("createdon").ToLocalTime();
			if (Entity.Attribute<DateTime>("modifiedon") != new DateTime())
			{
				date = Entity.Attribute<DateTime>("modifiedon").ToLocalTime();
			}

			if (Entity.LogicalName == "systemform")
			{
				date = Entity.Attribute<DateTime>("publishedon").ToLocalTime();
			}
			else if (Entity.LogicalName == "sitemap")
			{
				date = DateTime.Now;
			}
			return date;
        }

		public static T NewFile<T>(eResourceType ResourceType)
			where T : FileLinkBase
		{
			return (T)NewFile(ResourceType);
        }

		public static T NewFile<T>(string FileType)
			where T : FileLinkBase
		{
			return (T)NewFile(FileType);
		}

		public static FileLinkBase NewFile(eResourceType ResourceType)
		{
			Type type = GetFileType(ResourceType);
			if (type != null)
			{
				// Requires a public parameterless constructor on the mapped subclass.
				System.Reflection.ConstructorInfo info = type.GetConstructor(new Type[0]);
				return (FileLinkBase)info.Invoke(new object[0]);
			}
			return null;
		}

		public static FileLinkBase NewFile(string FileType)
		{
			// Enum.Parse is case-sensitive and throws for a name that is not an eResourceType
			// member.
			eResourceType type = (eResourceType)Enum.Parse(typeof(eResourceType), FileType);
			return NewFile(type);
		}
		#endregion
	}
}
