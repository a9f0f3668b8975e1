/*
 * Handles Solution Explorer commands on CRM-linked files and gives static, cached access to
 * connection-bound services and metadata. The click handlers read the current Solution Explorer
 * selection, map each project item to its linked CRM file and then act on it: restoring a default
 * sitemap or removing the link from the configuration file. The static members share one set of
 * caches keyed to ConnectionInfo: the discovery service, publish helper, SDK messages, message
 * filters and users. ResetOrganization clears these caches so the next read reloads them, and
 * GetUpdatesForSdkMessagesAndFilters patches the two SDK lists in place using modified-on
 * watermarks. A single DevExpress wait form shows progress and remembers the last caption and
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.IO;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;
using DevExpress.XtraEditors;
using CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.ToolWindows;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System.Xml.XPath;
using System.Xml.Xsl;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using System.CodeDom.Compiler;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Utils;
using BitFactory.Logging;
using DevExpress.XtraSplashScreen;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;


namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        /// <summary>
        /// Acts only on the first selected item, and only after the license check and the user's
        /// Yes. It also needs an organization, a valid extension, a linked file and a Sitemap file
        /// type. If the file is open in an editor it is closed, overwritten with an embedded
        /// default and then reopened.
        /// </summary>
        private void RevertToDefaultSitemap_Clicked(object sender, EventArgs e)
        {

            try
            {
                if (!IsValidLicense(true))
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                List<ProjectItem> ProjectItems = GetSelectedProjectItems();


                if (XtraMessageBox.Show("Loading the default site map will overwrite the current site map.  Are you sure you would like to continue?", "Load Default Sitemap?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    ProjectItem SelectedItem = ProjectItems[0];

                    if (CurrentOrganization != null && IsValidFileType(SelectedItem))
                    {
                        FileLinkBase CRMFile = FindFile(SelectedItem);

                        if (CRMFile != null)
                        {
                            if (CRMFile.FileType == eResourceType.Sitemap)
                            {
                                // Stays raised for the whole close, write and reopen sequence. The
                                // inner catch shows errors and swallows them, so the reset below
                                // still runs when the write fails.
                                IsRefreshingFromEntity = true;

                                try
                                {
                                    bool Opened;
                                    
                                    // A non-null Document means the item is open in an editor, so
                                    // this is recorded here to decide whether to reopen it
                                    // afterwards.
                                    Opened = SelectedItem.Document != null;                                   
                                    if (Opened)
                                    {
                                        // Unsaved edits are discarded because the file on disk is
                                        // about to be replaced.
                                        SelectedItem.Document.Close(vsSaveChanges.vsSaveChangesNo);
                                    }

                                    // Organizations at version 6.0 or later get the 2013 default.
                                    // For example, 5.0 gets the older resource and 6.1 gets the
                                    // 2013 one.
                                    if (CurrentOrganization.OrganizationVersion >= new Version(6, 0))
                                    {
                                        WriteFileToDisk(eResourceType.Sitemap, CRMFile.FilePath, CRM_Solution_Manager_Common.Properties.Resources.DefaultSitemap_2013);
                                    }
                                    else
                                    {
                                        WriteFileToDisk(eResourceType.Sitemap, CRMFile.FilePath, CRM_Solution_Manager_Common.Properties.Resources.DefaultSitemap);
                                    }
                                    
                                    // Reopens the file in its primary view only if it was open
                                    // before, so the editor shows the new content.
                                    if (Opened)
                                    {
                                        ((_DTE)SelectedItem.DTE).ItemOperations.OpenFile(CRMFile.FilePath, EnvDTE.Constants.vsViewKindPrimary);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    XtraMessageBox.Show("There was a problem downloading from CRM." + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                IsRefreshingFromEntity = false;
                            }
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The outer catch logs the error first and then hands it to ReThrowException, so
                // it is recorded even if it propagates.
                Logger.LogException(ex);
                ReThrowException(ex);
            }

        }

        /// <summary>
        /// Cancel is the default button and only Yes goes on. Each selected item that has a linked
        /// file is removed; items without a link are skipped. The solution file is then saved once,
        /// after the loop.
        /// </summary>
        private void RemoveItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (CurrentOrganization != null)
                {
                    DialogResult Result = XtraMessageBox.Show("Are you sure you want to remove the selected item/s from the configuration file?", "Remove Items?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    if (Result == System.Windows.Forms.DialogResult.Yes)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        List<ProjectItem> ProjectItems = GetSelectedProjectItems();
                        FileLinkBase CRMFile;

                        foreach (ProjectItem item in ProjectItems)
                        {
                            CRMFile = FindFile(item);
                            if (CRMFile != null)
                            {
                                CRMFile.Remove();
                            }
                        }

                        // A single save after all removals writes every change in one pass instead
                        // of once per item.
                        CRMSolutionFile.Save();

                        Cursor.Current = Cursors.Default;

                    }

                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ReThrowException(ex);
            }

        }

        /// <summary>
        /// Checks only the item's name, so the result depends on its extension alone.
        /// </summary>
        internal static bool IsValidFileType(ProjectItem Item)
        {
            return IsValidFileType(Item.Name);
        }

        /// <summary>
        /// The match ignores case because the extension is lowercased. For example, "Form.JS" gives
        /// ".JS", which becomes ".js" and passes. "app.min.js" yields ".js" and passes, while a
        /// name with no extension yields "" and fails. The list is rebuilt on every call.
        /// </summary>
        internal static bool IsValidFileType(string ItemName)
        {
            List<string> ValidTypes = new List<string> { ".js"
                                                       , ".ts"
                                                       , ".xml"
                                                       , ".html"
                                                       , ".htm"
                                                       , ".css"
                                                       , ".xsl"
                                                       , ".xslt"
                                                       , ".rdl"
                                                       , ".jpg"
                                                       , ".jpeg"
                                                       , ".gif"
                                                       , ".ico"
                                                       , ".png"
                                                       , ".crmsitemap"
                                                       , ".crmuserchart"
                                                       , ".crmsystemchart"};

            string Extension = Path.GetExtension(ItemName);

            return ValidTypes.Contains(Extension.ToLowerInvariant());
        }

        /// <summary>
        /// Drops every organization-bound cache, so each lazy getter reloads against the current
        /// ConnectionInfo on its next read. Setting the timestamp to DateTime.MinValue also makes
        /// the discovery cache look older than four hours.
        /// </summary>
        private static void ResetOrganization()
        {
            mDeploymentVersion = null;
            mDiscoveryService = null;
            mDiscoveryServiceRetrievedOn = DateTime.MinValue;
            mSDKMessages = null;
            mSDKMessageFilters = null;
            mPublishHelper = null;
            mUsers = null;
        }

        /// <summary>
        /// Reuses the cached proxy for up to four hours. For example, one fetched at 9:00 is still
        /// returned at 12:59, but at 13:01 its age is about 4.02 hours and a new one is created.
        /// When ConnectionInfo is null, whatever is cached is returned unchanged, which may be null
        /// or older than four hours.
        /// </summary>
        internal static DiscoveryServiceProxy DiscoveryService
        {
            get
            {
                if (mDiscoveryService == null || DateTime.Now.Subtract(mDiscoveryServiceRetrievedOn).TotalHours > 4)
                {
                    if (ConnectionInfo != null)
                    {
                        mDiscoveryServiceRetrievedOn = DateTime.Now;
                        mDiscoveryService = CreateNewDiscoveryService();
                    }
                }
                return mDiscoveryService;
            }
        }

        /// <summary>
        /// Created lazily once with frmProgress as the wait form, fading in but not out. All splash
        /// methods below go through this one instance.
        /// </summary>
        internal static SplashScreenManager SplashManager
        {
            get
            {
                if (mSplashManager == null)
                {
                    mSplashManager = new SplashScreenManager(typeof(frmProgress), new SplashFormProperties() { UseFadeInEffect = true, UseFadeOutEffect = false });
                }
                return mSplashManager;
            }
        }

        /// <summary>
        /// Opens the form only if it is hidden, then sets both texts. Description defaults to
        /// empty, so a call with no description clears the text from an earlier step.
        /// </summary>
        internal static void ShowSplashScreen(string Caption, string Description = "")
        {
            if (!SplashManager.IsSplashFormVisible)
            {
                SplashManager.ShowWaitForm();
            }
            UpdateSplashScreenCaption(Caption);
            UpdateSplashScreenDescription(Description);
        }

        /// <summary>
        /// Waits for the form to finish closing after the close request, so a following
        /// ShowSplashScreen finds it hidden and opens it again.
        /// </summary>
        internal static void CloseSplashScreen()
        {
            if (SplashManager.IsSplashFormVisible)
            {
                SplashManager.CloseWaitForm();
                SplashManager.WaitForSplashFormClose();
            }
        }

        /// <summary>
        /// If the form is hidden, this opens it through ShowSplashScreen, which then calls back
        /// here with the same caption. Null becomes an empty string, and the caption is stored so a
        /// later description update can reopen the form with it.
        /// </summary>
        internal static void UpdateSplashScreenCaption(string Caption)
        {
            if (!SplashManager.IsSplashFormVisible)
            {
                ShowSplashScreen(Caption);
                return;
            }

            Caption = Caption == null ? "" : Caption;
            LastSplashScreenCaption = Caption;
            SplashManager.SetWaitFormCaption(Caption);
        }

        /// <summary>
        /// A description update while the form is hidden reopens it with the last stored caption.
        /// This way the caption is not lost after the form was closed.
        /// </summary>
        internal static void UpdateSplashScreenDescription(string Description)
        {
            if (!SplashManager.IsSplashFormVisible)
            {
                ShowSplashScreen(LastSplashScreenCaption, Description);
                return;
            }

            Description = Description == null ? "" : Description;
            LastSplashScreenDescription = Description;
            SplashManager.SetWaitFormDescription(Description);
        }

        /// <summary>
        /// Builds a fresh service on each call. A missing ConnectionInfo and a failed connection
        /// both return null; the failure is only logged, so callers must handle null.
        /// </summary>
        internal static IOrganizationService CreateNewService()
        {
            if (ConnectionInfo != null)
            {
                try
                {
                    Logger.LogInfo("Creating a new Organization Service: " + ConnectionInfo.OrganizationURL);
                    return ConnectionInfo.GetOrganizationService();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike CreateNewService, there is no catch here, so connection errors reach the caller.
        /// Null is returned only when ConnectionInfo is missing.
        /// </summary>
        internal static DiscoveryServiceProxy CreateNewDiscoveryService()
        {
            if (ConnectionInfo != null)
            {
                Logger.LogInfo("Creating a new Discovery Service: " + ConnectionInfo.DiscoveryURL);
                return CrmServiceHelper.GetDiscoveryService(ConnectionInfo.DiscoveryURL, ConnectionInfo.UserName, ConnectionInfo.PassWord, ConnectionInfo.HomeRealmUri);
            }
            return null;
        }

        /// <summary>
        /// Keeps only ProjectItem entries from the Solution Explorer selection, skipping projects
        /// and the solution node. Returns an empty list when none are selected.
        /// </summary>
        private List<ProjectItem> GetSelectedProjectItems()
        {
            List<ProjectItem> ProjectItems = new List<ProjectItem>();

            UIHierarchy uih = (UIHierarchy)mApplicationObject.ToolWindows.SolutionExplorer;

            foreach (UIHierarchyItem item in (object[])uih.SelectedItems)
            {
                if (item.Object is ProjectItem)
                {
                    ProjectItems.Add((ProjectItem)item.Object);
                }
            }

            return ProjectItems;
        }

        /// <summary>
        /// The counterpart for whole projects: items that are not Project objects are skipped.
        /// </summary>
        private List<Project> GetSelectedProjects()
        {
            List<Project> SelectedProjects = new List<Project>();

            UIHierarchy uih = (UIHierarchy)mApplicationObject.ToolWindows.SolutionExplorer;

            foreach (UIHierarchyItem item in (object[])uih.SelectedItems)
            {
                if (item.Object is Project)
                {
                    SelectedProjects.Add((Project)item.Object);
                }
            }

            return SelectedProjects;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so PublishHelper is read only after logon succeeds.
        /// Otherwise an UpdateResult is built for the same file and entity with false as its last
        /// argument.
        /// </summary>
        internal UpdateResult UpdateFile(IOrganizationService Service, GaldeRel.CRM_Solution_Manager.ApplicationObjects.FileLinkBase File, Entity CRMEntity, string SolutionUniqueName, bool Publish)
        {
            if (LogonToOrganizationIfNecessary() && PublishHelper != null)
            {
                return PublishHelper.Update(Service, File, CRMEntity, SolutionUniqueName, Publish);
            }
            else
            {
                return new UpdateResult(File, CRMEntity, false);
            }
        }

        /// <summary>
        /// When logon fails or no publish helper exists, this returns without doing anything and
        /// without telling the caller.
        /// </summary>
        internal void UpdateFileAsync(IOrganizationService Service, GaldeRel.CRM_Solution_Manager.ApplicationObjects.FileLinkBase File, Entity CRMEntity, string SolutionUniqueName, bool Publish)
        {
            if (LogonToOrganizationIfNecessary() && PublishHelper != null)
            {
                PublishHelper.UpdateAsync(Service, File, CRMEntity, SolutionUniqueName, Publish);
            }
        }

        /// <summary>
        /// Stays null while ConnectionInfo is null, and UpdateFile and UpdateFileAsync treat that
        /// as unavailable. Once created, the helper is reused until ResetOrganization clears it.
        /// </summary>
        internal static PublishHelper PublishHelper
        {
            get
            {
                if (mPublishHelper == null && ConnectionInfo != null)
                {
                    mPublishHelper = new PublishHelper(Logger);
                }
                return mPublishHelper;
            }
        }

        /// <summary>
        /// Loaded once per organization and then patched by GetUpdatesForSdkMessagesAndFilters. It
        /// also records the newest modified-on value as the watermark for those incremental
        /// refreshes.
        /// </summary>
        internal static List<SdkMessage> SDKMessages
        {
            get
            {
                if (mSDKMessages == null)
                {
                    //We only want public SDK messages that we can create plugins on.
                    QueryExpression Query = new QueryExpression();
                    Query.ColumnSet = new ColumnSet("sdkmessageid", "createdon", "modifiedon", "name", "customizationlevel");
                    Query.Criteria.AddCondition("isprivate", ConditionOperator.Equal, false);
                    Query.AddOrder("name", OrderType.Ascending);
                    Query.EntityName = "sdkmessage";

                    IOrganizationService Service = CreateNewService();    
                    mSDKMessages = Service.RetrieveProxies<SdkMessage>(Query);

                    mSDKMessages = mSDKMessages.OrderBy(SDKMessageTemp => SDKMessageTemp.Name).ToList();

                    // The watermark is the latest ModifiedOn value. With an empty list,
                    // FirstOrDefault gives a null DateTime?, so the watermark becomes
                    // DateTime.MinValue and the next incremental query fetches every record.
                    _mostRecentlyChangedSdkMessage = mSDKMessages.OrderByDescending(sdkMessage => sdkMessage.ModifiedOn).Select(sdkMessage => sdkMessage.ModifiedOn).FirstOrDefault().GetValueOrDefault();
                }
                return mSDKMessages;
            }
        }

        /// <summary>
        /// Refreshes only caches that are already loaded; null caches are left for their lazy
        /// getters. It fetches records modified strictly after the stored watermark. A record with
        /// the same Id is removed before its new copy is added, so no duplicates build up. New
        /// entries go at the end, so the earlier sort order is not kept.
        /// </summary>
        internal static void GetUpdatesForSdkMessagesAndFilters()
        {
            IOrganizationService Service = CreateNewService();
            //Load SdkMessages Again
            if(mSDKMessages != null)
            {
                QueryExpression Query = new QueryExpression();
                Query.ColumnSet = new ColumnSet("sdkmessageid", "createdon", "modifiedon", "name", "customizationlevel");
                Query.Criteria.AddCondition("isprivate", ConditionOperator.Equal, false);
                // Records modified at exactly the watermark time are not fetched again, since the
                // condition is strictly greater.
                Query.Criteria.AddCondition("modifiedon", ConditionOperator.GreaterThan, _mostRecentlyChangedSdkMessage);
                Query.AddOrder("name", OrderType.Ascending);
                Query.EntityName = "sdkmessage";

                var sdkMessages = Service.RetrieveProxies<SdkMessage>(Query);

                if (sdkMessages.Any())
                {
                    foreach (var sdkMessage in sdkMessages)
                    {
                        var existingMessage = mSDKMessages.Where(message => message.Id == sdkMessage.Id).FirstOrDefault();

                        if (existingMessage != null)
                        {
                            mSDKMessages.Remove(existingMessage);
                        }

                        mSDKMessages.Add(sdkMessage);
                    }

                    // Every fetched record is newer than the old watermark, so the newest in this
                    // batch is also the newest overall. With an empty batch, the watermark stays
                    // as it was.
                    _mostRecentlyChangedSdkMessage = sdkMessages.OrderByDescending(sdkMessage => sdkMessage.ModifiedOn).Select(sdkMessage => sdkMessage.ModifiedOn).FirstOrDefault().GetValueOrDefault();
                }
            }

            // Same replace-by-Id merge as for messages, using the filter query's conditions plus
            // the filter watermark.
            if(mSDKMessageFilters != null)
            {
                //Load SdkMessageFilters Again
                QueryExpression Query = new QueryExpression();
                Query.ColumnSet = new ColumnSet("sdkmessagefilterid", "createdon", "modifiedon", "sdkmessageid", "primaryobjecttypecode", "secondaryobjecttypecode", "customizationlevel", "availability");
                Query.Criteria.AddCondition("iscustomprocessingstepallowed", ConditionOperator.Equal, true);
                Query.Criteria.AddCondition("isvisible", ConditionOperator.Equal, true);
                Query.Criteria.AddCondition("modifiedon", ConditionOperator.GreaterThan, _mostRecentlyChangedSdkMessageFilter);
                Query.Criteria.FilterOperator = LogicalOperator.And;
                Query.EntityName = "sdkmessagefilter";

                var sdkMessageFilters = Service.RetrieveProxies<SdkMessageFilter>(Query);
                
                if (sdkMessageFilters.Any())
                {
                    foreach (var sdkMessage in sdkMessageFilters)
                    {
                        var existingMessage = mSDKMessageFilters.Where(messageFilter => messageFilter.Id == sdkMessage.Id).FirstOrDefault();

                        if (existingMessage != null)
                        {
                            mSDKMessageFilters.Remove(existingMessage);
                        }

                        mSDKMessageFilters.Add(sdkMessage);
                    }

                    _mostRecentlyChangedSdkMessageFilter = sdkMessageFilters.OrderByDescending(sdkMessageFilter => sdkMessageFilter.ModifiedOn).Select(sdkMessageFilter => sdkMessageFilter.ModifiedOn).FirstOrDefault().GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Loads all systemuser records with only full name and domain name. They are sorted by
        /// full name, wrapped as CRMUser and cached until ResetOrganization.
        /// </summary>
        internal static List<CRMUser> Users
        {
            get
            {
                if (mUsers == null)
                {
                    IOrganizationService Service = CreateNewService();
                    EntityCollection Entities = ObjectHelper.GetAllEntities(Service, "systemuser", new ColumnSet("fullname", "domainname"), true);
                    mUsers = Entities.Entities.OrderBy(UserTemp => UserTemp.Attribute<string>("fullname")).Select(UserTemp => new CRMUser(UserTemp)).ToList();
                }
                return mUsers;
            }
        }

        /// <summary>
        /// Only filters that allow custom processing steps and are visible are loaded. They are
        /// sorted by primary object type code, and the newest modified-on value is kept as the
        /// filter watermark.
        /// </summary>
        internal static List<SdkMessageFilter> SDKMessageFilters
        {
            get
            {
                if (mSDKMessageFilters == null)
                {
                    IOrganizationService Service = CreateNewService();
                    
                    //We want to load a list of all SdkMessageFilters, they are related back to the message.
                    QueryExpression Query = new QueryExpression();
                    Query.ColumnSet = new ColumnSet("sdkmessagefilterid", "createdon", "modifiedon", "sdkmessageid", "primaryobjecttypecode", "secondaryobjecttypecode", "customizationlevel", "availability");
                    Query.Criteria.AddCondition("iscustomprocessingstepallowed", ConditionOperator.Equal, true);
                    Query.Criteria.AddCondition("isvisible", ConditionOperator.Equal, true);
                    Query.Criteria.FilterOperator = LogicalOperator.And;
                    Query.EntityName = "sdkmessagefilter";

                    mSDKMessageFilters = Service.RetrieveProxies<SdkMessageFilter>(Query);

                    mSDKMessageFilters = mSDKMessageFilters.OrderBy(SDKMessageFilterTemp => SDKMessageFilterTemp.PrimaryObjectTypeCode).ToList();

                    _mostRecentlyChangedSdkMessageFilter = mSDKMessageFilters.OrderByDescending(sdkMessageFilter => sdkMessageFilter.ModifiedOn).Select(sdkMessageFilter => sdkMessageFilter.ModifiedOn).FirstOrDefault().GetValueOrDefault();
                }
                return mSDKMessageFilters;
            }
        }

        /// <summary>
        /// Errors are only logged here, not rethrown as in the instance handlers, so the cursor
        /// reset below always runs.
        /// </summary>
        private static void RefreshMetadataCache_Clicked(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RefreshMetadataCacheAsync(false);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The command is shown only while connection info exists, so the refresh cannot be started
        /// without a connection.
        /// </summary>
        private static void RefreshMetadataCache_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand mc = sender as OleMenuCommand;
            mc.Visible = (ConnectionInfo != null);

        }
    }
}
