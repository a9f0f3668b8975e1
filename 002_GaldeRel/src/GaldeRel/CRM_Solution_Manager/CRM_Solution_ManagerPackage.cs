namespace GaldeRel.CRM_Solution_Manager
{
    #region using directives
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    using EnvDTE;
    using EnvDTE80;

    using Microsoft.CSharp;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Shell;
    using System.ServiceModel;
    using Microsoft.Xrm.Sdk;
    using Microsoft.Xrm.Sdk.Client;
    using Microsoft.Xrm.Sdk.Messages;
    using Microsoft.Xrm.Sdk.Query;
    using Microsoft.Build.Evaluation;
    using Microsoft.Build.Construction;

    using DevExpress.XtraSplashScreen;
    using BitFactory.Logging;


    using GaldeRel.CRM_Solution_Manager.ToolWindows;
    using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
    using GaldeRel.CRM_Solution_Manager.Helpers;
    using global::CRM_Solution_Manager.Helpers;
    using System.Threading;
    using GaldeRel.Crm.Common2011.Metadata;
    using System.Collections.Concurrent;
    using CRM_Solution_Manager_Common;
    using GaldeRel.Crm.Common2011;
    using System.Activities;
    using System.Security.Cryptography;
    using System.Diagnostics.CodeAnalysis;
    using CRM_Solution_Manager_Common.ProxyClasses;
    using System.Net.NetworkInformation;
    #endregion

    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF) to do it:
    /// it derives from the Package class that provides the implementation of the IVsPackage
    /// interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell.
    /// </summary>
    // This attribute is used to register the informations needed to show the this package
    // in the Help/About dialog of Visual Studio.
    // The auto load GUID is the one of Microsoft.VisualStudio.Shell.Interop.UIContextGuids.SolutionExists,
    // so the package is loaded as soon as a solution exists.
    [Microsoft.VisualStudio.Shell.InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)] 
    [Microsoft.VisualStudio.Shell.PackageRegistration(UseManagedResourcesOnly = true)]
    [Microsoft.VisualStudio.Shell.ProvideAutoLoad("{adfc4e64-0397-11d1-9f4e-00a0c911004f}")]
    [Microsoft.VisualStudio.Shell.ProvideEditorExtension(typeof(SitemapEditorFactory), ".crmsitemap", 50,
      ProjectGuid = "{A2FE74E1-B743-11d0-AE1A-00A0C90FFFC3}",
      TemplateDir = "Templates", NameResourceID = 105, DefaultName = "CRM Sitemap Editor")]
    [Microsoft.VisualStudio.Shell.ProvideEditorLogicalView(typeof(SitemapEditorFactory), "{7651a703-06e5-11d1-8ebd-00a0c90f26ea}")]
    [Microsoft.VisualStudio.Shell.ProvideKeyBindingTable("c7e87f1f-e0ed-47c7-83d3-3f8509dc4d68", 102)]
    [Microsoft.VisualStudio.Shell.ProvideMenuResourceAttribute("Menus.ctmenu", 1)]
    [Microsoft.VisualStudio.Shell.ProvideToolWindow(typeof(CRMSolutionManagerExplorerToolWindow))]
    [Microsoft.VisualStudio.Shell.ProvideToolWindow(typeof(PluginToolWindow))]
    [Guid(GuidList.guidCRM_Solution_ManagerPkgString)]
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Variable Declarations
            private ToolWindowPane mCRMExplorerToolWindow = null;
            private static CRM_Solution_ManagerPackage mInstance = null;
            private static DTE2 mApplicationObject = null;
            private OutputWindowLogger mOutputLogger = null;

            //These objects are here so thay won't be garbage collected
            private SolutionEvents mSolutionEvents = null;
            private EnvDTE.ProjectItemsEvents mVBProjectItemsEvents = null;
            private EnvDTE.ProjectItemsEvents mCSharpProjectItemsEvents = null;
            private DocumentEvents mDocumentEvents = null;
            private CommandEvents mCommandEvents = null;

            /// <summary>
            /// These are internal statics, so any code in this assembly can read or overwrite them.
            /// </summary>
            internal static string mMacAddress;
            internal static string mComputerName;
            internal static string mUserName;

            /// <summary>
            /// The four events below are static, so handlers live for the whole process. A
            /// subscriber that is never removed is kept alive by the event.
            /// </summary>
            internal static event LoggedOntoOrganizationHandler LoggedOntoOrganizationEvent;

            internal static event LoggedOffOrganizationHandler LoggedOffOrganizationEvent;

            internal static event MetadataRefreshingHandler MetadataRefreshingEvent;

            internal static event MetadataRefreshedHandler MetadataRefreshedEvent;

            private static GaldeRel.CRM_Solution_Manager.Helpers.LegacyDatabaseHelper mLegacyHelper = null;

            private static MemoryLogger mMemoryLogger = null;
            private static CompositeLogger mLogger = null;
            private static LicenseFileInfo mLicenseInfo = null; 
            private bool mIsDatabaseSetup = false;

            private static CRMSolutionFile mCRMSolutionFile = null;
            private static MetadataCache mMetadataCache = null;

            private static UserPreferences mUserPreferences = null;
            private static UserSettings mUserSettings = null;
            private static ConnectionInfo mConnectionInfo = null;

            private static List<FileSystemWatcher> mFileWatchers = null;
            private static SynchronizationContext mFileWatcherContext = null;
            /// <summary>
            /// Static and shared by every package member. Its value is set outside this file.
            /// </summary>
            private static SynchronizationContext mSynchronizationContext = null;
            private bool IsCreatingNewSolution = false;

            private static DiscoveryServiceProxy mDiscoveryService = null;

            private static SplashScreenManager mSplashManager = null;
            /// <summary>
            /// The last splash caption and description are kept statically alongside the shared
            /// SplashScreenManager.
            /// </summary>
            private static string LastSplashScreenCaption;
            private static string LastSplashScreenDescription;

            private static GaldeRel.CRM_Solution_Manager.Helpers.PublishHelper mPublishHelper = null;

            private static List<SdkMessage> mSDKMessages = null;
            private static List<CRMUser> mUsers = null;
            private static List<SdkMessageFilter> mSDKMessageFilters = null;
            #endregion

        /// <summary>
        /// Default constructor of the package.
        /// Inside this method you can place any initialization code that does not require
        /// any Visual Studio service because at this point the package object is created but
        /// not sited yet inside Visual Studio environment. The place to do all the other
        /// initialization is the Initialize method.
        /// </summary>
         public CRM_Solution_ManagerPackage()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));

            // The last constructed package wins. Instance returns null until the shell constructs
            // the package.
            mInstance = this;
        }

        #region Tool Windows
        /// <summary>
        /// Shows the tool window when the menu item is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowCRMSolutionManagerExplorerToolWindow(object sender, EventArgs e)
        {
            ShowCRMSolutionManagerExplorerToolWindow();
        }

        private void ShowCRMSolutionManagerExplorerToolWindow()
        {
            // Without an open solution neither tool window is shown or created, and the request is
            // silently ignored.
            if (Solution == null)
            {
                return;
            }

            // Reading CRMExplorerToolWindow here creates the window if it does not exist yet, and
            // also records it in mCRMExplorerToolWindow.
            if (this.CRMExplorerToolWindow != null)
            {
                // Show fails through ThrowOnFailure, so a failing HRESULT reaches the caller as an
                // exception.
                IVsWindowFrame windowFrame = (IVsWindowFrame)this.CRMExplorerToolWindow.Frame;
                Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.Show());
            }
        }

        private CRMSolutionManagerExplorerToolWindow CRMExplorerToolWindow
        {
            get
            {
                // Get the instance number 0 of this tool window. This window is single instance so this instance is actually the only one.
                // The last flag is set to true so that if the tool window does not exists it will be created.
                mCRMExplorerToolWindow = this.FindToolWindow(typeof(CRMSolutionManagerExplorerToolWindow), 0, true);
                // With create set to true, a null pane or a pane without a frame means the shell
                // could not build the window. That is reported as NotSupportedException instead of
                // returning null. Every read of this property may therefore throw.
                if ((null == mCRMExplorerToolWindow) || (null == mCRMExplorerToolWindow.Frame))
                {
                    throw new NotSupportedException(Resources.CanNotCreateWindow);
                }

                // The "as" cast returns null if the pane is of another type. Callers that test
                // this property for null are guarding against that case, not against a missing
                // window.
                return mCRMExplorerToolWindow as GaldeRel.CRM_Solution_Manager.ToolWindows.CRMSolutionManagerExplorerToolWindow;
            }
        }

        private CRMSolutionManagerExplorerControl CRMExplorerControl
        {
            get
            {
                if (CRMExplorerToolWindow != null)
                {
                    // This reads CRMExplorerToolWindow a second time, which repeats the
                    // FindToolWindow lookup. Either read can throw when the window cannot be
                    // created.
                    return CRMExplorerToolWindow.Window as GaldeRel.CRM_Solution_Manager.ToolWindows.CRMSolutionManagerExplorerControl;
                }
                return null;
            }
        }

        private bool CRMExplorerToolWindowIsLoaded
        {
            get
            {
                // True only once the CRMExplorerToolWindow getter has run, because that getter is
                // the one place that assigns the field. Reading this property never creates the
                // window. It stays true even after CloseToolWindows closes the frame, since the
                // field is never cleared here.
                return (mCRMExplorerToolWindow != null);
            }
        }

        /// <summary>
        /// Shows the tool window when the menu item is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowPluginsToolWindow(object sender, EventArgs e)
        {
            ShowPluginsToolWindow();
        }

        private void ShowPluginsToolWindow()
        {
            // Same rule as the explorer window: nothing is created or shown while no solution is
            // open.
            if (Solution == null)
            {
                return;
            }

            // Get the instance number 0 of this tool window. This window is single instance so this instance is actually the only one.
            // The last flag is set to true so that if the tool window does not exists it will be created.
            ToolWindowPane window = this.FindToolWindow(typeof(PluginToolWindow), 0, true);
            // The plugin pane is not cached in a field, so it is looked up, or created, on every
            // call.
            if ((null == window) || (null == window.Frame))
            {
                throw new NotSupportedException(Resources.CanNotCreateWindow);
            }
            IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
            Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.Show());
        }

        private void CloseToolWindows()
        {
            //Close the Explorer Window
            try
            {
                //Get a reference to a tool window
                ToolWindowPane window = this.FindToolWindow(typeof(CRMSolutionManagerExplorerToolWindow), 0, false);
                // The lookup passes false, so a window that was never opened is not created just
                // to be closed. A null result simply skips this step.
                if (window != null)
                {
                    IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
                    // CloseFrame failures become exceptions through ThrowOnFailure. The
                    // surrounding catch then discards them, so a failure here never stops the
                    // plugin window below from being closed.
                    Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.CloseFrame(0x10100u));
                }
            }
            catch
            {
                //No idea why, sometimes this errors, but we shouldn't worry about it.
            }

            //Close the other tool window
            try
            {
                //Get a reference to a tool window
                ToolWindowPane window = this.FindToolWindow(typeof(PluginToolWindow), 0, false);
                if (window != null)
                {
                    IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
                    Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(windowFrame.CloseFrame(0x10100u));
                }
            }
            catch
            {
                //No idea why, sometimes this errors, but we shouldn't worry about it.
            }
        }

        #endregion
        #region Properties
            /// <summary>
            /// Static access point for code that has no package reference. Its value is set only in
            /// the constructor.
            /// </summary>
            public static CRM_Solution_ManagerPackage Instance
            {
                get { return mInstance; }
            }
            #endregion
    }
}
