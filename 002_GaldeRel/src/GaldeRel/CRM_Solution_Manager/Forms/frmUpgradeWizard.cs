using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Legacy = CRM_Solution_Manager.XPO;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    /// <summary>
    /// Upgrades the links that the version 2 database holds for the solution being opened: each user solution
    /// becomes an organization of the solution file, with its projects and linked files, and its logon becomes a
    /// user preference. The dialog shows what will be upgraded; the caller saves both documents when it is accepted.
    /// </summary>
    public partial class frmUpgradeWizard : XtraForm
    {
        private readonly CRMSolutionFile mCRMSolutionFile = new CRMSolutionFile();
        private readonly UserPreferences mUserPreferences = new UserPreferences();

        public frmUpgradeWizard(XPCollection<Legacy.UserSolution> UserSolutions, Legacy.UserSettings LegacySettings)
        {
            InitializeComponent();

            List<string> Lines = new List<string>();
            foreach (Legacy.UserSolution SolutionTemp in UserSolutions)
            {
                CRMOrganization Organization = CreateOrganization(SolutionTemp, LegacySettings);
                mCRMSolutionFile.Organizations.Add(Organization);
                Lines.Add(Organization.OrganizationURL + " (solution " + Organization.CurrentSolution.Name + ", user " + SolutionTemp.RecentUsername + ")");

                foreach (Legacy.ProjectBase ProjectTemp in SolutionTemp.Projects)
                {
                    ProjectBase Project = CreateProject(ProjectTemp);
                    Organization.Projects.Add(Project);
                    Lines.Add("    " + Project.ProjectType + " project " + Project.Name);
                    foreach (FileLinkBase FileTemp in Project.Files)
                    {
                        Lines.Add("        " + FileTemp.RelativeFilePath);
                    }
                }

                // The password is kept only while StoreRecentPassword is set, so that is set first.
                UserPreference Preference = mUserPreferences.GetCurrentUserPreference(Organization.OrganizationURL);
                Preference.RecentUsername = SolutionTemp.RecentUsername;
                Preference.StoreRecentPassword = !string.IsNullOrEmpty(SolutionTemp.Password);
                Preference.RecentPassword = SolutionTemp.Password;
            }
            listBoxControlItems.DataSource = Lines;
        }

        public CRMSolutionFile CRMSolutionFile
        {
            get { return mCRMSolutionFile; }
        }

        public UserPreferences UserPreferences
        {
            get { return mUserPreferences; }
        }

        /// <summary>
        /// The organization's addresses and current solution, and the computer's folder and minification settings
        /// as its preferences.
        /// </summary>
        private static CRMOrganization CreateOrganization(Legacy.UserSolution Solution, Legacy.UserSettings Settings)
        {
            CRMOrganization Organization = new CRMOrganization();
            Organization.DiscoveryURL = Solution.GlobalSolution.DiscoveryURL;
            Organization.OrganizationURL = Solution.GlobalSolution.OrganizationURL;
            Organization.CurrentSolution.Id = Solution.SolutionID;
            Organization.CurrentSolution.Name = Solution.UniqueName;

            OrganizationPreferences Preferences = Organization.OrganizationPreferences;
            Preferences.JavascriptsPath = Settings.JavascriptsPath;
            Preferences.JavaScriptIntellisenseSubDirectoryPath = Settings.JavaScriptIntellisenseSubDirectoryPath;
            Preferences.ImagesPath = Settings.ImagesPath;
            Preferences.SitemapPath = Settings.SitemapPath;
            Preferences.WebFilesPath = Settings.WebFilesPath;
            Preferences.CSSPath = Settings.CSSPath;
            Preferences.ChartsPath = Settings.ChartsPath;
            Preferences.MinifyJavascript = Settings.MinifyJavascript ? eMinifyMode.Always : eMinifyMode.Never;
            Preferences.MinifyCSS = Settings.MinifyCSS ? eMinifyMode.Always : eMinifyMode.Never;
            return Organization;
        }

        /// <summary>
        /// A project of the matching kind, named as its Visual Studio project, with a file link for each linked file;
        /// a plug-in assembly project also takes its assembly's merge settings and references.
        /// </summary>
        private static ProjectBase CreateProject(Legacy.ProjectBase LegacyProject)
        {
            ProjectBase Project;
            if (LegacyProject is Legacy.CustomAssemblyProject)
            {
                Project = new AssemblyProject();
            }
            else if (LegacyProject is Legacy.ReportProject)
            {
                Project = new ReportProject();
            }
            else if (LegacyProject is Legacy.SilverlightProject)
            {
                Project = new SilverlightProject();
            }
            else
            {
                Project = new ApplicationProject();
            }
            Project.Name = Path.GetFileNameWithoutExtension(LegacyProject.FilePath);

            foreach (Legacy.UserSolutionFile FileTemp in LegacyProject.UserSolutionFiles)
            {
                // A kind of file that version 3 does not link is left out, as when a solution file is read.
                try
                {
                    FileLinkBase File = (FileLinkBase)Activator.CreateInstance(FileLinkBase.GetFileType(FileTemp.GlobalSolutionFile.FileType));
                    File.RelativeFilePath = FileTemp.RelativeFilePath;
                    File.CRMId = FileTemp.GlobalSolutionFile.CRMId;
                    Project.Files.Add(File);
                }
                catch (Exception ex)
                {
                    CRM_Solution_ManagerPackage.Logger.LogException(ex);
                }
            }

            Legacy.GlobalSolutionAssemblyFile AssemblyFile = LegacyProject is Legacy.CustomAssemblyProject ? ((Legacy.CustomAssemblyProject)LegacyProject).AssemblyFile : null;
            if (AssemblyFile != null)
            {
                AssemblyProject Assembly = (AssemblyProject)Project;
                Assembly.UseILMerge = AssemblyFile.UseILMerge;
                Assembly.CopyAttributes = AssemblyFile.CopyAttributes;
                Assembly.Closed = AssemblyFile.Closed;
                foreach (Legacy.AssemblyReference ReferenceTemp in AssemblyFile.AssemblyReferences)
                {
                    Assembly.AssemblyReferences.Add(new AssemblyReference { Name = ReferenceTemp.Name, IncludeInILMerge = ReferenceTemp.IncludeInILMerge });
                }
            }
            return Project;
        }
    }
}
