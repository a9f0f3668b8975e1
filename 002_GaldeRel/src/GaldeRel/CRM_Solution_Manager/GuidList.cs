/*
 * Collects the fixed GUIDs that identify the package, its tool windows, editor factories, command
 * sets and individual commands. Each value is written once as a const string. Where a Guid value
 * is needed, a static readonly Guid is parsed from that same string, so the two forms cannot drift
 * apart.
 */
using System;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// The class is internal by default because it has no access modifier, so only this assembly
    /// can read these values.
    /// </summary>
    static class GuidList
    {
        /// <summary>
        /// The strings are const because a Guid can never be const in C#. Const strings can serve
        /// where compile-time constants are required, such as attribute arguments. The package
        /// string has no Guid counterpart below.
        /// </summary>
        public const string guidCRM_Solution_ManagerPkgString = "e5549126-251c-40df-9322-809ea501973d";
        /// <summary>
        /// Neither tool window persistence string has a Guid counterpart below; only the string
        /// form exists.
        /// </summary>
        public const string guidCRMSolutionManagerExplorerToolWindowPersistanceString = "284ebb52-7d03-4914-b491-c6034916b9a6"; 
        public const string guidPluginsToolWindowPersistanceString = "CC48A3DF-D982-4C5A-9B1D-010149535D87";
        public const string guidCRM_Solution_ManagerSitemapEditorFactoryString = "c7e87f1f-e0ed-47c7-83d3-3f8509dc4d68";
        public const string guidCRM_Solution_ManagerChartEditorFactoryString = "D9BDD5B3-EFFB-4F59-B2C2-A301BEFA9980";
        /// <summary>
        /// The command set and command GUIDs follow. Each gets a Guid field further down, built
        /// from its string.
        /// </summary>
        public const string guidCRM_Solution_ManagerCmdSetString = "151fdfa3-a37c-4c73-ba97-1faec56c24c9";
        public const string guidCRMSolutionManagerNewSolutionString = "FBC8038C-9971-476C-860C-B83C3779C3C0";
        public const string guidCRMSolutionManagerOptionsString = "468B7009-AAFB-4548-B8C9-625DF8DCA0E2";
        public const string guidCRMSolutionManagerPurchaseString = "22F7AD99-A05A-4791-83FB-A34FD81DB0D3";
        public const string guidCRMSolutionManagerActivateLicenseString = "A0B601FA-04C5-4F9F-B60E-3CCBEF3FED27";
        public const string guidCRMSolutionManagerDeactivateLicenseString = "A1B096C3-A8F7-4B1F-BE54-94857215AF5F";
        public const string guidCRMSolutionManagerAboutString = "951EC1E9-181E-443C-AC32-EEC9ED76481E";
        public const string guidCRMSolutionManagerHelpString = "951EC1E9-181E-443C-AC32-EEC9ED76481E";
        public const string guidCRM_Solution_ManagerContextMenuCmdSetString = "E1141F95-0537-435B-B3C3-722992C95977";
        public const string guidCRMSolutionManagerChangeOrganizationString = "300B9A8B-718B-43A6-A294-89AE7389674E";
        public const string guidCRMSolutionManagerAddSolutionString = "43EFD0CC-1324-42CD-860C-FE6BD28F3FB8";
        public const string guidCRMSolutionManagerUpdateAllString = "018F16D6-E8E0-427A-9245-CE917A1FFA3E";
        public const string guidCRMSolutionManagerUpdateAndPublishAllString = "6988AC23-230E-4078-8A07-38FB636FE630";
        public const string guidCRMSolutionManagerEditPluginsAndStepsString = "3226BCE6-9C40-4E0E-BC0F-458DFB5883A0";
        public const string guidCRMSolutionManagerAddProjectString = "F497E9BE-FA6E-447E-A700-9FB283329BA8";
        public const string guidCRMSolutionManagerEditProjectString = "B236E02B-A99C-4C92-B508-08046001FFFD";
        public const string guidCRMSolutionManagerAddItemString = "5B31E340-BE51-469E-8DD9-0E29D85F6860";
        public const string guidCRMSolutionManagerPublishItemString = "6B46BE04-1212-402C-9837-CF2FD7643439";
        public const string guidCRMSolutionManagerEditItemString = "1ECF1C41-63A5-4777-9F2A-042F73B47E8D";
        public const string guidCRMSolutionManagerRevertToPreviousItemVersionString = "B510F315-83A7-4E68-8D85-3D6CCCC9346D";

        /// <summary>
        /// Static readonly fields are set when the class is first used. A malformed string would
        /// make that first use fail with TypeInitializationException, so every string here must
        /// stay a valid GUID. Guid parsing ignores letter case, so mixing upper and lower case hex
        /// does no harm.
        /// </summary>
        public static readonly Guid guidCRM_Solution_ManagerSitemapEditorFactory = new Guid(guidCRM_Solution_ManagerSitemapEditorFactoryString);
        public static readonly Guid guidCRM_Solution_ManagerChartEditorFactory = new Guid(guidCRM_Solution_ManagerChartEditorFactoryString);

        /// <summary>
        /// This is the main command set Guid, kept separate from the context menu set declared
        /// below.
        /// </summary>
        public static readonly Guid guidCRM_Solution_ManagerCmdSet = new Guid(guidCRM_Solution_ManagerCmdSetString);

        public static readonly Guid guidCRMSolutionManagerNewSolution = new Guid(guidCRMSolutionManagerNewSolutionString);
        public static readonly Guid guidCRMSolutionManagerOptions = new Guid(guidCRMSolutionManagerOptionsString);
        public static readonly Guid guidCRMSolutionManagerPurchase = new Guid(guidCRMSolutionManagerPurchaseString);
        public static readonly Guid guidCRMSolutionManagerActivateLicense = new Guid(guidCRMSolutionManagerActivateLicenseString);
        public static readonly Guid guidCRMSolutionManagerDeactivateLicense = new Guid(guidCRMSolutionManagerDeactivateLicenseString);
        public static readonly Guid guidCRMSolutionManagerAbout = new Guid(guidCRMSolutionManagerAboutString);
        public static readonly Guid guidCRMSolutionManagerHelp = new Guid(guidCRMSolutionManagerHelpString);

        /// <summary>
        /// Context menu commands use their own command set Guid, distinct from the main one above.
        /// </summary>
        public static readonly Guid guidCRM_Solution_ManagerContextMenuCmdSet = new Guid(guidCRM_Solution_ManagerContextMenuCmdSetString);

        /// <summary>
        /// The commands from here on are parsed in the same order as their strings are declared
        /// above. Adding a command means adding both a string line and a Guid line.
        /// </summary>
        public static readonly Guid guidCRMSolutionManagerChangeOrganization = new Guid(guidCRMSolutionManagerChangeOrganizationString);
        public static readonly Guid guidCRMSolutionManagerAddSolution = new Guid(guidCRMSolutionManagerAddSolutionString);
        public static readonly Guid guidCRMSolutionManagerUpdateAll = new Guid(guidCRMSolutionManagerUpdateAllString);
        public static readonly Guid guidCRMSolutionManagerUpdateAndPublishAll = new Guid(guidCRMSolutionManagerUpdateAndPublishAllString);
        public static readonly Guid guidCRMSolutionManagerEditPluginsAndSteps = new Guid(guidCRMSolutionManagerEditPluginsAndStepsString);
        public static readonly Guid guidCRMSolutionManagerAddProject = new Guid(guidCRMSolutionManagerAddProjectString);
        public static readonly Guid guidCRMSolutionManagerEditProject = new Guid(guidCRMSolutionManagerEditProjectString);
        public static readonly Guid guidCRMSolutionManagerAddItem = new Guid(guidCRMSolutionManagerAddItemString);
        public static readonly Guid guidCRMSolutionManagerPublishItem = new Guid(guidCRMSolutionManagerPublishItemString);
        public static readonly Guid guidCRMSolutionManagerEditItem = new Guid(guidCRMSolutionManagerEditItemString);
        public static readonly Guid guidCRMSolutionManagerRevertToPreviousItemVersion = new Guid(guidCRMSolutionManagerRevertToPreviousItemVersionString);
    };
}
