/*
 * Exercises the screens of a single linked file against a StandInServer: the new-item wizard that
 * links or creates a web resource, the edit dialog with its record lookup, and the
 * previous-versions dialog that previews and picks backups. LogOn builds the solution file,
 * organization, project and metadata cache and puts them in package state. Each test then drives a
 * dialog with UserScript steps and afterwards checks the server's records or the files on disk.
 * AutoInstall is switched off in the constructor and on again in Dispose. One test installs
 * DialogThreadContext around ShowDialog so continuations after awaits run on the dialog's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager.Forms;
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;
using static CRMSolutionManager.Tests.UserScript;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The screens of a linked file (new item, edit item with its record lookup, previous versions), opened as the
    /// item commands open them past their licence check and filled as a user would, against the CRM stand-in.
    /// </summary>
    public class FileScreenTests : IDisposable
    {
        /// <summary>
        /// Fixed ids of records the server is expected to hold: the script, the solution, a record
        /// found by the lookup, a report and a sitemap.
        /// </summary>
        private static readonly Guid AccountScriptId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e20");
        private static readonly Guid CustomizationsSolutionId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e72");
        private static readonly Guid LitwareId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e12");
        private static readonly Guid AccountSummaryId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e60");
        private static readonly Guid SitemapId = new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e30");

        /// <summary>
        /// A fresh folder per test instance, deleted with its contents in Dispose.
        /// </summary>
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public FileScreenTests()
        {
            // The screens call CRM on the test thread, which runs no message loop outside their dialogs.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public void Dispose()
        {
            CRM_Solution_ManagerPackage.ConnectionInfo = null;
            DteObject.SetPackageState("mCRMSolutionFile", null);
            DteObject.SetPackageState("mMetadataCache", null);
            // Turned back on so later code on this thread gets the default Windows Forms context
            // again.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Directory.Delete(mDirectory, true);
        }

        /// <summary>
        /// Logged on to the stand-in's organization, linked in a solution with one web-resource project whose current
        /// CRM solution is Contoso Customizations, its metadata cached.
        /// </summary>
        private GenericProject LogOn(StandInServer Server, out IOrganizationService Service)
        {
            Service = Server.Connection().GetOrganizationService();
            OrganizationMetadata Metadata = new OrganizationMetadata { OrganizationURL = Server.OrganizationURL };
            MetadataCache Cache = new MetadataCache(Path.Combine(mDirectory, "Contoso.crmmetadata"), true);
            Cache.OrganizationMetadatas.Add(Metadata);
            // A synchronous refresh, so entity metadata is in the cache before any screen opens.
            Metadata.RefreshFromCRM(Server.Discovery(Server.Connection()), Service).Wait();
            // Backups on publish are switched on here and on each linked file below; the
            // previous-versions tests depend on backups existing.
            CRMOrganization Organization = new CRMOrganization { OrganizationURL = Server.OrganizationURL, AutoBackupFilesOnPublish = true };
            // The current solution set here is the one the new-item wizard is expected to select.
            Organization.CurrentSolution.Id = CustomizationsSolutionId;
            GenericProject Project = new GenericProject { Name = "Web" };
            Organization.Projects.Add(Project);
            CRMSolutionFile Solution = new CRMSolutionFile(Path.Combine(mDirectory, "Contoso.crmsolution"));
            Solution.Organizations.Add(Organization);
            DteObject.SetPackageState("mCRMSolutionFile", Solution);
            DteObject.SetPackageState("mMetadataCache", Cache);
            CRM_Solution_ManagerPackage.ConnectionInfo = Server.Connection();
            return Project;
        }

        /// <summary>
        /// The seeded account.js, linked to a file of the project.
        /// </summary>
        private JavascriptFile LinkAccountScript(GenericProject Project)
        {
            // The link uses an absolute path. Its local body differs from the server's, so a
            // publish gives a new version that can be told apart from the older one.
            JavascriptFile File = new JavascriptFile { RelativeFilePath = Path.Combine(mDirectory, "account.js"), CRMId = AccountScriptId, AutoBackupFileOnPublish = true };
            Project.Files.Add(File);
            System.IO.File.WriteAllText(File.RelativeFilePath, "function onLoad() {\n    // version 2\n}");
            return File;
        }

        /// <summary>
        /// Presses the wizard's Next (Finish on its last page).
        /// </summary>
        private static void Next(Form Wizard)
        {
            // Finds the wizard's buttons by caption. First throws when neither Next nor Finish is
            // present, which fails the step.
            UserScript.Find<WizardControl>(Wizard, "wizardControl1").Controls.OfType<Button>().First(ButtonTemp => ButtonTemp.Text == "Next >" || ButtonTemp.Text == "Finish").PerformClick();
        }

        /// <summary>
        /// Presses the wizard's Back.
        /// </summary>
        private static void Back(Form Wizard)
        {
            UserScript.Find<WizardControl>(Wizard, "wizardControl1").Controls.OfType<Button>().First(ButtonTemp => ButtonTemp.Text == "< Back").PerformClick();
        }

        [Fact]
        public void NewItemWizardCreatesTheFilesWebResourceInTheProjectsSolution()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service;
                GenericProject Project = LogOn(Server, out Service);

                // As Add Item does for an unlinked file.
                FileLinkBase File = FileLinkBase.NewFile(ObjectHelper.GetResourceType("rating.js"));
                Project.Files.Add(File);
                File.RelativeFilePath = Path.Combine(mDirectory, "rating.js");
                System.IO.File.WriteAllText(File.RelativeFilePath, "var rating = 1;");

                // The user first links an existing script, then goes back and makes a new item after all.
                Guid Linked = Guid.Empty;
                // The steps choose Existing and go forward twice, the second Next linking the
                // file, then go back twice to the type page, choose New, fill in the name and
                // description, and finish.
                using (frmNewCRMFile Wizard = new frmNewCRMFile(CRM_Solution_ManagerPackage.DiscoveryService, Service, File, "rating.js"))
                using (UserScript User = new UserScript(
                    () => UserScript.Find<RadioGroup>(Wizard, "RadioGroupFileType").EditValue = "Existing",
                    () => Next(Wizard),
                    () => { Next(Wizard); Linked = File.CRMId; },
                    () => Back(Wizard),
                    () => Back(Wizard),
                    () => UserScript.Find<RadioGroup>(Wizard, "RadioGroupFileType").EditValue = "New",
                    () => Next(Wizard),
                    () => UserScript.Find<TextEdit>(Wizard, "TextEditDisplayName").Text = "Rating",
                    () => UserScript.Find<MemoEdit>(Wizard, "MemoEditDescription").Text = "Rates accounts.",
                    () => Next(Wizard)))
                {
                    Assert.Equal(DialogResult.OK, Wizard.ShowDialog());
                    Assert.Empty(User.MessageBoxes);
                    // No step picks a solution, so the selected one is expected to be the current
                    // solution LogOn set.
                    Assert.Equal("ContosoCustomizations", Wizard.SelectedSolutionUniqueName);
                    // The record is created afterwards through UpdateFile, using the wizard's
                    // entity and selected solution; Successfull reports whether it worked.
                    Assert.True(new CRM_Solution_ManagerPackage().UpdateFile(Service, File, Wizard.Entity, Wizard.SelectedSolutionUniqueName, false).Successfull);
                }

                Assert.NotEqual(Guid.Empty, Linked);
                // The created record has a different id from the one linked first.
                Assert.NotEqual(Linked, File.CRMId);
                Entity Record = Service.Retrieve("webresource", File.CRMId, new ColumnSet("name", "displayname", "description", "content", "webresourcetype"));
                Assert.StartsWith("new_", Record.GetAttributeValue<string>("name"));
                Assert.EndsWith("rating.js", Record.GetAttributeValue<string>("name"));
                Assert.Equal("Rating", Record.GetAttributeValue<string>("displayname"));
                Assert.Equal("Rates accounts.", Record.GetAttributeValue<string>("description"));
                Assert.Equal(3, Record.GetAttributeValue<OptionSetValue>("webresourcetype").Value);
                // The content sent is base64 of the file's UTF-8 text, so decoding it gives back
                // what was written to disk.
                Assert.Equal("var rating = 1;", Encoding.UTF8.GetString(Convert.FromBase64String(Record.GetAttributeValue<string>("content"))));
                // The created record must be a component of the solution that LogOn made current.
                Entity Component = ObjectHelper.FindEntity(Service, "solutioncomponent", new ColumnSet("solutionid"), false, new ConditionExpression("objectid", ConditionOperator.Equal, File.CRMId));
                Assert.Equal(CustomizationsSolutionId, Component.GetAttributeValue<Microsoft.Xrm.Sdk.EntityReference>("solutionid").Id);
            }
        }

        /// <summary>
        /// Runs what is posted to it on the thread of the given control's window, through its message loop. (Mono's
        /// WindowsFormsSynchronizationContext posts to the thread that first made one, which a test need not be on.)
        /// </summary>
        private sealed class DialogThreadContext : SynchronizationContext
        {
            /// <summary>
            /// The control whose window thread all callbacks are sent to; it must have a handle
            /// when Post or Send is called.
            /// </summary>
            private readonly Control mControl;

            public DialogThreadContext(Control Control)
            {
                mControl = Control;
            }

            public override void Post(SendOrPostCallback Callback, object State)
            {
                // BeginInvoke queues the callback on the control's thread and returns at once, as
                // Post must; Send uses Invoke and waits for the callback to finish.
                mControl.BeginInvoke(Callback, State);
            }

            public override void Send(SendOrPostCallback Callback, object State)
            {
                mControl.Invoke(Callback, State);
            }
        }

        [Fact]
        public void EditItemSavesTheDescriptionAndDebugsOnTheRecordChosenInTheLookup()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service;
                JavascriptFile File = LinkAccountScript(LogOn(Server, out Service));
                frmLookup Lookup = null;

                using (frmEditCRMFile Dialog = new frmEditCRMFile(File))
                using (UserScript User = new UserScript(
                    () =>
                    {
                        // The dialog loads after it is shown. Fields are filled only once its
                        // private mIsLoading turns false, so the load cannot overwrite them.
                        WaitFor(() => !Field<bool>(Dialog, "mIsLoading"));
                        UserScript.Find<MemoEdit>(Dialog, "MemoEditDescription").Text = "Runs on the account and lead forms.";
                    },
                    () => UserScript.Find<RadioGroup>(Dialog, "EnumRadioGroupDebugType").EditValue = eDebugType.EditEntity,
                    () =>
                    {
                        ButtonEdit Record = UserScript.Find<ButtonEdit>(Dialog, "buttonEditEntity");
                        // The lookup opens as a modal form. Clicking through BeginInvoke lets this
                        // step return, so the step timer restarts and the next step runs inside
                        // the lookup's message loop.
                        Dialog.BeginInvoke(new Action(() => Record.PerformClick(Record.Properties.Buttons.Cast<EditorButton>().First(ButtonTemp => ButtonTemp.Kind != ButtonPredefines.Delete))));
                    },
                    () =>
                    {
                        // The lookup opens on its first entity type and view; the accounts' view is searched for the
                        // name typed.
                        WaitFor(() => (Lookup = Open<frmLookup>()) != null && !Field<bool>(Lookup, "mIsLoading") && Field<EntityCollection>(Lookup, "mCurrentEntities") != null);
                        LookUpEdit EntityType = UserScript.Find<LookUpEdit>(Lookup, "lookUpEditEntityType");
                        EntityMetadata Account = ((System.Collections.IEnumerable)EntityType.Properties.DataSource).Cast<EntityMetadata>().First(MetadataTemp => MetadataTemp.LogicalName == "account");
                        ButtonEdit Search = UserScript.Find<ButtonEdit>(Lookup, "buttonEditSearch");
                        Search.Text = "Litware";
                        // Choosing account is relied on to search for the typed name. When account
                        // is already chosen, no change happens, so the search button is clicked
                        // instead.
                        if (EntityType.EditValue != Account)
                            EntityType.EditValue = Account;
                        else
                            Search.PerformClick(Search.Properties.Buttons.Cast<EditorButton>().First(ButtonTemp => ButtonTemp.Kind != ButtonPredefines.Delete));
                        GridView Results = Field<GridView>(Lookup, "GridViewResults");
                        // Waits until the grid shows exactly one row holding the expected record
                        // before focusing it, so OK picks that record.
                        WaitFor(() => Results.RowCount == 1 && ((Entity)Results.GetRow(0)).Id == LitwareId);
                        Results.FocusedRowHandle = 0;
                    },
                    () => UserScript.PressOK(Lookup),
                    () => UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick()))
                {
                    // The lookup's search continues where it was awaited, on the dialogs' thread as on Visual Studio's UI
                    // thread: with no forms' context it went on on a pool thread, racing the grid's painting.
                    SynchronizationContext Previous = SynchronizationContext.Current;
                    // The context is installed only for the ShowDialog call and restored in
                    // finally, even when the dialog fails.
                    SynchronizationContext.SetSynchronizationContext(new DialogThreadContext(Dialog));
                    try
                    {
                        Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                    }
                    finally
                    {
                        SynchronizationContext.SetSynchronizationContext(Previous);
                    }
                    Assert.Empty(User.MessageBoxes);
                }

                Assert.Equal(eDebugType.EditEntity, File.DebugInfo.DebugType);
                Assert.Equal("account", File.DebugInfo.Entity.LogicalName);
                Assert.Equal(LitwareId, File.DebugInfo.Entity.Id);
                // Saved, unpublished: the form publishes only the app's own web resource categories.
                Assert.Equal("Runs on the account and lead forms.", ObjectHelper.GetUnPublishedEntityById(Service, "webresource", AccountScriptId, new ColumnSet("description")).GetAttributeValue<string>("description"));

                // Reopened as creating an account (no record id, so no entity type shown), the dialog saves as it is.
                File.DebugInfo.DebugType = eDebugType.CreateEntity;
                // The entity's logical name is kept while only its id is cleared.
                File.DebugInfo.Entity.Id = Guid.Empty;
                using (frmEditCRMFile Dialog = new frmEditCRMFile(File))
                using (UserScript User = new UserScript(() => { WaitFor(() => !Field<bool>(Dialog, "mIsLoading")); UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick(); }))
                {
                    Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                }
                // A save with no changes keeps both the debug type and the entity's logical name.
                Assert.Equal(eDebugType.CreateEntity, File.DebugInfo.DebugType);
                Assert.Equal("account", File.DebugInfo.Entity.LogicalName);
            }
        }

        [Fact]
        public void PreviousVersionsListsTheBackupsAndSavesTheChosenOneUnderANewName()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service;
                JavascriptFile File = LinkAccountScript(LogOn(Server, out Service));
                // Publishing backs up the new version beside the seeded one of 2014.
                Assert.True(CRM_Solution_ManagerPackage.PublishHelper.Update(Service, File, null, null, true).Successfull);

                int Listed = 0;
                string SuggestedName = null;
                using (frmPreviousVersions Dialog = new frmPreviousVersions(Service, File))
                using (UserScript User = new UserScript(
                    () =>
                    {
                        // Records how many versions are listed and focuses the one published in
                        // 2014, which also loads its preview.
                        TreeList Versions = UserScript.Find<TreeList>(Dialog, "TreeListHistoryItems");
                        Listed = Versions.Nodes.Count;
                        Versions.FocusedNode = Versions.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(NodeTemp => ((frmPreviousVersions.HistoryItem)Versions.GetDataRecordByNode(NodeTemp)).DatePublished.Year == 2014);
                    },
                    () => Dialog.BeginInvoke(new Action(UserScript.Find<SimpleButton>(Dialog, "SimpleButtonSaveAs").PerformClick)),
                    () =>
                    {
                        // The suggested name is kept so the test can check it defaults to the
                        // file's own name.
                        TextEdit Name = UserScript.Find<TextEdit>(Open<frmSaveAsName>(), "TextEditName");
                        SuggestedName = Name.Text;
                        Name.Text = "account.2014.js";
                    },
                    () => UserScript.PressOK(Open<frmSaveAsName>())))
                {
                    Assert.Equal(DialogResult.Yes, Dialog.ShowDialog());
                    Assert.Empty(User.MessageBoxes);
                    Assert.Equal(2, Listed);
                    Assert.Equal("account.js", SuggestedName);
                    Assert.Equal("account.2014.js", Dialog.SaveAsName);
                    // The preview showed the chosen version, as the handler then writes it (decoded).
                    Assert.Equal("function onLoad() {\n}", UserScript.Find<RichEditControl>(Dialog, "RichEditControl").Document.Text);
                    // The chosen item's content is base64 of UTF-8 text; decoded, it matches the
                    // preview.
                    Assert.Equal("function onLoad() {\n}", Encoding.UTF8.GetString(Convert.FromBase64String(Dialog.SelectedHistoryItem.Content)));
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASitemapOrReportPublishedTwiceWithBackupsPreviewsEachVersionAndIsRevertedToTheFirstXml(bool Report)
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service;
                GenericProject Project = LogOn(Server, out Service);
                // The theory runs once with a sitemap link and once with a report link, each with
                // backups on and a fixed CRM id.
                FileLinkBase Linked = Report
                    ? (FileLinkBase)new ReportFile { RelativeFilePath = Path.Combine(mDirectory, "Account Summary.rdl"), CRMId = AccountSummaryId, AutoBackupFileOnPublish = true }
                    : new SitemapFile { RelativeFilePath = Path.Combine(mDirectory, "Sitemap.crmsitemap"), CRMId = SitemapId, AutoBackupFileOnPublish = true };
                Project.Files.Add(Linked);
                // The first XML version; the second replaces Customers with Sales, so the two
                // previews can be told apart.
                string First = Report
                    ? "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition\"><Description>Customers</Description></Report>"
                    : "<SiteMap><Area Id=\"Workplace\"><Group Id=\"Customers\"><SubArea Id=\"nav_accts\" Entity=\"account\" /></Group></Area></SiteMap>";
                System.IO.File.WriteAllText(Linked.RelativeFilePath, First);
                // First publish, which creates the first backup.
                Assert.True(CRM_Solution_ManagerPackage.PublishHelper.Update(Service, Linked, null, null, true).Successfull);
                // A backup is named after the second it was made in.
                Thread.Sleep(1000);
                // Second publish of the changed text, made at least a second later, so it gets a
                // separate backup.
                System.IO.File.WriteAllText(Linked.FilePath, First.Replace("Customers", "Sales"));
                Assert.True(CRM_Solution_ManagerPackage.PublishHelper.Update(Service, Linked, null, null, true).Successfull);

                // Revert to Previous Version: each version previewed, newest first, then the older backup chosen, and
                // written as the revert handler writes it.
                List<string> Previews = new List<string>();
                using (frmPreviousVersions Dialog = new frmPreviousVersions(Service, Linked))
                using (UserScript User = new UserScript(
                    () =>
                    {
                        TreeList Versions = UserScript.Find<TreeList>(Dialog, "TreeListHistoryItems");
                        // Walks the versions newest first by publish date. Focusing each node
                        // updates the preview, whose text is parsed and reformatted so whitespace
                        // differences don't matter.
                        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode Node in Versions.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().OrderByDescending(NodeTemp => ((frmPreviousVersions.HistoryItem)Versions.GetDataRecordByNode(NodeTemp)).DatePublished))
                        {
                            Versions.FocusedNode = Node;
                            Previews.Add(XElement.Parse(UserScript.Find<RichEditControl>(Dialog, "RichEditControl").Document.Text).ToString());
                        }
                    },
                    // Revert, its question answered Yes.
                    () => Dialog.DialogResult = DialogResult.OK))
                {
                    Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                    Assert.Empty(User.MessageBoxes);
                    // Two previews, newest first: the second publish, then the first.
                    Assert.Equal(new[] { First.Replace("Customers", "Sales"), First }.Select(Text => XElement.Parse(Text).ToString()), Previews);
                    // The loop left the oldest version focused, so SelectedHistoryItem holds the
                    // first XML, which WriteFileToDisk writes over the linked file.
                    Assert.True(CRM_Solution_ManagerPackage.WriteFileToDisk(Linked.FileType, Linked.FilePath, Dialog.SelectedHistoryItem.Content));
                }
                // Compared after parsing both sides, so any formatting applied while writing is
                // ignored.
                Assert.Equal(XElement.Parse(First).ToString(), XElement.Parse(System.IO.File.ReadAllText(Linked.FilePath)).ToString());
            }
        }
    }
}
