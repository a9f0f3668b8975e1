/*
 * Checks downloading linked files from CRM. A script and an image linked to web resources on a
 * StandInServer get the server's content written to disk, while an assembly link keeps its built
 * file because its file type is not downloadable. Package static state is set for the call and
 * cleared in Dispose, together with the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Text;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class DownloadTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder under the temp path, deleted with its contents in
        /// Dispose.
        /// </summary>
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            CRM_Solution_ManagerPackage.ConnectionInfo = null;
            DteObject.SetPackageState("mApplicationObject", null);
            Directory.Delete(mDirectory, true);
        }

        [Fact]
        public void LinkedFilesGetCRMsContentAndAnAssemblyIsLeftAsBuilt()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                CRM_Solution_ManagerPackage.ConnectionInfo = Server.Connection();
                // Supplies the application object that the package reads from its private state
                // during the download.
                DteObject.SetPackageState("mApplicationObject", DteObject.Solution("Web"));

                // A script link with old content on disk, built by PublishTests.LinkedFile; its
                // CRM id is then pointed at the server's script record.
                JavascriptFile Script = PublishTests.LinkedFile<JavascriptFile>(mDirectory, "account.js", "// old", false);
                Script.CRMId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e20");
                PNGFile Logo = new PNGFile { RelativeFilePath = Path.Combine(mDirectory, "logo.png"), CRMId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e24") };
                AssemblyFile Plugins = new AssemblyFile { RelativeFilePath = Path.Combine(mDirectory, "Plugins.dll"), CRMId = Guid.NewGuid() };
                Script.Project.Files.Add(Logo);
                Script.Project.Files.Add(Plugins);
                File.WriteAllText(Logo.RelativeFilePath, "old");
                // The assembly file holds a marker text, so the test can see that the download did
                // not replace it.
                File.WriteAllText(Plugins.RelativeFilePath, "built");

                // An update waiting to be published is what a download brings.
                Entity Change = new Entity("webresource") { Id = Script.CRMId };
                // Content is stored as base64 of UTF-8 text, the same form the written file is
                // later compared against.
                Change["content"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("function onLoad() { }"));
                Service.Update(Change);

                // A download error is shown in a message box: it is closed and reported.
                string Error = null;
                // DownloadFilesFromCRM shows errors in a message box that would wait for the user.
                // Closing every open box when the application goes idle keeps the call from
                // blocking, and the last text is kept for the assertion.
                EventHandler CloseMessage = (sender, e) =>
                {
                    foreach (XtraMessageBoxForm Message in Application.OpenForms.OfType<XtraMessageBoxForm>().ToList())
                    {
                        Error = Message.MessageText;
                        Message.Close();
                    }
                };
                Application.Idle += CloseMessage;
                CRM_Solution_ManagerPackage.DownloadFilesFromCRM(Service, new List<FileLinkBase> { Script, Logo, Plugins }, null);
                // Removed right after the call so the handler does not outlive this test.
                Application.Idle -= CloseMessage;

                Assert.Null(Error);

                Assert.Equal("function onLoad() { }", File.ReadAllText(Script.FilePath));
                string LogoContent = Service.Retrieve("webresource", Logo.CRMId, new ColumnSet("content")).GetAttributeValue<string>("content");
                // The image is compared as raw bytes after decoding the server's base64 content.
                Assert.Equal(Convert.FromBase64String(LogoContent), File.ReadAllBytes(Logo.FilePath));
                Assert.Equal("built", File.ReadAllText(Plugins.FilePath));
                // Also asserts the reason the assembly stayed as built: its file type is reported
                // as not valid to download.
                Assert.False(CRM_Solution_ManagerPackage.IsValidFileToDownload(Plugins.FileType));
            }
        }
    }
}
