/*
 * Part of the Visual Studio package class. It declares event delegates, a handler that starts a
 * metadata cache refresh, the BeforeQueryStatus handlers that decide whether CRM menu commands are
 * shown, and static state shared across the package. Visual Studio raises BeforeQueryStatus on an
 * OleMenuCommand when it needs the command's state. Each visibility handler reads the package-wide
 * ConnectionInfo, and some also read IsLinkedToCRM and the first selected project. Two small
 * nested types carry a build outcome and a pairing of a file path with its project item.
 */
using BitFactory.Logging;
using Microsoft;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.WebServiceClient;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Metadata;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;
using CRM_Solution_Manager.DatabaseInfo;
using GaldeRel.CRM_Solution_Manager.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using GaldeRel.CRM_Solution_Manager;

namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Events

        internal delegate void LoggedOntoOrganizationHandler(EventArgs e);

        internal delegate void LoggedOffOrganizationHandler(EventArgs e);

        internal delegate void MetadataRefreshedHandler(EventArgs e);

        internal delegate void MetadataRefreshingHandler(EventArgs e);

        #endregion Events

        #region CommandHandlers

        /// <summary>
        /// Shows the wait cursor while the refresh is started with true. Any exception is logged
        /// and not rethrown, so the cursor is reset to the default on both paths.
        /// </summary>
        private static void CRMSolutionManagerHelpSubscriptionAvailable(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RefreshMetadataCacheAsync(true);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the command only while ConnectionInfo is non-null. The sender is cast with "as",
        /// so it is expected to be an OleMenuCommand.
        /// </summary>
        private static void CrmSolutionManagerAdd_BeforeQueryStatus(object sender, EventArgs e)
        {
            var menuCommand = sender as OleMenuCommand;
            menuCommand.Visible = !(ConnectionInfo == null);
        }

        /// <summary>
        /// Used for commands that stay visible whatever the connection state.
        /// </summary>
        private static void CrmSolutionManagerAdd_BeforeQueryStatus_AlwaysVisible(object sender, EventArgs e)
        {
            var menuCommand = sender as OleMenuCommand;
            menuCommand.Visible = true;
        }

        /// <summary>
        /// With a project selected and a connection held, visibility depends only on whether
        /// FindProject recognises the first selected project. Otherwise it falls back to
        /// IsLinkedToCRM together with the connection. Example: with nothing selected, linked and
        /// connected, the command is visible. With an unrecognised project selected, it is hidden
        /// even when linked.
        /// </summary>
        private void cmdidCRMSolutionManagerAddItem_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand menuCommand = sender as OleMenuCommand;

            var SelectedProject = GetSelectedProjects().FirstOrDefault();
            if (SelectedProject != null && ConnectionInfo != null)
            {
                menuCommand.Visible = !(FindProject(SelectedProject) == null);
            }
            else
            {
                menuCommand.Visible = IsLinkedToCRM && ConnectionInfo != null;
            }
        }

        /// <summary>
        /// Works like the add-item check, but a recognised project must also be a ReportProject or
        /// a WebsiteProject. Any other project type hides the command.
        /// </summary>
        private void cmdidCRMSolutionManagerAddProjectItems_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand menuCommand = sender as OleMenuCommand;

            var SelectedProject = GetSelectedProjects().FirstOrDefault();
            if (SelectedProject != null && ConnectionInfo != null)
            {
                var Project = FindProject(SelectedProject);
                menuCommand.Visible = !(Project == null) && (Project is ReportProject || Project is WebsiteProject);
            }
            else
            {
                menuCommand.Visible = IsLinkedToCRM && ConnectionInfo != null;
            }
        }

        /// <summary>
        /// Ignores the selection entirely: the command is visible only when linked and connected.
        /// </summary>
        private static void CrmSolutionManagerAdd_BeforeQueryStatus_No_Project(object sender, EventArgs e)
        {
            OleMenuCommand menuCommand = sender as OleMenuCommand;
            menuCommand.Visible = IsLinkedToCRM && ConnectionInfo != null;
        }

        #endregion CommandHandlers

        #region Support Functions

        /// <summary>
        /// Predicate that finds the DTE property by exact, case-sensitive name.
        /// </summary>
        static bool Property_Matches_MSBuildOutputVerbosity(EnvDTE.Property Prop)
        {
            return Prop.Name == "MSBuildOutputVerbosity";
        }

        #endregion Support Functions

        static System.Version CurrentMinDatabaseVersion = new Version(1, 7, 12, 0);
        static bool IsRefreshingFromEntity = false;

        /// <summary>
        /// Immutable build outcome whose fields are set only in the constructor. Error defaults to
        /// null when omitted, so it can be null even when Successfull is false.
        /// </summary>
        internal class BuildResult
        {
            private bool mSuccessfull;
            private String mError;
            private String mOutputFilePath;

            public BuildResult(bool Successfull, string OutputFilePath, string Error = null)
            {
                this.mSuccessfull = Successfull;
                this.mOutputFilePath = OutputFilePath;
                this.mError = Error;
            }

            public bool Successfull
            {
                get { return mSuccessfull; }
            }

            public string Error
            {
                get { return mError; }
            }

            public string OutputFilePath
            {
                get { return mOutputFilePath; }
            }
        }

        /// <summary>
        /// Pairs a file path with its DTE project item. Both auto-properties are null until
        /// assigned.
        /// </summary>
        private class ProjectItemHolder
        {
            public string FilePath { get; set; }

            public EnvDTE.ProjectItem Item { get; set; }
        }

        /// <summary>
        /// Ten accepted names, including trial and upgrade variants. The list is static and
        /// mutable, and a List.Contains lookup on it matches exactly and case-sensitively.
        /// </summary>
        internal static List<String> ValidProductNames = new List<string> { "CRM Solution Manager", "CRM Solution Manager v2", "CRM Solution Manager v2 Upgrade", "CRM Solution Manager v3", "CRM Solution Manager v3 Upgrade", "CRM Solution Manager v3 Upgrade from v2", "CRM Solution Manager v3 Upgrade from v1", "CRM Solution Manager Trial", "CRM Solution Manager Trial v2", "CRM Solution Manager Trial v3" };
        /// <summary>
        /// Null until assigned.
        /// </summary>
        static System.Version mDeploymentVersion = null;
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any real timestamp.
        /// </summary>
        static System.DateTime mDiscoveryServiceRetrievedOn = System.DateTime.MinValue;

        /// <summary>
        /// Both timestamps start at DateTime.MinValue, before any real change time.
        /// </summary>
        static DateTime _mostRecentlyChangedSdkMessage = DateTime.MinValue;
        static DateTime _mostRecentlyChangedSdkMessageFilter = DateTime.MinValue;
    }
}
