using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EnvDTE;
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.Win32;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Reads Visual Studio's solution, projects and project items through EnvDTE.
    /// </summary>
    internal static class VisualStudioHelper
    {
        #region Constants

        private const string CSharpProjectKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        private const string VBProjectKind = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        private const string WebSiteProjectKind = "{E24C65DC-7377-472B-9ABA-BC803B73C61A}";
        private const string ReportProjectKind = "{F14B399A-7131-4C87-9E4B-1186C45EF12D}";
        private const string WebApplicationProjectKind = "{349C5851-65DF-11DA-9384-00065B846F21}";
        private const string DefaultTargetFrameworkLocation = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319";
        private const string ReferenceAssembliesLocation = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v";

        #endregion

        #region Visual Studio

        public static Version GetVersion(DTE2 ApplicationObject)
        {
            return new Version(ApplicationObject.Version);
        }

        /// <summary>
        /// The id of the colour theme Visual Studio of that version uses, lower case; null when it
        /// keeps none.
        /// </summary>
        public static string GetThemeIdFromRegistry(string VisualStudioVersion)
        {
            using (RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\VisualStudio\" + VisualStudioVersion + @"\General"))
            {
                object ThemeId = Key == null ? null : Key.GetValue("CurrentTheme");
                return ThemeId == null ? null : ThemeId.ToString().Trim('{', '}').ToLowerInvariant();
            }
        }

        #endregion

        #region Projects

        /// <summary>
        /// The Visual Studio project linked to the CRM project, matched by name; null when there is
        /// no solution open or no such project.
        /// </summary>
        public static Project FindVisualStudioProject(ProjectBase Project)
        {
            if (Project == null || CRM_Solution_ManagerPackage.Application == null)
            {
                return null;
            }
            return FindVisualStudioProject(CRM_Solution_ManagerPackage.Application.Solution, Project.Name);
        }

        /// <summary>
        /// Looks through the solution's projects and its solution folders.
        /// </summary>
        public static Project FindVisualStudioProject(Solution Solution, string Name)
        {
            if (Solution == null || string.IsNullOrEmpty(Name))
            {
                return null;
            }
            return GetAllProjects(Solution).Where(ProjectTemp => ProjectTemp.Name == Name).FirstOrDefault();
        }

        private static List<Project> GetAllProjects(Solution Solution)
        {
            List<Project> Projects = new List<Project>();
            foreach (Project ProjectTemp in Solution.Projects)
            {
                AddProject(Projects, ProjectTemp);
            }
            return Projects;
        }

        private static void AddProject(List<Project> Projects, Project Project)
        {
            if (Project == null)
            {
                return;
            }
            if (Project.Kind == EnvDTE80.ProjectKinds.vsProjectKindSolutionFolder)
            {
                foreach (ProjectItem ItemTemp in Project.ProjectItems)
                {
                    AddProject(Projects, ItemTemp.SubProject);
                }
            }
            else
            {
                Projects.Add(Project);
            }
        }

        /// <summary>
        /// The project's file path, which is how the program tells projects apart on disk.
        /// </summary>
        public static string GetProjectName(this Project Project)
        {
            return Project.FullName;
        }

        public static eVisualStudioProjectType GetProjectType(this Project Project)
        {
            switch ((Project.Kind ?? string.Empty).ToUpperInvariant())
            {
                case ReportProjectKind:
                    return eVisualStudioProjectType.ReportProject;
                case WebSiteProjectKind:
                    return eVisualStudioProjectType.WebProject;
                case CSharpProjectKind:
                case VBProjectKind:
                    // A web application is a C# or VB project of the web application flavour.
                    if (GetProjectTypeGuids(Project).Contains(WebApplicationProjectKind))
                    {
                        return eVisualStudioProjectType.WebProject;
                    }
                    if (Project.Properties.Contains("XapFilename"))
                    {
                        return eVisualStudioProjectType.Silverlight;
                    }
                    // prjOutputType: 0 WinExe, 1 Exe, 2 Library.
                    if (Convert.ToInt32(Project.Properties.Item("OutputType").Value) == 2)
                    {
                        return eVisualStudioProjectType.ClassLibrary;
                    }
                    return eVisualStudioProjectType.ApplicationProject;
                default:
                    return eVisualStudioProjectType.Other;
            }
        }

        /// <summary>
        /// The flavours of the project, as its file names them in ProjectTypeGuids (upper case);
        /// empty when it names none.
        /// </summary>
        private static string GetProjectTypeGuids(Project Project)
        {
            XElement TypeGuids = File.Exists(Project.FullName) ? XDocument.Load(Project.FullName).Descendants().FirstOrDefault(Element => Element.Name.LocalName == "ProjectTypeGuids") : null;
            return TypeGuids == null ? string.Empty : TypeGuids.Value.ToUpperInvariant();
        }

        public static eProgrammingLanguage GetProgrammingLanguage(Project Project)
        {
            switch ((Project.Kind ?? string.Empty).ToUpperInvariant())
            {
                case CSharpProjectKind:
                    return eProgrammingLanguage.CSharp;
                case VBProjectKind:
                    return eProgrammingLanguage.VB;
                default:
                    return eProgrammingLanguage.Unknown;
            }
        }

        /// <summary>
        /// The folder the active configuration builds into.
        /// </summary>
        private static string GetOutputDirectory(Project Project)
        {
            string OutputPath = Project.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString();
            return Path.Combine(Path.GetDirectoryName(Project.FullName), OutputPath);
        }

        /// <summary>
        /// The assembly the active configuration builds.
        /// </summary>
        public static string GetAssemblyPath(Project Project)
        {
            string FileName = Project.Properties.Item("OutputFileName").Value.ToString();
            return FileHelper.GetValidPath(Path.Combine(GetOutputDirectory(Project), FileName));
        }

        /// <summary>
        /// The Silverlight package the active configuration builds, named after the assembly unless
        /// the project names it.
        /// </summary>
        public static string GetXAPFilePath(Project Project)
        {
            Property XapFileName = ExtensionMethods.Item(Project.Properties, "XapFilename");
            string FileName = XapFileName != null ? XapFileName.Value.ToString() : Project.Properties.Item("AssemblyName").Value + ".xap";
            return FileHelper.GetValidPath(Path.Combine(GetOutputDirectory(Project), FileName));
        }

        /// <summary>
        /// The strong-name key file of the project, relative to its folder; empty when unsigned.
        /// </summary>
        public static string GetKeyFile(Project Project)
        {
            Property KeyFile = ExtensionMethods.Item(Project.Properties, "AssemblyOriginatorKeyFile");
            return KeyFile == null || KeyFile.Value == null ? string.Empty : KeyFile.Value.ToString();
        }

        /// <summary>
        /// The .NET Framework version the project targets (".NETFramework,Version=v4.5.2" gives 4.5.2).
        /// </summary>
        public static Version GetTargetFrameworkVersion(Project Project)
        {
            Property Moniker = ExtensionMethods.Item(Project.Properties, "TargetFrameworkMoniker");
            string Text = Moniker == null || Moniker.Value == null ? string.Empty : Moniker.Value.ToString();
            int Index = Text.IndexOf("Version=v", StringComparison.OrdinalIgnoreCase);
            return Index < 0 ? new Version(4, 0) : new Version(Text.Substring(Index + "Version=v".Length));
        }

        /// <summary>
        /// The reference assemblies of the framework version, as ILMerge's target platform; the
        /// framework's own folder for a version that has none.
        /// </summary>
        public static string GetTargetFrameworkLocation(Version TargetFramework)
        {
            if (TargetFramework == null || TargetFramework.Major != 4)
            {
                return DefaultTargetFrameworkLocation;
            }
            switch (TargetFramework.ToString())
            {
                case "4.0":
                case "4.5":
                case "4.5.1":
                case "4.5.2":
                    return ReferenceAssembliesLocation + TargetFramework;
                case "4.6":
                case "4.6.0":
                    return ReferenceAssembliesLocation + "4.6";
                default:
                    return DefaultTargetFrameworkLocation;
            }
        }

        /// <summary>
        /// References the CRM SDK assemblies of the organization's version from the folders the
        /// user settings name; an assembly already referenced or not on disk is left out.
        /// </summary>
        public static void AddCRMReferencesToProject(CRMOrganization Organization, Project Project, eCRMFileReferences References)
        {
            VSLangProj.VSProject VSProjectTemp = Project.Object as VSLangProj.VSProject;
            if (VSProjectTemp == null)
            {
                return;
            }

            string Directory = FileHelper.GetCRMReferenceDirectory(Organization.OrganizationVersion);

            Dictionary<eCRMFileReferences, string> AssemblyNames = new Dictionary<eCRMFileReferences, string>
            {
                { eCRMFileReferences.Client, "Microsoft.Xrm.Client" },
                { eCRMFileReferences.Deployment, "Microsoft.Xrm.Sdk.Deployment" },
                { eCRMFileReferences.Proxy, "Microsoft.Crm.Sdk.Proxy" },
                { eCRMFileReferences.SDK, "Microsoft.Xrm.Sdk" },
                { eCRMFileReferences.Workflow, "Microsoft.Xrm.Sdk.Workflow" }
            };

            foreach (KeyValuePair<eCRMFileReferences, string> AssemblyTemp in AssemblyNames.Where(Pair => (References & Pair.Key) == Pair.Key))
            {
                string FilePath = FileHelper.GetValidPath(Directory + "\\" + AssemblyTemp.Value + ".dll");
                if (VSProjectTemp.References.Find(AssemblyTemp.Value) == null && File.Exists(FilePath))
                {
                    CRM_Solution_ManagerPackage.Logger.LogInfo("Adding the reference: " + FilePath);
                    VSProjectTemp.References.Add(FilePath);
                }
            }
        }

        #endregion

        #region Project Items

        /// <summary>
        /// Every item of every project of the solution, including the items nested in folders and
        /// under other items.
        /// </summary>
        public static List<ProjectItem> GetAllProjectItems(Solution Solution)
        {
            List<ProjectItem> Items = new List<ProjectItem>();
            foreach (Project ProjectTemp in GetAllProjects(Solution))
            {
                AddProjectItems(Items, ProjectTemp.ProjectItems);
            }
            return Items;
        }

        private static void AddProjectItems(List<ProjectItem> Items, ProjectItems ProjectItems)
        {
            if (ProjectItems == null)
            {
                return;
            }
            foreach (ProjectItem ItemTemp in ProjectItems)
            {
                Items.Add(ItemTemp);
                AddProjectItems(Items, ItemTemp.ProjectItems);
            }
        }

        /// <summary>
        /// The solution's item for the document open in the text view (its buffer gives the file
        /// name), or null when the document belongs to no project of the solution.
        /// </summary>
        public static ProjectItem FindProjectItem(IVsTextView TextView)
        {
            IVsTextLines Buffer;
            string FileName;
            uint FormatIndex;
            if (TextView.GetBuffer(out Buffer) != VSConstants.S_OK ||
                !(Buffer is IPersistFileFormat) ||
                ((IPersistFileFormat)Buffer).GetCurFile(out FileName, out FormatIndex) != VSConstants.S_OK)
            {
                return null;
            }
            return CRM_Solution_ManagerPackage.Application.Solution.FindProjectItem(FileName);
        }

        /// <summary>
        /// The full path of the item's file (FileNames is indexed from 1).
        /// </summary>
        public static string GetFilePath(ProjectItem Item)
        {
            return Item.FileNames[1];
        }

        #endregion
    }
}
