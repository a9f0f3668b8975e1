/*
 * Maps Visual Studio solution, project and file events onto the solution manager's link data. The
 * finders resolve an organization, its metadata, a linked project or a linked file from a URL, a
 * DTE object or a disk path, comparing case-insensitively and returning null when nothing matches.
 * Opening a solution loads the link file, user preferences and metadata cache that sit beside the
 * solution, offers a migration from a legacy database, and then starts file-system watchers over
 * linked report project folders. Deletes and renames, whether reported by Visual Studio or by
 * those watchers, flow into ItemRemoved and ItemRenamed, which may delete the record from CRM,
 * drop the link or rewrite its relative path, and then save the link file. License loading picks a
 * license matching the assembly's major version, may show dialogs, then verifies it on a pool
 * thread and hands the verdict back to the captured synchronization context.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.ServiceModel.Description;

using EnvDTE;
using EnvDTE80;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using DevExpress.Xpo;

using BitFactory.Logging;

using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.Xml;
using GaldeRel.Utils;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;
using GaldeRel.Crm.Common2011.Metadata;
using Microsoft.Xrm.Sdk;
using CRM_Solution_Manager.Helpers;
using CRM_Solution_Manager_Common;

using GaldeRel.CRM_Solution_Manager.ToolWindows;

using DevExpress.XtraRichEdit;

using System.Xml.Linq;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Public Methods

        /// <summary>
        /// Returns the first organization in the loaded link file whose URL matches ignoring case,
        /// since both sides are lowered with the invariant culture; returns null when IsLinkedToCRM
        /// is false, the URL is null or empty, or no organization matches.
        /// </summary>
        internal static CRMOrganization FindOrganization(string OrganizationURL)
        {
            if (IsLinkedToCRM)
            {
                if (!string.IsNullOrEmpty(OrganizationURL))
                {
                    return mCRMSolutionFile.Organizations
                            .Where(OrganizationTemp => OrganizationTemp.OrganizationURL.ToLowerInvariant() == OrganizationURL.ToLowerInvariant())
                            .FirstOrDefault();
                }
            }

            return null;
        }

        /// <summary>
        /// Does the same URL lookup against the metadata cache, and also returns null while
        /// MetadataCache is null, as it is until InitializeMetadataCache has found a link file on
        /// disk.
        /// </summary>
        internal static OrganizationMetadata FindOrganizationMetadata(string OrganizationURL)
        {
            if (IsLinkedToCRM)
            {
                if (!string.IsNullOrEmpty(OrganizationURL) &&
                    MetadataCache != null)
                {
                    return MetadataCache.OrganizationMetadatas
                            .Where(OrganizationMetaTemp => OrganizationMetaTemp.OrganizationURL.ToLowerInvariant() == OrganizationURL.ToLowerInvariant())
                            .FirstOrDefault();
                }
            }

            return null;
        }

        /// <summary>
        /// A project item resolves through its containing project, so every item of one project
        /// maps to the same linked project.
        /// </summary>
        internal static ProjectBase FindProject(ProjectItem ProjectItem)
        {
            return FindProject(ProjectItem.ContainingProject);
        }

        internal static ProjectBase FindProject(Project Project)
        {
            // Hands the string from GetProjectName to FindProject(string), which treats it as a
            // file path and searches upward from its directory.
            return FindProject(Project.GetProjectName());
        }

        /// <summary>
        /// Resolves a disk path to its link in three steps: find the owning project by walking up
        /// directories, make the path relative to the folder of that project's file, then look that
        /// relative path up among the project's files.
        /// </summary>
        internal static FileLinkBase FindFile(string Path)
        {
            ProjectBase projectBase = FindProject(Path);
            if (projectBase != null)
            {
                string projectFileDirectory = System.IO.Path.GetDirectoryName(projectBase.FilePath);

                string relativePath = GetRelativePath(projectFileDirectory, Path);

                return FindFile(projectBase, relativePath);
            }

            return null;
        }

        /// <summary>
        /// Walks up from the path's directory until some project of the current organization has
        /// that directory as its DirectoryPath. For example, C:\Sln\Web\Scripts\a.js checks
        /// c:\sln\web\scripts, then c:\sln\web, c:\sln and c:\, stopping at the first match. The
        /// result is null when there is no current organization or no ancestor matches.
        /// </summary>
        internal static ProjectBase FindProject(string ProjectItemFilePath)
        {
            if (CurrentOrganization != null)
            {
                string projectFileDirectory = System.IO.Path.GetDirectoryName(ProjectItemFilePath).ToLowerInvariant();
                ProjectBase projectBase = CurrentOrganization.Projects
                                .Where(project => !string.IsNullOrEmpty(project.DirectoryPath) && project.DirectoryPath.ToLowerInvariant() == projectFileDirectory)
                                .FirstOrDefault();

                // The loop ends on a match, or once the directory becomes null or empty after
                // passing the drive root or after GetParent fails.
                while (!string.IsNullOrEmpty(projectFileDirectory) && projectBase == null)
                {
                    try
                    {
                        DirectoryInfo parent = System.IO.Directory.GetParent(projectFileDirectory);
                        // At a drive root GetParent returns null; one more lookup follows and
                        // finds nothing, because projects with an empty DirectoryPath are skipped.
                        projectFileDirectory = parent == null ? null : parent.FullName.ToLowerInvariant();
                    }
                    catch
                    {
                        // A path that GetParent rejects ends the walk; the empty string cannot
                        // match, because empty DirectoryPath entries are excluded.
                        projectFileDirectory = string.Empty;
                    }

                    projectBase = CurrentOrganization.Projects
                                    .Where(project => !string.IsNullOrEmpty(project.DirectoryPath) && project.DirectoryPath.ToLowerInvariant() == projectFileDirectory)
                                    .FirstOrDefault();
                }

                return projectBase;
            }

            return null;
        }

        /// <summary>
        /// Uses the item's containing project together with the relative path from
        /// GetResourceRelativeFilePath; returns null when no organization is current or the project
        /// is not linked.
        /// </summary>
        internal static FileLinkBase FindFile(ProjectItem Item)
        {
            if (CurrentOrganization != null)
            {
                ProjectBase projectBase = FindProject(Item.ContainingProject);
                if (projectBase != null)
                {
                    return FindFile(projectBase, GetResourceRelativeFilePath(Item));
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the relative path against the project's Files, ignoring case; a null project or
        /// an empty path returns null without searching.
        /// </summary>
        internal static FileLinkBase FindFile(ProjectBase Project, string RelativeFilePath)
        {
            if (Project != null &&
                !string.IsNullOrEmpty(RelativeFilePath))
            {
                // A link still being made has no path yet and matches nothing.
                return Project.Files
                        .Where(FileTemp => FileTemp.RelativeFilePath != null && FileTemp.RelativeFilePath.ToLowerInvariant() == RelativeFilePath.ToLowerInvariant())
                        .FirstOrDefault();
            }

            return null;
        }

        #region Private Methods

        /// <summary>
        /// Only report projects that are linked to the current organization get a watcher. Each
        /// call adds one more watcher to mFileWatchers, and they accumulate until
        /// UnMonitorFoldersForEvents clears the list.
        /// </summary>
        private void WatchProjectFolderForEvents(Project ReportProject)
        {
            if (ReportProject == null)
            {
                return;
            }

            Logger.LogInfo("WatchProjectFolderForEvents called.");

            if (!IsLinkedToCRM)
            {
                return;
            }

            ProjectBase projectBase = FindProject(ReportProject);
            if (projectBase != null && ReportProject.GetProjectType() == eVisualStudioProjectType.ReportProject)
            {
                Logger.LogInfo(string.Format("Attaching system events to watch for file deletion and rename for report project types."));
                if (mFileWatchers == null)
                {
                    mFileWatchers = new List<FileSystemWatcher>();
                }
                // The watchers raise their events on pool threads; a rename is handed back to this
                // thread, where the solution file's other changes are made.
                mFileWatcherContext = SynchronizationContext.Current ?? new SynchronizationContext();
                // Watches only the folder that holds the project file, not its subfolders, and
                // only names ending in .rdl; other files in the project are not seen here.
                FileSystemWatcher projectWatcher = new FileSystemWatcher(System.IO.Path.GetDirectoryName(ReportProject.FullName))
                {
                    EnableRaisingEvents = true,
                    Filter = "*.rdl",
                    IncludeSubdirectories = false
                };
                // Delete events run ProjectItemDeleted directly on the watcher's thread, while
                // renames are posted to mFileWatcherContext.
                projectWatcher.Deleted += ProjectItemDeleted;
                projectWatcher.Renamed += ProjectItemRenamed;
                mFileWatchers.Add(projectWatcher);
            }
        }

        /// <summary>
        /// Detaches both handlers and disposes every watcher, then empties the list but keeps it;
        /// it returns at once if no watcher was ever created.
        /// </summary>
        private static void UnMonitorFoldersForEvents()
        {
            if (mFileWatchers == null)
            {
                return;
            }

            foreach (FileSystemWatcher watcher in mFileWatchers)
            {
                watcher.Deleted -= ProjectItemDeleted;
                watcher.Renamed -= ProjectItemRenamed;
                watcher.Dispose();
            }

            mFileWatchers.Clear();
        }

        /// <summary>
        /// Runs on a watcher thread and does nothing while IsRefreshingFromEntity is set. Otherwise
        /// it maps the deleted path to its link and passes it to ItemRemoved, which can show
        /// dialogs. Failures are logged and then handed to ReThrowException.
        /// </summary>
        private static void ProjectItemDeleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                Logger.LogInfo(string.Format("Project item deleted: {0}", e.FullPath));

                if (IsRefreshingFromEntity)
                {
                    return;
                }

                FileLinkBase file = FindFile(e.FullPath);
                if (file != null)
                {
                    Logger.LogInfo(string.Format("Removing from CRM Solution Manager."));
                    ItemRemoved(file);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ReThrowException(ex);
            }
        }

        /// <summary>
        /// Logs on the watcher thread, then posts ItemRenamed with the new and old full paths to
        /// the context captured when the watcher was made, so the context is always set here. Post
        /// returns at once, and errors inside the callback are only logged.
        /// </summary>
        private static void ProjectItemRenamed(object sender, RenamedEventArgs e)
        {
            Logger.LogInfo(string.Format("Project item renamed: {0} to {1}", e.OldName, e.Name));
            mFileWatcherContext.Post(State =>
            {
                try
                {
                    ItemRenamed(e.FullPath, e.OldFullPath);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }, null);
        }

        private void mCommandEvents_BeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
        {
            EnvDTE.Command command = mApplicationObject.Commands.Item(Guid, ID);

            string commandName = command.Name;
        }

        private void mCommandEvents_AfterExecute(string Guid, int ID, object CustomIn, object CustomOut)
        {
            EnvDTE.Command command = mApplicationObject.Commands.Item(Guid, ID);

            string commandName = command.Name;
        }

        private void Deleted_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Caches the MAC address, computer name and user name in fields for later use.
        /// </summary>
        private void LoadComputerInfo()
        {
            mMacAddress = ComputerHelper.GetMacAddress();
            mComputerName = ComputerHelper.GetComputerName();
            mUserName = ComputerHelper.GetUserName();
        }

        internal static void LoadLicenses()
        {
            List<LicenseFileInfo> licenses = GetValidLicenses();

            // True when any license has major version 3, whatever its product name; only this
            // decides whether the license request dialog appears below.
            bool hasValidLicenses = licenses.Where(LicenseTemp => LicenseTemp.Version.Major == 3).Count() > 0;
            // Any license with a major version of 2 or lower counts as a source for the upgrade
            // dialog.
            bool hasUpgradeFromV2Licenses = licenses.Where(LicenseTemp => LicenseTemp.Version.Major <= 2).Count() > 0;

            foreach (LicenseFileInfo license in licenses)
            {
                // Only licenses whose major version equals the running assembly's major version
                // can become the current license.
                if (Assembly.GetExecutingAssembly().GetName().Version.Major == license.Version.Major)
                {
                    // A trial is taken only if it expires after LicenseExpirationDate, and a later
                    // full license still replaces it. The first full license ends the scan, so
                    // with [trial, full] the full one wins, and with [full, trial] the trial is
                    // never examined.
                    if (license.IsTrial &&
                        license.Product == "CRM Solution Manager Trial v3" &&
                        license.ExpirationDate > LicenseExpirationDate)
                    {
                        mLicenseInfo = license;
                    }
                    else if (license.Product == "CRM Solution Manager v3" ||
                               license.Product == "CRM Solution Manager v3 Upgrade" ||
                               license.Product == "CRM Solution Manager v3 Upgrade from v1" ||
                               license.Product == "CRM Solution Manager v3 Upgrade from v2")
                    {
                        mLicenseInfo = license;

                        break;
                    }
                }
            }

            // Shown at most once per major version: afterwards ApplicationVersion holds the
            // running major, so the test fails next time. For example, stored 2.x, running 3.x and
            // a v2 license present shows the dialog and stores 3.0.
            if (hasUpgradeFromV2Licenses && (UserSettings.ApplicationVersion == null || UserSettings.ApplicationVersion.Major < CRM_Solution_ManagerPackage.Version.Major))
            {
                frmUpgradeToV3 dialog = new frmUpgradeToV3();
                dialog.ShowDialog();

                UserSettings.ApplicationVersion = new Version(CRM_Solution_ManagerPackage.Version.Major, 0);
                UserSettings.HasShownUpgradeWarning = true;
                UserSettings.Save();
            }

            // Records the running major on a first run that had no older license, so later runs
            // have a version to compare.
            if (UserSettings.ApplicationVersion == null)
            {
                UserSettings.ApplicationVersion = new Version(CRM_Solution_ManagerPackage.Version.Major, 0);
                UserSettings.Save();
            }

            if (!hasValidLicenses)
            {
                RequestLicenseDialog();
            }

            // Server verification starts only when a license is held afterwards.
            if (LicenseInfo != null)
            {
                CheckLicensesOnServerAsync();
            }
        }

        private static List<LicenseFileInfo> GetValidLicenses()
        {
            return LicenseHelper.GetValidLicenseFileInfos(FileHelper.ApplicationDataDirectory, ValidProductNames);
        }

        /// <summary>
        /// Captures the calling thread's synchronization context before queuing the work, because
        /// the pool-thread callback delivers the server's answer through it.
        /// </summary>
        private static void CheckLicensesOnServerAsync()
        {
            LicenseHelper.Logger = Logger;
            mSynchronizationContext = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(CheckLicensesOnServerAsyncCallback, LicenseInfo);
        }

        /// <summary>
        /// Runs on a pool thread so the network check does not block the caller. Send makes the
        /// pool thread wait until the completion handler has run; any failure is only logged and
        /// leaves the license in place.
        /// </summary>
        private static void CheckLicensesOnServerAsyncCallback(object State)
        {
            try
            {
                LicenseFileInfo license = (LicenseFileInfo)State;

                VerifyLicenseResponse2 response = LicenseHelper.VerifyLicense(license);

                mSynchronizationContext.Send(new SendOrPostCallback(CheckLicensesOnServerAsyncCompleted), response);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// The license is dropped only when the server calls it invalid without a system error; a
        /// reply that carries a system error leaves the current license untouched.
        /// </summary>
        private static void CheckLicensesOnServerAsyncCompleted(object State)
        {
            VerifyLicenseResponse2 response = (VerifyLicenseResponse2)State;

            if (!response.IsValid && string.IsNullOrEmpty(response.SystemError))
            {
                mLicenseInfo = null;
            }
        }

        /// <summary>
        /// The running assembly's version, whose major number is compared with licenses and with
        /// the stored ApplicationVersion.
        /// </summary>
        internal static Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Skipped while IsCreatingNewSolution is set. The steps run in order: log on, load the
        /// files beside the solution, migrate from the legacy database if no link file was found,
        /// remove old references, optionally log on again, and start the report watchers. Errors
        /// are logged, not thrown.
        /// </summary>
        private void SolutionOpened()
        {
            if (IsCreatingNewSolution)
            {
                return;
            }

            try
            {
                Logger.LogInfo(string.Format("Solution opened: {0}", this.Solution.FullName));

                LogonToOrganizationIfNecessary();

                InitializeConfigurationFile();

                // Migration is offered only when no link file exists beside the solution and the
                // legacy database is set up; legacy user solutions are looked up by the solution's
                // full path.
                if (CRMSolutionFile == null && IsDatabaseSetup)
                {
                    UnitOfWork unitOfWork = LegacyDatabaseHelper.GetNewUnitOfWork();
                    XPCollection<global::CRM_Solution_Manager.XPO.UserSolution> userSolutions = LegacyDatabaseHelper.FindUserSolutions(unitOfWork, this.Solution.FullName);
                    if (userSolutions.Count > 0)
                    {
                        global::CRM_Solution_Manager.XPO.UserSettings legacySettings = LegacyDatabaseHelper.GetUserSettings(unitOfWork);

                        frmUpgradeWizard dialog = new frmUpgradeWizard(userSolutions, legacySettings);
                        // On OK, the wizard's link file and preferences are saved under names
                        // derived from the solution before the cache is set up, because
                        // InitializeMetadataCache only acts when the link file already exists on
                        // disk.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            mCRMSolutionFile = dialog.CRMSolutionFile;
                            mCRMSolutionFile.SaveAs(GetSuggestedCRMSolutionManagerFileName(), false);
                            mUserPreferences = dialog.UserPreferences;
                            mUserPreferences.SaveAs(GetSuggestedUserPreferencesFileName(), false);
                            InitializeMetadataCache();
                        }
                    }
                }

                if (CRMSolutionFile != null)
                {
                    RemoveOldSolutionReferences();
                }

                if (UserSettings.PromptToLogonToOrganizationWhenOpeningALinkedSolution)
                {
                    LogonToOrganizationIfNecessary();
                }

                // The report folders are watched once the solution's links are loaded, since only
                // linked projects of the current organization are watched.
                foreach (Project project in this.Solution.Projects)
                {
                    WatchProjectFolderForEvents(project);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Does nothing when no link file sits beside the solution, leaving the earlier values in
        /// place. User preferences are created and saved when their file is missing, and otherwise
        /// loaded from the encrypted file.
        /// </summary>
        private void InitializeConfigurationFile()
        {
            if (File.Exists(GetSuggestedCRMSolutionManagerFileName()))
            {
                mCRMSolutionFile = CRMSolutionFile.LoadFile(GetSuggestedCRMSolutionManagerFileName());

                if (!File.Exists(GetSuggestedUserPreferencesFileName()))
                {
                    mUserPreferences = new UserPreferences(GetSuggestedUserPreferencesFileName());
                    mUserPreferences.Save();
                }
                else
                {
                    mUserPreferences = UserPreferences.LoadEncryptedFile(GetSuggestedUserPreferencesFileName());
                }

                InitializeMetadataCache();
            }
        }

        /// <summary>
        /// Acts only when the link file exists. A missing cache file is created with true as its
        /// second argument and saved at once; otherwise the saved cache is loaded. The static
        /// logger is set, and each new cache forwards OrganizationMetadataChanged to
        /// OnMetadataChanged.
        /// </summary>
        private void InitializeMetadataCache()
        {
            if (File.Exists(GetSuggestedCRMSolutionManagerFileName()))
            {
                if (!File.Exists(GetSuggestedMetadataCacheFileName()))
                {
                    mMetadataCache = new MetadataCache(GetSuggestedMetadataCacheFileName(), true);
                    mMetadataCache.Save();
                }
                else
                {                    
                    mMetadataCache = MetadataCache.LoadFile(GetSuggestedMetadataCacheFileName());
                }

                MetadataCache.Logger = Logger;

                mMetadataCache.OrganizationMetadataChanged += (sender, e) => OnMetadataChanged(e);
            }
        }

        /// <summary>
        /// Closing only triggers the logged-off handling; errors are logged so that closing
        /// continues.
        /// </summary>
        private void SolutionClosing()
        {
            try
            {
                Logger.LogInfo(string.Format("Solution closing: {0}", this.Solution.FullName));

                OnLoggedOffOrganization();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// The three files take names derived from the solution, so each one is renamed to its new
        /// suggested name, and only when a link file is loaded. An exception partway leaves the
        /// later files under their old names and is only logged.
        /// </summary>
        private void SolutionRenamed(string OldName)
        {
            try
            {
                Logger.LogInfo(string.Format("Solution renamed from {0} to {1}", OldName, this.Solution.FullName));

                if (CRMSolutionFile != null)
                {
                    string filePath = GetSuggestedCRMSolutionManagerFileName();
                    Logger.LogInfo(string.Format("Updating the CRM solution manager file name: {0}", filePath));
                    CRMSolutionFile.Rename(filePath);

                    filePath = GetSuggestedUserPreferencesFileName();
                    Logger.LogInfo(string.Format("Updating the CRM solution manager user preferences name: {0}", filePath));
                    UserPreferences.Rename(filePath);

                    filePath = GetSuggestedMetadataCacheFileName();
                    Logger.LogInfo(string.Format("Updating the CRM solution manager metadata cache name: {0}", filePath));
                    MetadataCache.Rename(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// The linked project is found by its old name through FindProject(string), which walks up
        /// directories from it; on a match the new name is stored and the link file saved.
        /// </summary>
        private void ProjectRenamed(EnvDTE.Project ProjectItem, string OldName)
        {
            try
            {
                Logger.LogInfo(string.Format("Project renamed from {0} to {1}", OldName, ProjectItem.FullName));

                if (IsLinkedToCRM)
                {
                    ProjectBase projectBase = FindProject(OldName);
                    if (projectBase != null)
                    {
                        Logger.LogInfo(string.Format("Updating the project name in the CRM Solution Manager database."));
                        projectBase.Name = ProjectItem.Name;
                        CRMSolutionFile.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        private void ItemAdded(EnvDTE.ProjectItem ProjectItem)
        {
        }

        /// <summary>
        /// A removal reported by Visual Studio resolves its link through the project item and then
        /// shares the same handling as watcher deletions.
        /// </summary>
        private void ItemRemoved(EnvDTE.ProjectItem ProjectItem)
        {
            FileLinkBase file = FindFile(ProjectItem);
            ItemRemoved(file);
        }

        /// <summary>
        /// Works in two stages. First, CRM deletion is offered only when the file is gone from
        /// disk, is not a plugin assembly, workflow assembly or plugin step, and has a CRM id;
        /// Cancel is the default button. Second, the link is dropped, without asking if the file is
        /// missing, or after a prompt if it still exists. So answering No or Cancel to the first
        /// dialog still removes the link of a missing file.
        /// </summary>
        private static void ItemRemoved(FileLinkBase File)
        {
            if (File != null)
            {
                // File does not exist on disk or is not a plugin type.  We can remove it from CRM
                if (!System.IO.File.Exists(File.FilePath) &&
                    File.FileType != eResourceType.PluginAssembly &&
                    File.FileType != eResourceType.WorkflowAssembly &&
                    File.FileType != eResourceType.PluginStep &&
                    File.CRMId != Guid.Empty)
                {
                    DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(
                            "Would you like to delete '" + System.IO.Path.GetFileName(File.FilePath) + "' from CRM as well?" + System.Environment.NewLine +
                                "Warning: This cannot be undone.",
                            "Remove from CRM?",
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button3);
                    if (dialogResult == DialogResult.Yes)
                    {
                        if (LogonToOrganizationIfNecessary())
                        {
                            string entityName = File.FileType.GetEntityName();
                            Logger.LogInfo(string.Format("Removing the file from the CRM: {0}", File.Name));

                            // The wait cursor is reset after the try block, because both catch
                            // blocks show the error and swallow it.
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            try
                            {
                                IOrganizationService organizationService = ConnectionInfo.GetOrganizationService();
                                organizationService.Delete(entityName, File.CRMId);
                                Logger.LogInfo(string.Format("File removed from CRM successfully."));
                            }
                            catch (System.Web.Services.Protocols.SoapException ex)
                            {
                                // A SOAP fault also appends its Detail to the message shown and
                                // logged.
                                string message = "There was an error deleting the item from CRM." + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.Detail.ToString();
                                Logger.LogError(message);
                                DevExpress.XtraEditors.XtraMessageBox.Show(message, "Error Removing from CRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (Exception ex)
                            {
                                string message = "There was an error deleting the item from CRM." + System.Environment.NewLine + ex.Message;
                                Logger.LogError(message);
                                DevExpress.XtraEditors.XtraMessageBox.Show(message, "Error Removing from CRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                    }
                }

                // Short-circuit: when the file is missing no prompt is shown and the link is
                // removed directly.
                if (!System.IO.File.Exists(File.FilePath) ||
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                            "'" + System.IO.Path.GetFileName(File.FilePath) + "' exists in the CRM Solution Manager configuration file." + System.Environment.NewLine +
                            "Would you like to remove it from the configuration file?",
                            "Remove from CRM Solution Manager",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Logger.LogInfo(string.Format("Deleting the file from the filepath: {0}", File.FilePath));

                    File.Remove();
                    CRMSolutionFile.Save();
                }
            }
        }

        /// <summary>
        /// Builds the old path by putting OldFileName into the new file's folder. For example, a
        /// new path C:\Sln\Web\b.js with an old name a.js gives C:\Sln\Web\a.js.
        /// </summary>
        private void ItemRenamed(EnvDTE.ProjectItem ProjectItem, string OldFileName)
        {
            string newFileName = GetResourceFileName(ProjectItem);
            string oldFileFullPath = System.IO.Path.GetDirectoryName(newFileName) + "\\" + OldFileName;

            ItemRenamed(newFileName, oldFileFullPath);
        }

        /// <summary>
        /// The link is found by its old path, since it still holds the old relative path; its path
        /// is then rewritten and the link file saved. An unlinked file is ignored.
        /// </summary>
        private static void ItemRenamed(string NewItemName, string OldItemName)
        {
            FileLinkBase file = FindFile(OldItemName);
            if (file != null)
            {
                // The path is made relative to the project file's folder, the same base
                // FindFile(string) uses, so later lookups by the new path find this link.
                file.RelativeFilePath = GetRelativePath(System.IO.Path.GetDirectoryName(file.Project.FilePath), NewItemName);
                CRMSolutionFile.Save();
            }
        }

        #endregion Private Methods

        #endregion Public Methods
    }
}
