/*
 * Keeps the package's session state: which CRM organization the user is logged on to, settings and
 * logging that are loaded on first use, and the organization's metadata cache. Logging on goes
 * from GetConnectionInfoFromUser, which builds one connection per organization in the solution
 * file and shows the logon dialog, to LogonToOrganization. That method sets ConnectionInfo, stores
 * the user's preferences, asks the discovery service for the organization's names and version, and
 * saves the solution file. It then raises the logged-on event and may start a metadata refresh.
 * CurrentOrganization and CurrentOrganizationMetadata are looked up again on each access from
 * OrganizationURL, which comes from ConnectionInfo. So ConnectionInfo must be set before any step
 * that uses them. Message boxes close the splash screen while they are open, and most of them
 * reopen it afterwards with its last caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using BitFactory.Logging;
using CRM_Solution_Manager;
using CRM_Solution_Manager_Common;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using EnvDTE;
using EnvDTE80;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using Microsoft.Build.Framework;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.Xrm.Sdk.Metadata;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.ToolWindows;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.Utils;
using GaldeRel.Xml;
using Logger = BitFactory.Logging.Logger;
using System.ComponentModel.Composition;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Discovery;

namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Public Static Methods


        /// <summary>
        /// Raises the event when the user has logged on.
        /// </summary>
        private static void OnLoggedOntoOrganization()
        {
            // When no handler is attached, nothing is raised; each handler receives a new
            // EventArgs instance.
            if (LoggedOntoOrganizationEvent != null)
            {
                LoggedOntoOrganizationEvent(new EventArgs());
            }
        }

        /// <summary>
        /// Raises the event when the user has logged off.
        /// </summary>
        private static void OnLoggedOffOrganization()
        {
            // Assigning through the property also runs ResetOrganization, and it makes IsLoggedIn
            // false and OrganizationURL null. This clearing comes before UpdateCRMMenuCaptions so
            // that the caption is worked out from the logged-off state.
            ConnectionInfo = null;
            // Dropping the solution file as well makes IsLinkedToCRM false until a solution file
            // is set again.
            mCRMSolutionFile = null;
            mUserPreferences = null;

            UnMonitorFoldersForEvents();

            UpdateCRMMenuCaptions();

            // Subscribers are notified only after all session state is cleared, so any handler
            // that queries IsLoggedIn already sees false.
            if (LoggedOffOrganizationEvent != null)
            {
                LoggedOffOrganizationEvent(new EventArgs());
            }
        }

        /// <summary>
        /// Raises the event when the metadata is refreshing.
        /// </summary>
        private static void OnMetadataRefreshing()
        {
            // Raised before any refresh work starts; OnMetadataRefreshed is its closing partner.
            if (MetadataRefreshingEvent != null)
            {
                MetadataRefreshingEvent(new EventArgs());
            }
        }

        /// <summary>
        /// Raises the event when the metadata has been refreshed.
        /// </summary>
        private static void OnMetadataRefreshed()
        {
            // Callers raise this from a finally block or a worker's completion handler, so
            // listeners get it even when the refresh failed.
            if (MetadataRefreshedEvent != null)
            {
                MetadataRefreshedEvent(new EventArgs());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs only when the stored settings carry a FileVersion older than the package Version.
        /// For each of four CRM version folders, it copies the top-level files of the local
        /// reference folder into the matching target folder, overwriting files of the same name.
        /// For example, FileVersion 1.0 with Version 1.1 copies the files and then stamps 1.1, so
        /// the next call does nothing.
        /// </summary>
        private void CopyCRMReferences()
        {
            if ((UserSettings != null) && (UserSettings.FileVersion < Version))
            {
                if (Directory.Exists(FileHelper.LocalCRM40ReferenceDirectory))
                {
                    // The target folder is created only when needed, so a first run on a new
                    // machine still gets the files.
                    if (!Directory.Exists(FileHelper.CRM40ReferenceDirectory))
                        Directory.CreateDirectory(FileHelper.CRM40ReferenceDirectory);

                    var LocalReference = new DirectoryInfo(FileHelper.LocalCRM40ReferenceDirectory);

                    foreach (var ReferenceFile in LocalReference.GetFiles())
                    {
                        try
                        {
                            // The target path is built by joining the folder and file name with a
                            // backslash; passing true replaces any existing file of that name.
                            ReferenceFile.CopyTo(FileHelper.CRM40ReferenceDirectory + "\\" + ReferenceFile.Name, true);
                        }
                        catch (Exception ex)
                        {
                            // A failed copy is logged and the loop continues, so one locked file
                            // does not stop the remaining files or versions.
                            Logger.LogException(ex);
                        }
                    }
                }

                // The same pattern is repeated for each version; a missing source folder skips
                // only that version.
                if (Directory.Exists(FileHelper.LocalCRM2011ReferenceDirectory))
                {
                    if (!Directory.Exists(FileHelper.CRM2011ReferenceDirectory))
                        Directory.CreateDirectory(FileHelper.CRM2011ReferenceDirectory);

                    var LocalReference = new DirectoryInfo(FileHelper.LocalCRM2011ReferenceDirectory);

                    foreach (var ReferenceFile in LocalReference.GetFiles())
                    {
                        try
                        {
                            ReferenceFile.CopyTo(FileHelper.CRM2011ReferenceDirectory + "\\" + ReferenceFile.Name, true);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex);
                        }
                    }
                }

                if (Directory.Exists(FileHelper.LocalCRM2013ReferenceDirectory))
                {
                    if (!Directory.Exists(FileHelper.CRM2013ReferenceDirectory))
                        Directory.CreateDirectory(FileHelper.CRM2013ReferenceDirectory);

                    var LocalReference = new DirectoryInfo(FileHelper.LocalCRM2013ReferenceDirectory);

                    foreach (var ReferenceFile in LocalReference.GetFiles())
                    {
                        try
                        {
                            ReferenceFile.CopyTo(FileHelper.CRM2013ReferenceDirectory + "\\" + ReferenceFile.Name, true);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex);
                        }
                    }
                }

                if (Directory.Exists(FileHelper.LocalCRM2015ReferenceDirectory))
                {
                    if (!Directory.Exists(FileHelper.CRM2015ReferenceDirectory))
                        Directory.CreateDirectory(FileHelper.CRM2015ReferenceDirectory);

                    var LocalReference = new DirectoryInfo(FileHelper.LocalCRM2015ReferenceDirectory);

                    foreach (var ReferenceFile in LocalReference.GetFiles())
                    {
                        try
                        {
                            ReferenceFile.CopyTo(FileHelper.CRM2015ReferenceDirectory + "\\" + ReferenceFile.Name, true);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex);
                        }
                    }
                }


                // The version stamp is written even if some copies failed, so failed files are not
                // retried until Version rises again.
                UserSettings.FileVersion = Version;
                UserSettings.Save();
            }
        }

#endregion

        #region Public Properties

        internal static DTE2 Application
        {
            get
            {
                return mApplicationObject;
            }
        }

        /// <summary>
        /// The helper is created on first access and the same instance is reused after that.
        /// </summary>
        private static LegacyDatabaseHelper LegacyHelper
        {
            get
            {
                if (mLegacyHelper == null)
                {
                    mLegacyHelper = new LegacyDatabaseHelper();
                }

                return mLegacyHelper;
            }
        }

        /// <summary>
        /// The user's chosen theme wins only when MatchVisualStudioTheme is false; when there are
        /// no settings, the skin follows Visual Studio.
        /// </summary>
        public static string GetSkinName()
        {
            if ((UserSettings != null) && (UserSettings.MatchVisualStudioTheme == false))
            {
                return UserSettings.ThemeName;
            }
            else
            {
                return GetVisualStudioSkinName();
            }
        }

        public static string GetVisualStudioSkinName()
        {
            // Maps the DTE version string to a skin: "9.0" or "10.0" gives "VS2010", "11.0" or
            // "12.0" reads the theme id from the registry, and any other version gives
            // "Metropolis". For example, "12.0" with the id listed under the Dark case returns
            // "Visual Studio 2013 Dark".
            if (mApplicationObject.Version == "9.0" || mApplicationObject.Version == "10.0")
            {
                return "VS2010";
            }
            else if (mApplicationObject.Version == "11.0" || mApplicationObject.Version == "12.0")
            {
                // An unknown theme id and any registry read failure both fall back to the Blue
                // skin.
                try
                {
                    var ThemeId = VisualStudioHelper.GetThemeIdFromRegistry(mApplicationObject.Version);

                    switch (ThemeId)
                    {
                        case "a4d6a176-b948-4b29-8c66-53c97a1ed7d0":
                            {
                                return "Visual Studio 2013 Blue";
                            }
                        case "1ded0138-47ce-435e-84ef-9ec1f439b749":
                            {
                                return "Visual Studio 2013 Dark";
                            }
                        case "de3dbbcd-f642-433c-8353-8f1df4370aba":
                            {
                                return "Visual Studio 2013 Light";
                            }
                        default:
                            {
                                return "Visual Studio 2013 Blue";
                            }
                    }
                }
                catch (Exception)
                {
                    return "Visual Studio 2013 Blue";
                }

            }
            else
            {
                return "Metropolis";
            }
        }

        internal static void ShowErrorMessage(string Error, string Caption = "Error", Exception ex = null)
        {
            // The error is logged before the splash is closed and the dialog shown. Unlike the
            // other message methods, this one does not reopen the splash afterwards.
            Logger.LogError(Error);

            if (ex != null)
            {
                Logger.LogException(ex);
            }

            CloseSplashScreen();

            if (ex != null)
            {
                // The exception's message is added on a new line after the caller's text.
                DevExpress.XtraEditors.XtraMessageBox.Show(Error + System.Environment.NewLine + ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Error, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal static void ShowInformationMessage(string Message, string Caption)
        {
            // Visibility is captured before closing, so the splash is reopened only if it was
            // showing. It reopens with the last caption and description.
            var SplashIsShown = SplashManager.IsSplashFormVisible;

            CloseSplashScreen();

            DevExpress.XtraEditors.XtraMessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (SplashIsShown)
            {
                ShowSplashScreen(LastSplashScreenCaption, LastSplashScreenDescription);
            }
        }

        /// <summary>
        /// Returns the button the user pressed; the icon defaults to Question.
        /// </summary>
        internal static DialogResult ShowMessageBox(string Message, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon = MessageBoxIcon.Question)
        {
            var SplashIsShown = SplashManager.IsSplashFormVisible;

            CloseSplashScreen();

            var Result = DevExpress.XtraEditors.XtraMessageBox.Show(Message, Caption, Buttons, Icon);

            if (SplashIsShown)
            {
                ShowSplashScreen(LastSplashScreenCaption, LastSplashScreenDescription);
            }

            return Result;
        }

        internal static void HideSplashScreen()
        {
            CloseSplashScreen();
        }

        /// <summary>
        /// Shows the splash with the last caption whether or not it was visible before
        /// HideSplashScreen.
        /// </summary>
        internal static void UnHideSplashScreen()
        {
            ShowSplashScreen(LastSplashScreenCaption, LastSplashScreenDescription);
        }

        public static MemoryLogger MemoryLogger
        {
            get
            {
                if (mMemoryLogger == null)
                {
                    // Created once on first access; the Logger getter adds this same instance as
                    // its in-memory sink.
                    mMemoryLogger = new MemoryLogger(2000);

                    mLogger.Application = "CRM Solution Manager v" + typeof(CRM_Solution_ManagerPackage).Assembly.GetName().Version.ToString(4);
                }

                return mMemoryLogger;
            }
        }

        public static CompositeLogger Logger
        {
            get
            {
                // Built on first access: a composite of the memory logger and a rolling file
                // logger. The file name pattern, with its {0} placeholder, is passed unformatted
                // to the size-based roll-over strategy.
                if (mLogger == null)
                {
                    mLogger = new CompositeLogger();

                    mLogger.AddLogger("MemoryLogger", MemoryLogger);
                    // Log files are created with a new file every 1 MB.

                    var LogDirectoryName = FileHelper.ApplicationDataDirectory + @"Logs\CRM_Solution_Manager_Log_{0}.log";

                    // Path.GetDirectoryName strips the file name pattern, so only the Logs folder
                    // under the application data directory is created.
                    if (!Directory.Exists(Path.GetDirectoryName(LogDirectoryName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(LogDirectoryName));
                    }

                    var FileRollOverStrategy = new RollingFileLogger.RollOverSizeStrategy(LogDirectoryName, 1000000);

                    var RollingLogFile = new RollingFileLogger(FileRollOverStrategy);

                    mLogger.AddLogger("FileLogger", RollingLogFile);

                    mLogger.Application = "CRM Solution Manager v" + typeof(CRM_Solution_ManagerPackage).Assembly.GetName().Version.ToString(4);
                }

                return mLogger;
            }
        }

        internal static string OrganizationURL
        {
            get
            {
                // Null when not logged on; CurrentOrganization and CurrentOrganizationMetadata
                // both key on this value.
                if (ConnectionInfo != null)
                {
                    return ConnectionInfo.OrganizationURL;
                }

                return null;
            }
        }

        internal EnvDTE.Solution Solution
        {
            get
            {
                // Null when there is no DTE object.
                if (mApplicationObject != null)
                {
                    return mApplicationObject.Solution;
                }

                return null;
            }
        }

        public static global::CRM_Solution_Manager.Helpers.LicenseFileInfo LicenseInfo
        {
            get
            {
                return mLicenseInfo;
            }
        }

        private bool IsDatabaseSetup
        {
            get
            {
                return mIsDatabaseSetup;
            }
        }

        public static bool IsTrial
        {
            get
            {
                // False when no license info is loaded.
                return (mLicenseInfo != null) && (mLicenseInfo.IsTrial);
            }
        }

        private static DateTime LicenseExpirationDate
        {
            get
            {
                // Gives DateTime.MinValue when there is no license info.
                if (mLicenseInfo != null)
                {
                    return mLicenseInfo.ExpirationDate;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        public static CRMSolutionFile CRMSolutionFile
        {
            get
            {
                return mCRMSolutionFile;
            }
        }

        public static void SaveCRMSolutionFile()
        {
            // Does nothing when no solution file is loaded.
            if (CRMSolutionFile != null)
            {
                try
                {
                    var SourceControlObject = Application.SourceControl;

                    // If the file is under source control and not already checked out, it is
                    // checked out first so the save can write to it.
                    if (SourceControlObject.IsItemUnderSCC(CRMSolutionFile.FileName))
                    {
                        if (SourceControlObject.IsItemCheckedOut(CRMSolutionFile.FileName) == false)
                        {
                            Logger.LogInfo("Checking out file: '" + CRMSolutionFile.FileName + "'");
                            SourceControlObject.CheckOutItem(CRMSolutionFile.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A check-out failure is only logged; the save is still attempted.
                    Logger.LogError("There was an error checking out the file from source control: '" + CRMSolutionFile.FileName + "'");
                    Logger.LogException(ex);
                }

                try
                {
                    CRMSolutionFile.Save();
                }
                catch (Exception ex)
                {
                    // Save failures are logged and not rethrown, so callers cannot tell from the
                    // return whether the file was written.
                    Logger.LogError("There was an error trying to save the file: '" + CRMSolutionFile.FileName + "'");
                    Logger.LogException(ex);
                }
            }
        }

        internal static MetadataCache MetadataCache
        {
            get
            {
                return mMetadataCache;
            }
        }

        public static UserPreferences UserPreferences
        {
            get
            {
                return mUserPreferences;
            }
        }

        internal static UserSettings UserSettings
        {
            get
            {
                // On first access the configuration file is loaded if it exists. Otherwise new
                // settings are created and saved at once, so the file exists on later runs.
                if (mUserSettings == null)
                {
                    if (File.Exists(FileHelper.ConfigurationFilePath) == true)
                    {
                        mUserSettings = BaseXMLDocument<UserSettings>.LoadFile(FileHelper.ConfigurationFilePath);
                    }
                    else
                    {
                        mUserSettings = new UserSettings(FileHelper.ConfigurationFilePath);
                        mUserSettings.Save();
                    }
                }

                return mUserSettings;
            }
        }

        public static CRM_Solution_Manager_Common.ConnectionInfo ConnectionInfo
        {
            get
            {
                return mConnectionInfo;
            }
            set
            {
                // Every assignment, null included, runs ResetOrganization after the field is
                // stored.
                mConnectionInfo = value;
                // Now reset the CRM Object properties
                ResetOrganization();
            }
        }

        internal static bool LogonToOrganizationIfNecessary()
        {
            // Returns true at once when already logged on. Otherwise it prompts only when the
            // solution file lists at least one organization. It returns whether a connection
            // exists afterwards, so a cancelled dialog gives false.
            if (IsLoggedIn == false)
            {
                if ((CRMSolutionFile != null) && (CRMSolutionFile.Organizations.Count > 0) &&
                    (string.IsNullOrEmpty(OrganizationURL)) && (ConnectionInfo == null))
                {
                    LogonToOrganization();
                }

                return ConnectionInfo != null;
            }

            return true;
        }

        internal static bool IsLoggedIn
        {
            get
            {
                return ConnectionInfo != null;
            }
        }

        internal static void LogonToOrganization()
        {
            Logger.LogInfo("LogonToOrganization called");
            Logger.LogInfo("Retrieving the login information from the user.");

            // If the user cancels, GetConnectionInfoFromUser returns null and the overload below
            // does nothing.
            LogonToOrganization(GetConnectionInfoFromUser());
        }

        /// <summary>
        /// Logs on with the given connection, whose organization must be in the solution file.
        /// </summary>
        internal static void LogonToOrganization(CRM_Solution_Manager_Common.ConnectionInfo ConnectionInfo)
        {
            // A null connection skips the whole logon and leaves the previous session state as it
            // was.
            if (ConnectionInfo != null)
            {
                Logger.LogInfo("Connection info contains data.");

                // Assigned first, because every later use of CurrentOrganization resolves through
                // the new OrganizationURL.
                CRM_Solution_ManagerPackage.ConnectionInfo = ConnectionInfo;

                // Store the recent URL that was used.
                CurrentOrganization.HomeRealmUri = ConnectionInfo.HomeRealmUri;
                CurrentOrganization.Save();

                // Preferences are written when either usernames or passwords are remembered. The
                // password itself is kept only when RememberPassword is true; otherwise null is
                // stored, which clears a saved password.
                if ((UserSettings.RememberUsernames == true) || (ConnectionInfo.RememberPassword == true))
                {
                    Logger.LogInfo("Updating the recent username and password.");

                    var Organization = CurrentOrganization;
                    Logger.LogInfo("Getting the current user perferences for the organizational URL: " + Organization.OrganizationURL);
                    var UserPreference = UserPreferences.GetCurrentUserPreference(Organization.OrganizationURL);
                    UserPreference.OrganizationURL = CRM_Solution_ManagerPackage.ConnectionInfo.OrganizationURL;
                    UserPreference.StoreRecentPassword = ConnectionInfo.RememberPassword;
                    UserPreference.RecentUsername = CRM_Solution_ManagerPackage.ConnectionInfo.UserName;
                    UserPreference.RecentPassword = CRM_Solution_ManagerPackage.ConnectionInfo.RememberPassword ? CRM_Solution_ManagerPackage.ConnectionInfo.PassWord : null;

                    Logger.LogInfo("Saving the user settings");
                    UserPreferences.Save();
                }

                try
                {
                    // This first discovery lookup fills in the organization's unique and friendly
                    // names. A failure here is logged and the logon continues with the names
                    // already stored.
                    var Service = CreateNewDiscoveryService();
                    var Organization = ObjectHelper.GetOrganization(Service, new Uri(CurrentOrganization.OrganizationURL));

                    if (Organization != null)
                    {
                        CurrentOrganization.OrganizationName = Organization.UniqueName;
                        CurrentOrganization.OrganizationDisplayName = Organization.FriendlyName;
                        CRMSolutionFile.Save();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("Error trying to retrieve the organization info.");
                    Logger.LogException(ex);
                }

                // The version lookup sits outside any try block. An exception here reaches the
                // caller before the logged-on event or the menu update. It uses the
                // OrganizationName that may have just been set above.
                var DiscoveryService = CreateNewDiscoveryService();
                CurrentOrganization.OrganizationVersion = ObjectHelper.GetOrganizationVersion(DiscoveryService, CurrentOrganization.OrganizationName);
                CRMSolutionFile.Save();

                // Raised only after the organization details are saved, so handlers see the
                // updated name and version.
                OnLoggedOntoOrganization();

                // Refresh the metadata cache
                if (UserSettings.AutoRefreshEntityMetadataAfterLoggingInToOrganization == true)
                {
                    Logger.LogInfo("Updating the Metadata Cache Async");
                    RefreshMetadataCacheAsync();
                }

                Logger.LogInfo("Updating the menu captions");
                UpdateCRMMenuCaptions();
            }
        }

        /// <summary>
        /// Refreshes the metadata cache for this instance
        /// </summary>
        internal static void RefreshMetadataCache(bool ClearCache = false)
        {
            // Needs a valid license and a logged-on URL, and blocks the caller until the download
            // ends. An entry for the organization is added to the cache and saved first if none
            // exists.
            if ((IsValidLicense(true))&&
                (!string.IsNullOrEmpty(OrganizationURL)))
            {
                if (CurrentOrganizationMetadata == null)
                {
                    Logger.LogInfo("Creating a new metadata cache for: " + OrganizationURL);

                    var Metadata = new OrganizationMetadata
                    {
                        OrganizationURL = OrganizationURL
                    };

                    Logger.LogInfo("Adding the metadata cache to the Organization Metadatas.");

                    MetadataCache.OrganizationMetadatas.Add(Metadata);

                    Logger.LogInfo("Saving the metadata cache.");

                    CRM_Solution_ManagerPackage.MetadataCache.Save();
                }

                // Here the refreshing event comes before the optional clear; the async version
                // clears first.
                OnMetadataRefreshing();

                if ((ClearCache) && (CurrentOrganizationMetadata != null))
                {
                    CurrentOrganizationMetadata.ClearCache();
                }

                try
                {
                    Logger.LogInfo("Refreshing the metadata from CRM.");

                    // .Result waits on the refresh task; the returned value is not used
                    // afterwards. Any failure is logged, and the finally block still raises
                    // OnMetadataRefreshed.
                    var CachedMetadata = CurrentOrganizationMetadata.RefreshFromCRM(CreateNewDiscoveryService(), CreateNewService(), null, false).Result;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
                finally
                {
                    OnMetadataRefreshed();
                }
            }
        }

        /// <summary>
        /// Same preconditions and cache-entry setup as RefreshMetadataCache. The download then runs
        /// on a BackgroundWorker, and the calling thread returns after starting it.
        /// </summary>
        internal static void RefreshMetadataCacheAsync(bool ClearCache = false)
        {
            if ((IsValidLicense(true)) &&
                (!string.IsNullOrEmpty(OrganizationURL)))
            {
                if (CurrentOrganizationMetadata == null)
                {
                    var Metadata = new OrganizationMetadata
                    {
                        OrganizationURL = OrganizationURL
                    };

                    MetadataCache.OrganizationMetadatas.Add(Metadata);
                    CRM_Solution_ManagerPackage.MetadataCache.Save();
                }

                if ((ClearCache) && (CurrentOrganizationMetadata != null))
                {
                    CurrentOrganizationMetadata.ClearCache();
                }

                OnMetadataRefreshing();

                var Worker = new System.ComponentModel.BackgroundWorker();
                Worker.WorkerReportsProgress = true;
                Worker.DoWork += new DoWorkEventHandler(RefreshMetadataCacheWorker_DoWork);
                Worker.ProgressChanged += new ProgressChangedEventHandler(RefreshMetadataCacheWorker_ProgressChanged);
                Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RefreshMetadataCacheWorker_RunWorkerCompleted);

                // With progress enabled, the worker's argument is a Progress<DownloadProgress>
                // created on the calling thread. Each report is forwarded through ReportProgress
                // to the ProgressChanged handler. Exceptions from ReportProgress, such as a report
                // arriving after the worker finished, are swallowed.
                if (UserSettings.ShowProgressOnMetadataRefresh == true)
                {
                    Application.StatusBar.Animate(true, vsStatusAnimation.vsStatusAnimationGeneral);
                    Application.StatusBar.Progress(true, "Downloading Metadata. This may take a while...", 1, 1000);

                    Worker.RunWorkerAsync(new Progress<DownloadProgress>(e =>
                    {
                        try
                        {
                            Worker.ReportProgress(0, e);
                        }
                        catch (Exception)
                        { }
                    }));
                }
                else
                {
                    Application.StatusBar.Animate(true, vsStatusAnimation.vsStatusAnimationGeneral);
                    // Without progress, the worker gets no argument, so DoWork passes a null
                    // reporter. The status bar shows step 1 of 2 until completion.
                    Application.StatusBar.Progress(true, "Downloading Metadata. This may take a while...", 1, 2);

                    Worker.RunWorkerAsync();
                }
            }
        }

        static void RefreshMetadataCacheWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is null when progress display is off.
            var Process = e.Argument as IProgress<DownloadProgress>;

            try
            {
                // After the metadata refresh, it re-downloads icon files whose auto-refresh flag
                // is set. All exceptions are logged here so RunWorkerCompleted still runs and
                // clears the status bar.
                var CachedMetadata = CurrentOrganizationMetadata.RefreshFromCRM(CreateNewDiscoveryService(), CreateNewService(), Process, false).Result;

                // Only vector or PNG icon files that implement IAutoUpdate with
                // AutoRefreshOnChanges true are kept. For example, a PNG icon whose flag is false
                // is skipped.
                var IconsToDownload = CurrentOrganization.GetAllFiles().Where(FileTemp => ((FileTemp.FileType == eResourceType.IconVectorData) || (FileTemp.FileType == eResourceType.IconPNG)) && ((FileTemp is IAutoUpdate) && ((IAutoUpdate)FileTemp).AutoRefreshOnChanges == true)).ToList();

                DownloadFilesFromCRM(CreateNewService(), IconsToDownload, Process);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        static void RefreshMetadataCacheWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var Progress = e.UserState as DownloadProgress;

            // Reports without a description are ignored, so the bar never shows only a title.
            if ((Progress != null) && (string.IsNullOrEmpty(Progress.Description) == false))
            {
                Application.StatusBar.Progress(true, Progress.Title + " " + Progress.Description, Progress.Current, Progress.Total);
            }
        }

        static void RefreshMetadataCacheWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resets the status bar animation and progress, then raises OnMetadataRefreshed. This
            // pairs with the refreshing event raised before the worker started.
            Application.StatusBar.Animate(false, null);
            Application.StatusBar.Progress(false, "", 0, 0);
            Application.StatusBar.Clear();
            OnMetadataRefreshed();
        }

#endregion

        #region Menu Methods

        /// <summary>
        /// This method updates the menu caption to show the name of the CRM organization.
        /// </summary>

        static void UpdateCRMMenuCaptions()
        {
            // Prefers the display name, then the URL, then plain "CRM". For example, display name
            // "Sales" gives "CRM  (Sales)", with two spaces before the bracket.
            if (CurrentOrganization != null)
            {
                if (!string.IsNullOrEmpty(CurrentOrganization.OrganizationDisplayName))
                {
                    UpdateCRMMenuCaptions("CRM  (" + CurrentOrganization.OrganizationDisplayName + ")");
                }
                else
                {
                    UpdateCRMMenuCaptions("CRM  (" + CurrentOrganization.OrganizationURL + ")");
                }
            }
            else
            {
                UpdateCRMMenuCaptions("CRM");
            }
        }

#endregion

        #region UI Methods

        public static CRM_Solution_Manager_Common.ConnectionInfo GetConnectionInfoFromUser()
        {
            // Returns null when no solution file is loaded or the dialog is not closed with OK.
            if (CRMSolutionFile != null)
            {
                List<CRM_Solution_Manager_Common.ConnectionInfo> connections;

                // Builds one connection per organization in the solution file. With usernames
                // remembered, each is prefilled with the stored username and password, and
                // RememberPassword is set only when a non-empty password was stored.
                if (UserSettings.RememberUsernames == true)
                {
                    connections = new List<CRM_Solution_Manager_Common.ConnectionInfo>();
                    
                    foreach (var Organization in CRMSolutionFile.Organizations)
                    {
                        var OrgUserPreference = UserPreferences.GetCurrentUserPreference(Organization.OrganizationURL);

                        connections.Add(new CRM_Solution_Manager_Common.ConnectionInfo()
                        {
                            OrganizationURL = Organization.OrganizationURL,
                            DiscoveryURL = Organization.DiscoveryURL,
                            HomeRealmUri = Organization.HomeRealmUri,
                            UserName = OrgUserPreference.RecentUsername,
                            PassWord = OrgUserPreference.RecentPassword,
                            RememberPassword = string.IsNullOrEmpty(OrgUserPreference.RecentPassword) == false
                        });
                    }
                }
                else
                {
                    // Without remembered usernames, only the organization, discovery and home
                    // realm URLs are passed to the dialog.
                    connections = CRMSolutionFile.Organizations.Select(OrganizationTemp => new CRM_Solution_Manager_Common.ConnectionInfo()
                    {
                        OrganizationURL = OrganizationTemp.OrganizationURL, 
                        DiscoveryURL = OrganizationTemp.DiscoveryURL, 
                        HomeRealmUri = OrganizationTemp.HomeRealmUri
                    }).ToList();
                }

                var Dialog = new CRM_Solution_Manager_Common.frmLogon(connections);

                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    return Dialog.ConnectionInfo;
                }
            }

            return null;
        }

        #endregion

        #region Properties

        internal static bool IsLinkedToCRM
        {
            get
            {
                return CRMSolutionFile != null;
            }
        }

        internal static CRMOrganization CurrentOrganization
        {
            get
            {
                // Searched again on every access, so each use inside LogonToOrganization repeats
                // the lookup. It follows whatever OrganizationURL currently is.
                return FindOrganization(OrganizationURL);
            }
        }

        /// <summary>
        /// The cached entity metadata for the current logged on CRM organization, or null if the user is not logged on or the data is not available.
        /// </summary>
        public static OrganizationMetadata CurrentOrganizationMetadata
        {
            get
            {
                return FindOrganizationMetadata(OrganizationURL);
            }
        }

        #endregion
    }
}
