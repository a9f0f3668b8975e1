using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    }
}
