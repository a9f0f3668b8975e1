/*
 * Handles the wizard's final click. It first copies the form's backup, folder, minification and
 * proxy-class choices into the organization preferences. It then turns the checked tree nodes into
 * project files: each selected CRM record is fetched, linked to an existing or new file entry in
 * the CRM project, written under the preference folder for its type and added to the Visual Studio
 * project. A single overwrite answer (Yes, No or a To-All choice) is carried from one file to the
 * next. Selected entity metadata then drives proxy class generation, including rewriting existing
 * proxy files for related entities and a shared base class. Finally the Visual Studio project is
 * saved and the dialog closes with OK, with a splash screen and wait cursor covering the whole
 * run.
 */
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.PlatformUI;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmAddProjectItems : XtraForm
    {
        /// <summary>
        /// Runs the whole import in one pass on the UI thread. Exceptions that escape the inner
        /// handlers are logged by the outer catch, and the dialog is then left open without an OK
        /// result. The finally block closes the splash screen and restores the cursor whether or
        /// not the run succeeds.
        /// </summary>
        private void simpleButtonAddToProject_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Preferences are stored before any work starts because every later step reads
                // folders, backup flags, minify modes and naming rules from mOrgPrefs rather than
                // from the controls.
                mOrgPrefs.BackupChartFiles = this.checkEditBackupCharts.Checked;
                mOrgPrefs.BackupCSSFiles = this.checkEditBackupCSS.Checked;
                mOrgPrefs.BackupGIFFiles = this.checkEditBackupGIF.Checked;
                mOrgPrefs.BackupHTMLFiles = this.checkEditBackupHTML.Checked;
                mOrgPrefs.BackupICOFiles = this.checkEditBackupICO.Checked;
                mOrgPrefs.BackupJavaScriptFiles = this.checkEditBackupJavaScript.Checked;
                mOrgPrefs.BackupJPGFiles = this.checkEditBackupJPG.Checked;
                mOrgPrefs.BackupPNGFiles = this.checkEditBackupPNG.Checked;
                mOrgPrefs.BackupSitemapFiles = this.checkEditBackupSitemap.Checked;
                mOrgPrefs.BackupReportFiles = this.checkEditBackupSSRS.Checked;
                mOrgPrefs.BackupXMLFiles = this.checkEditBackupXML.Checked;
                mOrgPrefs.BackupXSLFiles = this.checkEditBackupXSL.Checked;
                mOrgPrefs.ChartsPath = this.textEditChartsPath.Text;
                mOrgPrefs.CSSPath = this.textEditCSSPath.Text;
                mOrgPrefs.ImagesPath = this.textEditImagesPath.Text;
                mOrgPrefs.JavascriptsPath = this.textEditJavaScriptPath.Text;
                mOrgPrefs.TypeScriptsPath = this.TextEditTypeScriptPath.Text;
                mOrgPrefs.SitemapPath = this.textEditSitemapPath.Text;
                mOrgPrefs.WebFilesPath = this.textEditWebFilesPath.Text;
                mOrgPrefs.ProxyClassesPath = this.TextEditProxyClassPath.Text;
                // EditValue is cast directly to the enum, so a null or non-enum value throws here,
                // and the run ends through the outer catch before anything is downloaded.
                mOrgPrefs.MinifyJavascript = (eMinifyMode)this.EnumLookupEditMinifyJavaScript.EditValue;
                mOrgPrefs.MinifyCSS = (eMinifyMode)this.EnumLookupEditMinifyCSS.EditValue;
                mOrgPrefs.AutoRefreshIntellisenseFilesOnMetadataChanges = this.CheckEditAutoRefreshIntellisenseFiles.Checked;
                mOrgPrefs.AutoRefreshProxyClassesOnMetadataChanges = this.CheckEditAutoRefreshProxyClasses.Checked;
                mOrgPrefs.ProxyClassNamingMethod = (eProxyClassNamingMethod)this.RadioGroupProxyClassNamingMethod.EditValue;
                mOrgPrefs.ProxyClassNamingPattern = this.textEditProxyClassNamingPattern.Text;
                CRM_Solution_ManagerPackage.ShowSplashScreen("Downloading files...", "");
                Logger.LogInfo("Web Resource Project Wizard completing...");

                Logger.LogInfo("Add the selected items to CRM Solution Manager.");

                // allNodes is filled by ProcessTreeListNode from each root node of the tree. It is
                // later split by node type: EntityDataNode entries become downloaded files and
                // EntityMetadataNode entries become proxy classes.
                List<DataNodeBase> allNodes = new List<DataNodeBase>();
                foreach (TreeListNode TempNode in this.TreeListResources.Nodes)
                {
                    ProcessTreeListNode(TempNode, allNodes);
                }
                Logger.LogInfo("Retrieving user settings.");
                string directoryPath = mCRMProject.DirectoryPath;
                Logger.LogInfo("Project file path: " + directoryPath);
                UserSettings UserSettingsForSolution = CRM_Solution_ManagerPackage.UserSettings;

                Logger.LogInfo("Creating all the default folders to store any files");
                // Folders are only created for website projects. Paths are joined by plain string
                // concatenation, so each preference path must carry its own separator. AddFolder
                // receives the path with all backslashes stripped, so a preference of \Scripts
                // registers the folder name Scripts.
                if (mCRMProject is WebsiteProject)
                {
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.JavascriptsPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.JavascriptsPath);
                        // The project folder is only added when the directory did not already
                        // exist on disk, so an existing folder is never registered a second time
                        // here.
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.JavascriptsPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.TypeScriptsPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.TypeScriptsPath);
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.TypeScriptsPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.WebFilesPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.WebFilesPath);
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.WebFilesPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.ImagesPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.ImagesPath);
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.ImagesPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.ChartsPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.ChartsPath);
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.ChartsPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                    if (!Directory.Exists(directoryPath + this.mOrgPrefs.CSSPath))
                    {
                        Directory.CreateDirectory(directoryPath + this.mOrgPrefs.CSSPath);
                        mProject.ProjectItems.AddFolder(this.mOrgPrefs.CSSPath.Replace(@"\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                }

                Logger.LogInfo("Iterate through each file to import");
                // The solution picked in the lookup is only used further down, to decide whether
                // added records should also be added to a solution.
                CRM_Solution_Manager_Common.ProxyClasses.Solution currentSolution = this.LookUpEditSolution.EditValue as CRM_Solution_Manager_Common.ProxyClasses.Solution;
                // Starts at No so the first existing file triggers a prompt. Once the user answers
                // YesToAll or NoToAll, that answer holds for every later file, including proxy
                // classes, which receive it by ref.
                eDialogResult eWriteFileResult = eDialogResult.No;
                eProgrammingLanguage ProgrammingLanguage = VisualStudioHelper.GetProgrammingLanguage(mProject);
                List<EntityDataNode> EntitiesWithData = allNodes.Where(NodeTemp => NodeTemp is EntityDataNode).Select(NodeTemp => NodeTemp as EntityDataNode).ToList();
                // These flags ensure the shared XRM support files are written once, after the
                // loop, and only if at least one file of that kind was handled.
                bool bAddedScripts = false;
                bool bAddedTypeScripts = false;
                foreach (EntityDataNode NodeTemp in EntitiesWithData)
                {
                    // Each record has its own try, so a failed download or write is logged and the
                    // loop moves on to the next record.
                    try
                    {
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription(NodeTemp.Name);
                        Microsoft.Xrm.Sdk.Entity FullEntity = null;
                        Logger.LogInfo("Retriving the entity from CRM with all attributes: " + NodeTemp.Name + ", " + NodeTemp.CRMEntity.LogicalName);
                        // Web resources and reports fetch a fixed column set, while forms,
                        // sitemaps and visualizations fetch the full record. Any other logical
                        // name leaves FullEntity null, and that node is skipped silently.
                        switch (NodeTemp.CRMEntity.LogicalName)
                        {
                            case "webresource":
                                {
                                    FullEntity = this.mService.GetEntityById("webresource", NodeTemp.CRMEntity.Id, new Microsoft.Xrm.Sdk.Query.ColumnSet("name", "description", "displayname", "content", "webresourcetype", "modifiedon", "createdon"));
                                    break;
                                }
                            case "sitemap":
                                {
                                    FullEntity = this.mService.GetEntityById("sitemap", NodeTemp.CRMEntity.Id);
                                    break;
                                }
                            case "report":
                                {
                                    FullEntity = this.mService.GetEntityById("report", NodeTemp.CRMEntity.Id, new Microsoft.Xrm.Sdk.Query.ColumnSet("bodytext", "description", "filename", "name", "createdon", "modifiedon"));
                                    break;
                                }
                            case "systemform":
                            case "userqueryvisualization":
                            case "savedqueryvisualization":
                                {
                                    FullEntity = this.mService.GetEntityById(NodeTemp.CRMEntity.LogicalName, NodeTemp.CRMEntity.Id);
                                    break;
                                }
                        }
                        Logger.LogInfo("Retrieved entity successfully: " + (FullEntity != null));

                        if (FullEntity != null)
                        {
                            Logger.LogInfo("Retriving the CRM Project to relate the entity to.");

                            Logger.LogInfo("Retrieving the CRM Global Solution File.");
                            // An existing link with the same CRM id and resource type is reused.
                            // Importing the same record twice therefore updates one entry instead
                            // of adding a duplicate to mCRMProject.Files.
                            FileLinkBase GlobalSolutionFile = mCRMProject.FindFile(FullEntity.Id, NodeTemp.ResourceType);
                            Logger.LogInfo("Global Solution File Exists: " + (GlobalSolutionFile != null));
                            if (GlobalSolutionFile == null)
                            {
                                Logger.LogInfo("Creating a new Global Solution file");
                                // A new link takes its backup flag and, for minifiable types, its
                                // minify mode from the preferences for its file type. It is added
                                // to Files at once, before its relative path is assigned further
                                // down.
                                GlobalSolutionFile = FileLinkBase.NewFile(NodeTemp.ResourceType);
                                GlobalSolutionFile.PopulateFromEntity(FullEntity);
                                GlobalSolutionFile.AutoBackupFileOnPublish = this.mOrgPrefs.GetBackupSettings(GlobalSolutionFile.FileType);
                                if (GlobalSolutionFile is IMinifiable)
                                {
                                    ((IMinifiable)GlobalSolutionFile).MinifyMode = mOrgPrefs.GetMinificationSettings(GlobalSolutionFile.FileType);
                                }
                                mCRMProject.Files.Add(GlobalSolutionFile);
                            }

                            Logger.LogInfo("Project file path: " + directoryPath);
                            string strName = FullEntity.Attribute<string>("name");
                            // Scripts, TypeScript intellisense files and records with an empty
                            // name attribute are named after the tree node rather than the
                            // record's name attribute.
                            if (GlobalSolutionFile.FileType == eResourceType.Script || GlobalSolutionFile.FileType == eResourceType.TypeScriptIntellisense || String.IsNullOrEmpty(strName))
                            {
                                strName = NodeTemp.Name;
                            }
                            string newFilePath = FileHelper.GetValidPath(directoryPath + this.mOrgPrefs.GetFolderPath(GlobalSolutionFile.FileType) + "\\" + FileHelper.GetNameForFile(GlobalSolutionFile, strName));
                            // When the target path exists and its owning link has a different CRM
                            // id, a numeric suffix is added. For example, if Account.js and
                            // Account_1.js both exist, the loop stops at 2 and yields
                            // Account_2.js.
                            if (File.Exists(newFilePath))
                            {
                                // The relative path is found by removing the project directory and
                                // one leading backslash. It is then used to find which link
                                // already owns the file on disk.
                                string RelativePath = newFilePath.Replace(mCRMProject.DirectoryPath, "");
                                if (RelativePath.StartsWith("\\"))
                                {
                                    RelativePath = RelativePath.Substring(1);
                                }
                                FileLinkBase currentFile = CRM_Solution_ManagerPackage.FindFile(mCRMProject, RelativePath);
                                if (currentFile == null)
                                {
                                    currentFile = this.mCRMProject.Files.Where(FileTemp => FileTemp.RelativeFilePath == RelativePath).FirstOrDefault();
                                }
                                // If the file belongs to the same record, or to no known link, the
                                // path is kept. The record then overwrites its own file, subject
                                // to the overwrite prompt below.
                                if (currentFile != null && currentFile.CRMId != GlobalSolutionFile.CRMId)
                                {
                                    string dirPath = Path.GetDirectoryName(newFilePath);
                                    string fileName = Path.GetFileNameWithoutExtension(newFilePath);
                                    string ext = Path.GetExtension(newFilePath);
                                    int added = 1;
                                    while (File.Exists(dirPath + "\\" + fileName + "_" + added + ext))
                                    {
                                        added += 1;
                                    }
                                    newFilePath = dirPath + "\\" + fileName + "_" + added + ext;
                                }
                            }
                            Logger.LogInfo("File path: " + newFilePath);
                            Logger.LogInfo("Parsing the file content.");
                            // Content is extracted according to the file type. For Script and
                            // TypeScript intellisense files it is then replaced by generated code.
                            string contentString = ObjectHelper.GetResourceContent(FullEntity, GlobalSolutionFile.FileType);
                            if (GlobalSolutionFile.FileType == (eResourceType.Script))
                            {
                                bAddedScripts = true;
                                // Metadata is matched by comparing entity logical names with the
                                // record's objecttypecode attribute. FirstOrDefault yields null
                                // when nothing matches, and that null is passed straight to the
                                // generator.
                                EntityMetadata entityMetadataMatch = this.EntityMetaDatas.Where(EntityMetaTemp => EntityMetaTemp.LogicalName == FullEntity.Attribute<string>("objecttypecode")).FirstOrDefault();
                                contentString = JavaScriptHelper.GetJavascriptIntellisenseCode(this.mService, this.mDeploymentVersion, FullEntity, entityMetadataMatch);
                                ((JavaScriptIntellisenseFile)GlobalSolutionFile).AutoRefreshOnChanges = this.mOrgPrefs.AutoRefreshIntellisenseFilesOnMetadataChanges;
                            }
                            if (GlobalSolutionFile.FileType == (eResourceType.TypeScriptIntellisense))
                            {
                                bAddedTypeScripts = true;
                                EntityMetadata entityMetadataMatch = this.EntityMetaDatas.Where(EntityMetaTemp => EntityMetaTemp.LogicalName == FullEntity.Attribute<string>("objecttypecode")).FirstOrDefault();
                                contentString = TypeScriptHelper.GetTypeScriptIntellisenseCode(this.mService, this.mDeploymentVersion, FullEntity, entityMetadataMatch);
                                ((TypeScriptIntellisenseFile)GlobalSolutionFile).AutoRefreshOnChanges = this.mOrgPrefs.AutoRefreshIntellisenseFilesOnMetadataChanges;
                            }
                            // The relative path is set only now, after any numeric suffix has been
                            // chosen, so the link always points at the file actually written.
                            GlobalSolutionFile.RelativeFilePath = CRM_Solution_ManagerPackage.GetRelativePath(directoryPath, newFilePath);
                            Logger.LogInfo("Relative Path: " + GlobalSolutionFile.RelativeFilePath);

                            // The decision works as follows: a new file, or an earlier YesToAll,
                            // saves the file; an earlier NoToAll skips it; any other case asks the
                            // user.
                            bool bSaveFile = false;
                            bool bFileExists = System.IO.File.Exists(newFilePath);
                            if (!bFileExists || eWriteFileResult == eDialogResult.YesToAll)
                            {
                                bSaveFile = true;
                            }
                            else if (eWriteFileResult == eDialogResult.NoToAll)
                            {
                                bSaveFile = false;
                            }
                            else
                            {
                                // The splash screen is hidden while the modal prompt is open and
                                // shown again afterwards. The answer is kept in eWriteFileResult,
                                // so a To-All choice applies to all later files.
                                CRM_Solution_ManagerPackage.HideSplashScreen();
                                eWriteFileResult = frmYesNoToAll.ShowDialog("Overwrite Existing File?", String.Format("The file '{0}' already exists.{1}Would you like to overwrite it?", newFilePath, Environment.NewLine));
                                if (eWriteFileResult == eDialogResult.Yes || eWriteFileResult == eDialogResult.YesToAll)
                                {
                                    bSaveFile = true;
                                }
                                CRM_Solution_ManagerPackage.UnHideSplashScreen();
                            }
                            // A Visual Studio item is only created when the file was chosen for
                            // saving and WriteFileToDisk reports success. A skipped file still
                            // keeps its link in mCRMProject.Files.
                            if (bSaveFile && CRM_Solution_ManagerPackage.WriteFileToDisk(GlobalSolutionFile.FileType, newFilePath, contentString))
                            {
                                Logger.LogInfo("Successfully wrote file to disk.");
                                Logger.LogInfo("Creating the Visual Studio item.");
                                ProjectItem newVsProjectItem = mProject.ProjectItems.AddFromFile(newFilePath);
                                Logger.LogInfo("Project item created successfully: " + (newVsProjectItem != null));
                            }

                            // Solution membership is only added when a solution is selected, it
                            // differs from mCurrentDefaultSolution, and the checkbox is ticked.
                            // The component is added to the solution named by
                            // mCurrentDefaultSolution.
                            if (currentSolution != null && mCurrentDefaultSolution != null && currentSolution.Id != mCurrentDefaultSolution.Id && this.checkEditAddToCurrentSolution.Checked)
                            {
                                eSolutionComponentType componentType = ObjectHelper.GetSolutionComponentType(GlobalSolutionFile.FileType);
                                // File types that map to Unknown are skipped. Failures while
                                // adding to the solution are logged without stopping the import of
                                // the remaining records.
                                if (componentType != eSolutionComponentType.Unknown)
                                {
                                    try
                                    {
                                        ObjectHelper.AddToSolution(this.mService, mCurrentDefaultSolution.Name, componentType, GlobalSolutionFile.CRMId);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.LogError("Error adding the item to the solution");
                                        Logger.LogException(ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
                if (bAddedScripts)
                {
                    // The XRM support file goes into the scripts folder plus the intellisense
                    // subdirectory, and it is written once for the whole batch.
                    JavaScriptHelper.WriteJavaScriptXRMFile(mProject, mDeploymentVersion, directoryPath + this.mOrgPrefs.JavascriptsPath + this.mOrgPrefs.JavaScriptIntellisenseSubDirectoryPath);
                }
                if (bAddedTypeScripts)
                {
                    // The TypeScript support file uses TypeScriptsPath, but shares the same
                    // JavaScriptIntellisenseSubDirectoryPath subfolder name as the JavaScript one.
                    TypeScriptHelper.WriteTypeScriptXRMFile(mProject, mDeploymentVersion, directoryPath + this.mOrgPrefs.TypeScriptsPath + this.mOrgPrefs.JavaScriptIntellisenseSubDirectoryPath);
                }


                List<EntityMetadataNode> metadataNodesTemp = allNodes.Where(NodeTemp => NodeTemp is EntityMetadataNode).Select(NodeTemp => NodeTemp as EntityMetadataNode).ToList();
                // Maps each entity's logical name to its proxy class name. It is seeded from the
                // existing proxy files so their class names are kept and the new names can avoid
                // them.
                Dictionary<string, string> newClassNameDict = new Dictionary<string, string>();
                List<EntityMetadata> processedEntities = new List<EntityMetadata>();
                List<string> RelatedEntitiesToFresh = new List<string>();
                List<ProxyFile> CurrentProxyFiles = mCRMProject.Files.Where(FileTemp => FileTemp is ProxyFile).Select(FileTemp => FileTemp as ProxyFile).ToList();
                foreach (ProxyFile ProxyFileTemp in CurrentProxyFiles)
                {
                    if (!String.IsNullOrEmpty(ProxyFileTemp.EntityLogicalName))
                    {
                        // If two existing proxy files share a logical name, Add throws and the run
                        // ends through the outer catch.
                        newClassNameDict.Add(ProxyFileTemp.EntityLogicalName, ProxyFileTemp.ClassName);
                    }
                }
                foreach (EntityMetadataNode NodeTemp in metadataNodesTemp)
                {
                    // Newly selected entities get an empty placeholder name here, which is filled
                    // in by the naming loop below.
                    if (!newClassNameDict.ContainsKey(NodeTemp.EntityMetadata.LogicalName))
                    {
                        newClassNameDict.Add(NodeTemp.EntityMetadata.LogicalName, "");
                    }
                    // processedEntities removes duplicate metadata nodes. Each entity's parent and
                    // sibling relationship types are gathered only once.
                    if (!processedEntities.Contains(NodeTemp.EntityMetadata))
                    {
                        processedEntities.Add(NodeTemp.EntityMetadata);
                        RelatedEntitiesToFresh.AddRange(NodeTemp.EntityMetadata.GetParentAndSiblingRelationshipTypes());
                    }
                }
                RelatedEntitiesToFresh = RelatedEntitiesToFresh.Distinct().ToList();
                // Existing proxy files for any related entity are selected so they can be
                // regenerated against the new class names.
                List<ProxyFile> OtherRelatedEntities = CurrentProxyFiles.Where(ProxyFileTemp => RelatedEntitiesToFresh.Contains(ProxyFileTemp.EntityLogicalName)).ToList();

                // The keys are copied to a list because the loop below writes into the dictionary
                // it would otherwise be enumerating.
                List<String> newClassNameKeys = newClassNameDict.Keys.ToList();
                foreach (String key in newClassNameKeys)
                {
                    if (String.IsNullOrEmpty(newClassNameDict[key]))
                    {
                        // Names assigned so far are passed to the helper, including names given
                        // earlier in this same loop, so it sees every name already in use.
                        List<String> currentClassNames = newClassNameDict.Values.Where(Value => !String.IsNullOrEmpty(Value)).ToList();
                        // .Result blocks the UI thread until the metadata lookup completes.
                        EntityMetadata entityMetadata = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, key).Result;
                        // The logical-name flag is true only when the naming method is
                        // LogicalName. Otherwise the pattern and the display name drive the class
                        // name.
                        newClassNameDict[key] = GaldeRel.CRM_Solution_Manager.Helpers.ProxyClassHelper.GetValidClassDisplayName(currentClassNames, entityMetadata, this.mOrgPrefs.ProxyClassNamingMethod == eProxyClassNamingMethod.LogicalName, this.mOrgPrefs.ProxyClassNamingPattern, ProgrammingLanguage);
                    }
                }

                // One helper instance is shared by the primary classes, the related-file rewrites
                // and the base class, all built from the same organization metadata.
                ProxyClassHelper ProxyClassHelperTemp = new ProxyClassHelper(CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities, this.mDeploymentVersion, ProgrammingLanguage, this.mOrgPrefs);
                foreach (EntityMetadata TempMetadata in processedEntities)
                {
                    try
                    {
                        // eWriteFileResult is passed by ref so the overwrite answers given for
                        // downloaded files carry over to the proxy classes, and back. A failure
                        // for one entity is logged and the next entity is still processed.
                        ProcessProxyClass(mCRMProject, ProxyClassHelperTemp, newClassNameDict, TempMetadata, ProgrammingLanguage, ref eWriteFileResult, eProxyType.Primary);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
                foreach (ProxyFile ProxyFileTemp in OtherRelatedEntities)
                {
                    EntityMetadata EntityMetadataTemp = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities[ProxyFileTemp.EntityLogicalName];
                    if (EntityMetadataTemp != null)
                    {
                        string ProxyClassContentTemp = ProxyClassHelperTemp.GetProxyClass(mCRMProject, EntityMetadataTemp, newClassNameDict);
                        // Related proxy files are rewritten directly, without the overwrite
                        // prompt, using the full class-name map.
                        CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.ProxyClass, ProxyFileTemp.FilePath, ProxyClassContentTemp);
                    }
                }
                // The base class, extensions and SDK references are only added when at least one
                // metadata node was selected.
                bool bNewClasses = allNodes.Where(NodeTemp => NodeTemp is EntityMetadataNode).Count() > 0;
                if (bNewClasses)
                {
                    Logger.LogInfo("Generating the base class");
                    ProxyClassHelperTemp.WriteBaseClassAndExtensions(mCRMProject, CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities);
                    VisualStudioHelper.AddCRMReferencesToProject(mCRMProject.Organization, mProject, eCRMFileReferences.Proxy | eCRMFileReferences.SDK);
                }
                try
                {
                    // A failed project save is logged as a warning and does not stop the dialog
                    // from closing with OK.
                    try
                    {
                        Logger.LogInfo("Saving the Visual Studio project.");
                        this.mProject.Save();
                    }
                    catch
                    {
                        Logger.LogWarning("Unable to save the Visual Studio Project.");
                    }
                }
                catch (Exception ex)
                {
                    string message = "There was an error trying to save the selected items" + Environment.NewLine + ex.Message;
                    Logger.LogError(message);
                    XtraMessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // OK is set before Close so the caller can tell that the import finished.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            finally
            {
                CRM_Solution_ManagerPackage.CloseSplashScreen();
                this.Cursor = Cursors.Default;
            }

        }
    }
}
