/*
 * Drives the package through the Host program. One test runs Host.exe as a separate mono process
 * and reads its log from standard output. The others load Host.exe into this process through
 * InHost, where a timer answers its modal dialogs while a script calls the host's RunStep. Each
 * test instance copies host/Sample into a unique temp folder found from the project root, and
 * Dispose deletes that folder. InHost first runs an optional Prepare callback, such as
 * LinkSolution writing a .crmsolution linked to the StandInServer's organization. It then starts
 * the host on the copied solution, runs the script and finally clears the package's static state
 * so the next test starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager.Forms;
using CustomControls;
using DevExpress.XtraEditors;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.ToolWindows;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The package as Visual Studio's stand-in (host/) loads it: Host.exe run on a copy of the sample solution
    /// with a script of steps, its log read back.
    /// </summary>
    public class HostTests : IDisposable
    {
        /// <summary>
        /// Ids of records the StandInServer is expected to hold: the account script web resource
        /// read back after publishing, the account form, and the chart that is downloaded.
        /// </summary>
        private static readonly Guid AccountScriptId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e20");
        private static readonly Guid AccountFormId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e40");
        private static readonly Guid AccountsByIndustryId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e55");

        private readonly string mRoot;
        /// <summary>
        /// Only the name is fixed here; the copy loop in the constructor creates the folder and its
        /// subfolders.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "HostSample" + Guid.NewGuid().ToString("N"));

        public HostTests()
        {
            // Walks up from the test's base directory until a folder holds
            // CRMSolutionManager.csproj. The trailing separator is trimmed so that
            // GetDirectoryName returns the parent: "a/b/" would give "a/b", while "a/b" gives "a".
            mRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(mRoot, "CRMSolutionManager.csproj")))
            {
                mRoot = Path.GetDirectoryName(mRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            foreach (string FileName in Directory.GetFiles(Path.Combine(mRoot, "host", "Sample"), "*", SearchOption.AllDirectories))
            {
                // The relative part is cut after the sample root plus one separator character, so
                // <root>/host/Sample/Contoso.sln is copied to <folder>/Contoso.sln.
                string Copy = Path.Combine(mFolder, FileName.Substring(Path.Combine(mRoot, "host", "Sample").Length + 1));
                // Creates any missing parent folders and does nothing when they exist.
                Directory.CreateDirectory(Path.GetDirectoryName(Copy));
                File.Copy(FileName, Copy);
            }
        }

        public void Dispose()
        {
            Directory.Delete(mFolder, true);
        }

        private string RunHost(string Steps)
        {
            // Steps are appended as given, between --solution and a final --exit that makes the
            // host quit once the steps are done.
            ProcessStartInfo Start = new ProcessStartInfo("mono", "\"" + Path.Combine(mRoot, "host/bin/Debug/net48/Host.exe") + "\" --solution \"" + Path.Combine(mFolder, "Contoso.sln") + "\" " + Steps + " --exit")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process Host = Process.Start(Start))
            {
                // All output is read before waiting, so a full output pipe cannot block the child
                // while the test waits. The wait is then limited to two minutes.
                string Output = Host.StandardOutput.ReadToEnd();
                Assert.True(Host.WaitForExit(120000));
                return Output;
            }
        }

        [Fact]
        public void ThePackageStartsWithItsCommandsAndItsLicenceGateStopsAtTheLicensingDialog()
        {
            // After the solution is selected, three commands run in order: add organization, open
            // the explorer tool window and edit sitemap.
            string Output = RunHost("--select Contoso.sln --run cmdidCRMSolutionManagerAddOrganization --run ToolIDCRMSolutionManagerExplorer --run cmdidCRMSolutionManagerEditSitemap");

            Assert.Contains("host: package sited and initialized (SetSite returned 0)", Output);
            Assert.Contains("host: 39 package commands found", Output);
            Assert.Contains("host: event SolutionEvents.Opened", Output);
            // With no licence, the start asks for one, and so does the explorer, which is licence-gated.
            Assert.Equal(2, Output.Split('\n').Count(Line => Line.StartsWith("host: dialog \"CRM Solution Manager Licensing\" (frmLicensing)")));
            Assert.Contains("host: dialog \"Log On to CRM\" (frmLogon)", Output);
            Assert.Contains("host: tool window created: CRM Solution Manager", Output);
            // A solution not linked to an organization offers no organization commands.
            Assert.Contains("\"Edit Sitemap\" is hidden for this selection: not run", Output);
            Assert.Contains("host: exit", Output);
        }

        /// <summary>
        /// Runs the host in this process, so that the user's part can be played: the licence request is cancelled,
        /// the logon dialog filled with the CRM stand-in's organization, a question answered Yes and other message
        /// boxes OK. The host opens the sample solution; the script then runs steps (as the host's options) and
        /// reads what they did; the dialogs shown (types and message texts) are listed in the third argument.
        /// </summary>
        private void InHost(Action<StandInServer, Action<string[]>, List<string>> Script, Action<StandInServer> Prepare = null)
        {
            // Turned off so that creating the host's forms does not install a Windows Forms
            // synchronization context on this thread. It is turned back on in finally.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Assembly HostAssembly = Assembly.LoadFrom(Path.Combine(mRoot, "host/bin/Debug/net48/Host.exe"));
            Type Program = HostAssembly.GetType("Host.Program");
            List<string> Dialogs = new List<string>();
            // Mono has no WPF nor MSBuild: the framework's UI-thread check and the package's builds need the host's stand-ins, which are beside Host.exe.
            ResolveEventHandler PresentationFramework = (sender, e) => e.Name.StartsWith("PresentationFramework,") || e.Name.StartsWith("Microsoft.Build,") ? Assembly.LoadFrom(Path.Combine(mRoot, "host/bin/Debug/net48/" + new AssemblyName(e.Name).Name + ".dll")) : null;
            // Registered before any host code runs and removed in finally, so later tests are
            // unaffected.
            AppDomain.CurrentDomain.AssemblyResolve += PresentationFramework;
            using (StandInServer Server = new StandInServer())
            using (Form MainForm = (Form)Activator.CreateInstance(HostAssembly.GetType("Host.MainForm"), true))
            using (Timer User = new Timer { Interval = 100 })
            {
                User.Tick += (sender, e) =>
                {
                    // The open modal forms are copied to a list first, because answering one
                    // closes it and changes Application.OpenForms. A dialog still open on a later
                    // tick is recorded again.
                    foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(Form => Form.Modal).ToList())
                    {
                        Dialogs.Add(Dialog.GetType().Name);
                        if (Dialog.GetType().Name == "frmLogon")
                        {
                            // The organization and discovery fields both get the server's URL,
                            // then OK is clicked to log on.
                            UserScript.Find<ComboBox>(Dialog, "comboBoxOrganizationURL").Text = Server.OrganizationURL;
                            UserScript.Find<TextEdit>(Dialog, "textEditDiscoveryURL").Text = Server.OrganizationURL;
                            UserScript.Find<TextEdit>(Dialog, "textEditUserName").Text = @"CONTOSO\administrator";
                            UserScript.Find<TextEdit>(Dialog, "textEditPassword").Text = "pass@word1";
                            UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick();
                        }
                        else if (Dialog is frmAddProjectItems)
                        {
                            // The script plays this one.
                        }
                        else if (Dialog is XtraMessageBoxForm)
                        {
                            string Text = ((XtraMessageBoxForm)Dialog).MessageText;
                            Dialogs.Add(Text);
                            // Questions that start with "Are you sure" or contain "Would you like"
                            // get Yes, and every other message box gets OK. Setting DialogResult
                            // closes the modal box.
                            Dialog.DialogResult = Text.Contains("Would you like") || Text.StartsWith("Are you sure") ? DialogResult.Yes : DialogResult.OK;
                        }
                        else
                        {
                            // Any other dialog, such as frmLicensing, is cancelled.
                            Dialog.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                // Started before Prepare and Start, so dialogs shown while the host opens the
                // solution are answered too.
                User.Start();
                try
                {
                    // Runs before Start, so the files it writes are on disk when the host opens
                    // the solution.
                    Prepare?.Invoke(Server);
                    // The non-public static Start gets the package assembly's path, the package
                    // type's name and one option list that opens the copied solution.
                    Program.GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[]
                    {
                        typeof(CRM_Solution_ManagerPackage).Assembly.Location, typeof(CRM_Solution_ManagerPackage).FullName,
                        new List<string[]> { new[] { "--solution", Path.Combine(mFolder, "Contoso.sln") } }
                    });
                    MethodInfo RunStep = Program.GetMethod("RunStep", BindingFlags.NonPublic | BindingFlags.Static);
                    // Each Step hands its options array to RunStep with false as the second
                    // argument.
                    Script(Server, Step => RunStep.Invoke(null, new object[] { Step, false }), Dialogs);
                }
                finally
                {
                    // Runs even when an assertion fails, so the timer stops and the static state
                    // below is cleared for the next test.
                    User.Stop();
                    // Commands is read through reflection, and both null checks allow for Start
                    // failing before Commands or its Package was set; the package is then closed.
                    object Commands = Program.GetField("Commands").GetValue(null);
                    ((IVsPackage)Commands?.GetType().GetField("Package").GetValue(Commands))?.Close();
                    CRM_Solution_ManagerPackage.ConnectionInfo = null;
                    // Visual Studio runs one shell a process: the next host here sets the framework's global provider again.
                    typeof(Microsoft.VisualStudio.Shell.ServiceProvider).GetField("globalProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // Package fields are cleared by name, so the next host in this process loads
                    // the application object, solution file, preferences and metadata cache again.
                    foreach (string Field in new[] { "mApplicationObject", "mCRMSolutionFile", "mUserPreferences", "mMetadataCache" })
                    {
                        DteObject.SetPackageState(Field, null);
                    }
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    AppDomain.CurrentDomain.AssemblyResolve -= PresentationFramework;
                }
            }
        }

        private CRMSolutionFile SolutionFile()
        {
            // Reads the file from disk on every call, so assertions see what the package has
            // saved, not objects held in memory.
            return CRMSolutionFile.LoadFile(Path.Combine(mFolder, "Contoso.crmsolution"));
        }

        [Fact]
        public void AddOrganizationLinksTheSolutionTheContextMenuNamesItAndProjectsAreLinkedAndUnlinked()
        {
            InHost((Server, Step, Dialogs) =>
            {
                Step(new[] { "--select", "Contoso.sln" });
                Step(new[] { "--run", "cmdidCRMSolutionManagerAddOrganization" });
                // Distinct, because the timer records a dialog on every tick while it stays open.
                Assert.Equal(new[] { "frmLicensing", "frmLogon" }, Dialogs.Distinct());
                // The organization URL is stored in lowercase.
                Assert.Equal(Server.OrganizationURL.ToLowerInvariant(), SolutionFile().Organizations.Single().OrganizationURL);
                object Commands = Type.GetType("Host.Program, Host").GetField("Commands").GetValue(null);
                // The solution context submenu's text now starts with "CRM  (", with two spaces,
                // because the solution is linked to an organization.
                Assert.StartsWith("CRM  (", (string)Commands.GetType().GetMethod("SubMenuText").Invoke(Commands, new object[] { "cmdidCRMSolutionManagerSolutionContextSubMenu" }));

                // Projects: the plug-in project (a class library) is linked as an assembly project, then its link removed;
                // the web-resources project (a C# library of the web application flavour) is linked as a website project.
                Step(new[] { "--select", "Contoso.Plugins" });
                // Contoso.Plugins is selected, so the add-project command links that project.
                Step(new[] { "--run", "cmdidCRMSolutionManagerAddProject" });
                Assert.IsType<AssemblyProject>(SolutionFile().Organizations.Single().Projects.Single(Project => Project.Name == "Contoso.Plugins"));
                // The removal question is answered Yes by the timer, which is why the project list
                // is empty afterwards.
                Step(new[] { "--run", "cmdidCRMSolutionManagerRemoveProject" });
                Assert.Empty(SolutionFile().Organizations.Single().Projects);
                Step(new[] { "--select", "Contoso.WebResources" });
                Step(new[] { "--run", "cmdidCRMSolutionManagerAddProject" });
                // Only the web-resources project is linked now, since the plug-in link was
                // removed.
                Assert.IsType<WebsiteProject>(SolutionFile().Organizations.Single().Projects.Single());
                Assert.Contains(Dialogs, Text => Text.StartsWith("Would you like to remove the link to CRM of the selected project"));
            });
        }

        [Fact]
        public void ALinkedSilverlightProjectHasItsPackageLinkedAsItsFile()
        {
            InHost((Server, Step, Dialogs) =>
            {
                Step(new[] { "--select", "Contoso.sln" });
                Step(new[] { "--run", "cmdidCRMSolutionManagerAddOrganization" });
                Step(new[] { "--select", "Contoso.Silverlight" });
                Step(new[] { "--run", "cmdidCRMSolutionManagerAddProject" });

                SilverlightProject Project = Assert.IsType<SilverlightProject>(SolutionFile().Organizations.Single().Projects.Single());
                // The path joins the prepared project's OutputPath and XapFilename: Bin\Debug\ and
                // ContosoMap.xap.
                Assert.Equal(@"Bin\Debug\ContosoMap.xap", Assert.IsType<SilverlightFile>(Project.Files.Single()).RelativeFilePath);
            }, Server =>
            {
                // Writes a project file with two project type Guids, a Library output type, a
                // XapFilename and an OutputPath.
                Directory.CreateDirectory(Path.Combine(mFolder, "Contoso.Silverlight"));
                File.WriteAllText(Path.Combine(mFolder, "Contoso.Silverlight", "Contoso.Silverlight.csproj"),
                    "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><PropertyGroup>" +
                    "<ProjectTypeGuids>{A1591282-1198-4647-A2B1-27E5FF5F6F3B};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}</ProjectTypeGuids>" +
                    "<OutputType>Library</OutputType><XapFilename>ContosoMap.xap</XapFilename><OutputPath>Bin\\Debug\\</OutputPath></PropertyGroup></Project>");
                string Solution = File.ReadAllText(Path.Combine(mFolder, "Contoso.sln"));
                // IndexOf finds the newline before "Global", and adding one inserts the Project
                // entry at the start of that line, ahead of the Global section.
                File.WriteAllText(Path.Combine(mFolder, "Contoso.sln"), Solution.Insert(Solution.IndexOf("\nGlobal") + 1, "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = " +
                    "\"Contoso.Silverlight\", \"Contoso.Silverlight\\Contoso.Silverlight.csproj\", \"{9D4F5B7E-3A86-4EB2-8BAD-5C4E6F7A8B94}\"\nEndProject\n"));
            });
        }

        [Fact]
        public void OptionsSavedInTheEditorAreReadAgain()
        {
            // Keeps the user's configuration file, or null when there is none, so that finally can
            // restore the file or delete the one the test created.
            string Saved = File.Exists(Path.GetFullPath(FileHelper.ConfigurationFilePath)) ? File.ReadAllText(Path.GetFullPath(FileHelper.ConfigurationFilePath)) : null;
            try
            {
                InHost((Server, Step, Dialogs) =>
                {
                    // The current value is read first, so the test flips the setting whichever way
                    // it starts.
                    bool Refreshes = CRM_Solution_ManagerPackage.UserSettings.AutoRefreshEntityMetadataAfterLoggingInToOrganization;
                    Step(new[] { "--run", "cmdidCRMSolutionManagerOptions" });

                    // The user changes the setting in the settings file's editor, and saves.
                    Form Editor = Application.OpenForms.Cast<Form>().Single(Form => Form.Text == "CRM Solution Manager.crmconfig");
                    TextBox Text = Editor.Controls.OfType<TextBox>().Single();
                    XDocument Settings = XDocument.Parse(Text.Text);
                    // The root attribute is set to the opposite of the current value, then the XML
                    // is written back into the editor's text box.
                    Settings.Root.SetAttributeValue("AutoRefreshEntityMetadataAfterLoggingInToOrganization", !Refreshes);
                    Text.Text = Settings.ToString();
                    // Clicking Save is what writes the file and makes the package read the
                    // settings again.
                    Editor.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Single(Item => Item.Text == "Save").PerformClick();

                    Assert.Equal(!Refreshes, CRM_Solution_ManagerPackage.UserSettings.AutoRefreshEntityMetadataAfterLoggingInToOrganization);
                });
            }
            finally
            {
                if (Saved == null)
                {
                    File.Delete(Path.GetFullPath(FileHelper.ConfigurationFilePath));
                }
                else
                {
                    File.WriteAllText(Path.GetFullPath(FileHelper.ConfigurationFilePath), Saved);
                }
                // Clears the cached settings, so later reads load from the restored file.
                DteObject.SetPackageState("mUserSettings", null);
            }
        }

        [Fact]
        public void ThePackageBuildsThePlugInProjectWithTheHostsMSBuild()
        {
            InHost((Server, Step, Dialogs) =>
            {
                EnvDTE.Project Plugins = CRM_Solution_ManagerPackage.Application.Solution.Projects.Cast<EnvDTE.Project>().Single(Project => Project.Name == "Contoso.Plugins");
                // The AssemblyProject here is a new link object named after the solution's
                // project. On failure, Result.Error becomes the assertion message.
                CRM_Solution_ManagerPackage.BuildResult Result = CRM_Solution_ManagerPackage.Instance.BuildProject(new AssemblyProject { Name = "Contoso.Plugins" }, Plugins);
                Assert.True(Result.Successfull, Result.Error);
                Assert.EndsWith("Contoso.Plugins.dll", Result.OutputFilePath);
                Assert.True(File.Exists(Result.OutputFilePath));
            });
        }

        [Fact]
        public void AddPluginAssemblyRegistersEachClassOfTheBuiltAssemblyAndThePluginsWindowListsThem()
        {
            InHost((Server, Step, Dialogs) =>
            {
                // As Add Plugin Assembly to CRM does past its licence check: the project built and read, and its
                // assembly registered from the assembly dialog.
                CRM_Solution_ManagerPackage.LogonToOrganization(Server.Connection());
                // The only linked project is the plug-in project that Prepare saved.
                AssemblyProject Project = (AssemblyProject)CRM_Solution_ManagerPackage.CurrentOrganization.Projects.Single();
                CRM_Solution_ManagerPackage.BuildResult Result = CRM_Solution_ManagerPackage.Instance.BuildProject(Project, CRM_Solution_ManagerPackage.Application.Solution.Projects.Cast<EnvDTE.Project>().Single(ProjectTemp => ProjectTemp.Name == "Contoso.Plugins"));
                AssemblyFile File = new AssemblyFile();
                Project.Files.Add(File);
                // Stored relative to the project's folder, taken from Project.FilePath.
                File.RelativeFilePath = CRM_Solution_ManagerPackage.GetRelativePath(Path.GetDirectoryName(Project.FilePath), Result.OutputFilePath);
                // Shown modelessly, so clicking Update runs its handler at once instead of inside
                // a modal loop.
                using (frmEditAssembly Dialog = new frmEditAssembly(CRM_Solution_ManagerPackage.CreateNewService(), MonoHelper.GetCustomizationAssembly(Result.OutputFilePath, CRM_Solution_ManagerPackage.CurrentOrganization.OrganizationVersion), File))
                {
                    Dialog.Show();
                    UserScript.Find<SimpleButton>(Dialog, "SimpleButtonUpdate").PerformClick();
                    Assert.Equal(DialogResult.OK, Dialog.DialogResult);
                }

                string[] Classes = { "Contoso.Plugins.AccountPlugin", "Contoso.Plugins.ContactPlugin" };
                // Plug-in types are looked up by the assembly id that the dialog stored in
                // File.CRMId, and their type names are sorted so they compare in a fixed order.
                Assert.Equal(Classes, ObjectHelper.FindEntities(CRM_Solution_ManagerPackage.CreateNewService(), "plugintype", false, new ConditionExpression("pluginassemblyid", ConditionOperator.Equal, File.CRMId)).Entities.Select(Class => Class.GetAttributeValue<string>("typename")).OrderBy(Name => Name));
                PluginsControl Plugins = (PluginsControl)new PluginToolWindow().Window;
                Plugins.RefreshPlugins();
                // In the refreshed Plugins window, each class's node sits under a node named after
                // the assembly.
                Assert.All(Classes, Class => Assert.Equal("Contoso.Plugins", PluginScreenTests.Nodes(Plugins, Class).Single().ParentNode.GetDisplayText("Name")));
            }, Server =>
            {
                CRMSolutionFile Linked = new CRMSolutionFile(Path.Combine(mFolder, "Contoso.crmsolution"));
                CRMOrganization Organization = new CRMOrganization { OrganizationURL = Server.OrganizationURL, DiscoveryURL = Server.OrganizationURL, OrganizationName = "Contoso" };
                Linked.Organizations.Add(Organization);
                Organization.Projects.Add(new AssemblyProject { Name = "Contoso.Plugins" });
                Linked.Save();
                // Adds a second IPlugin class to the plug-in project before the host opens it, so
                // the built assembly holds both classes listed above.
                System.IO.File.WriteAllText(Path.Combine(mFolder, "Contoso.Plugins", "ContactPlugin.cs"), "namespace Contoso.Plugins { public class ContactPlugin : Microsoft.Xrm.Sdk.IPlugin { public void Execute(System.IServiceProvider ServiceProvider) { } } }");
            });
        }

        /// <summary>
        /// A solution linked to the stand-in's organization, with the sample's script and page linked to web resources.
        /// </summary>
        [Fact]
        public void ALinkedFileRenamedInTheSolutionKeepsItsLinkTheItemMenuNamesItsKindAndRemoveItemDropsIt()
        {
            InHost((Server, Step, Dialogs) =>
            {
                // Renames the file in the solution; the link follows, with its RelativeFilePath
                // updated to the new name.
                Step(new[] { "--rename", "Contoso.WebResources/Javascript/account.js", "contoso_account.js" });
                Assert.Equal(@"Javascript\contoso_account.js", SolutionFile().Organizations.Single().Projects.Single().Files.OfType<JavascriptFile>().Single().RelativeFilePath);

                Step(new[] { "--select", "Contoso.WebResources/Web Files/account.html" });
                object Commands = Type.GetType("Host.Program, Host").GetField("Commands").GetValue(null);
                // Finds the publish-item command among the host's entries by its Name field.
                object PublishItem = ((System.Collections.IEnumerable)Commands.GetType().GetField("Entries").GetValue(Commands)).Cast<object>().Single(Entry => (string)Entry.GetType().GetField("Name").GetValue(Entry) == "cmdidCRMSolutionManagerPublishItem");
                // For the selected HTML file, QueryStatus returns the command's text, which names
                // the file's kind.
                Assert.Equal("Publish HTML file to CRM", Commands.GetType().GetMethod("QueryStatus").Invoke(Commands, new[] { PublishItem }));

                Step(new[] { "--select", "Contoso.WebResources/Javascript/contoso_account.js" });
                Step(new[] { "--run", "cmdidCRMSolutionManagerRemoveItem" });
                // Removing the script's link leaves only the HTML file's link.
                Assert.IsType<HTMLFile>(SolutionFile().Organizations.Single().Projects.Single().Files.Single());
            }, Server => LinkSolution(Server, new JavascriptFile { CRMId = Guid.NewGuid(), RelativeFilePath = @"Javascript\account.js" }, new HTMLFile { CRMId = Guid.NewGuid(), RelativeFilePath = @"Web Files\account.html" }));
        }

        /// <summary>
        /// Links the sample solution to the stand-in's organization, its web-resources project holding the given files.
        /// </summary>
        private void LinkSolution(StandInServer Server, params FileLinkBase[] Files)
        {
            // Overwrites the copied .crmsolution with a single organization for the server's URL,
            // used for both the organization and discovery addresses.
            CRMSolutionFile Linked = new CRMSolutionFile(Path.Combine(mFolder, "Contoso.crmsolution"));
            CRMOrganization Organization = new CRMOrganization { OrganizationURL = Server.OrganizationURL, DiscoveryURL = Server.OrganizationURL, OrganizationName = "Contoso" };
            Linked.Organizations.Add(Organization);
            WebsiteProject Project = new WebsiteProject { Name = "Contoso.WebResources" };
            // The organization's current solution is set to a fixed id, which the server is
            // expected to hold.
            Organization.CurrentSolution.Id = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e72");
            Organization.Projects.Add(Project);
            foreach (FileLinkBase File in Files)
            {
                Project.Files.Add(File);
            }
            // Saved to disk, so the host reads the link when it opens the solution.
            Linked.Save();
        }

        /// <summary>
        /// Add project items on the web-resources project, as its command runs behind the licence gate: the account form's
        /// TypeScript intellisense file is generated from the form and named after its node, with the Xrm definitions beside
        /// it; its link reloads as what it is, and a download (which the metadata refresh makes) generates it again.
        /// </summary>
        [Fact]
        public void AFormsTypeScriptIntellisenseFileIsGeneratedBesideTheXrmDefinitionsAndDownloadedAgain()
        {
            InHost((Server, Step, Dialogs) =>
            {
                Step(new[] { "--select", "Contoso.WebResources" });
                // Logs on to the linked organization; the timer fills the logon dialog if it
                // appears.
                Assert.True(CRM_Solution_ManagerPackage.LogonToOrganizationIfNecessary());
                // The metadata refresh that the logon starts is behind the licence gate: the organization's entry is made as it makes it.
                CRM_Solution_ManagerPackage.MetadataCache.OrganizationMetadatas.Add(new OrganizationMetadata { OrganizationURL = CRM_Solution_ManagerPackage.OrganizationURL });
                EnvDTE.Project Project = CRM_Solution_ManagerPackage.Application.Solution.Projects.Cast<EnvDTE.Project>().Single(ProjectTemp => ProjectTemp.Name == "Contoso.WebResources");
                // Built from the package's current discovery service, a new service, the
                // deployment version and the DTE project with its link.
                using (frmAddProjectItems Dialog = new frmAddProjectItems(CRM_Solution_ManagerPackage.DiscoveryService, CRM_Solution_ManagerPackage.CreateNewService(), CRM_Solution_ManagerPackage.DeploymentVersion, Project, CRM_Solution_ManagerPackage.FindProject(Project)))
                using (new UserScript(
                    // The items load (metadata first) once the solution is chosen, while the dialog waits disabled.
                    () => { for (DateTime Until = DateTime.Now.AddMinutes(1); !Dialog.Enabled && DateTime.Now < Until; ) { Application.DoEvents(); } },
                    () => AddItemsTests.Check(UserScript.Find<MyTreeList>(Dialog, "TreeListResources"), "Account Form - Account", "TypeScript Intellisense Entity Files"),
                    () => UserScript.Find<SimpleButton>(Dialog, "simpleButtonAddToProject").PerformClick()))
                {
                    Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                }
                // Saved, so that SolutionFile below reads the new link from disk.
                CRM_Solution_ManagerPackage.SaveCRMSolutionFile();

                // The package holds exactly one file link, the one just added.
                TypeScriptIntellisenseFile Intellisense = (TypeScriptIntellisenseFile)CRM_Solution_ManagerPackage.CurrentOrganization.GetAllFiles().Single();
                Assert.IsType<TypeScriptIntellisenseFile>(SolutionFile().Organizations.Single().Projects.Single().Files.Single());
                Assert.Equal(@"TypeScript\Intellisense Files\Account Form - Account.ts", Intellisense.RelativeFilePath);
                Assert.StartsWith("var EntityLogicalName = \"account\";", File.ReadAllText(Intellisense.FilePath));
                Assert.True(File.Exists(Path.Combine(mFolder, "Contoso.WebResources", "TypeScript", "Intellisense Files", "Xrm.d.ts")));

                // The file is emptied, so the assertion after the download shows that the content
                // was generated again.
                File.WriteAllText(Intellisense.FilePath, "");
                CRM_Solution_ManagerPackage.DownloadFilesFromCRM(CRM_Solution_ManagerPackage.CreateNewService(), new List<FileLinkBase> { Intellisense }, null);
                Assert.StartsWith("var EntityLogicalName = \"account\";", File.ReadAllText(Intellisense.FilePath));
                // Dialogs holds type names, so the absence of XtraMessageBoxForm means no message
                // box was shown at any point.
                Assert.DoesNotContain("XtraMessageBoxForm", Dialogs);
            }, Server => LinkSolution(Server));
        }

        /// <summary>
        /// Download from CRM, as its command runs behind the licence gate: a linked system chart gets the chart's content
        /// from its own entity.
        /// </summary>
        [Fact]
        public void ALinkedSystemChartIsDownloadedFromItsOwnEntity()
        {
            InHost((Server, Step, Dialogs) =>
            {
                Assert.True(CRM_Solution_ManagerPackage.LogonToOrganizationIfNecessary());
                FileLinkBase Chart = CRM_Solution_ManagerPackage.CurrentOrganization.GetAllFiles().Single();
                // The chart's content is fetched and written to its linked path.
                CRM_Solution_ManagerPackage.DownloadFilesFromCRM(CRM_Solution_ManagerPackage.CreateNewService(), new List<FileLinkBase> { Chart }, null);
                Assert.DoesNotContain("XtraMessageBoxForm", Dialogs);
                Assert.Contains("<name>Accounts by Industry</name>", File.ReadAllText(Chart.FilePath));
            }, Server => LinkSolution(Server, new SystemChartFile { CRMId = AccountsByIndustryId, RelativeFilePath = @"Charts\Accounts by Industry.crmsystemchart" }));
        }

        /// <summary>
        /// Update and publish all on the web-resources project, as its command runs behind the licence gate: of a proxy
        /// class, the two intellisense files of the account form and the script, only the script is sent, and it is published.
        /// </summary>
        [Fact]
        public void UpdateAndPublishAllSendsOnlyWhatTheItemMenuPublishes()
        {
            InHost((Server, Step, Dialogs) =>
            {
                Step(new[] { "--select", "Contoso.WebResources" });
                Assert.True(CRM_Solution_ManagerPackage.LogonToOrganizationIfNecessary());
                // Of the four links Prepare saved, only the script is returned as something to
                // update.
                List<FileLinkBase> Files = CRM_Solution_ManagerPackage.Instance.GetFilesToUpdate();
                Assert.IsType<JavascriptFile>(Files.Single());

                // Publishes the files; passing true asks for a publish after the update.
                CRM_Solution_ManagerPackage.Instance.PublishFiles(Files, true);
                Assert.DoesNotContain("XtraMessageBoxForm", Dialogs);
                Entity Script = CRM_Solution_ManagerPackage.CreateNewService().Retrieve("webresource", AccountScriptId, new ColumnSet("content"));
                // The web resource's content is Base64 text. Decoded as UTF-8, it must equal the
                // local script file exactly.
                Assert.Equal(File.ReadAllText(Files.Single().FilePath), Encoding.UTF8.GetString(Convert.FromBase64String(Script.GetAttributeValue<string>("content"))));
            }, Server => LinkSolution(Server,
                new ProxyFile { CRMId = Guid.NewGuid(), EntityLogicalName = "account", RelativeFilePath = @"Proxy Classes\Account.cs" },
                new JavaScriptIntellisenseFile { CRMId = AccountFormId, RelativeFilePath = @"Javascript\Intellisense Files\Account.js" },
                new TypeScriptIntellisenseFile { CRMId = AccountFormId, RelativeFilePath = @"TypeScript\Intellisense Files\Account.ts" },
                new JavascriptFile { CRMId = AccountScriptId, RelativeFilePath = @"Javascript\account.js" }));
        }
    }
}
