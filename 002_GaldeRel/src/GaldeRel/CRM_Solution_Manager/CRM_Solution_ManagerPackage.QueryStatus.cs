/*
 * Decides, each time Visual Studio queries a menu command's status, whether that command is
 * visible and enabled and what its text says. It bases this on the current Solution Explorer
 * selection and on whether each selected project or item maps to a linked CRM object through
 * FindProject or FindFile. Every status handler first hides and disables its command, then returns
 * early unless the solution is linked to CRM, and shows the command only once its checks pass.
 * Command text is rewritten per resource type through ObjectHelper. The remaining members handle
 * creating a new solution and the license check that gates the package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using System.ServiceModel;
using Microsoft.Xrm.Sdk.Client;

using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.Xrm.Sdk;
using Microsoft.Crm.Sdk.Messages;

using GaldeRel.CRM_Solution_Manager.ToolWindows;

using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;



namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {

        #region Project Items Menu
        /// <summary>
        /// Shows the build-and-publish command only when exactly one project is selected and it
        /// maps to a Silverlight project or to an assembly project that has a linked assembly file.
        /// </summary>
        private void BuildAndPublishProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            // Resetting both flags first means that every early return below leaves the command
            // hidden and disabled, whatever state a previous query left it in.
            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<Project> oProjects = GetSelectedProjects();

            if (CurrentOrganization == null)
                return;

            if (oProjects.Count != 1)
                return;

            // FindProject maps the Visual Studio project to its linked project object; null means
            // the project is not linked, so the command stays hidden.
            ProjectBase oProject = FindProject(oProjects[0]);

            if (oProject == null)
                return;

            if (oProject is SilverlightProject || ((oProject is AssemblyProject) && (((AssemblyProject)oProject).AssemblyFile != null)))
            {
                oCommand.Enabled = true;
                oCommand.Visible = true;
            }
        }

        /// <summary>
        /// Offers the add-items command for one linked application, assembly, report or website
        /// project, and words it by project type.
        /// </summary>
        private void AddProjectItemsButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<Project> oProjects = GetSelectedProjects();

            if (CurrentOrganization == null)
                return;

            if (oProjects.Count != 1)
                return;

            ProjectBase oProject = FindProject(oProjects[0]);

            if(oProject == null)
                return;

            if (oProject is ApplicationProject || oProject is AssemblyProject || oProject is ReportProject || oProject is WebsiteProject)
            {
                oCommand.Enabled = true;
                oCommand.Visible = true;

                // The text is set again on every query; for example, selecting a report project
                // shows "Add Reports to Project", and application and assembly projects share the
                // proxy-class wording.
                if (oProject is ApplicationProject || oProject is AssemblyProject)
                    oCommand.Text = "Add Proxy Classes to Project";
                else if (oProject is ReportProject)
                    oCommand.Text = "Add Reports to Project";
                else if (oProject is WebsiteProject)
                    oCommand.Text = "Add Items to Project";
            }
        }

        /// <summary>
        /// The revert command accepts the same project types as build-and-publish. It is visible
        /// only when the organization backs up files on publish, and enabled only when the linked
        /// file itself has backup turned on.
        /// </summary>
        private void RevertToPreviousProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<Project> oProjects = GetSelectedProjects();

            if (CurrentOrganization == null)
                return;

            if (oProjects.Count != 1)
                return;

            ProjectBase oProject = FindProject(oProjects[0]);

            if (oProject == null)
                return;

            // Because && binds tighter than ||, this reads as (an assembly project with a linked
            // file) or (a Silverlight project).
            if ((oProject is AssemblyProject) && (((AssemblyProject)oProject).AssemblyFile != null) || oProject is SilverlightProject)
            {
                oCommand.Visible = oProject.Organization.AutoBackupFilesOnPublish;

                // These are exact type comparisons, unlike the is tests above, so a subclass of
                // either type passes the check above but leaves the command visible and disabled.
                if (oProject.GetType() == typeof(AssemblyProject) )
                    oCommand.Enabled = ((AssemblyProject)oProject).AssemblyFile.AutoBackupFileOnPublish;
                else if (oProject.GetType() == typeof(SilverlightProject))
                    oCommand.Enabled = ((SilverlightProject)oProject).Files[0].AutoBackupFileOnPublish;               
            }
        }

        /// <summary>
        /// Enables project removal when every selected project is linked; with no projects selected
        /// the loop never runs and the flag stays true, so the command is shown.
        /// </summary>
        private void RemoveProjectButton_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<Project> oProjects = GetSelectedProjects();

            if (CurrentOrganization == null)
                return;
            
            bool bIsValidEntity = true;
            ProjectBase oProject;

            // Stops at the first unlinked project, since a single one is enough to hide the
            // command.
            foreach (Project oVSProject in oProjects)
            {
                oProject = FindProject(oVSProject);

                if (oProject == null)
                {
                    bIsValidEntity = false;
                    break;
                }
            }

            oCommand.Enabled = bIsValidEntity;
            oCommand.Visible = bIsValidEntity;
        }

        /// <summary>
        /// Covers three selection cases: projects only, items only, or nothing selected while a
        /// connection exists. A mixed selection of projects and items falls through to the end and
        /// stays hidden.
        /// </summary>
        private void DownloadFromCRM_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<Project> oProjects = GetSelectedProjects();
            List<ProjectItem> oProjectItems = GetSelectedProjectItems();

            if (oProjects.Count > 0 && oProjectItems.Count == 0)
            {
                bool bIsValid = true;
                
                // Unlike the removal handler, this loop does not break, but the outcome is the
                // same: any unlinked project hides and disables the command.
                foreach (Project oProject in oProjects)
                {
                    ProjectBase oProjectBase = FindProject(oProject);
                    if (oProjectBase == null)
                    {
                        bIsValid = false;
                    }
                }

                oCommand.Visible = bIsValid;
                oCommand.Enabled = bIsValid;
                oCommand.Text = "Download All Linked Items from CRM";
            }
            else if (oProjectItems.Count > 0 && oProjects.Count == 0)
            {
                // Unlinked items are dropped here, so the count comparison below can tell whether
                // every selected item is linked.
                List<FileLinkBase> oUserSolutionItems = new List<FileLinkBase>();
                FileLinkBase oUserSolutionItem;

                foreach (ProjectItem oProjectItem in oProjectItems)
                {
                    oUserSolutionItem = FindFile(oProjectItem);

                    if (oUserSolutionItem != null)
                    {
                        oUserSolutionItems.Add(oUserSolutionItem);
                    }
                }

                // For example, if 3 items are selected and only 2 are linked, the counts differ
                // and the command stays disabled; Visible is still false from the reset.
                if (oProjectItems.Count == oUserSolutionItems.Count && oProjectItems.Count > 0)
                {
                    if (oUserSolutionItems.Count == 1)
                    {
                        // A single item needs a CRM id and must not be server-side JScript;
                        // otherwise the code falls to the disable below.
                        if (oUserSolutionItems[0].CRMId != Guid.Empty && oUserSolutionItems[0].FileType != eResourceType.JScriptServer)
                        {
                            oCommand.Enabled = true;
                            oCommand.Visible = true;
                            oCommand.Text = "Download " + ObjectHelper.GetResourceTypeDisplayName(oUserSolutionItems[0].FileType) + " file from CRM";
                            return;
                        }
                    }
                    else
                    {
                        // A multi-item download requires that no item is server-side JScript and
                        // that every item already has a CRM id.
                        int iServerJSCount = oUserSolutionItems.Where(UserSolutionItemTemp => UserSolutionItemTemp.FileType == eResourceType.JScriptServer).Count();
                        
                        if (oUserSolutionItems.Where(UserSolutionItemTemp => UserSolutionItemTemp.CRMId != Guid.Empty).ToList().Count == oUserSolutionItems.Count
                            && iServerJSCount == 0)
                        {
                            oCommand.Enabled = true;
                            oCommand.Visible = true;
                            oCommand.Text = "Download selected items from CRM";
                            return;
                        }
                    }

                    // Reached when the checks fail; only Enabled is set because Visible is still
                    // false from the start of the method.
                    oCommand.Enabled = false;
                    return;
                }

                oCommand.Enabled = false;
                return;
            }
            else if (oProjects.Count == 0 && oProjectItems.Count == 0 && ConnectionInfo != null)
            {
                oCommand.Visible = true;
                oCommand.Enabled = true;
                oCommand.Text = "Download All Linked Items from CRM";
                return;
            }

            // Reached when both projects and items are selected, or when nothing is selected and
            // there is no connection info.
            oCommand.Enabled = false;
			oCommand.Visible = false;
        }
        /// <summary>
        /// Shared by several item commands and branches on keywords in the command's current text.
        /// Every text written here still contains the keyword it was matched on (for example "Edit
        /// … properties"), so the same command is recognised again on the next query.
        /// </summary>
        private void ItemButtons_BeforeQueryStatus(object sender, EventArgs e)
        {
            OleMenuCommand oCommand = sender as OleMenuCommand;

            oCommand.Enabled = false;
            oCommand.Visible = false;

            if (!IsLinkedToCRM)
                return;

            List<ProjectItem> oProjectItems = GetSelectedProjectItems(); 
            List<FileLinkBase> oUserSolutionItems = new List<FileLinkBase>();
            FileLinkBase oUserSolutionItem;

            foreach (ProjectItem oProjectItem in oProjectItems)
            {
                oUserSolutionItem = FindFile(oProjectItem);

                if (oUserSolutionItem != null)
                {
                    oUserSolutionItems.Add(oUserSolutionItem);
                }
            }

            if (oProjectItems.Count == oUserSolutionItems.Count && oProjectItems.Count > 0)
            {
                if (oProjectItems.Count == 1)
                {
                    // With operator precedence this reads as (Publish and the type can be
                    // published) or Edit or Remove; a Publish command whose type cannot be
                    // published moves on to the later branches.
                    if (oCommand.Text.Contains("Publish") && CanPublish(oUserSolutionItems[0].FileType) ||
                    oCommand.Text.Contains("Edit") || oCommand.Text.Contains("Remove"))
                    {
                        // Debug commands are enabled only for WebPage and JScript files; for other
                        // types they stay hidden, but their text is still rewritten below.
                        if (!oCommand.Text.ToLowerInvariant().Contains("debug") || oUserSolutionItems[0].FileType == eResourceType.WebPage || oUserSolutionItems[0].FileType == eResourceType.JScript)
                        {
                            oCommand.Enabled = true;
                            oCommand.Visible = true;
                        }
                        
                        if (oCommand.Text.Contains("Edit"))
                        {
                            oCommand.Text = "Edit " + ObjectHelper.GetResourceTypeDisplayName(oUserSolutionItems[0].FileType) + " properties";
                        }
                        else if (oCommand.Text.ToLowerInvariant().Contains("debug"))
                        {
                            oCommand.Text = "Publish " + ObjectHelper.GetResourceTypeDisplayName(oUserSolutionItems[0].FileType) + " and debug in web browser";

							// On organizations at or above this version, the debug command is
							// hidden again after being enabled above.
							if (CurrentOrganization.OrganizationVersion >= new Version(5, 0, 9690, 3731))
							{
								oCommand.Visible = false;
								oCommand.Enabled = false;
							}
                        }
                        else if (oCommand.Text.Contains("Publish"))
                        {
                            oCommand.Text = "Publish " + ObjectHelper.GetResourceTypeDisplayName(oUserSolutionItems[0].FileType) + " file to CRM"; 
                        }
                        else if (oCommand.Text.Contains("Remove"))
                        {
                            oCommand.Text = "Remove link to CRM";
                        }
                    }
                    else if (oUserSolutionItems[0].FileType != eResourceType.SilverlightPackage && oUserSolutionItems[0].FileType != eResourceType.JScriptClient && oUserSolutionItems[0].FileType != eResourceType.Library && oUserSolutionItems[0].Project.Organization.AutoBackupFilesOnPublish && oCommand.Text.Contains("Previous"))
                    {
                        oCommand.Enabled = oUserSolutionItems[0].AutoBackupFileOnPublish;
                        oCommand.Visible = true;
                    }
                    else if (oUserSolutionItems[0].CRMId != Guid.Empty && oCommand.Text.Contains("Download") && oUserSolutionItems[0].FileType != eResourceType.JScriptServer)
                    {
                        oCommand.Enabled = true;
                        oCommand.Visible = true;
                        oCommand.Text = "Download " + ObjectHelper.GetResourceTypeDisplayName(oUserSolutionItems[0].FileType) + " file from CRM";
                    }
					else if(oCommand.Text.Contains("Site Map") && oUserSolutionItems[0].FileType == eResourceType.SiteMap)
					{
						oCommand.Enabled = true;
						oCommand.Visible = true;
					}
					else
                    {
                        oCommand.Enabled = false;
                        oCommand.Visible = false;
                    }
                }
                else
                {
                    // Counts the types that block a multi-item publish and the server JScript
                    // files that block a multi-item download.
                    int iNonPublishableCount = oUserSolutionItems.Where(UserSolutionItemTemp => UserSolutionItemTemp.FileType == eResourceType.SilverlightPackage || UserSolutionItemTemp.FileType == eResourceType.JScriptClient || UserSolutionItemTemp.FileType == eResourceType.Library).Count();
                    int iServerJSCount = oUserSolutionItems.Where(UserSolutionItemTemp => UserSolutionItemTemp.FileType == eResourceType.JScriptServer).Count();

                    // Appends "s" to the current text to make it plural, once: the text is kept
                    // between queries, so a text already ending in "s" is left as it is. For a
                    // debug command, the text is not rewritten.
                    if (!oCommand.Text.EndsWith("s"))
                    {
                        oCommand.Text = oCommand.Text + "s";
                    }

                    if (oCommand.Text.ToLowerInvariant().Contains("debug"))
                    {
                        oCommand.Enabled = false;
                        oCommand.Visible = false;
                    }
                    else if ((oCommand.Text.Contains("Publish") && iNonPublishableCount == 0) || oCommand.Text.Contains("Remove"))
                    {
                        oCommand.Enabled = true;
                        oCommand.Visible = true;

                        if (oCommand.Text.Contains("Publish"))
                            oCommand.Text = "Publish items";
                        else if (oCommand.Text.Contains("Remove"))
                            oCommand.Text = "Remove links to CRM";
                    }
                    else if (oUserSolutionItems.Where(UserSolutionItemTemp => UserSolutionItemTemp.CRMId != Guid.Empty).ToList().Count == oUserSolutionItems.Count
                        && oCommand.Text.Contains("Download") && iServerJSCount == 0)
                    {
                        oCommand.Enabled = true;
                        oCommand.Visible = true;
                        oCommand.Text = "Download items from CRM";
                    }
                    else
                    {
                        oCommand.Enabled = false;
                        oCommand.Visible = false;
                    }
                }
            }
            else if (oProjectItems.Count == 1 && oUserSolutionItems.Count == 0)
            {
                if (IsValidFileType(oProjectItems[0]))
                {
                    ProjectBase oProject = FindProject(oProjectItems[0]);
                    
                    if (oCommand.Text.Contains("Add"))
                    {
                        // The resource type comes from the item's file name and sets both the add
                        // rule and the display text.
                        eResourceType oResourceType = ObjectHelper.GetResourceType(oProjectItems[0].Name);
                        bool bIsValidFileTypeForAdd = IsValidFileTypeForAdd(oResourceType);

                        // If the project is not linked, the command is hidden even when the file
                        // type could be added.
                        oCommand.Enabled = oProject == null ? false : bIsValidFileTypeForAdd;
                        oCommand.Visible = oProject == null ? false : bIsValidFileTypeForAdd;
                        // The text is set even when the command ends up hidden.
                        oCommand.Text = "Add " + ObjectHelper.GetResourceTypeDisplayName(oResourceType) + " file to CRM";
                        return;
                    }

                    oCommand.Enabled = false;
                    oCommand.Visible = false;
                }

                // Commands other than Add, and items whose file type is invalid, end here
                // disabled; Visible keeps its reset value of false.
                oCommand.Enabled = false;
            }
            else
            {
                oCommand.Enabled = false;
                oCommand.Visible = false;
            }
        }

        /// <summary>
        /// Lists the resource types that may be added to CRM as new files; any type not listed
        /// returns false.
        /// </summary>
        private static bool IsValidFileTypeForAdd(eResourceType ResourceType)
        {
            switch (ResourceType)
            {
                case eResourceType.WebPage:
                case eResourceType.StyleSheet:
                case eResourceType.JScript:
                case eResourceType.Data:
                case eResourceType.Image:
                case eResourceType.ResX:
                case eResourceType.XAML:
                case eResourceType.Workflow:
                case eResourceType.HTML:
                case eResourceType.XSL:
                case eResourceType.SiteMap:
                case eResourceType.Raster:
                case eResourceType.Vector:
                case eResourceType.JScriptServer:
                    return true;
                default:
                    return false;
            }
        }
        #endregion Project Items Menu

        #region Events

        private void CRMMenuButtonClicked(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// The flag is raised while CreateNewSolution runs and cleared in finally whether or not
        /// the call throws; exceptions are logged and not rethrown.
        /// </summary>
        private void CreateNewSolutionButton_Clicked(object sender, EventArgs e)
        {
            IsCreatingNewSolution = true;

            try
            {
                CreateNewSolution();
            }
            catch (Exception ex)
            {
                Logger.LogError("There was an error creating the new solution.");
                Logger.LogException(ex);
            }
            finally
            {
                IsCreatingNewSolution = false;
            }
        }

        /// <summary>
        /// Checks in order: an expired trial returns false, with an optional dialog; otherwise
        /// loaded license info decides; otherwise, if dialogs are allowed, the licensing form is
        /// shown and an OK result reloads licenses and returns true.
        /// </summary>
        internal static bool IsValidLicense(bool ShowExpiredLicenseDialog = true)
        {
            if (IsTrial && DateTime.Now > LicenseExpirationDate)
            {
                Logger.LogInfo("Trial has expired.");

                if (ShowExpiredLicenseDialog)
                {
                    frmTrialExpired oTrialExpiredForm = new frmTrialExpired();
                    oTrialExpiredForm.ShowDialog();
                }

                return false;

            }
            else if (LicenseInfo != null)
            {
                Logger.LogInfo("IsValidLicense: " + LicenseInfo.IsValidLicenseFile);
                return LicenseInfo.IsValidLicenseFile;
            }
            else if(ShowExpiredLicenseDialog == true)
            {
                frmLicensing frmLicense = new frmLicensing();
                if (frmLicense.ShowDialog() == DialogResult.OK)
                {
                    LoadLicenses();
                    return true;
                }

                return false;
            }

            // With no license info and dialogs turned off, the license is treated as invalid.
            return false;
        }

        #endregion Events
    }
}
