/*
 * Round-trips the application's saved objects through disk. A CRMSolutionFile holding one
 * organization, one project of every kind and one file link of every kind is saved and loaded
 * back; user preferences are saved encrypted and reloaded. The assertions show which values
 * survive, which are normalized on load, and that loaded links point back to their loaded
 * organization. Each test writes to its own temp file, deleted in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class ApplicationObjectTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh file name.
        /// </summary>
        private readonly string mFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".crmsolution");

        public void Dispose()
        {
            // File.Delete does not throw when the file is missing.
            File.Delete(mFileName);
        }

        [Fact]
        public void SolutionFileLoadsBackWithItsOrganizationProjectsAndFiles()
        {
            CRMSolutionFile SolutionFile = new CRMSolutionFile(mFileName);
            // The URL is given with upper-case letters and a trailing slash, so the load-time
            // normalization below can be seen.
            CRMOrganization Organization = new CRMOrganization { OrganizationURL = "HTTP://crm/Contoso/", OrganizationName = "Contoso", AutoBackupFilesOnPublish = true };
            Organization.CurrentSolution = new EntityReference { Id = Guid.NewGuid(), Name = "ContosoCustomizations", LogicalName = "solution" };
            Organization.OrganizationPreferences.JavascriptsPath = "Scripts";
            SolutionFile.Organizations.Add(Organization);

            // One project of each kind, in a fixed order that the loaded list must keep.
            ProjectBase[] Projects = { new ApplicationProject(), new AssemblyProject { UseILMerge = true }, new ReportProject(), new SilverlightProject(), new WebsiteProject(), new GenericProject() };
            foreach (ProjectBase Project in Projects)
            {
                // Naming each project after its type keeps the names distinct, so the name
                // comparison also checks the order.
                Project.Name = Project.ProjectType + " project";
                Organization.Projects.Add(Project);
            }
            ((AssemblyProject)Projects[1]).AssemblyReferences.Add(new AssemblyReference { Name = "Contoso.Common", IncludeInILMerge = true });

            FileLinkBase[] Files =
            {
                new CSSFile(), new GIFFile(), new HTMLFile { DebugInfo = new DebugInfo { DebugType = eDebugType.OpenWebResource } }, new JavascriptFile { MinifyMode = eMinifyMode.Always },
                new JPGFile(), new PNGFile(), new ICOFile(), new SilverlightFile(), new XSLFile(), new XMLFile(), new SitemapFile(), new ReportFile(), new AssemblyFile(),
                new UserChartFile(), new SystemChartFile(), new JavaScriptIntellisenseFile(), new CodeFile(), new ProxyFile { EntityLogicalName = "account", ProgrammingLanguage = eProgrammingLanguage.VB },
                new TypeScriptFile(), new TypeScriptIntellisenseFile(), new FormXMLFile()
            };
            // Files are dealt round-robin over the six projects: file i goes to project i mod 6,
            // so file 17 goes to project 5. Each path ends in its index so the loaded set can be
            // put back in order.
            for (int Index = 0; Index < Files.Length; Index++)
            {
                Files[Index].CRMId = Guid.NewGuid();
                // The prefix Files\ is six characters long, which is why the load side parses the
                // index with Substring(6); for file 17 that gives "17".
                Files[Index].RelativeFilePath = @"Files\" + Index;
                Projects[Index % Projects.Length].Files.Add(Files[Index]);
            }
            SolutionFile.Save();

            CRMSolutionFile Loaded = CRMSolutionFile.LoadFile(mFileName);

            CRMOrganization LoadedOrganization = Loaded.Organizations.Single();
            // The loaded URL comes back lower-cased and without its trailing slash.
            Assert.Equal("http://crm/contoso", LoadedOrganization.OrganizationURL);
            Assert.Equal(Organization.CurrentSolution.Id, LoadedOrganization.CurrentSolution.Id);
            Assert.True(LoadedOrganization.AutoBackupFilesOnPublish);
            // The preference path, saved as "Scripts", comes back with a leading backslash.
            Assert.Equal(@"\Scripts", LoadedOrganization.OrganizationPreferences.JavascriptsPath);
            Assert.Equal(Projects.Select(ProjectTemp => ProjectTemp.GetType()), LoadedOrganization.Projects.Select(ProjectTemp => ProjectTemp.GetType()));
            Assert.Equal(Projects.Select(ProjectTemp => ProjectTemp.Name), LoadedOrganization.Projects.Select(ProjectTemp => ProjectTemp.Name));
            AssemblyProject LoadedAssemblyProject = (AssemblyProject)LoadedOrganization.Projects[1];
            Assert.True(LoadedAssemblyProject.UseILMerge);
            Assert.True(LoadedAssemblyProject.AssemblyReferences.Single(ReferenceTemp => ReferenceTemp.Name == "Contoso.Common").IncludeInILMerge);

            // GetAllFiles gathers links across all projects. Sorting by index restores creation
            // order, so positions match the Files array: 2 is the HTML file, 3 the script and 17
            // the proxy.
            FileLinkBase[] LoadedFiles = LoadedOrganization.GetAllFiles().OrderBy(FileTemp => int.Parse(FileTemp.RelativeFilePath.Substring(6))).ToArray();
            Assert.Equal(Files.Select(FileTemp => FileTemp.GetType()), LoadedFiles.Select(FileTemp => FileTemp.GetType()));
            Assert.Equal(Files.Select(FileTemp => FileTemp.CRMId), LoadedFiles.Select(FileTemp => FileTemp.CRMId));
            // Each loaded link's Project.Organization must be the very loaded organization object,
            // not an equal copy.
            Assert.All(LoadedFiles, FileTemp => Assert.Same(FileTemp.Project.Organization, LoadedOrganization));
            Assert.Equal(eDebugType.OpenWebResource, ((HTMLFile)LoadedFiles[2]).DebugInfo.DebugType);
            Assert.Equal(eMinifyMode.Always, ((JavascriptFile)LoadedFiles[3]).MinifyMode);
            Assert.Equal(eProgrammingLanguage.VB, ((ProxyFile)LoadedFiles[17]).ProgrammingLanguage);
            // FindFile must return the loaded instance for that CRM id and resource type.
            Assert.Same(LoadedFiles[17], LoadedOrganization.FindFile(Files[17].CRMId, eResourceType.ProxyClass));
        }

        [Fact]
        public void UserPreferencesReloadFromTheirEncryptedFile()
        {
            UserPreferences Preferences = new UserPreferences(mFileName);
            UserPreference Preference = Preferences.GetCurrentUserPreference("http://crm/contoso");
            Preference.RecentUsername = @"CONTOSO\administrator";
            Preference.StoreRecentPassword = true;
            Preference.RecentPassword = "pass@word1";
            Preferences.Save();

            // The saved file must not show the user name as plain text.
            Assert.DoesNotContain("administrator", File.ReadAllText(mFileName));
            // Loading decrypts the file. With StoreRecentPassword set, the password is expected
            // back as well as the user name.
            UserPreference Loaded = UserPreferences.LoadEncryptedFile(mFileName).GetCurrentUserPreference("http://crm/contoso");
            Assert.Equal(@"CONTOSO\administrator", Loaded.RecentUsername);
            Assert.Equal("pass@word1", Loaded.RecentPassword);
        }
    }
}
