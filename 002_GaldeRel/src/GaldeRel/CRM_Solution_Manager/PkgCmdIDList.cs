/*
 * Numeric IDs for the package's tool windows, context submenus and menu commands. Visual Studio
 * identifies a command by its numeric ID within the package's command set, so each value must
 * agree with the ID that the command table declares for the same item. Each constant is a
 * compile-time value, and every value in the list is distinct.
 */
namespace GaldeRel.CRM_Solution_Manager
{
    internal static class PkgCmdIDList
    {
        /// <summary>
        /// Tool window IDs; they share the numeric range of the commands, so a new command must
        /// avoid them too.
        /// </summary>
        public const uint ToolIDCRMSolutionManagerExplorer = 257;
        public const uint ToolIDPlugins = 308;
        /// <summary>
        /// The submenu IDs sit far above the command range (4352 to 5888) and are listed out of
        /// numeric order.
        /// </summary>
        public const uint cmdidCRMSolutionManagerSolutionContextSubMenu = 5888;
        public const uint cmdidCRMSolutionManagerProjectContextSubMenu = 5376;
        public const uint cmdidCRMSolutionManagerItemContextSubMenu = 4352;
        /// <summary>
        /// The command IDs run from 258 to 324 with gaps and are not listed in numeric order. 324
        /// is the highest, so check the whole list before reusing any unused value below it.
        /// </summary>
        public const uint cmdidCRMSolutionManagerNewSolution = 293;
        public const uint cmdidCRMSolutionManagerOptions = 258;
        public const uint cmdidCRMSolutionManagerPurchase = 259;
        public const uint cmdidCRMSolutionManagerActivateLicense = 260;
        public const uint cmdidCRMSolutionManagerDeactivateLicense = 261;
        public const uint cmdidCRMSolutionManagerAbout = 262;
        public const uint cmdidCRMSolutionManagerHelp = 294;
        public const uint cmdidCRMSolutionManagerEditOrganizationDetails = 307;
        public const uint cmdidCRMSolutionManagerChangeOrganization = 295;
        public const uint cmdidCRMSolutionManagerAddOrganization = 272;
        /// <summary>
        /// Solution-wide update commands.
        /// </summary>
        public const uint cmdidCRMSolutionManagerUpdateAll = 313;
        public const uint cmdidCRMSolutionManagerUpdateAndPublishAll = 320;
        public const uint cmdidCRMSolutionManagerChangeDefaultSolution = 312;
        public const uint cmdidCRMSolutionManagerCheckForItemUpdates = 288;
        public const uint cmdidCRMSolutionManagerRemoveSolution = 290;
        public const uint cmdidCRMSolutionManagerEditPluginsAndSteps = 296;
        public const uint cmdidCRMSolutionManagerEditEntitySecurity = 309;
        public const uint cmdidCRMSolutionManagerEditSitemap = 310;
        public const uint cmdidCRMSolutionManagerRefreshMetadata = 323;
        public const uint cmdidCRMSolutionManagerClearCacheAndRefreshMetadata = 324;
        /// <summary>
        /// Commands that add new project kinds to the solution.
        /// </summary>
        public const uint cmdidCRMSolutionAddNewResourcesProject = 297;
        public const uint cmdidCRMSolutionAddNewReportsProject = 304;
        public const uint cmdidCRMSolutionAddNewCustomAssembliesProject = 305;
        public const uint cmdidCRMSolutionAddNewSilverlightProject = 306;
        /// <summary>
        /// Project-level commands.
        /// </summary>
        public const uint cmdidCRMSolutionManagerAddProject = 273;
        public const uint cmdidCRMSolutionManagerEditProject = 274;
        public const uint cmdidCRMSolutionManagerAddProjectItems = 321;
        public const uint cmdidCRMSolutionManagerRevertToPreviousProject = 281;
        public const uint cmdidCRMSolutionManagerBuildAndPublish = 280;
        public const uint cmdidCRMSolutionManagerRemoveProject = 291;
        public const uint cmdidCRMSolutionManagerAddPluginAssemblyToCRM = 322;
        /// <summary>
        /// Item-level commands.
        /// </summary>
        public const uint cmdidCRMSolutionManagerAddItem = 275;
        public const uint cmdidCRMSolutionManagerPublishItem = 276;
        public const uint cmdidCRMSolutionManagerPublishItemAndDebug = 311;
        public const uint cmdidCRMSolutionManagerEditItem = 277;
        public const uint cmdidCRMSolutionManagerRevertToPreviousItemVersion = 278;
        public const uint cmdidCRMSolutionManagerDownloadFromCRM = 279;
        public const uint cmdidCRMSolutionManagerLoadDefaultSitemap = 289;
        public const uint cmdidCRMSolutionManagerRemoveItem = 292;
    }
}
