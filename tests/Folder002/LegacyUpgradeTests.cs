/*
 * Checks that opening a solution with no solution file turns a legacy (V2) XPO database into a CRM
 * solution file and an encrypted user preferences file beside the solution. The constructor gives
 * each test its own temporary folder holding an empty solution file, clears the legacy helper's
 * connections and configuration file, and installs a DTE object model with two projects as package
 * state. OpenSolution then runs the package's start-up steps through reflection, while a timer
 * answers the forms that the open shows. One test first writes a legacy database and its
 * configuration; the other writes neither and expects nothing to be asked or created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CRM_Solution_Manager.DatabaseInfo;
using CRM_Solution_Manager.XPO;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.Utils;
using Xunit;
using V3 = GaldeRel.CRM_Solution_Manager.ApplicationObjects;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Opening a solution that has no solution file: the package reads the legacy (V2) database that the legacy
    /// configuration names and offers its links in the upgrade wizard.
    /// </summary>
    public class LegacyUpgradeTests : IDisposable
    {
        /// <summary>
        /// Reaches private and static members as well as public ones, since the package steps and
        /// fields used here are not public.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A new GUID per instance; xUnit creates a fresh instance for each test, so no two tests
        /// share a folder and Dispose removes only its own.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "LegacyUpgrade" + Guid.NewGuid().ToString("N"));
        private readonly string mSolutionPath;
        private readonly string mConfigurationPath;
        private readonly CRM_Solution_ManagerPackage mPackage = new CRM_Solution_ManagerPackage();
        private readonly List<Form> mFormsShown = new List<Form>();

        public LegacyUpgradeTests()
        {
            Directory.CreateDirectory(mFolder);
            mSolutionPath = Path.Combine(mFolder, "Contoso.sln");
            File.WriteAllText(mSolutionPath, string.Empty);
            Type HelperType = typeof(CRM_Solution_ManagerPackage).Assembly.GetType("GaldeRel.CRM_Solution_Manager.Helpers.LegacyDatabaseHelper");
            // The configuration path is static on the helper, so the tests and the package read
            // and write the same file.
            mConfigurationPath = (string)HelperType.GetProperty("DatabaseConfigurationFilePath").GetValue(null);
            // Connections are reset before the configuration file is deleted, so nothing cached
            // from an earlier test still points at a removed database.
            HelperType.GetMethod("ResetDatabaseConnections", Members).Invoke(null, null);
            // Deleting the file gives each test a start with no legacy configuration; only the
            // upgrade test writes a new one.
            File.Delete(mConfigurationPath);

            // The solution holds the Visual Studio projects that the legacy links name.
            List<EnvDTE.Project> Projects = new[] { "WebResources", "Plugins" }
                .Select(Name => DteObject.Create<EnvDTE.Project>(new Dictionary<string, object> { { "Name", Name }, { "Kind", "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}" } }))
                .ToList();
            EnvDTE.Solution Solution = DteObject.Create<EnvDTE.Solution>(new Dictionary<string, object>
            {
                { "FullName", mSolutionPath },
                { "Projects", DteObject.Create<EnvDTE.Projects>(new Dictionary<string, object> { { "Items", Projects } }) }
            });
            EnvDTE.SourceControl SourceControl = DteObject.Create<EnvDTE.SourceControl>(new Dictionary<string, object> { { "IsItemUnderSCC", false } });
            // The solution's full name is the temporary solution file, so files the package
            // suggests land in the test folder, which the second test relies on.
            DteObject.SetPackageState("mApplicationObject", DteObject.Create<EnvDTE80.DTE2>(new Dictionary<string, object> { { "Solution", Solution }, { "SourceControl", SourceControl } }));
            // Clearing the loaded solution file and preferences makes the package treat the
            // solution as having no solution file yet.
            DteObject.SetPackageState("mCRMSolutionFile", null);
            DteObject.SetPackageState("mUserPreferences", null);
        }

        public void Dispose()
        {
            // Package state is static and would otherwise carry over to the next test.
            DteObject.SetPackageState("mApplicationObject", null);
            DteObject.SetPackageState("mCRMSolutionFile", null);
            File.Delete(mConfigurationPath);
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// Runs the package's start steps that the legacy check needs, then opens the solution, accepting the
        /// upgrade wizard and cancelling any other form shown meanwhile.
        /// </summary>
        private void OpenSolution()
        {
            // Mirrors the package's start-up order: computer info first, then the database check,
            // whose result is stored in mIsDatabaseSetup before SolutionOpened runs.
            typeof(CRM_Solution_ManagerPackage).GetMethod("LoadComputerInfo", Members).Invoke(mPackage, null);
            object LegacyHelper = typeof(CRM_Solution_ManagerPackage).GetProperty("LegacyHelper", Members).GetValue(null);
            bool IsDatabaseSetup = (bool)LegacyHelper.GetType().GetMethod("CheckForDatabaseSetup", Members).Invoke(LegacyHelper, null);
            typeof(CRM_Solution_ManagerPackage).GetField("mIsDatabaseSetup", Members).SetValue(mPackage, IsDatabaseSetup);

            // A Windows Forms timer ticks on the UI thread's message loop, so it keeps running
            // inside the modal loop of any dialog that SolutionOpened shows.
            using (Timer User = new Timer { Interval = 100 })
            {
                User.Tick += (sender, e) =>
                {
                    // The list is copied before the loop because answering a form can close it and
                    // change OpenForms; forms already in mFormsShown are skipped so each is
                    // answered only once.
                    foreach (Form FormTemp in Application.OpenForms.Cast<Form>().Where(FormTemp => FormTemp.Visible && !mFormsShown.Contains(FormTemp)).ToList())
                    {
                        mFormsShown.Add(FormTemp);
                        // The upgrade wizard is accepted through its OK button, so the conversion
                        // goes ahead; Single fails the test if that button is missing or appears
                        // twice.
                        if (FormTemp is frmUpgradeWizard)
                        {
                            ((Button)FormTemp.Controls.Find("simpleButtonOK", true).Single()).PerformClick();
                        }
                        else
                        {
                            // Setting DialogResult on a modal form closes it, so any other prompt
                            // is dismissed rather than blocking the test.
                            FormTemp.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                User.Start();
                // The timer stays active for the whole call and is disposed once the open has
                // returned.
                typeof(CRM_Solution_ManagerPackage).GetMethod("SolutionOpened", Members).Invoke(mPackage, null);
            }
        }

        private string SuggestedFileName(string MethodName)
        {
            // Invokes the named parameterless package method and returns the file path it
            // suggests.
            return (string)typeof(CRM_Solution_ManagerPackage).GetMethod(MethodName, Members).Invoke(mPackage, null);
        }

        [Fact]
        public void LegacySolutionIsUpgradedToSolutionAndPreferenceFilesBesideTheSolution()
        {
            // A SQL Server CE file in the test folder serves as the legacy database; the
            // configuration saved later names it.
            DatabaseConfigurationInfo Configuration = new DatabaseConfigurationInfo(eDatabaseType.SQLServerCE, Path.Combine(mFolder, "Legacy.sdf"), null, null);
            ReflectionDictionary Dictionary = new ReflectionDictionary();
            Dictionary.GetDataStoreSchema(typeof(UserSolution).Assembly);
            // AutoCreateOption.DatabaseAndSchema creates the database file and the tables of every
            // XPO class in the UserSolution assembly.
            UnitOfWork Work = new UnitOfWork(new SimpleDataLayer(Dictionary, XpoDefault.GetConnectionProvider(Configuration.GetConnectionString(false), AutoCreateOption.DatabaseAndSchema)));
            ComputerInfo Computer = new ComputerInfo(Work) { UserName = ComputerHelper.GetUserName(), ComputerName = ComputerHelper.GetComputerName() };
            GlobalSolution Organization = new GlobalSolution(Work) { OrganizationURL = "http://crm.contoso.local/Contoso/", DiscoveryURL = "http://crm.contoso.local" };
            Guid SolutionId = Guid.NewGuid();
            // The legacy solution is matched by FilePath, which equals the solution being opened,
            // and it carries the logon that the preferences file should receive.
            UserSolution Solution = new UserSolution(Work) { FilePath = mSolutionPath, ComputerInfo = Computer, GlobalSolution = Organization, SolutionID = SolutionId, UniqueName = "contososolution", RecentUsername = @"CONTOSO\alice", Password = "pass@word1" };
            // The project paths end in the project names that the DTE solution holds, which lets
            // the upgrade link them to those projects.
            LibraryProject Scripts = new LibraryProject(Work) { FilePath = Path.Combine(mFolder, "WebResources", "WebResources.csproj"), UserSolution = Solution };
            GlobalSolutionFile Script = new GlobalSolutionFile(Work) { FileType = eResourceType.Javascript, CRMId = Guid.NewGuid(), GlobalSolution = Organization };
            new UserSolutionFile(Work) { RelativeFilePath = @"Scripts\account.js", Project = Scripts, GlobalSolutionFile = Script, PublishedDate = DateTime.Now };
            CustomAssemblyProject Plugins = new CustomAssemblyProject(Work) { FilePath = Path.Combine(mFolder, "Plugins", "Plugins.csproj"), UserSolution = Solution };
            GlobalSolutionAssemblyFile Assembly = new GlobalSolutionAssemblyFile(Work) { FileType = eResourceType.Assembly, CRMId = Guid.NewGuid(), GlobalSolution = Organization, UseILMerge = true };
            new CRM_Solution_Manager.XPO.AssemblyReference(Work) { Name = "Contoso.Common.dll", IncludeInILMerge = true, AssemblyFile = Assembly };
            new UserSolutionFile(Work) { RelativeFilePath = @"bin\Debug\Plugins.dll", Project = Plugins, GlobalSolutionFile = Assembly };
            new CRM_Solution_Manager.XPO.UserSettings(Work) { ComputerInfo = Computer, JavascriptsPath = @"\Scripts", MinifyCSS = false };
            // Everything is committed before the configuration is saved, so the package finds a
            // complete database when it opens it.
            Work.CommitChanges();
            Encryption Keys = new Encryption();
            // The configuration is written encrypted with freshly generated keys.
            Configuration.SaveAsConfigFile(mConfigurationPath, true, Keys.Key, Keys.IV);

            OpenSolution();

            // Exactly one upgrade wizard must have appeared and been accepted.
            Assert.Single(mFormsShown.OfType<frmUpgradeWizard>());
            CRMSolutionFile SolutionFile = CRMSolutionFile.LoadFile(SuggestedFileName("GetSuggestedCRMSolutionManagerFileName"));
            CRMOrganization Linked = SolutionFile.Organizations.Single();
            // The organization URL comes back lower-cased and without its trailing slash.
            Assert.Equal("http://crm.contoso.local/contoso", Linked.OrganizationURL);
            Assert.Equal("http://crm.contoso.local", Linked.DiscoveryURL);
            Assert.Equal(SolutionId, Linked.CurrentSolution.Id);
            Assert.Equal("contososolution", Linked.CurrentSolution.Name);
            Assert.Equal(@"\Scripts", Linked.OrganizationPreferences.JavascriptsPath);
            // A false MinifyCSS becomes Never, while MinifyJavascript, never set in the legacy
            // settings, is expected as Always.
            Assert.Equal(eMinifyMode.Never, Linked.OrganizationPreferences.MinifyCSS);
            Assert.Equal(eMinifyMode.Always, Linked.OrganizationPreferences.MinifyJavascript);

            ApplicationProject WebResources = Linked.Projects.OfType<ApplicationProject>().Single();
            Assert.Equal("WebResources", WebResources.Name);
            FileLinkBase ScriptLink = WebResources.Files.Single();
            Assert.IsType<JavascriptFile>(ScriptLink);
            Assert.Equal(Script.CRMId, ScriptLink.CRMId);
            Assert.Equal(@"Scripts\account.js", ScriptLink.RelativeFilePath);

            AssemblyProject PluginProject = Linked.Projects.OfType<AssemblyProject>().Single();
            Assert.Equal("Plugins", PluginProject.Name);
            Assert.Equal(Assembly.CRMId, PluginProject.Files.OfType<AssemblyFile>().Single().CRMId);
            // ILMerge use moves from the legacy assembly file onto the project, and its references
            // keep their ILMerge flag.
            Assert.True(PluginProject.UseILMerge);
            V3.AssemblyReference Reference = PluginProject.AssemblyReferences.Single();
            Assert.Equal("Contoso.Common.dll", Reference.Name);
            Assert.True(Reference.IncludeInILMerge);

            // The logon goes to a separate encrypted preferences file, not to the solution file.
            UserPreferences Preferences = UserPreferences.LoadEncryptedFile(SuggestedFileName("GetSuggestedUserPreferencesFileName"));
            UserPreference Logon = Preferences.Preferences.Single();
            Assert.Equal("http://crm.contoso.local/contoso", Logon.OrganizationURL);
            Assert.Equal(@"CONTOSO\alice", Logon.RecentUsername);
            Assert.Equal("pass@word1", Logon.RecentPassword);
        }

        [Fact]
        public void WithoutLegacyConfigurationNothingIsAskedOrWritten()
        {
            OpenSolution();

            // With no configuration file the database check reports false.
            Assert.False((bool)typeof(CRM_Solution_ManagerPackage).GetField("mIsDatabaseSetup", Members).GetValue(mPackage));
            Assert.Empty(mFormsShown.OfType<frmUpgradeWizard>());
            // Only the empty solution file is left in the folder, so neither a solution file nor a
            // preferences file was written.
            Assert.Equal(new[] { mSolutionPath }, Directory.GetFiles(mFolder));
        }
    }
}
