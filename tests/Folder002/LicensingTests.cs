/*
 * Tests the licensing logic: reading licence files from a folder, verifying a licence against the
 * licensing service, and how the package reacts to the answer. LicenseStandIn starts a local
 * licensing service process on a free loopback port and points LicenseHelper at it; it must be
 * disposed to end that process. The tests then give the package's static licence field a value and
 * invoke its private completion handler and validity check through reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The licensing service stand-in (stubs/LicenseServer) started on a free loopback port, with
    /// LicenseHelper's address setting pointed at it.
    /// </summary>
    internal class LicenseStandIn : IDisposable
    {
        private readonly Process mProcess;

        public LicenseStandIn()
        {
            // Binding to port 0 lets the system choose a free port, which is read and released so
            // the child process can listen on it.
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();

            string Root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it finds the folder holding
            // CRMSolutionManager.csproj, the base for the service executable's path.
            while (!File.Exists(Path.Combine(Root, "CRMSolutionManager.csproj")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            mProcess = Process.Start(new ProcessStartInfo("mono", Path.Combine(Root, "stubs/LicenseServer/bin/Debug/net48/LicenseServer.exe") + " " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string Line;
            // Blocks until the service prints its listening line, or until its output ends; only
            // then are requests sent.
            while ((Line = mProcess.StandardOutput.ReadLine()) != null && !Line.StartsWith("Licensing stand-in listening"))
            {
            }
            // The rest of the output is drained so the child never blocks on a full redirected
            // pipe.
            mProcess.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            LicenseHelper.ServerAddress = "http://127.0.0.1:" + Port + "/Licensing2.svc";
        }

        public void Dispose()
        {
            // The service runs until killed; waiting for exit before disposing releases the port
            // for the next test.
            mProcess.Kill();
            mProcess.WaitForExit();
            mProcess.Dispose();
        }
    }

    public class LicensingTests
    {
        private static readonly Type Package = typeof(CRM_Solution_ManagerPackage);

        private static void WriteLicenseFile(string Folder, LicenseFileInfo License)
        {
            // The file name is the licence key plus ".lic", the same form the test later expects
            // in FilePath.
            using (XmlWriter Writer = XmlWriter.Create(Path.Combine(Folder, License.LicenseKey + ".lic")))
            {
                new DataContractSerializer(typeof(LicenseFileInfo)).WriteObject(Writer, License);
            }
        }

        [Fact]
        public void LicenceFilesAreReadAndTheRefusingServiceDropsTheLicence()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // A file that claims to be valid, one of another product, and one that is no licence.
            LicenseFileInfo Claimed = new LicenseFileInfo { LicenseKey = Guid.NewGuid(), Product = "CRM Solution Manager v3", EmailAddress = "dev@contoso.example", Version = new Version(3, 0), IsValidLicenseFile = true, ExpirationDate = DateTime.Now.AddYears(1) };
            WriteLicenseFile(Folder, Claimed);
            // This file claims validity too, but for a product that is not in the list passed
            // below.
            WriteLicenseFile(Folder, new LicenseFileInfo { LicenseKey = Guid.NewGuid(), Product = "Another Product", Version = new Version(3, 0), IsValidLicenseFile = true });
            // A ".lic" file that is not serialized licence data at all.
            File.WriteAllText(Path.Combine(Folder, "notes.lic"), "not a licence");

            List<LicenseFileInfo> Licenses = LicenseHelper.GetValidLicenseFileInfos(Folder, new List<string> { "CRM Solution Manager v3", "CRM Solution Manager Trial v3" });
            LicenseFileInfo License = Assert.Single(Licenses);
            Assert.Equal(Claimed.LicenseKey, License.LicenseKey);
            Assert.Equal(Path.Combine(Folder, Claimed.LicenseKey + ".lic"), License.FilePath);
            // The file's own valid flag is not carried over by reading, so the licence is not yet
            // valid.
            Assert.False(License.IsValidLicenseFile);

            using (new LicenseStandIn())
            {
                VerifyLicenseResponse2 Response = LicenseHelper.VerifyLicense(License);
                Assert.False(Response.IsValid);
                // A refusal comes back as not valid with no system error, which tells it apart
                // from a service that cannot be reached.
                Assert.True(string.IsNullOrEmpty(Response.SystemError));

                // The package takes the answer as it does after loading its licences.
                Package.GetField("mLicenseInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, License);
                Package.GetMethod("CheckLicensesOnServerAsyncCompleted", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Response });
                // After a refusal the package drops its current licence.
                Assert.Null(CRM_Solution_ManagerPackage.LicenseInfo);

                Assert.False(LicenseHelper.ActivateLicense(Folder, Guid.NewGuid(), "dev@contoso.example").Success);
                Assert.False(LicenseHelper.RequestTrialLicense(Folder, "dev@contoso.example", "CRM Solution Manager Trial v3").Success);
                // Neither failed request wrote a file, so the folder still holds only the three
                // written above.
                Assert.Equal(3, Directory.GetFiles(Folder).Length);
            }
        }

        [Fact]
        public void AnUnreachableServiceKeepsTheLicenceButDoesNotMakeItValid()
        {
            LicenseFileInfo License = new LicenseFileInfo { LicenseKey = Guid.NewGuid(), Product = "CRM Solution Manager v3", Version = new Version(3, 0) };
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            // The probe is stopped after its port is read, so nothing listens at this address and
            // the call cannot connect.
            LicenseHelper.ServerAddress = "http://127.0.0.1:" + ((IPEndPoint)Probe.LocalEndpoint).Port + "/Licensing2.svc";
            Probe.Stop();

            VerifyLicenseResponse2 Response = LicenseHelper.VerifyLicense(License);
            Assert.False(Response.IsValid);
            // The connection failure shows up as a system error instead of a refusal.
            Assert.False(string.IsNullOrEmpty(Response.SystemError));
            Assert.False(License.IsValidLicenseFile);

            Package.GetField("mLicenseInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, License);
            Package.GetMethod("CheckLicensesOnServerAsyncCompleted", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Response });
            // Unlike a refusal, a failed call leaves the package holding the same licence object.
            Assert.Same(License, CRM_Solution_ManagerPackage.LicenseInfo);
            Assert.False((bool)Package.GetMethod("IsValidLicense", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { false }));
        }

        [Fact]
        public void WithNoLicenceTheProgramIsNotLicensed()
        {
            // With no licence loaded, the validity check answers false.
            Package.GetField("mLicenseInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.False((bool)Package.GetMethod("IsValidLicense", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { false }));
        }
    }
}
