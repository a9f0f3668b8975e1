/*
 * Sets up the Visual Studio package when it is sited. It gets the DTE2 automation object, logs
 * environment details and applies a DevExpress skin. It then runs the base initialization,
 * registers the sitemap editor factory and registers every menu command with the menu command
 * service; each command pairs a click handler with an optional BeforeQueryStatus handler that
 * decides its visibility. Next it keeps references to the DTE event sources, makes sure the
 * application data directory exists, and runs the computer-info, event-attach, license, database
 * and reference steps in that fixed order. An exception in any step skips all later steps and is
 * reported through ShowErrorMessage.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Windows.Forms;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;

namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        /////////////////////////////////////////////////////////////////////////////
        // Overridden Package Implementation

        #region Package Members

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            // Everything below shares this one outer try. If a step throws, for example the Events
            // access when mApplicationObject is null, none of the later steps run. That means no
            // commands, event references or licenses are set up after the failing point, and the
            // user sees one error dialog.
            try
            {
                Logger.LogInfo("CRM Solution Manager Starting...");

                Logger.LogInfo("Create Application Object");
                // The `as DTE2` cast yields null if the global provider returns nothing or an
                // object that is not DTE2. The version lookup and the later
                // mApplicationObject.Events accesses use this field, so a null here ends in the
                // outer catch.
                mApplicationObject = ServiceProvider.GlobalProvider.GetService(typeof(DTE)) as DTE2;

                // These environment lines only write diagnostic output and change no state. They
                // run before the skin and base setup, so the log records the platform even when a
                // later step fails.
                Logger.LogInfo("OS Name: " + GaldeRel.Utils.OSHelper.Name);
                Logger.LogInfo("OS Version: " + GaldeRel.Utils.OSHelper.VersionString);
                Logger.LogInfo("Is Server: " + GaldeRel.Utils.OSHelper.IsServerOS);
                Logger.LogInfo("Is Terminal Session: " + GaldeRel.Utils.ComputerHelper.IsTerminalServer);
                Logger.LogInfo("Visual Studio Version: " + CRM_Solution_Manager.Helpers.VisualStudioHelper.GetVersion(mApplicationObject).ToString());

                // Skin setup has its own try so that a DevExpress failure is logged and ignored.
                // Startup continues with the default look instead of aborting the whole package.
                try
                {
                    // The bonus skins are registered and form skinning is enabled before the skin
                    // name is set. Without this, a name from the bonus set returned by GetSkinName
                    // would not be registered when it is assigned to the default look-and-feel.
                    DevExpress.UserSkins.BonusSkins.Register();
                    DevExpress.Skins.SkinManager.EnableFormSkins();
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = GetSkinName();
                }
                catch (Exception exc)
                {
                    Logger.LogError("There was an error loading the skin.");
                    Logger.LogException(exc);
                }

                // This logs the start of the base step. The Trace line below writes to the
                // standard .NET trace listeners, which are separate from Logger, so this entry
                // shows up in debugger output as well.
                Logger.LogInfo("Initialize Base");
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));

                // The base package initialization runs before any package-level GetService call
                // below. The menu command service lookup that registers all commands comes after
                // this point.
                base.Initialize();

                Logger.LogInfo("RegisterEditorFactory");
                // The factory receives this package instance. It is registered with Visual Studio
                // here, before any commands exist, so the sitemap editor is available as soon as
                // initialization passes this line.
                RegisterEditorFactory(new SitemapEditorFactory(this));

                // To Force Load of CRM Dll's
                CRM_Solution_Manager_Common.ProxyClasses.Report.GetLogicalName();
                // This call and its eight neighbours, starting with Report above, discard their
                // return values. They exist only for the side effect of touching each proxy type.
                // Removing one moves that type's first use to a later moment.
                CRM_Solution_Manager_Common.ProxyClasses.SavedView.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.SiteMap.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.SystemChart.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.SystemForm.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.View.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.SdkMessage.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.SdkMessageFilter.GetLogicalName();
                CRM_Solution_Manager_Common.ProxyClasses.WebResource.GetLogicalName();

                Logger.LogInfo("Create OleMenuCommandService");
                // The `as` cast gives null when the service is missing or of another type. In that
                // case the whole block is skipped silently: no menu command is registered, but the
                // event, license and database steps after it still run.
                OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
                if (mcs != null)
                {
                    // Each command below is a CommandID, made of a command-set GUID and a numeric
                    // id, plus a click handler. BeforeQueryStatus runs each time the shell asks
                    // for the command's state, so visibility is recomputed on every menu display.
                    // Commands without such a handler keep the default state. AddCommand throws if
                    // the same GUID and id pair is added twice.
                    Logger.LogInfo("Create all the commands.");
                    // SolutionMenu

                    CommandID newSolutionCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerNewSolution);
                    // This is the New Solution button in the solution menu. Its BeforeQueryStatus
                    // handler runs before each display of the menu.
                    OleMenuCommand newSolutionCommandMenuItem = new OleMenuCommand(new EventHandler(CreateNewSolutionButton_Clicked), newSolutionCommand);
                    newSolutionCommandMenuItem.BeforeQueryStatus += CreateNewSolutionButton_BeforeQueryStatus;
                    mcs.AddCommand(newSolutionCommandMenuItem);

                    // ToolsMenu
                    CommandID solutionOptionsCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerOptions);
                    // The Options command has no BeforeQueryStatus handler, so it keeps the
                    // default state of the menu command.
                    OleMenuCommand solutionOptionsCommandMenuItem = new OleMenuCommand(new EventHandler(OptionsButton_Clicked), solutionOptionsCommand);
                    mcs.AddCommand(solutionOptionsCommandMenuItem);

                    // The id here is the literal 259, not a PkgCmdIDList member, as are 260 and
                    // 261 below. With the command-set GUID it must stay distinct from every other
                    // id registered in this set, or AddCommand fails.
                    CommandID purchaseCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, 259);
                    OleMenuCommand purchaseCommandMenuItem = new OleMenuCommand(new EventHandler(PurchaseButton_Clicked), purchaseCommand);
                    purchaseCommandMenuItem.BeforeQueryStatus += PurchaseButton_BeforeQueryStatus;
                    mcs.AddCommand(purchaseCommandMenuItem);

                    CommandID licenseCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, 260);
                    // The license activate and deactivate commands each get their own
                    // BeforeQueryStatus handler, so the two states are decided independently of
                    // each other.
                    OleMenuCommand licenseCommandMenuItem = new OleMenuCommand(new EventHandler(ActivateLicenseButton_Clicked), licenseCommand);
                    licenseCommandMenuItem.BeforeQueryStatus += ActivateLicenseButton_BeforeQueryStatus;
                    mcs.AddCommand(licenseCommandMenuItem);

                    CommandID deactivateCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, 261);
                    OleMenuCommand deactivateCommandMenuItem = new OleMenuCommand(new EventHandler(DeActivateLicenseButton_Clicked), deactivateCommand);
                    deactivateCommandMenuItem.BeforeQueryStatus += DeActivateLicenseButton_BeforeQueryStatus;
                    mcs.AddCommand(deactivateCommandMenuItem);

                    // HelpMenu

                    CommandID helpCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerHelp);
                    // Help and About have no BeforeQueryStatus handler, so they keep the default
                    // state every time.
                    OleMenuCommand helpCommandMenuItem = new OleMenuCommand(new EventHandler(HelpButton_Clicked), helpCommand);
                    mcs.AddCommand(helpCommandMenuItem);

                    CommandID aboutCommand = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAbout);
                    OleMenuCommand aboutCommandMenuItem = new OleMenuCommand(new EventHandler(AboutButton_Clicked), aboutCommand);
                    mcs.AddCommand(aboutCommandMenuItem);

                    // Solution Explorer Context Menu

                    // CRM Button

                    CommandID editOrganizationDetailsCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditOrganizationDetails);
                    // From here on, commands use the context-menu command-set GUID instead of the
                    // main set. The same numeric id can therefore exist in both sets without a
                    // clash. Text sets the caption given to this command object.
                    OleMenuCommand editOrganizationDetailsCommandMenuItem = new OleMenuCommand(new EventHandler(EditOrganizationDetailsButton_Clicked), editOrganizationDetailsCommand);
                    editOrganizationDetailsCommandMenuItem.Text = "Edit Organization Details";
                    editOrganizationDetailsCommandMenuItem.BeforeQueryStatus += EditOrganizationDetailsButton_BeforeQueryStatus;
                    mcs.AddCommand(editOrganizationDetailsCommandMenuItem);

                    CommandID changeOrganizationCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerChangeOrganization);
                    OleMenuCommand changeOrganizationCommandMenuItem = new OleMenuCommand(new EventHandler(ChangeOrganizationButton_Clicked), changeOrganizationCommand);
                    changeOrganizationCommandMenuItem.Text = "Change Organization";
                    changeOrganizationCommandMenuItem.BeforeQueryStatus += ChangeOrganizationButton_BeforeQueryStatus;
                    mcs.AddCommand(changeOrganizationCommandMenuItem);

                    CommandID refreshMetadataCacheCommand_Async = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRefreshMetadata);
                    // This inline handler shows the wait cursor and calls
                    // RefreshMetadataCacheAsync(false). An exception from that call is logged and
                    // swallowed, so it never reaches the shell. The cursor reset comes after the
                    // catch, so it runs whether or not the call throws.
                    OleMenuCommand refreshMetadataCacheCommandMenuItem_Async = new OleMenuCommand((sender, e) => {
                        Cursor.Current = Cursors.WaitCursor;

                        try
                        {
                            RefreshMetadataCacheAsync(false);
                        }
                        catch (Exception exc)
                        {
                            Logger.LogException(exc);
                        }

                        Cursor.Current = Cursors.Default;
                    },
                        refreshMetadataCacheCommand_Async
                    );
                    refreshMetadataCacheCommandMenuItem_Async.Text = "Refresh Metadata (Async)";
                    // The command is visible only while ConnectionInfo is set. Sender is the
                    // command being queried, and the `as` cast relies on the shell passing that
                    // OleMenuCommand.
                    refreshMetadataCacheCommandMenuItem_Async.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;

                        menuItem.Visible = (ConnectionInfo != null);
                    };
                    mcs.AddCommand(refreshMetadataCacheCommandMenuItem_Async);

                    CommandID refreshMetadataCacheCommand_Clear = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerClearCacheAndRefreshMetadata);
                    // This handler is the same as the plain refresh above except that it passes
                    // true. That flag is the only thing separating "Clear Cache and Refresh" from
                    // the plain refresh.
                    OleMenuCommand refreshMetadataCacheCommandMenuItem_Clear = new OleMenuCommand((sender, e) => {
                        Cursor.Current = Cursors.WaitCursor;

                        try
                        {
                            RefreshMetadataCacheAsync(true);
                        }
                        catch (Exception exc)
                        {
                            Logger.LogException(exc);
                        }

                        Cursor.Current = Cursors.Default;
                    },
                        refreshMetadataCacheCommand_Clear
                    );
                    refreshMetadataCacheCommandMenuItem_Clear.Text = "Clear Cache and Refresh Metadata (Async)";
                    refreshMetadataCacheCommandMenuItem_Clear.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;

                        menuItem.Visible = (ConnectionInfo != null);
                    };
                    mcs.AddCommand(refreshMetadataCacheCommandMenuItem_Clear);

                    CommandID addOrganizationCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAddOrganization);
                    OleMenuCommand addOrganizationCommandMenuItem = new OleMenuCommand(new EventHandler(AddOrganizationButton_Clicked), addOrganizationCommand);
                    addOrganizationCommandMenuItem.Text = "Add Organization";
                    // Add Organization is forced visible on every query, with or without a
                    // connection or link. This lets the user create the first link.
                    addOrganizationCommandMenuItem.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;

                        menuItem.Visible = true;
                    };
                    mcs.AddCommand(addOrganizationCommandMenuItem);

                    CommandID updateAllSelectedItemsButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerUpdateAll);
                    OleMenuCommand updateAllSelectedItemsMenuItem = new OleMenuCommand(new EventHandler(UpdateAllButton_Clicked), updateAllSelectedItemsButton);
                    updateAllSelectedItemsMenuItem.Text = "Update All Items";
                    updateAllSelectedItemsMenuItem.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;
                        // Only the first selected project counts. For example, when the solution
                        // node is selected there is no project, so visibility falls to
                        // IsLinkedToCRM and the connection. When a project is selected with a
                        // connection, it is visible exactly when FindProject returns a
                        // ProjectBase. That branch does not check IsLinkedToCRM.
                        Project project = GetSelectedProjects().FirstOrDefault();

                        if (project != null && ConnectionInfo != null)
                        {
                            ProjectBase openProject = FindProject(project);

                            menuItem.Visible = (openProject != null);
                        }
                        else
                        {
                            menuItem.Visible = IsLinkedToCRM && (ConnectionInfo != null);
                        }
                    };
                    mcs.AddCommand(updateAllSelectedItemsMenuItem);

                    CommandID updateAndPublishAllSelectedItemsButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerUpdateAndPublishAll);
                    OleMenuCommand updateAndPublishAllSelectedItemsMenuItem = new OleMenuCommand(new EventHandler(UpdateAndPublishAllButton_Clicked), updateAndPublishAllSelectedItemsButton);
                    updateAndPublishAllSelectedItemsMenuItem.Text = "Update And Publish All Items";
                    updateAndPublishAllSelectedItemsMenuItem.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;
                        // This follows the same selection rule as Update All, but a selected
                        // project also has to be a ReportProject or a WebsiteProject. A null from
                        // FindProject fails both `is` tests, so the item is hidden.
                        Project project = GetSelectedProjects().FirstOrDefault();

                        if (project != null && ConnectionInfo != null)
                        {
                            ProjectBase openProject = FindProject(project);

                            menuItem.Visible = (openProject is ReportProject || openProject is WebsiteProject);
                        }
                        else
                        {
                            menuItem.Visible = IsLinkedToCRM && (ConnectionInfo != null);
                        }
                    };
                    mcs.AddCommand(updateAndPublishAllSelectedItemsMenuItem);

                    CommandID removeLinkCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRemoveSolution);
                    OleMenuCommand removeLinkCommandMenuItem = new OleMenuCommand(new EventHandler(RemoveOrganizationButton_Clicked), removeLinkCommand);
                    removeLinkCommandMenuItem.Text = "Remove Organization Link";
                    removeLinkCommandMenuItem.BeforeQueryStatus += (sender, e) =>
                    {
                        OleMenuCommand menuItem = sender as OleMenuCommand;

                        // Removing the link is offered only while the solution is linked and a
                        // connection exists. Both conditions are read fresh on each query.
                        menuItem.Visible = IsLinkedToCRM && (ConnectionInfo != null);
                    };
                    mcs.AddCommand(removeLinkCommandMenuItem);

                    CommandID editPluginsAndSteps = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditPluginsAndSteps);
                    OleMenuCommand editPluginsAndStepsMenuItem = new OleMenuCommand(new EventHandler(EditPluginsAndStepsButton_Clicked), editPluginsAndSteps);
                    editPluginsAndStepsMenuItem.Text = "Edit Plugins and Steps";
                    // The Plugins and Steps, Entity Security and Sitemap items share
                    // SolutionContextMenuButton_BeforeQueryStatus. Changing that handler changes
                    // when all three appear.
                    editPluginsAndStepsMenuItem.BeforeQueryStatus += SolutionContextMenuButton_BeforeQueryStatus;
                    mcs.AddCommand(editPluginsAndStepsMenuItem);

                    CommandID editEntitySecurity = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditEntitySecurity);
                    OleMenuCommand editEntitySecurityMenuItem = new OleMenuCommand(new EventHandler(EditEntitySecurityButton_Clicked), editEntitySecurity);
                    editEntitySecurityMenuItem.Text = "Edit Entity Security";
                    editEntitySecurityMenuItem.BeforeQueryStatus += SolutionContextMenuButton_BeforeQueryStatus;
                    mcs.AddCommand(editEntitySecurityMenuItem);

                    CommandID editSitemap = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditSitemap);
                    OleMenuCommand editSitemapMenuItem = new OleMenuCommand(new EventHandler(EditSitemapButton_Clicked), editSitemap);
                    editSitemapMenuItem.Text = "Edit Sitemap";
                    editSitemapMenuItem.BeforeQueryStatus += SolutionContextMenuButton_BeforeQueryStatus;
                    mcs.AddCommand(editSitemapMenuItem);

                    // New Project Context Menu

                    CommandID addNewResourcesProjectButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionAddNewResourcesProject);
                    // Each new-project item has its own BeforeQueryStatus handler, so each project
                    // kind can be offered or hidden separately.
                    OleMenuCommand addNewResourcesProjectMenuItem = new OleMenuCommand(new EventHandler(AddNewResourcesProjectButton_Clicked), addNewResourcesProjectButton);
                    addNewResourcesProjectMenuItem.Text = "Resources Project";
                    addNewResourcesProjectMenuItem.BeforeQueryStatus += AddNewResourcesProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(addNewResourcesProjectMenuItem);

                    CommandID addNewReportsProjectButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionAddNewReportsProject);
                    OleMenuCommand addNewReportsProjectMenuItem = new OleMenuCommand(new EventHandler(AddNewReportsProjectButton_Clicked), addNewReportsProjectButton);
                    addNewReportsProjectMenuItem.Text = "Report Project";
                    addNewReportsProjectMenuItem.BeforeQueryStatus += AddNewReportsProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(addNewReportsProjectMenuItem);

                    CommandID addNewCustomAssembliesProjectButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionAddNewCustomAssembliesProject);
                    OleMenuCommand addNewCustomAssembliesProjectMenuItem = new OleMenuCommand(new EventHandler(AddNewCustomAssembliesProjectButton_Clicked), addNewCustomAssembliesProjectButton);
                    addNewCustomAssembliesProjectMenuItem.Text = "Plugin / Workflow Project";
                    addNewCustomAssembliesProjectMenuItem.BeforeQueryStatus += AddNewCustomAssembliesProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(addNewCustomAssembliesProjectMenuItem);

                    CommandID addNewSilverlightProjectButton = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionAddNewSilverlightProject);
                    OleMenuCommand addNewSilverlightProjectMenuItem = new OleMenuCommand(new EventHandler(AddNewSilverlightProjectButton_Clicked), addNewSilverlightProjectButton);
                    addNewSilverlightProjectMenuItem.Text = "Silverlight Project";
                    addNewSilverlightProjectMenuItem.BeforeQueryStatus += AddNewSilverlightProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(addNewSilverlightProjectMenuItem);

                    // Project Context Menu

                    CommandID addProjectCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAddProject);
                    OleMenuCommand addProjectCommandMenuItem = new OleMenuCommand(new EventHandler(AddProjectButton_Clicked), addProjectCommand);
                    // No Text is set on this command, so its caption is whatever the command
                    // already carries. The other project commands below override theirs.
                    addProjectCommandMenuItem.BeforeQueryStatus += AddProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(addProjectCommandMenuItem);

                    CommandID addPluginAssemblyToCRMCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAddPluginAssemblyToCRM);
                    OleMenuCommand addPluginAssemblyToCRMCommandMenuItem = new OleMenuCommand(new EventHandler(AddPluginAssemblyToCRM_Clicked), addPluginAssemblyToCRMCommand);
                    addPluginAssemblyToCRMCommandMenuItem.BeforeQueryStatus += AddPluginAssemblyToCRM_BeforeQueryStatus;
                    mcs.AddCommand(addPluginAssemblyToCRMCommandMenuItem);

                    CommandID editProjectCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditProject);
                    OleMenuCommand editProjectCommandMenuItem = new OleMenuCommand(new EventHandler(EditProjectButton_Clicked), editProjectCommand);
                    editProjectCommandMenuItem.Text = "Edit Project";
                    editProjectCommandMenuItem.BeforeQueryStatus += EditProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(editProjectCommandMenuItem);

                    CommandID addProjectItemsCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAddProjectItems);
                    OleMenuCommand addProjectItemsCommandMenuItem = new OleMenuCommand(new EventHandler(AddProjectItemsButton_Clicked), addProjectItemsCommand);
                    addProjectItemsCommandMenuItem.Text = "Add Project Items";
                    addProjectItemsCommandMenuItem.BeforeQueryStatus += AddProjectItemsButton_BeforeQueryStatus;
                    mcs.AddCommand(addProjectItemsCommandMenuItem);

                    CommandID buildProjectCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerBuildAndPublish);
                    OleMenuCommand buildProjectCommandMenuItem = new OleMenuCommand(new EventHandler(BuildAndPublishProjectButton_Clicked), buildProjectCommand);
                    buildProjectCommandMenuItem.Text = "Build and Publish";
                    buildProjectCommandMenuItem.BeforeQueryStatus += BuildAndPublishProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(buildProjectCommandMenuItem);

                    CommandID revertProjectCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRevertToPreviousProject);
                    OleMenuCommand revertProjectCommandMenuItem = new OleMenuCommand(new EventHandler(RevertToPreviousProjectButton_Clicked), revertProjectCommand);
                    revertProjectCommandMenuItem.Text = "Revert to Previous";
                    revertProjectCommandMenuItem.BeforeQueryStatus += RevertToPreviousProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(revertProjectCommandMenuItem);

                    CommandID removeProjectCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRemoveProject);
                    OleMenuCommand removeProjectCommandMenuItem = new OleMenuCommand(new EventHandler(RemoveProjectButton_Clicked), removeProjectCommand);
                    removeProjectCommandMenuItem.Text = "Remove Project Link";
                    removeProjectCommandMenuItem.BeforeQueryStatus += RemoveProjectButton_BeforeQueryStatus;
                    mcs.AddCommand(removeProjectCommandMenuItem);

                    // Item Context Menu

                    CommandID addOrEditItemCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerAddItem);
                    OleMenuCommand addOrEditItemCommandMenuItem = new OleMenuCommand(new EventHandler(AddOrEditItemButton_Clicked), addOrEditItemCommand);
                    addOrEditItemCommandMenuItem.Text = "Add Item";
                    // ItemButtons_BeforeQueryStatus decides visibility for seven item commands:
                    // add, publish, publish and debug, edit, revert to previous, revert sitemap
                    // and remove. Download from CRM uses its own handler instead.
                    addOrEditItemCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(addOrEditItemCommandMenuItem);

                    CommandID publishItemCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerPublishItem);
                    OleMenuCommand publishItemCommandMenuItem = new OleMenuCommand(new EventHandler(PublishItemButtonClicked), publishItemCommand);
                    publishItemCommandMenuItem.Text = "Publish Item";
                    publishItemCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(publishItemCommandMenuItem);

                    CommandID publishItemAndDebugCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerPublishItemAndDebug);
                    OleMenuCommand publishItemAndDebugCommandMenuItem = new OleMenuCommand(new EventHandler(PublishItemAndDebugButtonClicked), publishItemAndDebugCommand);
                    publishItemAndDebugCommandMenuItem.Text = "Publish Item and Debug";
                    publishItemAndDebugCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(publishItemAndDebugCommandMenuItem);

                    CommandID editItemCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerEditItem);
                    // Edit Item is routed to the same AddOrEditItemButton_Clicked handler as Add
                    // Item. A change to that handler affects both commands.
                    OleMenuCommand editItemCommandMenuItem = new OleMenuCommand(new EventHandler(AddOrEditItemButton_Clicked), editItemCommand);
                    editItemCommandMenuItem.Text = "Edit Item";
                    editItemCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(editItemCommandMenuItem);

                    CommandID downloadFromCRMCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerDownloadFromCRM);
                    OleMenuCommand downloadFromCRMCommandMenuItem = new OleMenuCommand(new EventHandler(DownloadFromCRM_Clicked), downloadFromCRMCommand);
                    downloadFromCRMCommandMenuItem.Text = "Download from CRM";
                    downloadFromCRMCommandMenuItem.BeforeQueryStatus += DownloadFromCRM_BeforeQueryStatus;
                    mcs.AddCommand(downloadFromCRMCommandMenuItem);

                    CommandID revertToPreviousItemVersionCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRevertToPreviousItemVersion);
                    OleMenuCommand revertToPreviousItemVersionCommandMenuItem = new OleMenuCommand(new EventHandler(RevertToPreviousItemVersion_Clicked), revertToPreviousItemVersionCommand);
                    revertToPreviousItemVersionCommandMenuItem.Text = "Revert To Previous Item";
                    revertToPreviousItemVersionCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(revertToPreviousItemVersionCommandMenuItem);

                    CommandID revertToDefaultSitemapCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerLoadDefaultSitemap);
                    OleMenuCommand revertToDefaultSitemapCommandMenuItem = new OleMenuCommand(new EventHandler(RevertToDefaultSitemap_Clicked), revertToDefaultSitemapCommand);
                    revertToDefaultSitemapCommandMenuItem.Text = "Revert To Default Site Map";
                    revertToDefaultSitemapCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(revertToDefaultSitemapCommandMenuItem);

                    CommandID removeItemCommand = new CommandID(GuidList.guidCRM_Solution_ManagerContextMenuCmdSet, (int)PkgCmdIDList.cmdidCRMSolutionManagerRemoveItem);
                    OleMenuCommand removeItemCommandMenuItem = new OleMenuCommand(new EventHandler(RemoveItem_Clicked), removeItemCommand);
                    removeItemCommandMenuItem.Text = "Remove Item";
                    removeItemCommandMenuItem.BeforeQueryStatus += ItemButtons_BeforeQueryStatus;
                    mcs.AddCommand(removeItemCommandMenuItem);

                    // Tool Window Menu
                    CommandID solutionExplorerToolwindowCommandID = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.ToolIDCRMSolutionManagerExplorer);
                    // The tool-window commands are plain MenuCommand objects, not OleMenuCommand.
                    // They have no BeforeQueryStatus and no caption override, and only open their
                    // windows when invoked.
                    MenuCommand solutionExplorerToolwindowCommandMenuItem = new MenuCommand(new EventHandler(ShowCRMSolutionManagerExplorerToolWindow), solutionExplorerToolwindowCommandID);
                    mcs.AddCommand(solutionExplorerToolwindowCommandMenuItem);

                    CommandID pluginsToolwindowCommandID = new CommandID(GuidList.guidCRM_Solution_ManagerCmdSet, (int)PkgCmdIDList.ToolIDPlugins);
                    MenuCommand pluginsToolwindowCommandMenuItem = new MenuCommand(new EventHandler(ShowPluginsToolWindow), pluginsToolwindowCommandID);
                    mcs.AddCommand(pluginsToolwindowCommandMenuItem);

                    // This binds to Visual Studio's standard Delete command in the VSStd97 group,
                    // not to either of this package's command sets. Deleted_Clicked therefore
                    // handles Delete whenever the command is routed to this package.
                    CommandID deleteToolWindowCommand = new CommandID(typeof(VSConstants.VSStd97CmdID).GUID, (int)VSConstants.VSStd97CmdID.Delete);
                    OleMenuCommand deleteToolWindowCommandMenuItem = new OleMenuCommand(new EventHandler(Deleted_Clicked), deleteToolWindowCommand);
                    mcs.AddCommand(deleteToolWindowCommandMenuItem);
                }

                Logger.LogInfo("Create Solution Events");
                // DTE event sources are kept in fields because an event object held only by a
                // local can be collected, after which its handlers stop firing. All of these
                // fields are set before AttachEvents runs below.
                mSolutionEvents = mApplicationObject.Events.SolutionEvents;

                try
                {
                    // GetObject is wrapped in an empty catch because the named event object may
                    // not be available. On failure, or when the `as` cast does not match, this
                    // field stays null, and the C# lookup after it is still attempted.
                    mVBProjectItemsEvents = mApplicationObject.Events.GetObject("VBProjectItemsEvents") as ProjectItemsEvents;
                }
                catch
                {

                }

                try
                {
                    mCSharpProjectItemsEvents = mApplicationObject.Events.GetObject("CSharpProjectItemsEvents") as ProjectItemsEvents;
                }
                catch
                {
                    
                }

                // Passing null to get_DocumentEvents asks DTE for events of all documents rather
                // than one specific document.
                mDocumentEvents = mApplicationObject.Events.get_DocumentEvents(null);

                Logger.LogInfo("Create License file directory");
                // The directory is created before LoadComputerInfo and LoadLicenses run.
                // CreateDirectory also creates any missing parent folders of the path.
                if (!System.IO.Directory.Exists(Helpers.FileHelper.ApplicationDataDirectory))
                {
                    System.IO.Directory.CreateDirectory(Helpers.FileHelper.ApplicationDataDirectory);
                }

                Logger.LogInfo("LoadComputerInfo");
                LoadComputerInfo();

                Logger.LogInfo("AttachEvents");
                // AttachEvents comes after the event-source fields and the data directory are in
                // place, and before licenses are loaded.
                AttachEvents();

                Logger.LogInfo("LoadLicenses");
                LoadLicenses();

                Logger.LogInfo("CheckForDatabaseSetup");
                // The result is kept in mIsDatabaseSetup for the rest of the package's lifetime.
                // The check runs once here and is not repeated.
                mIsDatabaseSetup = LegacyHelper.CheckForDatabaseSetup();

                // This is the last step and has no log line of its own. If it fails, the log ends
                // at "CheckForDatabaseSetup" and the user sees the error dialog.
                CopyCRMReferences();
            }
            catch (Exception exc)
            {
                // Only exc.Message goes into the dialog, on a new line after the fixed heading.
                // This catch does not pass the exception to Logger, so the stack trace is not
                // recorded here.
                string message = "There was an error initializing CRM Solution Manager: " + Environment.NewLine + exc.Message;

                ShowErrorMessage(message, "Error");
            }
        }

        #endregion
    }
}
