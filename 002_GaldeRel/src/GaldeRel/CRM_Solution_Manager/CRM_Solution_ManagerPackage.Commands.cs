/*
 * Handles the commands of the package's CRM menus in Visual Studio and the events that keep its
 * state current. Each BeforeQueryStatus handler sets a command's Visible and Enabled from the link
 * state, the current organization, the licence or the selection. Each Clicked handler wraps its
 * work in try/catch, so a failure is shown as a message and does not reach the shell. Most
 * commands follow one order: check the licence, log on if needed, show a splash screen, call CRM
 * through a new organization service, save the CRM solution file, and close the splash screen in
 * finally. The solution file, preferences, licence and current organization are held in package
 * fields and properties that every handler shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

using EnvDTE;

using Microsoft.VisualStudio.Shell;
using Microsoft.Xrm.Sdk;

using CRM_Solution_Manager.Forms;
using CRM_Solution_Manager.Helpers;
using CRM_Solution_Manager_Common;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// The command handlers that Initialize registers and the other parts do not hold, with the
    /// event wiring and the menu, licence and error helpers that the other parts call.
    /// </summary>
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Constants
        // The vendor's pages; the same placeholder site as the upgrade dialog's links.
        private const string PurchaseURL = "http://upgrade-info.example/Purchase.aspx";
        private const string HelpURL = "http://upgrade-info.example/Help.aspx";
        #endregion

        #region Events

        /// <summary>
        /// Wires the solution and project item events of Visual Studio to their handlers. A
        /// source that Initialize could not get is skipped.
        /// </summary>
        private void AttachEvents()
        {
            // Handlers are added with += and never removed here, so AttachEvents must run only
            // once. A second call would make every handler run twice for each event.
            if (mSolutionEvents != null)
            {
                mSolutionEvents.Opened += SolutionOpened;
                mSolutionEvents.BeforeClosing += SolutionClosing;
                mSolutionEvents.BeforeClosing += CloseToolWindows;
                mSolutionEvents.Renamed += SolutionRenamed;
                mSolutionEvents.ProjectRenamed += ProjectRenamed;
            }

            // C# and VB projects raise their item events through separate sources, so the same
            // three handlers are attached to each one that exists.
            foreach (ProjectItemsEvents ProjectItemsEventsTemp in new ProjectItemsEvents[] { mCSharpProjectItemsEvents, mVBProjectItemsEvents })
            {
                if (ProjectItemsEventsTemp != null)
                {
                    ProjectItemsEventsTemp.ItemAdded += ItemAdded;
                    ProjectItemsEventsTemp.ItemRemoved += ItemRemoved;
                    ProjectItemsEventsTemp.ItemRenamed += ItemRenamed;
                }
            }

            if (mDocumentEvents != null)
            {
                mDocumentEvents.DocumentSaved += DocumentSaved;
            }
        }

        /// <summary>
        /// The settings and the solution link file are edited as documents (Options, Edit
        /// Organization Details); saving one makes the package read it again. A document's name
        /// is its full path, so the settings file's path is compared as one.
        /// </summary>
        private void DocumentSaved(Document Document)
        {
            try
            {
                // Path.GetFullPath turns the configured settings path into an absolute one, so it
                // can be compared with the document's full name. Case is ignored, as file paths
                // are on Windows.
                if (string.Equals(Document.FullName, Path.GetFullPath(FileHelper.ConfigurationFilePath), StringComparison.OrdinalIgnoreCase))
                {
                    Logger.LogInfo("The user settings were saved. Reloading them.");
                    // Nothing is read here; only the cached field is cleared.
                    mUserSettings = null;
                }
                else if ((CRMSolutionFile != null) && string.Equals(Document.FullName, CRMSolutionFile.FileName, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.LogInfo("The CRM solution file was saved. Reloading it.");
                    // The file is reloaded from its own FileName, and the new object replaces the
                    // field before the menu captions are refreshed, so the captions reflect the
                    // saved edit.
                    mCRMSolutionFile = CRMSolutionFile.LoadFile(CRMSolutionFile.FileName);
                    UpdateCRMMenuCaptions();
                }
            }
            catch (Exception ex)
            {
                // A bad edit to either file is reported here rather than thrown into the editor's
                // save.
                ShowErrorMessage("There was an error reading the saved file.", "Error", ex);
            }
        }

        /// <summary>
        /// Passes an exception on to the caller (the shell for a command, the thread for a file
        /// watcher) with its original stack trace. Callers log it first.
        /// </summary>
        internal static void ReThrowException(Exception Ex)
        {
            // Capture keeps the original stack trace, which throw ex would restart at this method;
            // the method itself never returns normally.
            ExceptionDispatchInfo.Capture(Ex).Throw();
        }

        #endregion Events

        #region Solution Menu

        private void CreateNewSolutionButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Disabled while IsCreatingNewSolution is true, so a second creation cannot be started
            // on top of a running one.
            oCommand.Visible = true;
            oCommand.Enabled = !IsCreatingNewSolution;
        }

        /// <summary>
        /// Creates an empty Visual Studio solution of the given name beside the current one (or
        /// in the documents folder), gives it its CRM solution, preference and metadata files and
        /// links it to an organization.
        /// </summary>
        private void CreateNewSolution()
        {
            MyXtraForms.frmTextInput Dialog = new MyXtraForms.frmTextInput("New CRM Solution", "Solution name:");
            // Cancel or an empty name ends the command before the open solution is closed or
            // anything is created.
            if (Dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(Dialog.EditValueText))
            {
                return;
            }

            string SolutionName = Dialog.EditValueText.Trim();
            string ParentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // With a saved solution open, the new one goes into the folder above that solution's
            // folder; e.g. C:\Work\Old\Old.sln gives C:\Work. The open solution is then closed,
            // saving its changes first (true).
            if ((Solution != null) && !string.IsNullOrEmpty(Solution.FullName))
            {
                ParentDirectory = Path.GetDirectoryName(Path.GetDirectoryName(Solution.FullName));
                Solution.Close(true);
            }

            string SolutionDirectory = Path.Combine(ParentDirectory, SolutionName);
            Logger.LogInfo("Creating the new solution: " + SolutionDirectory);
            // CreateDirectory does nothing when the folder already exists, so a folder of the same
            // name is reused.
            Directory.CreateDirectory(SolutionDirectory);

            Solution.Create(SolutionDirectory, SolutionName);
            // The solution is created and saved to disk before its CRM solution file and
            // preferences are written and saved.
            Solution.SaveAs(Path.Combine(SolutionDirectory, SolutionName + ".sln"));

            mCRMSolutionFile = new CRMSolutionFile(GetSuggestedCRMSolutionManagerFileName());
            mCRMSolutionFile.Save();
            mUserPreferences = new UserPreferences(GetSuggestedUserPreferencesFileName());
            mUserPreferences.Save();
            InitializeMetadataCache();

            // Linking to an organization comes last, after the solution exists on disk, because
            // AddOrganization refuses a solution without a full name.
            AddOrganization();
        }

        private void OptionsButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The settings have no screen of their own: their file is opened in the editor,
                // and read again when it is saved (DocumentSaved).
                UserSettings.Save();
                // The save just before makes the file on disk match the settings in memory before
                // the editor opens it.
                Application.ItemOperations.OpenFile(FileHelper.ConfigurationFilePath, EnvDTE.Constants.vsViewKindPrimary);
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error opening the options.", "Error", ex);
            }
        }

        private void PurchaseButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Offered until a full licence is in use.
            oCommand.Visible = (LicenseInfo == null) || IsTrial;
            // Enabled always follows Visible in these handlers, so a hidden command is never left
            // clickable.
            oCommand.Enabled = oCommand.Visible;
        }

        private void PurchaseButton_Clicked(object sender, EventArgs e)
        {
            OpenWebPage(PurchaseURL);
        }

        private void ActivateLicenseButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Same rule as the purchase command: shown when there is no licence or only a trial
            // one.
            oCommand.Visible = (LicenseInfo == null) || IsTrial;
            oCommand.Enabled = oCommand.Visible;
        }

        private void ActivateLicenseButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                RequestLicenseDialog();
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error activating the licence.", "Error", ex);
            }
        }

        private void DeActivateLicenseButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Only a full licence can be moved to another computer.
            oCommand.Visible = (LicenseInfo != null) && !IsTrial;
            oCommand.Enabled = oCommand.Visible;
        }

        private void DeActivateLicenseButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // LicenseInfo is checked before the message box, so without a licence nothing is
                // asked and nothing is sent.
                if ((LicenseInfo != null) &&
                    (ShowMessageBox("Deactivating the licence frees it for use on another computer, and CRM Solution Manager stops working on this one." + Environment.NewLine +
                                    "Would you like to continue?", "Deactivate Licence", MessageBoxButtons.YesNo) == DialogResult.Yes))
                {
                    Logger.LogInfo("Deactivating the licence: " + LicenseInfo.LicenseKey);
                    // The helper's Logger is set to the package's logger before each call.
                    LicenseHelper.Logger = Logger;
                    DeactivateLicenseResponse2 Response = LicenseHelper.DeactivateLicense(LicenseInfo);

                    // The local licence file is deleted and the field cleared only after the
                    // server reports success. On failure the licence stays in place and the
                    // server's error text is shown.
                    if (Response.Success)
                    {
                        File.Delete(LicenseInfo.FilePath);
                        mLicenseInfo = null;
                        ShowInformationMessage("The licence has been deactivated.", "Deactivate Licence");
                    }
                    else
                    {
                        ShowErrorMessage("The licence could not be deactivated." + Environment.NewLine + Response.SystemError, "Deactivate Licence");
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error deactivating the licence.", "Error", ex);
            }
        }

        /// <summary>
        /// Asks for a licence (trial or key) when no version 3 licence is found; a licence granted
        /// by the server is loaded at once.
        /// </summary>
        internal static void RequestLicenseDialog()
        {
            frmLicensing Dialog = new frmLicensing();

            // Only an OK result reloads the licences; cancelling leaves the current licence state
            // as it was.
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                LoadLicenses();
            }
        }

        private void HelpButton_Clicked(object sender, EventArgs e)
        {
            OpenWebPage(HelpURL);
        }

        private void AboutButton_Clicked(object sender, EventArgs e)
        {
            string LicenseText;

            // Three cases: no licence, a trial with its expiry date in the current culture's short
            // date format, or a full licence shown with its e-mail address.
            if (LicenseInfo == null)
            {
                LicenseText = "Not licensed";
            }
            else if (IsTrial)
            {
                LicenseText = "Trial licence, expires on " + LicenseExpirationDate.ToShortDateString();
            }
            else
            {
                LicenseText = "Licensed to " + LicenseInfo.EmailAddress;
            }

            ShowInformationMessage("CRM Solution Manager v" + Version.ToString(3) + Environment.NewLine + LicenseText, "About CRM Solution Manager");
        }

        private static void OpenWebPage(string URL)
        {
            try
            {
                Logger.LogInfo("Opening: " + URL);
                // Process.Start with an address hands it to the shell, which opens it in the
                // default browser. A failure is shown rather than thrown, so a menu click never
                // fails in the shell.
                System.Diagnostics.Process.Start(URL);
            }
            catch (Exception ex)
            {
                ShowErrorMessage("The page '" + URL + "' could not be opened.", "Error", ex);
            }
        }

        #endregion Solution Menu

        #region Organization Menu

        private void EditOrganizationDetailsButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Visible = IsLinkedToCRM && (CurrentOrganization != null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void EditOrganizationDetailsButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The organization details (preferences, folders, backups) have no screen of
                // their own: the solution file that holds them is opened in the editor, and read
                // again when it is saved (DocumentSaved).
                SaveCRMSolutionFile();
                // SaveCRMSolutionFile runs first, so the editor shows the organizations as they
                // are in memory, including changes not yet written.
                Application.ItemOperations.OpenFile(CRMSolutionFile.FileName, EnvDTE.Constants.vsViewKindPrimary);
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error opening the organization details.", "Error", ex);
            }
        }

        private void ChangeOrganizationButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Also the way to log on when the solution is linked but not connected.
            oCommand.Visible = IsLinkedToCRM && (CRMSolutionFile.Organizations.Count > 0);
            oCommand.Enabled = oCommand.Visible;
        }

        private void ChangeOrganizationButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Logging off drops the solution's files, so they are read again before the logon
                // dialog offers their organizations.
                OnLoggedOffOrganization();
                InitializeConfigurationFile();
                LogonToOrganization();

                // Once the new logon has finished, folder watching is set up again for every
                // project in the solution.
                foreach (Project project in this.Solution.Projects)
                {
                    WatchProjectFolderForEvents(project);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error changing the organization.", "Error", ex);
            }
        }

        private void AddOrganizationButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                AddOrganization();
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error adding the organization.", "Error", ex);
            }
        }

        /// <summary>
        /// Links the open solution to an organization: the solution's CRM files are created if
        /// they are missing, the user logs on, and an organization not yet in the solution file
        /// is added to it.
        /// </summary>
        private void AddOrganization()
        {
            // A solution that was never saved has an empty FullName and is refused the same way as
            // no solution at all.
            if ((Solution == null) || string.IsNullOrEmpty(Solution.FullName))
            {
                ShowInformationMessage("Please open or save a solution first.", "Add Organization");
                return;
            }

            // Each missing piece is created separately. For example, a solution that has a
            // solution file but no preferences gets only new preferences, while its file is kept.
            if (CRMSolutionFile == null)
            {
                Logger.LogInfo("Creating the CRM solution file: " + GetSuggestedCRMSolutionManagerFileName());
                mCRMSolutionFile = new CRMSolutionFile(GetSuggestedCRMSolutionManagerFileName());
                SaveCRMSolutionFile();
            }

            if (UserPreferences == null)
            {
                mUserPreferences = new UserPreferences(GetSuggestedUserPreferencesFileName());
                mUserPreferences.Save();
            }

            if (MetadataCache == null)
            {
                InitializeMetadataCache();
            }

            // A null connection ends the method here; the files and cache created above are kept.
            var Connection = GetConnectionInfoFromUser();

            if (Connection != null)
            {
                // Stored URLs are lower case without a trailing slash; the connection must match
                // them for the organization to be found again.
                Connection.OrganizationURL = FileHelper.FormatURL(Connection.OrganizationURL);

                // An address already in the file is not added a second time but is still logged on
                // to; e.g. a stored organization typed again in capitals or with a trailing slash
                // counts as the same one.
                if (FindOrganization(Connection.OrganizationURL) == null)
                {
                    Logger.LogInfo("Adding the organization: " + Connection.OrganizationURL);
                    CRMSolutionFile.Organizations.Add(new CRMOrganization()
                    {
                        OrganizationURL = Connection.OrganizationURL,
                        DiscoveryURL = Connection.DiscoveryURL,
                        HomeRealmUri = Connection.HomeRealmUri
                    });
                    SaveCRMSolutionFile();
                }

                // The logon runs for both a new and an existing organization and uses the
                // connection as typed, including its password and remember flag.
                LogonToOrganization(Connection);
            }
        }

        private void RemoveOrganizationButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // CurrentOrganization is read once into a local, so the confirmation text and the
                // removal refer to the same object.
                CRMOrganization Organization = CurrentOrganization;

                if ((Organization != null) &&
                    (ShowMessageBox("Would you like to remove the link to '" + Organization.OrganizationURL + "' and all its projects and items from this solution?" + Environment.NewLine +
                                    "Nothing is deleted in CRM or on disk.", "Remove Organization Link", MessageBoxButtons.YesNo) == DialogResult.Yes))
                {
                    Logger.LogInfo("Removing the organization link: " + Organization.OrganizationURL);
                    // The organization's projects and their file links leave the file together
                    // with it, since they are held under it.
                    CRMSolutionFile.Organizations.Remove(Organization);
                    SaveCRMSolutionFile();

                    // Log off the removed organization and read the solution's files again.
                    OnLoggedOffOrganization();
                    InitializeConfigurationFile();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error removing the organization link.", "Error", ex);
            }
        }

        /// <summary>
        /// Drops from the solution file the links to projects that are no longer in the Visual
        /// Studio solution; their file links go with them.
        /// </summary>
        private void RemoveOldSolutionReferences()
        {
            bool IsChanged = false;

            foreach (CRMOrganization Organization in CRMSolutionFile.Organizations)
            {
                // The projects are copied with ToList before the loop, so a link can be removed
                // while the loop walks the copy.
                foreach (ProjectBase ProjectTemp in Organization.Projects.ToList())
                {
                    if (VisualStudioHelper.FindVisualStudioProject(ProjectTemp) == null)
                    {
                        Logger.LogInfo("Removing the link to the missing project: " + ProjectTemp.Name);
                        ProjectTemp.Remove();
                        IsChanged = true;
                    }
                }
            }

            // The file is saved only when a link was removed, so an unchanged solution file is not
            // rewritten.
            if (IsChanged)
            {
                SaveCRMSolutionFile();
            }
        }

        private void UpdateAllButton_Clicked(object sender, EventArgs e)
        {
            UpdateAllItems(false);
        }

        private void UpdateAndPublishAllButton_Clicked(object sender, EventArgs e)
        {
            UpdateAllItems(true);
        }

        /// <summary>
        /// Sends every linked item of the selected project, or of the whole organization when no
        /// linked project is selected, to CRM.
        /// </summary>
        private void UpdateAllItems(bool Publish)
        {
            try
            {
                // Nothing is shown or sent unless IsValidLicense(true) and
                // LogonToOrganizationIfNecessary both return true. The finally still calls
                // CloseSplashScreen on that path, even though no splash screen was shown.
                if (IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    ShowSplashScreen(Publish ? "Updating and publishing items..." : "Updating items...", "");

                    PublishFiles(GetFilesToUpdate(), Publish);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error updating the items.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// The linked items of the selected project, or of the whole organization when no linked
        /// project is selected, that Update all sends: those that stand for a CRM record (a proxy
        /// class keeps its entity's metadata id) and that the item menu lets the user publish.
        /// </summary>
        internal List<FileLinkBase> GetFilesToUpdate()
        {
            List<FileLinkBase> Files;
            Project SelectedProject = GetSelectedProjects().FirstOrDefault();
            // Only the first selected project counts. When it is not linked, or when no project is
            // selected, every linked file of the current organization is taken.
            ProjectBase ProjectLink = SelectedProject != null ? FindProject(SelectedProject) : null;

            if (ProjectLink != null)
            {
                Files = ProjectLink.Files.ToList();
            }
            else
            {
                Files = CurrentOrganization.GetAllFiles();
            }

            // Three filters apply: the link must have a CRM record id, must not be a ProxyFile,
            // and must have a type that CanPublish accepts. For example, a linked script that has
            // no record yet is left out.
            return Files.Where(FileTemp => FileTemp.CRMId != Guid.Empty && !(FileTemp is ProxyFile) && CanPublish(FileTemp.FileType)).ToList();
        }

        /// <summary>
        /// Silverlight packages, client scripts and libraries are never published, from the item menu
        /// or by Update all.
        /// </summary>
        private static bool CanPublish(eResourceType FileType)
        {
            // Every other resource type returns true, e.g. a style sheet or an HTML page.
            return FileType != eResourceType.SilverlightPackage && FileType != eResourceType.JScriptClient && FileType != eResourceType.Library;
        }

        /// <summary>
        /// Sends each file to CRM through the publish helper, then saves the links.
        /// </summary>
        internal void PublishFiles(List<FileLinkBase> Files, bool Publish)
        {
            // A single service is created for the whole batch and shared by every UpdateFile call.
            IOrganizationService Service = CreateNewService();

            foreach (FileLinkBase FileTemp in Files)
            {
                // The splash description changes to each file's name as that file is sent, so a
                // long batch shows its progress.
                UpdateSplashScreenDescription(FileTemp.Name);
                Logger.LogInfo("Updating the file: " + FileTemp.FilePath);
                // The record is built from the file by PopulateEntity. CurrentSolutionUniqueName
                // is read for each file and may be null when no current solution is set.
                UpdateFile(Service, FileTemp, PublishHelper.PopulateEntity(FileTemp), CurrentSolutionUniqueName, Publish);
            }

            // The solution file is saved once, after the whole batch. An exception from any file
            // leaves the loop before this save is reached.
            SaveCRMSolutionFile();
        }

        /// <summary>
        /// The unique name of the CRM solution that the current organization's items go into.
        /// </summary>
        private static string CurrentSolutionUniqueName
        {
            get
            {
                if ((CurrentOrganization != null) && (CurrentOrganization.CurrentSolution != null))
                {
                    return CurrentOrganization.CurrentSolution.Name;
                }

                return null;
            }
        }

        private void SolutionContextMenuButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // The solution context commands need both a link and a non-null ConnectionInfo.
            oCommand.Visible = IsLinkedToCRM && (ConnectionInfo != null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void EditPluginsAndStepsButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The plug-ins tool window lists the registered assemblies with their classes and
                // steps, and opens their editors.
                if (IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    ShowPluginsToolWindow();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error opening the plugins and steps.", "Error", ex);
            }
        }

        private void EditEntitySecurityButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    // The form closes the splash screen once its data has loaded.
                    ShowSplashScreen("Loading security roles...", "");

                    frmEditEntityPermissions Dialog = new frmEditEntityPermissions();
                    Dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error editing the entity security.", "Error", ex);
            }
            finally
            {
                // The finally closes the splash screen whether the dialog closed it, left it open
                // or threw.
                CloseSplashScreen();
            }
        }

        private void EditSitemapButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    // Only the first sitemap among all the organization's linked files is opened;
                    // any others are ignored.
                    FileLinkBase SitemapFile = CurrentOrganization.GetAllFiles().Where(FileTemp => FileTemp.FileType == eResourceType.Sitemap).FirstOrDefault();

                    if (SitemapFile == null)
                    {
                        ShowInformationMessage("No sitemap is linked in this solution." + Environment.NewLine +
                                               "Add the sitemap to a project with 'Add Items to Project' first.", "Edit Sitemap");
                        return;
                    }

                    // The .crmsitemap file opens in the sitemap editor registered for it.
                    Application.ItemOperations.OpenFile(SitemapFile.FilePath, EnvDTE.Constants.vsViewKindPrimary);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error opening the sitemap.", "Error", ex);
            }
        }

        #endregion Organization Menu

        #region New Project Menu

        private void AddNewResourcesProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            // The four new-project commands share one visibility rule, so their handlers only pass
            // the sender on.
            NewProjectButton_BeforeQueryStatus(sender);
        }

        private void AddNewReportsProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            NewProjectButton_BeforeQueryStatus(sender);
        }

        private void AddNewCustomAssembliesProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            NewProjectButton_BeforeQueryStatus(sender);
        }

        private void AddNewSilverlightProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            NewProjectButton_BeforeQueryStatus(sender);
        }

        private static void NewProjectButton_BeforeQueryStatus(object sender)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // A new project is linked to the current organization, so one must be connected.
            oCommand.Visible = IsLinkedToCRM && (CurrentOrganization != null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void AddNewResourcesProjectButton_Clicked(object sender, EventArgs e)
        {
            Project NewProject;
            ProjectBase ProjectLink = AddNewProject("CRMWebResources.csproj", new WebsiteProject(), out NewProject);

            // AddNewProject returns null when anything stops it, and the wizard is then skipped.
            if (ProjectLink != null)
            {
                try
                {
                    // The wizard fills the new project with the organization's web resources.
                    frmWebResourceProjectWizard Wizard = new frmWebResourceProjectWizard(CreateNewService(), DeploymentVersion, NewProject, ProjectLink);
                    Wizard.ShowDialog();
                    // The wizard's result is not checked; the solution file is saved either way.
                    SaveCRMSolutionFile();
                }
                catch (Exception ex)
                {
                    ShowErrorMessage("There was an error adding the web resources to the project.", "Error", ex);
                }
                finally
                {
                    CloseSplashScreen();
                }
            }
        }

        private void AddNewReportsProjectButton_Clicked(object sender, EventArgs e)
        {
            Project NewProject;
            // Report, assembly and Silverlight projects get no wizard; the new project and its
            // link are all that is created.
            AddNewProject("CRMReports.rptproj", new ReportProject(), out NewProject);
        }

        private void AddNewCustomAssembliesProjectButton_Clicked(object sender, EventArgs e)
        {
            Project NewProject;
            AddNewProject("CRMPlugins.csproj", new AssemblyProject(), out NewProject);
        }

        private void AddNewSilverlightProjectButton_Clicked(object sender, EventArgs e)
        {
            Project NewProject;
            AddNewProject("CRMSilverlight.csproj", new SilverlightProject(), out NewProject);
        }

        /// <summary>
        /// Asks for a name, creates a project of that name beside the solution from the template
        /// in the package's Templates folder, adds it to the solution and links it to the current
        /// organization. Returns the link, or null when nothing was created.
        /// </summary>
        private ProjectBase AddNewProject(string TemplateFileName, ProjectBase ProjectLink, out Project NewProject)
        {
            // NewProject is assigned first because an out parameter must be set on every return
            // path, including the early ones below.
            NewProject = null;

            try
            {
                if (!IsValidLicense(true) || !LogonToOrganizationIfNecessary())
                {
                    return null;
                }

                MyXtraForms.frmTextInput Dialog = new MyXtraForms.frmTextInput("New Project", "Project name:");
                if (Dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(Dialog.EditValueText))
                {
                    return null;
                }

                string ProjectName = Dialog.EditValueText.Trim();
                // The project goes into a folder named after it beside the solution file and takes
                // the template's extension. For example, the name Plugins with CRMPlugins.csproj
                // gives Plugins\Plugins.csproj.
                string ProjectDirectory = Path.Combine(Path.GetDirectoryName(Solution.FullName), ProjectName);
                string ProjectFilePath = Path.Combine(ProjectDirectory, ProjectName + Path.GetExtension(TemplateFileName));

                // An existing folder stops the command before anything is written to disk.
                if (Directory.Exists(ProjectDirectory))
                {
                    ShowInformationMessage("The folder '" + ProjectDirectory + "' already exists.", "New Project");
                    return null;
                }

                Logger.LogInfo("Creating the project: " + ProjectFilePath);
                Directory.CreateDirectory(ProjectDirectory);
                System.IO.File.Copy(Path.Combine(AssemblyDirectory, "Templates", "Projects", TemplateFileName), ProjectFilePath);

                NewProject = Solution.AddFromFile(ProjectFilePath, false);
                // The solution is saved again so that the added project is kept in the .sln on
                // disk.
                Solution.SaveAs(Solution.FullName);

                // The link is named after the project Visual Studio added, not after the typed
                // text.
                ProjectLink.Name = NewProject.Name;
                CurrentOrganization.Projects.Add(ProjectLink);
                // A Silverlight link gets its package file link before the save, so both are
                // written together.
                if (ProjectLink is SilverlightProject)
                {
                    LinkSilverlightFile(ProjectLink, NewProject);
                }
                SaveCRMSolutionFile();
                WatchProjectFolderForEvents(NewProject);

                return ProjectLink;
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error creating the project.", "Error", ex);
            }

            return null;
        }

        /// <summary>
        /// A Silverlight project's link holds its package (the .xap its build makes) as its one
        /// file, which Build and Publish sends and Revert to Previous Project writes back.
        /// </summary>
        private static void LinkSilverlightFile(ProjectBase ProjectLink, Project VisualStudioProject)
        {
            SilverlightFile File = new SilverlightFile();
            ProjectLink.Files.Add(File);
            File.RelativeFilePath = GetRelativePath(Path.GetDirectoryName(VisualStudioProject.FullName), VisualStudioHelper.GetXAPFilePath(VisualStudioProject));
            // The backup flag is copied from the organization's preference when the file is
            // linked; later changes to the preference do not alter this link.
            File.AutoBackupFileOnPublish = CurrentOrganization.OrganizationPreferences.BackupSilverlightFiles;
        }

        #endregion New Project Menu

        #region Project Menu

        /// <summary>
        /// The one selected project and its link, or null when not exactly one project is selected
        /// in a connected, linked solution.
        /// </summary>
        private Project GetSingleSelectedProject(out ProjectBase ProjectLink)
        {
            ProjectLink = null;

            // Checked before the selection, so nothing is returned in an unlinked or disconnected
            // solution.
            if (!IsLinkedToCRM || (CurrentOrganization == null))
            {
                return null;
            }

            List<Project> oProjects = GetSelectedProjects();

            // No selected project and several selected projects both give null, with ProjectLink
            // left null.
            if (oProjects.Count != 1)
            {
                return null;
            }

            // The link is null for a project that is not linked, but the project is still
            // returned. This lets callers tell a selected but unlinked project apart from no
            // selection.
            ProjectLink = FindProject(oProjects[0]);

            return oProjects[0];
        }

        private void AddProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;
            ProjectBase oProject;

            // Offered for one selected project that is not linked yet.
            oCommand.Visible = (GetSingleSelectedProject(out oProject) != null) && (oProject == null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void AddProjectButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                Project SelectedProject = GetSingleSelectedProject(out ProjectLink);

                if ((SelectedProject != null) && (ProjectLink == null))
                {
                    // The kind of link follows the kind of Visual Studio project.
                    switch (SelectedProject.GetProjectType())
                    {
                        case eVisualStudioProjectType.ClassLibrary:
                            ProjectLink = new AssemblyProject();
                            break;
                        case eVisualStudioProjectType.WebProject:
                            ProjectLink = new WebsiteProject();
                            break;
                        case eVisualStudioProjectType.Silverlight:
                            ProjectLink = new SilverlightProject();
                            break;
                        case eVisualStudioProjectType.ReportProject:
                            ProjectLink = new ReportProject();
                            break;
                        case eVisualStudioProjectType.ApplicationProject:
                            ProjectLink = new ApplicationProject();
                            break;
                        default:
                            ProjectLink = new GenericProject();
                            break;
                    }

                    // The same link steps as for a new project follow: name, add to the
                    // organization, package link for Silverlight, save, then watch the folder.
                    Logger.LogInfo("Linking the project: " + SelectedProject.Name + " (" + ProjectLink.ProjectType + ")");
                    ProjectLink.Name = SelectedProject.Name;
                    CurrentOrganization.Projects.Add(ProjectLink);
                    if (ProjectLink is SilverlightProject)
                    {
                        LinkSilverlightFile(ProjectLink, SelectedProject);
                    }
                    SaveCRMSolutionFile();
                    WatchProjectFolderForEvents(SelectedProject);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error linking the project.", "Error", ex);
            }
        }

        private void EditProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;
            ProjectBase oProject;

            GetSingleSelectedProject(out oProject);

            // A project's own settings are those of its registered assembly (merging, isolation,
            // location); the other kinds of project have none to edit.
            oCommand.Visible = (oProject is AssemblyProject) && (((AssemblyProject)oProject).AssemblyFile != null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void EditProjectButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                GetSingleSelectedProject(out ProjectLink);
                AssemblyProject AssemblyProjectLink = ProjectLink as AssemblyProject;

                if ((AssemblyProjectLink != null) && (AssemblyProjectLink.AssemblyFile != null) &&
                    IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    AssemblyFile File = AssemblyProjectLink.AssemblyFile;

                    // The splash screen is closed before the dialog opens so that it does not
                    // cover the dialog. If reading the assembly throws, the finally closes it.
                    ShowSplashScreen("Reading the assembly...", File.Name);
                    // The assembly is read from the file on disk for the organization's version.
                    // It then takes the record id kept in the link, so the dialog edits the
                    // existing registration.
                    CustomizationAssembly Assembly = MonoHelper.GetCustomizationAssembly(File.FilePath, CurrentOrganization.OrganizationVersion);
                    Assembly.Id = File.CRMId;
                    CloseSplashScreen();

                    frmEditAssembly Dialog = new frmEditAssembly(CreateNewService(), Assembly, File);
                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        SaveCRMSolutionFile();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error editing the project.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        private void RemoveProjectButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The question is asked before the selection is looked at; selected projects that
                // are not linked are skipped.
                if (ShowMessageBox("Would you like to remove the link to CRM of the selected project/s and their items?" + Environment.NewLine +
                                   "Nothing is deleted in CRM or on disk.", "Remove Project Link", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (Project ProjectTemp in GetSelectedProjects())
                    {
                        ProjectBase ProjectLink = FindProject(ProjectTemp);

                        if (ProjectLink != null)
                        {
                            Logger.LogInfo("Removing the project link: " + ProjectLink.Name);
                            ProjectLink.Remove();
                        }
                    }

                    // The file is saved once after all removals, even when none of the selected
                    // projects was linked.
                    SaveCRMSolutionFile();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error removing the project link.", "Error", ex);
            }
        }

        private void AddProjectItemsButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                Project SelectedProject = GetSingleSelectedProject(out ProjectLink);

                // Only a linked project can take items; for an unlinked one the command does
                // nothing.
                if ((ProjectLink != null) && IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    frmAddProjectItems Dialog = new frmAddProjectItems(DiscoveryService, CreateNewService(), DeploymentVersion, SelectedProject, ProjectLink);

                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        SaveCRMSolutionFile();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error adding the items to the project.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        private void AddPluginAssemblyToCRM_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;
            ProjectBase oProject;

            GetSingleSelectedProject(out oProject);

            // Offered for a linked plug-in project whose assembly is not registered yet; once it
            // is, Build and Publish takes over.
            oCommand.Visible = (oProject is AssemblyProject) && (((AssemblyProject)oProject).AssemblyFile == null);
            oCommand.Enabled = oCommand.Visible;
        }

        private void AddPluginAssemblyToCRM_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                Project SelectedProject = GetSingleSelectedProject(out ProjectLink);
                AssemblyProject AssemblyProjectLink = ProjectLink as AssemblyProject;

                if ((AssemblyProjectLink != null) && (AssemblyProjectLink.AssemblyFile == null) &&
                    IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    ShowSplashScreen("Building the assembly...", SelectedProject.Name);
                    // The project is built first because the registration reads the compiled
                    // output. If the build fails, its error is shown and nothing is linked.
                    BuildResult Result = BuildProject(AssemblyProjectLink, SelectedProject);

                    if (!Result.Successfull)
                    {
                        ShowErrorMessage("There was an error building the assembly." + Environment.NewLine + Result.Error, "Build Error");
                        // Returning here still runs the finally, which closes the splash screen.
                        return;
                    }

                    // The built assembly becomes the project's assembly file link.
                    AssemblyFile File = new AssemblyFile();
                    AssemblyProjectLink.Files.Add(File);
                    // The assembly path is stored relative to the folder of the project link's
                    // file.
                    File.RelativeFilePath = GetRelativePath(Path.GetDirectoryName(AssemblyProjectLink.FilePath), Result.OutputFilePath);
                    File.AutoBackupFileOnPublish = CurrentOrganization.OrganizationPreferences.BackupCustomAssemblyFiles;

                    UpdateSplashScreenDescription("Reading the plugins");
                    CustomizationAssembly Assembly = MonoHelper.GetCustomizationAssembly(Result.OutputFilePath, CurrentOrganization.OrganizationVersion);
                    CloseSplashScreen();

                    frmEditAssembly Dialog = new frmEditAssembly(CreateNewService(), Assembly, File);
                    // Cancelling the dialog removes the new file link again. The project then has
                    // no AssemblyFile, and this command is offered again.
                    if (Dialog.ShowDialog() != DialogResult.OK)
                    {
                        File.Remove();
                    }

                    // The save runs in both cases: with the new link after OK, and without it
                    // after cancel.
                    SaveCRMSolutionFile();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error adding the plugin assembly to CRM.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        private void BuildAndPublishProjectButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                Project SelectedProject = GetSingleSelectedProject(out ProjectLink);

                if ((ProjectLink != null) && IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    ShowSplashScreen("Building the project...", SelectedProject.Name);
                    BuildResult Result = BuildProject(ProjectLink, SelectedProject);

                    if (!Result.Successfull)
                    {
                        ShowErrorMessage("There was an error building the project." + Environment.NewLine + Result.Error, "Build Error");
                        return;
                    }

                    UpdateSplashScreenCaption("Publishing to CRM...");

                    // An assembly project is sent through its registration; any other project
                    // sends all of its linked files and publishes them.
                    if (ProjectLink is AssemblyProject)
                    {
                        PublishAssemblyFile(((AssemblyProject)ProjectLink).AssemblyFile);
                    }
                    else
                    {
                        PublishFiles(ProjectLink.Files.ToList(), true);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error building and publishing the project.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Sends the assembly on disk (its content and version) to its registration in CRM, as the
        /// assembly dialog's Update does, keeping the settings saved on it; registers the classes
        /// a new build adds, and keeps a backup when the file asks for one.
        /// </summary>
        private void PublishAssemblyFile(AssemblyFile File)
        {
            IOrganizationService Service = CreateNewService();

            UpdateSplashScreenDescription("Reading the plugins");
            CustomizationAssembly Assembly = MonoHelper.GetCustomizationAssembly(File.FilePath, CurrentOrganization.OrganizationVersion);
            Assembly.Id = File.CRMId;
            // The registration's saved settings are read from the existing pluginassembly record,
            // so they are sent back unchanged with the new build.
            Assembly.PopulateFromEntity(Service.GetEntityById("pluginassembly", File.CRMId, new string[] { "description", "sourcetype", "isolationmode", "path" }));
            // Content comes from the file on disk, not from CRM.
            Assembly.Content = File.GetFileContent();

            UpdateSplashScreenDescription("Updating CRM");
            // The assembly is sent before its classes, and the history item is built from the
            // assembly's entity after both.
            Assembly.Publish(Service);
            Assembly.PublishClasses(Service);
            CreateHistoryItem(File, Assembly.GetEntity());

            SaveCRMSolutionFile();
        }

        private void RevertToPreviousProjectButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                ProjectBase ProjectLink;
                GetSingleSelectedProject(out ProjectLink);

                FileLinkBase File = null;
                // Only assembly and Silverlight projects have a single file to revert. Any other
                // project gives no file, and the command does nothing.
                if (ProjectLink is AssemblyProject)
                {
                    File = ((AssemblyProject)ProjectLink).AssemblyFile;
                }
                else if (ProjectLink is SilverlightProject)
                {
                    File = ProjectLink.Files.FirstOrDefault();
                }

                // A file that does not keep backups on publish has no saved versions to choose
                // from, so the command ends here.
                if ((File != null) && File.AutoBackupFileOnPublish && IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    frmPreviousVersions SelectForm = new frmPreviousVersions(CreateNewService(), File);

                    if (SelectForm.ShowDialog() == DialogResult.OK)
                    {
                        // Assemblies and packages are kept as base64, as they are sent to CRM.
                        WriteFileToDisk(File.FileType, File.FilePath, SelectForm.SelectedHistoryItem.Content);

                        ShowSplashScreen("Publishing the previous version...", File.Name);

                        if (File is AssemblyFile)
                        {
                            PublishAssemblyFile((AssemblyFile)File);
                        }
                        else
                        {
                            PublishFiles(new List<FileLinkBase> { File }, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error reverting the project.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        #endregion Project Menu

        #region Item Menu

        /// <summary>
        /// Serves both Add Item (an unlinked file: create or link its CRM record) and Edit Item (a
        /// linked file: edit its link and record).
        /// </summary>
        private void AddOrEditItemButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                List<ProjectItem> SelectedItems = GetSelectedProjectItems();

                // The command needs exactly one selected item; none or several end it without a
                // message.
                if ((SelectedItems.Count != 1) || !IsValidLicense(true) || !LogonToOrganizationIfNecessary())
                {
                    return;
                }

                ProjectItem SelectedItem = SelectedItems[0];
                FileLinkBase File = FindFile(SelectedItem);

                // A linked file goes to the edit form, and the method returns whatever the form's
                // result.
                if (File != null)
                {
                    frmEditCRMFile EditForm = new frmEditCRMFile(File);
                    if (EditForm.ShowDialog() == DialogResult.OK)
                    {
                        SaveCRMSolutionFile();
                    }
                    return;
                }

                // An unlinked item can be added only when it sits in a linked project; otherwise
                // nothing happens.
                ProjectBase ProjectLink = FindProject(SelectedItem);
                if (ProjectLink == null)
                {
                    return;
                }

                // The new link takes its resource type from the item's file name. It is added to
                // the project before its relative path is set.
                File = FileLinkBase.NewFile(ObjectHelper.GetResourceType(SelectedItem.Name));
                ProjectLink.Files.Add(File);
                File.RelativeFilePath = GetResourceRelativeFilePath(SelectedItem);

                IOrganizationService Service = CreateNewService();
                // The splash screen stays up while the form is created; the finally closes it at
                // the latest.
                ShowSplashScreen("Loading solutions...", "");

                frmNewCRMFile NewForm = new frmNewCRMFile(DiscoveryService, Service, File, SelectedItem.Name);
                if (NewForm.ShowDialog() == DialogResult.OK)
                {
                    ShowSplashScreen("Adding the item to CRM...", File.Name);
                    // The record is sent with the entity and solution the form chose, and with
                    // false as the publish flag that PublishFiles would otherwise pass on.
                    UpdateFile(Service, File, NewForm.Entity, NewForm.SelectedSolutionUniqueName, false);
                }
                else
                {
                    // A cancelled form removes the new link, so the save below writes the project
                    // without it.
                    File.Remove();
                }

                SaveCRMSolutionFile();
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error adding or editing the item.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        private void PublishItemButtonClicked(object sender, EventArgs e)
        {
            try
            {
                if (IsValidLicense(true) && LogonToOrganizationIfNecessary())
                {
                    // Selected items that are not linked are dropped. An empty list still goes
                    // through PublishFiles, which then only saves.
                    List<FileLinkBase> Files = GetSelectedProjectItems().Select(ItemTemp => FindFile(ItemTemp)).Where(FileTemp => FileTemp != null).ToList();

                    ShowSplashScreen("Publishing...", "");
                    PublishFiles(Files, true);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error publishing the item/s.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Publishes the selected page or script, then opens the page that its debug settings name
        /// in the web browser; a file without them opens its settings at the debug tab first.
        /// </summary>
        private void PublishItemAndDebugButtonClicked(object sender, EventArgs e)
        {
            try
            {
                List<ProjectItem> SelectedItems = GetSelectedProjectItems();
                // Exactly one linked item is required; otherwise File stays null and the command
                // ends.
                FileLinkBase File = SelectedItems.Count == 1 ? FindFile(SelectedItems[0]) : null;

                if ((File == null) || !IsValidLicense(true) || !LogonToOrganizationIfNecessary())
                {
                    return;
                }

                ShowSplashScreen("Publishing...", File.Name);
                PublishFiles(new List<FileLinkBase> { File }, true);
                // The splash screen is closed before any form or browser opens.
                CloseSplashScreen();

                IDebuggable DebuggableFile = File as IDebuggable;
                // A file type that does not implement IDebuggable is published, but nothing is
                // opened.
                if (DebuggableFile == null)
                {
                    return;
                }

                // Without debug settings the edit form opens at its debug tab (the true argument).
                // Cancelling it ends the command after the publish has already been done.
                if ((DebuggableFile.DebugInfo == null) || (DebuggableFile.DebugInfo.DebugType == eDebugType.None))
                {
                    if (new frmEditCRMFile(File, true).ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    SaveCRMSolutionFile();
                }

                // DebugInfo is read again after the form, so settings entered there are used.
                string URL = GetDebugURL(File, DebuggableFile.DebugInfo);
                // A null or empty address opens nothing, e.g. when the debug type is still None
                // after the form.
                if (!string.IsNullOrEmpty(URL))
                {
                    OpenWebPage(URL);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("There was an error publishing and debugging the item.", "Error", ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// The address that a file's debug settings open: a new or an existing record's form, the
        /// web resource itself, or the custom address.
        /// </summary>
        private static string GetDebugURL(FileLinkBase File, DebugInfo Info)
        {
            // Every address is built on the current organization's URL, which AddOrganization
            // stores without a trailing slash, so the paths join with a single slash.
            string OrganizationAddress = CurrentOrganization.OrganizationURL;

            switch (Info.DebugType)
            {
                case eDebugType.CreateEntity:
                    return OrganizationAddress + "/main.aspx?etn=" + Info.Entity.LogicalName + "&pagetype=entityrecord";
                case eDebugType.EditEntity:
                    // The record id is formatted with braces ("B") and then escaped; e.g.
                    // {1234...} becomes %7B1234...%7D.
                    return OrganizationAddress + "/main.aspx?etn=" + Info.Entity.LogicalName + "&pagetype=entityrecord&id=" + Uri.EscapeDataString(Info.Entity.Id.ToString("B"));
                case eDebugType.OpenWebResource:
                    // This case makes a call to CRM, because the address uses the web resource's
                    // name, not its id.
                    Entity WebResource = CreateNewService().Retrieve("webresource", File.CRMId, new Microsoft.Xrm.Sdk.Query.ColumnSet("name"));
                    return OrganizationAddress + "/WebResources/" + WebResource.GetAttributeValue<string>("name");
                case eDebugType.CustomURL:
                    return Info.CustomDebugURL;
                default:
                    return null;
            }
        }

        #endregion Item Menu

        #region Menu Captions

        /// <summary>
        /// Sets the caption of the CRM submenus of the solution, project and item context menus,
        /// which show the organization that the solution is logged on to.
        /// </summary>
        internal static void UpdateCRMMenuCaptions(string Caption)
        {
            // The method is static, so it reaches the menus through Instance. Before the package
            // exists, or without a menu command service, nothing is done.
            OleMenuCommandService mcs = Instance == null ? null : Instance.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;

            if (mcs == null)
            {
                return;
            }

            // The same caption is given to the solution, project and item submenus.
            foreach (uint SubMenuId in new uint[] { PkgCmdIDList.cmdidCRMSolutionManagerSolutionContextSubMenu, PkgCmdIDList.cmdidCRMSolutionManagerProjectContextSubMenu, PkgCmdIDList.cmdidCRMSolutionManagerItemContextSubMenu })
            {
                CommandID SubMenuCommandID = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)SubMenuId);
                OleMenuCommand SubMenuCommand = mcs.FindCommand(SubMenuCommandID) as OleMenuCommand;

                // A submenu's text is asked of the package like a command's, so it is answered by
                // a command without a handler.
                if (SubMenuCommand == null)
                {
                    // The command is added on the first call and found by FindCommand on later
                    // ones, so each submenu has at most one command.
                    SubMenuCommand = new OleMenuCommand(null, SubMenuCommandID);
                    mcs.AddCommand(SubMenuCommand);
                }

                SubMenuCommand.Text = Caption;
            }
        }

        #endregion Menu Captions
    }
}
