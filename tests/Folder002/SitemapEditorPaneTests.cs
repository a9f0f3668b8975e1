/*
 * Opens a sitemap file through SitemapEditorFactory the same way Visual Studio does, then checks
 * the dirty flag and saving of the resulting pane. One test runs with a logon and loaded metadata,
 * the other with neither. Each test instance writes its own temporary file in the constructor and
 * deletes it in Dispose. Package state set through DteObject is cleared again in Dispose, so no
 * test passes it on to the next. Open returns the pane only after checking that the factory gave
 * the same object as view and data, and that LoadDocData succeeded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager_Common;
using DevExpress.XtraEditors;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// A .crmsitemap opened as Visual Studio opens it: the package's SitemapEditorFactory makes the document, whose
    /// view and data are one SitemapEditorPane.
    /// </summary>
    public class SitemapEditorPaneTests : IDisposable
    {
        /// <summary>
        /// A single area with one group and one sub-area. The edit test rewrites the area's Id from
        /// SFA, and the no-logon test compares the saved file with this text.
        /// </summary>
        private const string Sitemap = "<SiteMap><Area Id='SFA' ResourceId='Area_Sales'><Group Id='Customers'><SubArea Id='nav_accts' Entity='account' /></Group></Area></SiteMap>";

        /// <summary>
        /// A fresh GUID name for each test instance keeps repeated or parallel runs from sharing a
        /// file.
        /// </summary>
        private readonly string mFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".crmsitemap");

        public SitemapEditorPaneTests()
        {
            // The test thread runs no message loop to pump a forms' synchronization context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            File.WriteAllText(mFileName, Sitemap);
            // The application object is placed in the package before any test calls Open, so the
            // factory always runs with it set.
            DteObject.SetPackageState("mApplicationObject", DteObject.Solution("Web"));
        }

        public void Dispose()
        {
            // The static connection and every package field a test may set outlive the test
            // instance, so each is reset here. AutoInstall is restored to mirror the constructor.
            CRM_Solution_ManagerPackage.ConnectionInfo = null;
            DteObject.SetPackageState("mApplicationObject", null);
            DteObject.SetPackageState("mMetadataCache", null);
            DteObject.SetPackageState("mCRMSolutionFile", null);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            File.Delete(mFileName);
        }

        /// <summary>
        /// The pane the factory makes for the file, as Visual Studio receives it.
        /// </summary>
        private SitemapEditorPane Open()
        {
            SitemapEditorFactory Factory = new SitemapEditorFactory(new CRM_Solution_ManagerPackage());
            IntPtr View, Data;
            string Caption;
            Guid CommandUI;
            int Flags;
            // CEF_OPENFILE with no hierarchy and no existing doc data asks the factory for a new
            // view and data pair for the file. Both come back as COM IUnknown pointers.
            Assert.Equal(VSConstants.S_OK, Factory.CreateEditorInstance(VSConstants.CEF_OPENFILE, mFileName, null, null, 0, IntPtr.Zero, out View, out Data, out Caption, out CommandUI, out Flags));
            // The pointers are turned back into managed objects. The pane must serve as both view
            // and data, so the same instance is expected from each pointer.
            SitemapEditorPane Pane = (SitemapEditorPane)Marshal.GetObjectForIUnknown(Data);
            Assert.Same(Pane, Marshal.GetObjectForIUnknown(View));
            // The factory only creates the pane; the file's content is read by this LoadDocData
            // call.
            Assert.Equal(VSConstants.S_OK, ((IVsPersistDocData)Pane).LoadDocData(mFileName));
            return Pane;
        }

        /// <summary>
        /// IsDocDataDirty reports through an out parameter. These tests expect 0 for clean and 1
        /// for modified.
        /// </summary>
        private static int Dirty(IVsPersistDocData DocData)
        {
            int IsDirty;
            DocData.IsDocDataDirty(out IsDirty);
            return IsDirty;
        }

        private static void Save(IVsPersistDocData DocData)
        {
            string NewName;
            int Canceled;
            // VSSAVE_Save writes back to the file the data was loaded from. The returned name and
            // cancel flag are not used.
            Assert.Equal(VSConstants.S_OK, DocData.SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out NewName, out Canceled));
        }

        [Fact]
        public void AnEditInTheOpenedSitemapMakesItDirtyUntilItIsSavedToItsFile()
        {
            using (StandInServer Server = new StandInServer())
            {
                ConnectionInfo Connection = Server.Connection();
                // The logon is published through the package's static ConnectionInfo, which
                // Dispose resets to null.
                CRM_Solution_ManagerPackage.ConnectionInfo = Connection;
                OrganizationMetadata Organization = new OrganizationMetadata { OrganizationURL = Connection.OrganizationURL };
                MetadataCache Cache = new MetadataCache(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cache"), true);
                Cache.OrganizationMetadatas.Add(Organization);
                // Wait blocks until RefreshFromCRM has filled the organization's metadata from the
                // server, so it is complete before the editor opens.
                Organization.RefreshFromCRM(Server.Discovery(Connection), Connection.GetOrganizationService()).Wait();
                DteObject.SetPackageState("mMetadataCache", Cache);
                // The solution file takes the sitemap's path with the .crmsolution extension, so
                // it sits beside the temporary file.
                DteObject.SetPackageState("mCRMSolutionFile", new CRMSolutionFile(Path.ChangeExtension(mFileName, ".crmsolution")));

                using (SitemapEditorPane Pane = Open())
                using (Form Form = new Form())
                {
                    // The pane's window is the SitemapEditor control itself. It is hosted on a
                    // shown form and pending messages are pumped before its state is checked.
                    SitemapEditor Editor = (SitemapEditor)Pane.Window;
                    Editor.Dock = DockStyle.Fill;
                    Form.Controls.Add(Editor);
                    Form.Show();
                    Application.DoEvents();
                    Assert.True(Editor.Enabled);
                    // Loading alone must leave the doc data clean.
                    Assert.Equal(0, Dirty(Pane));

                    // The area is the object edited first; its Id is typed into the editor.
                    TextEdit Id = (TextEdit)typeof(SitemapEditor).GetField("TextEditID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Editor);
                    // Setting EditValue on the private Id editor is the whole edit. Without any
                    // save, the pane must already report dirty.
                    Id.EditValue = "Sales";
                    Assert.Equal(1, Dirty(Pane));

                    Save(Pane);
                    Assert.Equal(0, Dirty(Pane));
                    // The file on disk is reloaded after the save, and its first Area must carry
                    // the typed Id.
                    Assert.Equal("Sales", (string)XDocument.Load(mFileName).Root.Element("Area").Attribute("Id"));
                }
                // The cache file was named in the temp folder by this test, so the test deletes
                // it.
                File.Delete(Cache.FileName);
            }
        }

        [Fact]
        public void WithoutALogonTheEditorIsDisabledAndTheFileIsKeptAsItWas()
        {
            using (SitemapEditorPane Pane = Open())
            {
                // With no ConnectionInfo set, the editor stays disabled and holds no document, yet
                // the pane is clean.
                Assert.False(((SitemapEditor)Pane.Window).Enabled);
                Assert.Null(((SitemapEditor)Pane.Window).Document);
                Assert.Equal(0, Dirty(Pane));
                Save(Pane);
                // XNode.DeepEquals compares the element trees, so reserializing passes while any
                // changed name or value fails.
                Assert.True(XNode.DeepEquals(XDocument.Parse(Sitemap), XDocument.Load(mFileName)));
            }
        }
    }
}
