using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Microsoft.VisualStudio.Shell.Interop;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The package as Visual Studio's stand-in (host/) loads it: Host.exe run on a copy of the sample solution
    /// with a script of steps, its log read back.
    /// </summary>
    public class HostTests : IDisposable
    {
        private readonly string mRoot;
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "HostSample" + Guid.NewGuid().ToString("N"));

        public HostTests()
        {
            mRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(mRoot, "CRMSolutionManager.csproj")))
            {
                mRoot = Path.GetDirectoryName(mRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            foreach (string FileName in Directory.GetFiles(Path.Combine(mRoot, "host", "Sample"), "*", SearchOption.AllDirectories))
            {
                string Copy = Path.Combine(mFolder, FileName.Substring(Path.Combine(mRoot, "host", "Sample").Length + 1));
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
            ProcessStartInfo Start = new ProcessStartInfo("mono", "\"" + Path.Combine(mRoot, "host/bin/Debug/net48/Host.exe") + "\" --solution \"" + Path.Combine(mFolder, "Contoso.sln") + "\" " + Steps + " --exit")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process Host = Process.Start(Start))
            {
                string Output = Host.StandardOutput.ReadToEnd();
                Assert.True(Host.WaitForExit(120000));
                return Output;
            }
        }

        [Fact]
        public void ThePackageStartsWithItsCommandsAndItsLicenceGateStopsAtTheLicensingDialog()
        {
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
        /// The host in this process, so that the user's part can be played: the licence request is cancelled,
        /// the logon dialog filled with the CRM stand-in's organization, a question answered Yes and other message boxes OK.
        /// </summary>
        [Fact]
        public void AddOrganizationLinksTheSolutionTheContextMenuNamesItAndProjectsAreLinkedAndUnlinked()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Assembly HostAssembly = Assembly.LoadFrom(Path.Combine(mRoot, "host/bin/Debug/net48/Host.exe"));
            Type Program = HostAssembly.GetType("Host.Program");
            List<string> Dialogs = new List<string>();
            // Mono has no WPF: the framework's UI-thread check needs the host's stand-in, which is beside Host.exe.
            ResolveEventHandler PresentationFramework = (sender, e) => e.Name.StartsWith("PresentationFramework,") ? Assembly.LoadFrom(Path.Combine(mRoot, "host/bin/Debug/net48/PresentationFramework.dll")) : null;
            AppDomain.CurrentDomain.AssemblyResolve += PresentationFramework;
            using (StandInServer Server = new StandInServer())
            using (Form MainForm = (Form)Activator.CreateInstance(HostAssembly.GetType("Host.MainForm"), true))
            using (Timer User = new Timer { Interval = 100 })
            {
                User.Tick += (sender, e) =>
                {
                    foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(Form => Form.Modal).ToList())
                    {
                        Dialogs.Add(Dialog.GetType().Name);
                        if (Dialog.GetType().Name == "frmLogon")
                        {
                            UserScript.Find<ComboBox>(Dialog, "comboBoxOrganizationURL").Text = Server.OrganizationURL;
                            UserScript.Find<TextEdit>(Dialog, "textEditDiscoveryURL").Text = Server.OrganizationURL;
                            UserScript.Find<TextEdit>(Dialog, "textEditUserName").Text = @"CONTOSO\administrator";
                            UserScript.Find<TextEdit>(Dialog, "textEditPassword").Text = "pass@word1";
                            UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick();
                        }
                        else if (Dialog is XtraMessageBoxForm)
                        {
                            // "Yes" where it is asked, else OK.
                            Dialogs.Add(((XtraMessageBoxForm)Dialog).MessageText);
                            Dialog.DialogResult = ((XtraMessageBoxForm)Dialog).MessageText.Contains("Would you like") ? DialogResult.Yes : DialogResult.OK;
                        }
                        else
                        {
                            Dialog.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                User.Start();
                try
                {
                    Program.GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[]
                    {
                        typeof(CRM_Solution_ManagerPackage).Assembly.Location, typeof(CRM_Solution_ManagerPackage).FullName,
                        new List<string[]> { new[] { "--solution", Path.Combine(mFolder, "Contoso.sln") }, new[] { "--select", "Contoso.sln" }, new[] { "--run", "cmdidCRMSolutionManagerAddOrganization" } }
                    });

                    Assert.Equal(new[] { "frmLicensing", "frmLogon" }, Dialogs.Distinct());
                    Dialogs.Clear();
                    CRMOrganization Organization = CRMSolutionFile.LoadFile(Path.Combine(mFolder, "Contoso.crmsolution")).Organizations.Single();
                    Assert.Equal(Server.OrganizationURL.ToLowerInvariant(), Organization.OrganizationURL);
                    object Commands = Program.GetField("Commands").GetValue(null);
                    Assert.StartsWith("CRM  (", (string)Commands.GetType().GetMethod("SubMenuText").Invoke(Commands, new object[] { "cmdidCRMSolutionManagerSolutionContextSubMenu" }));

                    // Projects: the plug-in project (a class library) is linked as an assembly project, then its link removed.
                    MethodInfo RunStep = Program.GetMethod("RunStep", BindingFlags.NonPublic | BindingFlags.Static);
                    RunStep.Invoke(null, new object[] { new[] { "--select", "Contoso.Plugins" }, false });
                    RunStep.Invoke(null, new object[] { new[] { "--run", "cmdidCRMSolutionManagerAddProject" }, false });
                    Assert.IsType<AssemblyProject>(CRMSolutionFile.LoadFile(Path.Combine(mFolder, "Contoso.crmsolution")).Organizations.Single().Projects.Single(Project => Project.Name == "Contoso.Plugins"));
                    RunStep.Invoke(null, new object[] { new[] { "--run", "cmdidCRMSolutionManagerRemoveProject" }, false });
                    Assert.Empty(CRMSolutionFile.LoadFile(Path.Combine(mFolder, "Contoso.crmsolution")).Organizations.Single().Projects);
                    Assert.Contains(Dialogs, Text => Text.StartsWith("Would you like to remove the link to CRM of the selected project"));
                }
                finally
                {
                    User.Stop();
                    object Commands = Program.GetField("Commands").GetValue(null);
                    ((IVsPackage)Commands?.GetType().GetField("Package").GetValue(Commands))?.Close();
                    CRM_Solution_ManagerPackage.ConnectionInfo = null;
                    foreach (string Field in new[] { "mApplicationObject", "mCRMSolutionFile", "mUserPreferences", "mMetadataCache" })
                    {
                        DteObject.SetPackageState(Field, null);
                    }
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    AppDomain.CurrentDomain.AssemblyResolve -= PresentationFramework;
                }
            }
        }
    }
}
