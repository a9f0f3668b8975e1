/*
 * Covers the two screens that bring CRM items into a Visual Studio project. Each test builds a
 * solution file, organization, linked project and metadata cache against a StandInServer, and
 * installs DTE objects made by DteObject in the package's private state. It then drives
 * frmAddProjectItems or frmWebResourceProjectWizard with UserScript. Files the screens add are
 * captured through a recorded AddFromFile call. Afterwards the tests check which items were
 * listed, which file links the project gained, each file's content against the server, and which
 * paths were handed to the project. Dispose clears the package's static state and the temporary
 * folder so tests don't leak into each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CRM_Solution_Manager.Forms;
using CustomControls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Adding CRM items to a project: frmAddProjectItems (Add project items) and the wizard of a new
    /// web-resources project list the organization's items and write the checked ones into the project.
    /// </summary>
    public class AddItemsTests : IDisposable
    {
        /// <summary>
        /// Fixed ids of records the server is expected to hold, which the tests look them up by.
        /// </summary>
        private static readonly Guid AccountScriptId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e20");
        private static readonly Guid WelcomePageId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e22");
        private static readonly Guid ContosoSolutionId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e72");

        /// <summary>
        /// Each test instance gets its own folder under the temp path. It is created as the field
        /// initializer runs and deleted with its contents in Dispose.
        /// </summary>
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        private readonly CRM_Solution_ManagerPackage mPackage = new CRM_Solution_ManagerPackage();
        /// <summary>
        /// Paths passed to the project's AddFromFile, in call order.
        /// </summary>
        private readonly List<string> mAddedToProject = new List<string>();

        public AddItemsTests()
        {
            // The screens call CRM from the test thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public void Dispose()
        {
            // ConnectionInfo and the package state are static, so they are reset here. Otherwise
            // the next test would start with this test's connection and objects.
            CRM_Solution_ManagerPackage.ConnectionInfo = null;
            DteObject.SetPackageState("mApplicationObject", null);
            DteObject.SetPackageState("mCRMSolutionFile", null);
            DteObject.SetPackageState("mMetadataCache", null);
            Directory.Delete(mDirectory, true);
        }

        /// <summary>
        /// A web-resources project "Web" linked to the stand-in's organization, logged on, its metadata
        /// cached, and Visual Studio's project of that name, which records the files added to it.
        /// </summary>
        private WebsiteProject LinkProject(StandInServer Server, out EnvDTE.Project Project)
        {
            // The project is reached through the organization and the organization through the
            // solution file. The tests later read Link.Organization from this chain.
            CRMSolutionFile SolutionFile = new CRMSolutionFile(Path.Combine(mDirectory, "Contoso.crmsolution"));
            CRMOrganization Organization = new CRMOrganization { OrganizationURL = Server.OrganizationURL };
            WebsiteProject Link = new WebsiteProject { Name = "Web" };
            SolutionFile.Organizations.Add(Organization);
            Organization.Projects.Add(Link);

            OrganizationMetadata Metadata = new OrganizationMetadata { OrganizationURL = Server.OrganizationURL };
            MetadataCache Cache = new MetadataCache(Path.Combine(mDirectory, "Contoso.crmmetadata"), true);
            Cache.OrganizationMetadatas.Add(Metadata);
            // Metadata is read from the server once and waited on synchronously, so the screens
            // find entities and forms in the cache when they open.
            Metadata.RefreshFromCRM(Server.Discovery(Server.Connection()), Server.Connection().GetOrganizationService()).Wait();

            // AddFromFile is supplied as a delegate over the call's arguments; its first argument
            // is the file path, which is recorded.
            EnvDTE.ProjectItems Items = DteObject.Create<EnvDTE.ProjectItems>(new Dictionary<string, object>
            {
                { "AddFromFile", new Func<object[], object>(Args => { mAddedToProject.Add((string)Args[0]); return null; }) }
            });
            // FullName puts the .csproj in a Web folder under the test directory. Files the
            // screens write relative to the project therefore land beside it, as OldScript's path
            // in the first test assumes.
            Project = DteObject.Create<EnvDTE.Project>(new Dictionary<string, object>
            {
                { "Name", "Web" },
                { "Kind", "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}" },
                { "FullName", Path.Combine(Directory.CreateDirectory(Path.Combine(mDirectory, "Web")).FullName, "Web.csproj") },
                { "ProjectItems", Items }
            });
            EnvDTE.Solution Solution = DteObject.Create<EnvDTE.Solution>(new Dictionary<string, object>
            {
                { "Projects", DteObject.Create<EnvDTE.Projects>(new Dictionary<string, object> { { "Items", new List<EnvDTE.Project> { Project } } }) }
            });
            EnvDTE.SourceControl SourceControl = DteObject.Create<EnvDTE.SourceControl>(new Dictionary<string, object> { { "IsItemUnderSCC", false } });
            // Source control reports no item as controlled, and the solution exposes just this one
            // project.
            DteObject.SetPackageState("mApplicationObject", DteObject.Create<EnvDTE80.DTE2>(new Dictionary<string, object> { { "Solution", Solution }, { "SourceControl", SourceControl } }));
            DteObject.SetPackageState("mCRMSolutionFile", SolutionFile);
            DteObject.SetPackageState("mMetadataCache", Cache);
            // Set last; the screens take their connection from here.
            CRM_Solution_ManagerPackage.ConnectionInfo = Server.Connection();
            return Link;
        }

        private static List<string> Listed(TreeList Tree)
        {
            // Returns the Name text of every node at every depth, folders included.
            return Tree.AllNodes().Select(NodeTemp => NodeTemp.GetDisplayText("Name")).ToList();
        }

        /// <summary>
        /// Focuses the node of the given name (in the given category), its folders opened, and presses the space bar on it.
        /// </summary>
        internal static void Check(TreeList Tree, string Name, string Category = null)
        {
            // First throws when no node matches. Category narrows the match to nodes whose parent
            // has that name, for when the same name appears under two folders.
            TreeListNode Node = Tree.AllNodes().First(NodeTemp => NodeTemp.GetDisplayText("Name") == Name && (Category == null || NodeTemp.ParentNode.GetDisplayText("Name") == Category));
            for (TreeListNode Parent = Node.ParentNode; Parent != null; Parent = Parent.ParentNode)
            {
                // Every ancestor is expanded so the node is shown before it gets focus.
                Parent.Expanded = true;
            }
            Tree.FocusedNode = Node;
            // OnKeyDown is protected, so it is called by reflection with a Space key. The tests
            // rely on Space checking the focused node.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tree, new object[] { new KeyEventArgs(Keys.Space) });
        }

        private static string ScriptContent(StandInServer Server)
        {
            Entity Script = Server.Connection().GetOrganizationService().Retrieve("webresource", AccountScriptId, new Microsoft.Xrm.Sdk.Query.ColumnSet("content"));
            // The content attribute holds base64 of UTF-8 text. Decoding it gives the text that
            // the written script file is compared with.
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Script.GetAttributeValue<string>("content")));
        }

        [Fact]
        public void AddProjectItemsListsTheProjectsSolutionAndWritesTheCheckedItemsIntoTheProject()
        {
            using (StandInServer Server = new StandInServer())
            {
                EnvDTE.Project Project;
                WebsiteProject Link = LinkProject(Server, out Project);
                // Giving the organization a current solution makes the dialog list that solution's
                // components.
                Link.Organization.CurrentSolution.Id = ContosoSolutionId;
                // The seeded welcome page is made a component of the solution too.
                Entity Component = new Entity("solutioncomponent");
                Component["solutionid"] = new Microsoft.Xrm.Sdk.EntityReference("solution", ContosoSolutionId);
                Component["objectid"] = WelcomePageId;
                Component["componenttype"] = new OptionSetValue(61);
                Server.Connection().GetOrganizationService().Create(Component);
                // An older copy of the script is on disk where it goes: the user is asked and overwrites it.
                string OldScript = Path.Combine(Directory.CreateDirectory(Path.Combine(mDirectory, "Web", "Javascript", "new_", "scripts")).FullName, "account.js");
                File.WriteAllText(OldScript, "// old");
                List<string> Prompts = new List<string>();

                List<string> Items = null;
                using (frmAddProjectItems Dialog = new frmAddProjectItems(CRM_Solution_ManagerPackage.DiscoveryService, CRM_Solution_ManagerPackage.CreateNewService(), CRM_Solution_ManagerPackage.DeploymentVersion, Project, Link))
                using (Timer Answer = new Timer { Interval = 50 })
                {
                    // The overwrite question is a frmYesNoToAll rather than a message box, so this
                    // extra timer answers it with Yes to All and records its caption.
                    Answer.Tick += (sender, e) =>
                    {
                        // Only a visible prompt counts, so an instance still in OpenForms after
                        // being closed is not clicked again.
                        frmYesNoToAll Prompt = Application.OpenForms.OfType<frmYesNoToAll>().FirstOrDefault(FormTemp => FormTemp.Visible);
                        if (Prompt != null)
                        {
                            Prompts.Add(Prompt.Text);
                            UserScript.Find<SimpleButton>(Prompt, "simpleButtonYesToAll").PerformClick();
                        }
                    };
                    Answer.Start();
                    MyTreeList Tree = UserScript.Find<MyTreeList>(Dialog, "TreeListResources");
                    // The items are read first, then three nodes are checked and Add to project is
                    // pressed, which is expected to close the dialog with OK.
                    using (UserScript User = new UserScript(
                        () => Items = Listed(Tree),
                        () => Check(Tree, "Account form script"),
                        () => Check(Tree, "Sitemap"),
                        () => Check(Tree, "Welcome page"),
                        () => UserScript.Find<SimpleButton>(Dialog, "simpleButtonAddToProject").PerformClick()))
                    {
                        Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                    }
                }

                // The web resources of the project's solution, the charts, the forms' intellisense files,
                // the sitemap and the entities' proxy classes.
                Assert.Contains("Account form script", Items);
                // Site styles is expected to lie outside the project's solution, so it must not be
                // listed.
                Assert.DoesNotContain("Site styles", Items);
                Assert.Contains("Accounts by Industry", Items);
                Assert.Contains("Sitemap", Items);
                Assert.Contains("Account", Items);

                JavascriptFile Script = Link.Files.OfType<JavascriptFile>().Single();
                SitemapFile Sitemap = Link.Files.OfType<SitemapFile>().Single();
                HTMLFile Page = Link.Files.OfType<HTMLFile>().Single();
                // Only the three checked items become links. The Account entry was listed but
                // never checked.
                Assert.Equal(3, Link.Files.Count);
                Assert.Equal(AccountScriptId, Script.CRMId);
                // Exactly one overwrite prompt: the script's file already existed, while the
                // sitemap and page files did not.
                Assert.Equal(new[] { "Overwrite Existing File?" }, Prompts);
                // The script keeps the existing file's path; GetFullPath evens out relative paths
                // and separators before comparing.
                Assert.Equal(Path.GetFullPath(OldScript), Path.GetFullPath(Script.FilePath));
                Assert.Equal(ScriptContent(Server), File.ReadAllText(Script.FilePath));
                Assert.StartsWith("<SiteMap>", File.ReadAllText(Sitemap.FilePath));
                Assert.Contains("<h1>Welcome</h1>", File.ReadAllText(Page.FilePath));
                // Both lists are sorted first, so call order is ignored. Each written file must
                // have been added to the project exactly once and nothing else added.
                Assert.Equal(new[] { Script.FilePath, Sitemap.FilePath, Page.FilePath }.Select(Path.GetFullPath).OrderBy(PathTemp => PathTemp), mAddedToProject.Select(Path.GetFullPath).OrderBy(PathTemp => PathTemp));
            }
        }

        [Fact]
        public void WebResourcesWizardListsTheChosenSolutionAndWritesTheCheckedItemsIntoTheNewProject()
        {
            using (StandInServer Server = new StandInServer())
            {
                EnvDTE.Project Project;
                WebsiteProject Link = LinkProject(Server, out Project);

                List<string> Items = null;
                // No current solution, and the stand-in's "Default" solution is hidden: the wizard loads with no solution chosen.
                bool Loaded = false;
                // Unlike frmAddProjectItems, the wizard is given no discovery service.
                using (frmWebResourceProjectWizard Wizard = new frmWebResourceProjectWizard(CRM_Solution_ManagerPackage.CreateNewService(), CRM_Solution_ManagerPackage.DeploymentVersion, Project, Link))
                {
                    MyTreeList Tree = UserScript.Find<MyTreeList>(Wizard, "TreeListResources");
                    LookUpEdit Solutions = UserScript.Find<LookUpEdit>(Wizard, "LookUpEditSolution");
                    using (UserScript User = new UserScript(
                        () => { UserScript.WaitFor(() => Wizard.Enabled); Loaded = Wizard.Enabled; },
                        () => Solutions.EditValue = ((IEnumerable<CRM_Solution_Manager_Common.ProxyClasses.Solution>)Solutions.Properties.DataSource).Single(SolutionTemp => SolutionTemp.Name == "ContosoCustomizations"),
                        () => Items = Listed(Tree),
                        () => Check(Tree, "Account form script"),
                        () => Check(Tree, "Accounts by Industry"),
                        () => UserScript.Find<SimpleButton>(Wizard, "simpleButtonAddToProject").PerformClick()))
                    {
                        Assert.Equal(DialogResult.OK, Wizard.ShowDialog());
                    }
                }

                // Checked after the dialog closes, because a failed wait inside a step would
                // otherwise go unnoticed.
                Assert.True(Loaded);
                Assert.Contains("Account form script", Items);
                Assert.DoesNotContain("Site styles", Items);
                Assert.Contains("Accounts by Industry", Items);
                Assert.Contains("Sitemap", Items);

                JavascriptFile Script = Link.Files.OfType<JavascriptFile>().Single();
                SystemChartFile Chart = Link.Files.OfType<SystemChartFile>().Single();
                // Only the two checked items become links.
                Assert.Equal(2, Link.Files.Count);
                Assert.Equal(ScriptContent(Server), File.ReadAllText(Script.FilePath));
                // The chart file is written as XML that carries the chart's name element.
                Assert.Contains("<name>Accounts by Industry</name>", File.ReadAllText(Chart.FilePath));
                Assert.Equal(new[] { Script.FilePath, Chart.FilePath }.Select(Path.GetFullPath).OrderBy(PathTemp => PathTemp), mAddedToProject.Select(Path.GetFullPath).OrderBy(PathTemp => PathTemp));
            }
        }
    }
}
