/*
 * Defines the persistent object model, mapped through DevExpress XPO, that records CRM solutions,
 * their files, each file's publish history, the machines that use them and the local projects
 * linked to them. Every class inherits a Guid key that XPO generates, and property setters go
 * through SetPropertyValue so the owning Session tracks the change. Aggregated associations make a
 * GlobalSolution own its files and user solutions, and a file own its history and user files, so
 * deleting a parent also deletes those children. Static helpers on GlobalSolutionFile turn a CRM
 * SDK Entity into the names, prefixes, display text and local file names the rest of the program
 * uses.
 */
using System.Linq;
using DevExpress.Xpo;
using System;
using System.IO;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;

namespace CRM_Solution_Manager.XPO
{
    /// <summary>
    /// Common base for the persistent classes here: it supplies the Guid key and the two
    /// constructors XPO needs.
    /// </summary>
    public class MyXPObject : XPCustomObject
    {
        /// <summary>
        /// Binds the object to XPO's shared default session; objects made this way are saved and
        /// loaded through that session and not through a caller's own session.
        /// </summary>
        public MyXPObject() : this(Session.DefaultSession) { }

        public MyXPObject(Session session) : base(session) { }

        /// <summary>
        /// XPO fills this Guid when it needs a key, so code should not assign it by hand.
        /// </summary>
        [DevExpress.Xpo.Key(AutoGenerate = true)]
        public Guid Oid;
    }

    public class AssemblyReference : MyXPObject
    {
        private String mName;
        private Boolean mIncludeInILMerge;
        private GlobalSolutionAssemblyFile mAssemblyFile;

        public AssemblyReference(Session session) : base(session) { }

        public String Name
        {
            get { return mName; }
            set { SetPropertyValue("Name", ref mName, value); }
        }

        public Boolean IncludeInILMerge
        {
            get { return mIncludeInILMerge; }
            set { SetPropertyValue("IncludeInILMerge", ref mIncludeInILMerge, value); }
        }

        /// <summary>
        /// Pairs with GlobalSolutionAssemblyFile.AssemblyReferences under the same association
        /// name. That side is not aggregated, so deleting the assembly file does not delete its
        /// references.
        /// </summary>
        [Association("GlobalSolutionAssemblyFile-AssemblyReference")]
        public GlobalSolutionAssemblyFile AssemblyFile
        {
            get { return mAssemblyFile; }
            set { SetPropertyValue("AssemblyFile", ref mAssemblyFile, value); }
        }
    }

    public class ComputerInfo : MyXPObject
    {
        private String mMacAddress;
        private String mComputerName;
        private String mUserName;

        public ComputerInfo(Session session) : base(session) { }

        public String MacAddress
        {
            get { return mMacAddress; }
            set { SetPropertyValue("MacAddress", ref mMacAddress, value); }
        }

        public String ComputerName
        {
            get { return mComputerName; }
            set { SetPropertyValue("ComputerName", ref mComputerName, value); }
        }

        public String UserName
        {
            get { return mUserName; }
            set { SetPropertyValue("UserName", ref mUserName, value); }
        }

        /// <summary>
        /// One end of a named association; the matching reference on UserSolution must carry the
        /// same name for XPO to link the two.
        /// </summary>
        [Association("ComputerInfo-UserSolutions")]
        public XPCollection<UserSolution> UserSolutions { get { return GetCollection<UserSolution>("UserSolutions"); } }
    }

    internal class DatabaseVersionInfo : MyXPObject
    {
        public DatabaseVersionInfo(Session session) : base(session) { }

        private Version mVersion;
        /// <summary>
        /// The Version is stored through VersionValueConverter, which turns it into a column value
        /// XPO can store and back again.
        /// </summary>
        [ValueConverter(typeof(VersionValueConverter))]
        public Version Version
        {
            get { return mVersion; }
            set { SetPropertyValue("Version", ref mVersion, value); }
        }
    }

    public class GlobalSolution : MyXPObject
    {
        private String mDiscoveryURL;
        private String mOrganizationURL;

        public GlobalSolution(Session session) : base(session) { }

        [DevExpress.Xpo.Size(200)]
        public String DiscoveryURL
        {
            get { return mDiscoveryURL; }
            set
            {
                // The URL is normalised before it is stored, so comparisons against stored values
                // should also pass through FormatURL.
                SetPropertyValue("DiscoveryURL", ref mDiscoveryURL, GlobalSolution.FormatURL(value));
            }
        }

        [DevExpress.Xpo.Size(200)]
        public String OrganizationURL
        {
            get { return mOrganizationURL; }
            set { SetPropertyValue("OrganizationURL", ref mOrganizationURL, GlobalSolution.FormatURL(value)); }
        }

        public static String FormatURL(String URL)
        {
            if (!String.IsNullOrEmpty(URL))
                URL = URL.ToLower();
            if (!String.IsNullOrEmpty(URL) && URL.EndsWith("/"))
                URL = URL.Substring(0, URL.Length - 1);

            return URL;
        }

        /// <summary>
        /// Aggregated, so deleting the solution also deletes its user solutions.
        /// </summary>
        [Aggregated]
        [Association("GlobalSolution-UserSolution")]
        public XPCollection<UserSolution> UserSolutions { get { return GetCollection<UserSolution>("UserSolutions"); } }

        [Aggregated]
        [Association("GlobalSolution-GlobalSolutionFile")]
        public XPCollection<GlobalSolutionFile> SolutionFiles { get { return GetCollection<GlobalSolutionFile>("SolutionFiles"); } }

        /// <summary>
        /// Linear scan of the loaded files that returns the first file whose CRMId matches, or null
        /// when none does.
        /// </summary>
        public GlobalSolutionFile FindFile(Guid CRMId)
        {
            foreach (GlobalSolutionFile SolutionFile in this.SolutionFiles)
            {
                if (SolutionFile.CRMId == CRMId)
                    return SolutionFile;
            }

            return null;
        }
    }

    public class GlobalSolutionFile : MyXPObject
    {
        private eResourceType mCRMFileType;
        private Guid mCRMId;
        private GlobalSolution mGlobalSolution;

        public GlobalSolutionFile(Session session) : base(session) { }

        /// <summary>
        /// A null entity leaves the object unchanged; otherwise the CRM record id and the given
        /// type are copied in.
        /// </summary>
        public virtual void PopulateFromEntity(Microsoft.Xrm.Sdk.Entity Entity, eResourceType ResourceType)
        {
            if (Entity != null)
            {
                this.CRMId = Entity.Id;
                this.FileType = ResourceType;
            }
        }

        /// <summary>
        /// Every case except "sitemap" returns the entity's "name" attribute; a sitemap always
        /// returns the fixed name "Sitemap".
        /// </summary>
        public static String GetName(Microsoft.Xrm.Sdk.Entity CRMEntity)
        {
            switch (CRMEntity.LogicalName)
            {
                case "report":
                case "pluginassembly":
                case "userqueryvisualization":
                case "savedqueryvisualization":
                    return CRMEntity.Attribute<String>("name");
                case "sitemap":
                    return "Sitemap";
                default:
                    return CRMEntity.Attribute<String>("name");
            }
        }

        /// <summary>
        /// Keeps the text after the first underscore: "new_account" becomes "account" and "a_b_c"
        /// becomes "b_c". A name with no underscore comes back whole.
        /// </summary>
        public static String GetNameWithoutPrefix(Microsoft.Xrm.Sdk.Entity CRMEntity)
        {
            var Name = GlobalSolutionFile.GetName(CRMEntity);

            if (!String.IsNullOrEmpty(Name) && Name.Contains("_"))
                Name = Name.Substring(Name.IndexOf("_") + 1);

            return Name;
        }

        /// <summary>
        /// Returns the text before the first underscore, so "new_account" gives "new". Unlike
        /// GetNameWithoutPrefix, a name with no underscore gives null, not the name.
        /// </summary>
        public static String GetPrefix(Microsoft.Xrm.Sdk.Entity CRMEntity)
        {
            var Name = GlobalSolutionFile.GetName(CRMEntity);

            if (!String.IsNullOrEmpty(Name) && Name.Contains("_"))
                return Name.Substring(0, Name.IndexOf("_"));

            return null;
        }

        public static String GetDisplayName(Microsoft.Xrm.Sdk.Entity CRMEntity)
        {
            // Usually attributes use this property.
            if (CRMEntity.Attributes.Contains("displayname"))
            {
                return CRMEntity.Attribute<String>("displayname");
            }
            else
            {
                // Reached only when the entity has no "displayname" attribute.
                switch (CRMEntity.LogicalName)
                {
                    case "systemform":
                        // For a form, the "objecttypecode" attribute is read as text and used as
                        // the logical name of the entity the form belongs to.
                        String LogicalName = CRMEntity.Attribute<String>("objecttypecode");

                        // First searches the list of entity metadata for that logical name; when
                        // no match is found, the next step asks for that single entity's metadata
                        // by name.
                        EntityMetadata EntityInfo = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService).Result.Where(EntityInfoTemp => EntityInfoTemp.LogicalName == LogicalName).FirstOrDefault();

                        if (EntityInfo == null)
                            EntityInfo = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, LogicalName).Result;

                        // Produces text such as "Account Form - Main" from the entity's display
                        // name and the form's name.
                        return EntityInfo.DisplayName + " Form - " + CRMEntity.Attribute<String>("name");
                    case "report":
                    case "pluginassembly":
                        return CRMEntity.Attribute<String>("name");
                    case "sitemap":
                        return "Sitemap";
                    default:
                        return CRMEntity.Attribute<String>("name");
                }
            }
        }

        /// <summary>
        /// The "description" attribute wins when present; otherwise a sitemap gets a fixed text and
        /// every other type gets an empty string, never null.
        /// </summary>
        public static String GetDescription(Microsoft.Xrm.Sdk.Entity CRMEntity)
        {
            if (CRMEntity.Attributes.Contains("description"))
                return CRMEntity.Attribute<String>("description");

            switch (CRMEntity.LogicalName)
            {
                case "sitemap":
                    return "XML data used to control the application navigation pane.";
                default:
                    break;
            }

            return String.Empty;
        }

        public String GetEntityName()
        {
            return ObjectHelper.GetEntityName(this.mCRMFileType);
        }

        /// <summary>
        /// Builds a relative file name from a CRM name. Name must not be null, since Replace is
        /// called on it at once.
        /// </summary>
        public static String GetNameForFile(GlobalSolutionFile File, String Name)
        {
            var FileName = Name;

            // Forward slashes become backslashes, and the loop below skips the backslash, so a
            // name such as "new_/scripts/form.js" keeps its folder parts as path separators.
            FileName = FileName.Replace("/", "\\");
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                var Char = c.ToString();
                if (Char != "\\")
                    FileName = FileName.Replace(Char, " ");
            }

            // Collapses runs of underscores, so "form___main" ends up as "form_main".
            while (FileName.Contains("__"))
            {
                FileName = FileName.Replace("__", "_");
            }

            // The extension is looked up before the check, so a FileType that GetExtension does
            // not map throws NotSupportedException even when no extension would be added.
            var FileExtension = GlobalSolutionFile.GetExtension(File.FileType);
            // The extension is appended only when the package does not already accept the name as
            // a valid file type, so "form.js" is kept and "form" with type Script becomes
            // "form.js".
            if (!CRM_Solution_ManagerPackage.IsValidFileType(FileName))
                FileName += FileExtension;

            return FileName;
        }

        /// <summary>
        /// Maps each supported resource type to a local extension; both script types share ".js",
        /// and any type not listed throws NotSupportedException.
        /// </summary>
        private static String GetExtension(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.StyleSheet:
                    return ".css";
                case eResourceType.GIF:
                    return ".gif";
                case eResourceType.WebPage:
                    return ".html";
                case eResourceType.Icon:
                    return ".ico";
                case eResourceType.Script:
                case eResourceType.Script_Without_AIA:
                    return ".js";
                case eResourceType.JPG:
                    return ".jpg";
                case eResourceType.Assembly:
                    return ".dll";
                case eResourceType.PNG:
                    return ".png";
                case eResourceType.RPT:
                    return ".rdl";
                case eResourceType.Silverlight:
                    return ".xap";
                case eResourceType.Sitemap:
                    return ".crmsitemap";
                case eResourceType.XML:
                    return ".xml";
                case eResourceType.XSL:
                    return ".xsl";
                case eResourceType.UserChart:
                    return ".crmuserchart";
                case eResourceType.SystemChart:
                    return ".crmsystemchart";
                default:
                    throw new NotSupportedException();
            }
        }

        public eResourceType FileType
        {
            get { return mCRMFileType; }
            set { SetPropertyValue("FileType", ref mCRMFileType, value); }
        }

        public Guid CRMId
        {
            get { return mCRMId; }
            set { SetPropertyValue("CRMId", ref mCRMId, value); }
        }

        [Association("GlobalSolution-GlobalSolutionFile")]
        public GlobalSolution GlobalSolution
        {
            get { return mGlobalSolution; }
            set { SetPropertyValue("GlobalSolution", ref mGlobalSolution, value); }
        }

        /// <summary>
        /// Aggregated, so deleting the file also deletes its publish history.
        /// </summary>
        [Aggregated]
        [Association("SolutionFile-SolutionFileHistoryItem")]
        public XPCollection<SolutionFileHistoryItem> HistoryItems { get { return GetCollection<SolutionFileHistoryItem>("HistoryItems"); } }

        [Aggregated]
        [Association("GlobalSolutionFile-UserSolutionFile")]
        public XPCollection<UserSolutionFile> UserSolutionFiles { get { return GetCollection<UserSolutionFile>("UserSolutionFiles"); } }

        /// <summary>
        /// Not persisted: it is computed from FileType on each read.
        /// </summary>
        public eFileCategory FileCategory
        {
            get { return ObjectHelper.GetFileCategory(this.FileType); }
        }

        /// <summary>
        /// Picks the item with the latest DatePublished. The comparison is strict, so on a tie the
        /// item met first in the collection wins; an empty history gives null.
        /// </summary>
        public SolutionFileHistoryItem GetMostRecentHistoryItem()
        {
            SolutionFileHistoryItem MostRecentHistoryItem = null;

            foreach (var HistoryItem in this.HistoryItems)
            {
                if (MostRecentHistoryItem == null || MostRecentHistoryItem.DatePublished < HistoryItem.DatePublished)
                    MostRecentHistoryItem = HistoryItem;
            }

            return MostRecentHistoryItem;
        }
    }

    public class GlobalSolutionAssemblyFile : GlobalSolutionFile
    {
        private Boolean mUseILMerge;
        /// <summary>
        /// Starts true, so new assembly files copy attributes unless told otherwise.
        /// </summary>
        private Boolean mCopyAttributes = true;

        // Can only be edited when closed... Guarantees it is from CRM.
        private Boolean mClosed = true;

        public GlobalSolutionAssemblyFile(Session session) : base(session) { }

        public Boolean UseILMerge
        {
            get { return mUseILMerge; }
            set { SetPropertyValue("UseILMerge", ref mUseILMerge, value); }
        }

        public Boolean CopyAttributes
        {
            get { return mCopyAttributes; }
            set { SetPropertyValue("CopyAttributes", ref mCopyAttributes, value); }
        }

        public Boolean Closed
        {
            get { return mClosed; }
            set { SetPropertyValue("Closed", ref mClosed, value); }
        }

        [Association("GlobalSolutionAssemblyFile-AssemblyReference")]
        public XPCollection<AssemblyReference> AssemblyReferences { get { return GetCollection<AssemblyReference>("AssemblyReferences"); } }
    }

    public abstract class ProjectBase : MyXPObject
    {
        private String mFilePath;
        /// <summary>
        /// The field itself is persisted as the "DirectoryPath" column, because it is set directly
        /// and not through SetPropertyValue.
        /// </summary>
        [DevExpress.Xpo.Size(500), Persistent("DirectoryPath")]
        private String mDirectoryPath;
        private UserSolution mUserSolution;

        public ProjectBase(Session session) : base(session) { }

        [DevExpress.Xpo.Size(500)]
        public String FilePath
        {
            get { return mFilePath; }
            // Setting FilePath also recomputes DirectoryPath, so "C:\src\proj\proj.csproj" gives
            // "C:\src\proj", and a null or empty path clears it. DirectoryPath has no setter of
            // its own.
            set
            {
                SetPropertyValue("FilePath", ref mFilePath, value);
                if (String.IsNullOrEmpty(mFilePath))
                    mDirectoryPath = null;
                else mDirectoryPath = System.IO.Path.GetDirectoryName(mFilePath);
            }
        }

        /// <summary>
        /// Read-only alias of the persisted field, so queries can filter on DirectoryPath by name.
        /// </summary>
        [PersistentAlias("mDirectoryPath")]
        public String DirectoryPath { get { return mDirectoryPath; } }

        [Association("UserSolution-ProjectBase")]
        public UserSolution UserSolution
        {
            get { return mUserSolution; }
            set { SetPropertyValue("UserSolution", ref mUserSolution, value); }
        }

        [Association("ProjectBase-UserSolutionFile")]
        public XPCollection<UserSolutionFile> UserSolutionFiles { get { return GetCollection<UserSolutionFile>("UserSolutionFiles"); } }
    }

    public class LibraryProject : ProjectBase
    {
        public LibraryProject(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    public class CustomAssemblyProject : ProjectBase
    {
        public CustomAssemblyProject(Session session) : base(session) { }

        /// <summary>
        /// The first linked user file whose global file has type Assembly, or null when none is
        /// linked. Each read runs the query again.
        /// </summary>
        public UserSolutionFile UserFile { get { return this.UserSolutionFiles.Where(UserSolutionFileTemp => UserSolutionFileTemp.GlobalSolutionFile.FileType == eResourceType.Assembly).FirstOrDefault(); } }

        /// <summary>
        /// Null both when no assembly user file exists and when its global file is not a
        /// GlobalSolutionAssemblyFile, because of the "as" cast.
        /// </summary>
        public GlobalSolutionAssemblyFile AssemblyFile
        {
            get
            {
                if (this.UserFile != null)
                    return this.UserFile.GlobalSolutionFile as GlobalSolutionAssemblyFile;

                return null;
            }
        }
    }

    public class ReportProject : ProjectBase
    {
        public ReportProject(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    public class SilverlightProject : ProjectBase
    {
        public SilverlightProject(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    public class SolutionFileHistoryItem : MyXPObject
    {
        private GlobalSolutionFile mSolutionFile;
        private DateTime mDatePublished;
        private String mContent;

        public SolutionFileHistoryItem(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [Association("SolutionFile-SolutionFileHistoryItem")]
        public GlobalSolutionFile SolutionFile
        {
            get { return mSolutionFile; }
            set { SetPropertyValue("SolutionFile", ref mSolutionFile, value); }
        }

        /// <summary>
        /// Goes through XPO's UtcDateTimeConverter, so the stored value is in UTC while code works
        /// with the value it converts back on load.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.UtcDateTimeConverter))]
        public DateTime DatePublished
        {
            get { return mDatePublished; }
            set { SetPropertyValue("DatePublished", ref mDatePublished, value); }
        }

        /// <summary>
        /// Unlimited size so the full published content of a file, which may be long, fits in one
        /// column.
        /// </summary>
        [DevExpress.Xpo.Size(SizeAttribute.Unlimited)]
        public String Content
        {
            get { return mContent; }
            set { SetPropertyValue("Content", ref mContent, value); }
        }
    }
}
