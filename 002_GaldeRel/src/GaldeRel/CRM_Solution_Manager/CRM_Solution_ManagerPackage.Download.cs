/*
 * Downloads CRM records into the local files of the open Visual Studio solution and keeps
 * generated entity proxy classes in step with entity metadata changes. The download command builds
 * a file list from the selection and passes it to DownloadFilesFromCRM. That method fetches each
 * record through GetFileFromCRM, or rebuilds proxy code from fresh entity metadata, and writes the
 * result to disk. Once the loop ends, it writes the per-project support files once for each
 * project it touched. OnMetadataChanged rewrites auto-refreshing proxy classes for modified
 * entities and deletes those whose entity was removed, and the revert command writes a backed-up
 * history item over a file or saves it as a new project item. All of these read the static
 * CurrentOrganization and CurrentOrganizationMetadata, and the download toggles the static
 * IsRefreshingFromEntity flag around each file it writes.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EnvDTE;
using EnvDTE80;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.Win32;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;

using BitFactory.Logging;

using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.ToolWindows;
using GaldeRel.Utils;
using GaldeRel.Xml;


namespace GaldeRel.CRM_Solution_Manager
{
    public sealed partial class CRM_Solution_ManagerPackage : Package
    {
        #region Event Hanlders
        /// <summary>
        /// Handles the download command: license check with UI, overwrite confirmation, logon, then
        /// collection of the files to fetch; answering No or a failed logon leaves disk untouched.
        /// </summary>
        private void DownloadFromCRM_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (IsValidLicense(true))
                {
                    // The wait cursor is set back to default further down, after the confirmation
                    // branch, whatever the user answered.
                    Cursor.Current = Cursors.WaitCursor;

                    // Selected items are read here, before the prompt; the "files selected" branch
                    // below loops over this list, while the branch conditions test the second list
                    // read after logon.
                    var projItems = GetSelectedProjectItems();

                    if (ShowMessageBox(@"Downloading from CRM will overwrite the current file/s.  Are you sure you would like to continue?",
                                                "Download",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // LogonToOrganizationIfNecessary returning false skips the whole download
                        // and no splash screen is shown.
                        if (LogonToOrganizationIfNecessary())
                        {
                            // The splash screen stays up until the progress callback reports
                            // Completed, or until the catch or finally below closes it.
                            ShowSplashScreen("Downloading files...", "");

                            if (CurrentOrganization != null)
                            {
                                // A new service is created for this run and handed to
                                // DownloadFilesFromCRM, which also passes it to GetFileFromCRM for
                                // each file.
                                IOrganizationService service = CreateNewService();

                                // Both selections are read so the three branches below can choose
                                // exactly one source of files.
                                List<Project> projects = GetSelectedProjects();
                                List<ProjectItem> projectItems = GetSelectedProjectItems();

                                // FilesToDownload is populated with ALL files in current organization if no files or projects are selected.
                                //
                                List<FileLinkBase> FilesToDownload = new List<FileLinkBase>();
                                // Selection rules: only projects gives every file of those
                                // projects; only items gives those files; nothing selected gives
                                // every file of every project in the current organization. When
                                // projects and items are both selected, no branch adds anything,
                                // so the list stays empty and nothing is downloaded, though
                                // Completed is still reported.
                                if (projects.Count > 0 && projectItems.Count == 0)
                                {
                                    //
                                    // Projects are selected - add them all...
                                    foreach (var visualProj in projects)
                                    {
                                        // FindProject maps the Visual Studio project to its CRM
                                        // link; a project without a link contributes no files.
                                        ProjectBase proj = FindProject(visualProj);

                                        if (proj != null)
                                        {
                                            FilesToDownload.AddRange(proj.Files);
                                        }
                                    }
                                }
                                else if (projectItems.Count > 0 && projects.Count == 0)
                                {
                                    //
                                    // Files are selected - add them all...
                                    foreach (var item in projItems)
                                    {
                                        // Items that FindFile cannot map to a linked CRM file,
                                        // such as ordinary source files, are silently left out.
                                        FileLinkBase file = FindFile(item);

                                        if (file != null)
                                        {
                                            FilesToDownload.Add(file);
                                        }
                                    }

                                }

                                // This separate check can only be true when neither branch above
                                // ran, so files are never added twice.
                                if (projects.Count == 0 && projectItems.Count == 0)
                                {
                                    //
                                    // Neither projects or files are selected - add ALL files...
                                    foreach (var proj in CurrentOrganization.Projects)
                                    {
                                        FilesToDownload.AddRange(proj.Files);
                                    }
                                }


                                {
                                    // Progress<T> runs its handler through the synchronization
                                    // context captured at construction here, so updates reach the
                                    // splash screen from the UI context and may arrive after the
                                    // download call has returned.
                                    IProgress<DownloadProgress> progress = new Progress<DownloadProgress>(p =>
                                        {
                                            if (p.Status == eProgressStatus.Processing)
                                            {
                                                UpdateSplashScreenCaption("Downloading from CRM:");
                                                UpdateSplashScreenDescription(p.Description);
                                            }
                                            else if (p.Status == eProgressStatus.Completed)
                                            {
                                                CloseSplashScreen();
                                            }
                                        });

                                    // Runs synchronously on this thread; errors for individual
                                    // files are shown inside DownloadFilesFromCRM and do not reach
                                    // the catch below.
                                    DownloadFilesFromCRM(service, FilesToDownload, progress);

                                }
                            }
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // On failure the splash screen is closed before the exception is logged and
                // rethrown, and the finally closes it again, so CloseSplashScreen runs twice on
                // this path.
                CloseSplashScreen();
                Logger.LogException(ex);
                ReThrowException(ex);
            }
            finally
            {
                CloseSplashScreen();
            }
        }

        /// <summary>
        /// Static so it can be called without a package instance; Progress may be null. The three
        /// lists record each touched project once, so support files such as base classes and Xrm
        /// page files are written once per project after every file is done, not once per file.
        /// </summary>
        internal static void DownloadFilesFromCRM(IOrganizationService Service, List<FileLinkBase> FilesToDownload, IProgress<DownloadProgress> Progress)
        {
            List<ProjectBase> updatedProxyProjects = new List<ProjectBase>();
            List<ProjectBase> updatedJavascriptProjects = new List<ProjectBase>();
            List<ProjectBase> updatedTypescriptProjects = new List<ProjectBase>();

            // count rises for every file, including skipped ones, so reported positions can jump:
            // with 5 files where the second is invalid, progress reads 1, 3, 4 and 5 of 5.
            Int32 count = 0;
            foreach (FileLinkBase file in FilesToDownload)
            {
                count++;

                // A file is skipped when its type is not downloadable or its link no longer maps
                // to a Visual Studio project in the solution.
                Project visualStudioProject = VisualStudioHelper.FindVisualStudioProject(file.Project);
                if (IsValidFileToDownload(file.FileType) && visualStudioProject != null)
                {
                    Progress?.Report(new DownloadProgress()
                    {
                        Status = eProgressStatus.Processing,
                        Description = file.Name,
                        Current = count,
                        Total = FilesToDownload.Count
                    });

                    // Before the local file is overwritten, a history item is created from the
                    // entity that PublishHelper.PopulateEntity builds from the file, so that
                    // version can be restored later.
                    if (file.AutoBackupFileOnPublish)
                    {
                        CreateHistoryItem(file, PublishHelper.PopulateEntity(file));
                    }

                    // The flag stays set while this file is rewritten; the catch below swallows
                    // the error, so the reset after it runs for failing files too.
                    IsRefreshingFromEntity = true;

                    try
                    {
                        // Proxy files have no CRM record of their own; their code is regenerated
                        // from the entity metadata fetched by logical name.
                        if (file is ProxyFile)
                        {
                            //
                            // Grab Entity Metadata for Entity Proxy Class and Write to State File...
                            Microsoft.Xrm.Sdk.Metadata.EntityMetadata entityMetadata = Service.GetEntityMetadata(((ProxyFile)file).EntityLogicalName, false, EntityFilters.All);
                            if (entityMetadata != null)
                            {
                                // The Contains check keeps each project once in the list, however
                                // many of its proxy files are downloaded.
                                if (updatedProxyProjects.Contains(file.Project) == false)
                                {
                                    updatedProxyProjects.Add(file.Project);
                                }

                                ProxyFile proxyClass = file as ProxyFile;
                                // The metadata is merged into the organization cache and saved
                                // before the lookup below, so the refreshed entity can be found by
                                // its MetadataId; a null MetadataId is looked up as Guid.Empty.
                                CurrentOrganizationMetadata.Entities.AddOrUpdateEntityMetadata(entityMetadata);
                                CurrentOrganizationMetadata.Save();

                                //
                                // Find refreshed entity in Organization Metadata wrapper...
                                var refreshedEntity = CurrentOrganizationMetadata.Entities[entityMetadata.MetadataId.GetValueOrDefault()];

                                //
                                // Update Proxy Class...
                                var proxyHelper =
                                    new ProxyClassHelper(CurrentOrganizationMetadata.Entities,
                                                                        CurrentOrganization.OrganizationVersion,
                                                                        proxyClass.ProgrammingLanguage,
                                                                        proxyClass.Project.Organization.OrganizationPreferences);

                                // Maps each proxy file's entity logical name to its class name for
                                // the whole project; Dictionary.Add throws on a repeated logical
                                // name, which the catch below reports as a download error and the
                                // file is not written.
                                Dictionary<string, string> existingProxyClasses = new Dictionary<string, string>();
                                var filesList = proxyClass.Project.Files.Where(FileTemp => FileTemp is ProxyFile).Select(FileTemp => FileTemp as ProxyFile).ToList();

                                foreach (var proxyItem in filesList)
                                {
                                    existingProxyClasses.Add(proxyItem.EntityLogicalName, proxyItem.ClassName);
                                }

                                string proxyClassCode = proxyHelper.GetProxyClass(proxyClass.Project, refreshedEntity, existingProxyClasses);
                                // Proxy code is written with the ServiceContext resource type
                                // rather than the file's own type.
                                WriteFileToDisk(eResourceType.ServiceContext, proxyClass.FilePath, proxyClassCode);
                            }
                        }
                        else
                        {
                            //
                            // Grab File Content from CRM...
                            Entity fileFromCRM = GetFileFromCRM(file, Service);

                            if (fileFromCRM != null)
                            {
                                // The link's properties are refreshed from the record before its
                                // content is read.
                                file.PopulateFromEntity(fileFromCRM);

                                var content = fileFromCRM.GetResourceContent(file.FileType);

                                // For Script and TypeScriptIntellisense files the resource content
                                // is replaced by generated intellisense code, built for the entity
                                // named in the record's objecttypecode.
                                if (file.FileType == eResourceType.Script ||
                                        file.FileType == eResourceType.TypeScriptIntellisense)
                                {
                                    string typeName = fileFromCRM.Attribute<string>("objecttypecode");
                                    var entityMeta = CurrentOrganizationMetadata.Entities[typeName];

                                    if (entityMeta == null)
                                    {
                                        // Missing cached metadata aborts only this file: the
                                        // exception is caught below, shown to the user, and no
                                        // history item is created.
                                        throw new Exception(string.Format("Error updating file '{0}'. Unable to find entity metadata for type '{1}'.", file.FilePath, typeName));
                                    }


                                    if (file.FileType == eResourceType.Script)
                                    {
                                        if (updatedJavascriptProjects.Contains(file.Project) == false)
                                        {
                                            updatedJavascriptProjects.Add(file.Project);
                                        }
                                        content = JavaScriptHelper.GetJavascriptIntellisenseCode(Service, CurrentOrganization.OrganizationVersion, fileFromCRM, entityMeta);
                                    }
                                    else if (file.FileType == eResourceType.TypeScriptIntellisense)
                                    {
                                        if (updatedTypescriptProjects.Contains(file.Project) == false)
                                        {
                                            updatedTypescriptProjects.Add(file.Project);
                                        }
                                        content = TypeScriptHelper.GetTypeScriptIntellisenseCode(Service, CurrentOrganization.OrganizationVersion, fileFromCRM, entityMeta);
                                    }
                                }

                                // The file is written first and the history item recorded
                                // afterwards from the downloaded record, so a failed write leaves
                                // no history entry.
                                WriteFileToDisk(file.FileType, file.FilePath, content);

                                CreateHistoryItem(file, fileFromCRM);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowErrorMessage("There was a problem downloading from CRM.", "Error Downloading", ex);
                    }
                    IsRefreshingFromEntity = false;
                }
            }

            //
            // Update CS Projects...
            foreach (var proj in updatedProxyProjects)
            {
                // With every file done, each touched proxy project gets its base class and
                // extensions rewritten and CRM proxy and SDK references added; here the language
                // is read from the Visual Studio project, not from an individual proxy file.
                Project csProj = VisualStudioHelper.FindVisualStudioProject(proj);

                if (csProj != null)
                {

                    ProxyClassHelper proxyHelper =
                                        new ProxyClassHelper(CurrentOrganizationMetadata.Entities,
                                                                            CurrentOrganization.OrganizationVersion,
                                                                            VisualStudioHelper.GetProgrammingLanguage(csProj),
                                                                            proj.Organization.OrganizationPreferences);
                    proxyHelper.WriteBaseClassAndExtensions(proj, CurrentOrganizationMetadata.Entities);
                    VisualStudioHelper.AddCRMReferencesToProject(proj.Organization, csProj, eCRMFileReferences.Proxy | eCRMFileReferences.SDK);
                }
            }

            //
            // Write JavaScript Xrm.Page.File...
            //
            foreach (var proj in updatedJavascriptProjects)
            {
                // Written once per project that had at least one Script file downloaded.
                JavaScriptHelper.WriteJavaScriptXRMFile(proj, CurrentOrganization.OrganizationVersion);
            }

            //
            // Write TypeScript Xrm.Page.File...
            //
            foreach (var proj in updatedTypescriptProjects)
            {
                TypeScriptHelper.WriteTypeScriptXRMFile(proj, CurrentOrganization.OrganizationVersion);
            }


            // Completed is reported once at the end even when every file failed or was skipped,
            // which is what closes the splash screen in the download handler.
            Progress?.Report(new DownloadProgress()
            {
                Status = eProgressStatus.Completed,
            });
        }

        /// <summary>
        /// Runs only with a valid license, checked without UI, and only when the event's metadata
        /// equals the current organization's cached metadata; events for other organizations are
        /// ignored.
        /// </summary>
        internal static void OnMetadataChanged(EntityMetadataChangedEventArgs ChangedMeta)
        {
            if (IsValidLicense(false) && CurrentOrganizationMetadata is object
                && CurrentOrganizationMetadata.Equals(ChangedMeta.OrganizationMetadata))
            {
                // An event with neither modified nor deleted entities does nothing.
                if (ChangedMeta.ModifiedEntities.Count > 0 || ChangedMeta.DeletedEntities.Count > 0)
                {
                    List<ProxyFile> ProxyClassesToDelete = new List<ProxyFile>();

                    //
                    // Loop through all Projects in Current Organization...
                    foreach (ProjectBase proj in CurrentOrganization.Projects)
                    {
                        // The class-name map is rebuilt per project, so each proxy is generated
                        // against the proxy files of its own project only.
                        Dictionary<string, string> existingProxyClasses = new Dictionary<string, string>();

                        Project csProj = VisualStudioHelper.FindVisualStudioProject(proj);

                        if (csProj is object)
                        {
                            var filesList = proj.Files.Where(FileTemp => FileTemp is ProxyFile).Select(FileTemp => FileTemp as ProxyFile).ToList();

                            foreach (var proxyItem in filesList)
                            {
                                existingProxyClasses.Add(proxyItem.EntityLogicalName, proxyItem.ClassName);
                            }


                            // Only proxies marked AutoRefreshOnChanges are considered, both for
                            // regeneration and for deletion; other proxy files keep their code and
                            // stay on disk.
                            var AllProxyClasses = filesList.Where(ProxyClassTemp => ProxyClassTemp.AutoRefreshOnChanges).Select(ProxyClassTemp => ProxyClassTemp).ToList();


                            List<ProxyFile> ProxyToRefresh = new List<ProxyFile>();


                            foreach (GaldeRel.Crm.Common2011.Metadata.EntityMetadata EntityTemp in ChangedMeta.ModifiedEntities)
                            {
                                // Proxies are matched to modified entities by MetadataId; an
                                // entity with a null MetadataId compares as Guid.Empty.
                                ProxyToRefresh.AddRange(AllProxyClasses.Where(ProxyClassTemp => ProxyClassTemp.MetadataId == EntityTemp.MetadataId.GetValueOrDefault()));
                            }

                            //
                            // Update Proxy Classes...
                            //
                            foreach (ProxyFile proxyClass in ProxyToRefresh)
                            {
                                // The regenerated code comes from the cached organization
                                // metadata, which the equality check above ties to the event's
                                // metadata.
                                var refreshedMeta = CurrentOrganizationMetadata.Entities[proxyClass.MetadataId];

                                //
                                // Update Proxy Class...
                                ProxyClassHelper proxyHelper =
                                                        new ProxyClassHelper(CurrentOrganizationMetadata.Entities,
                                                                                            CurrentOrganization.OrganizationVersion,
                                                                                            proxyClass.ProgrammingLanguage,
                                                                                            proxyClass.Project.Organization.OrganizationPreferences);

                                string proxyClassCode = proxyHelper.GetProxyClass(proxyClass.Project, refreshedMeta, existingProxyClasses);
                                WriteFileToDisk(eResourceType.ServiceContext, proxyClass.FilePath, proxyClassCode);
                            }

                            //
                            // Proxy Classes to Remove...
                            //
                            foreach (Guid EntityMetadataId in ChangedMeta.DeletedEntities)
                            {
                                // Deletions are only collected here; they are carried out once,
                                // after every project has been processed.
                                ProxyClassesToDelete.AddRange(AllProxyClasses.Where(ProxyClassTemp => ProxyClassTemp.MetadataId == EntityMetadataId));
                            }
                        }
                    }

                    //
                    // Remove Deleted Proxy Classes...
                    if (ProxyClassesToDelete.Count > 0)
                    {
                        // All project items in the solution are read and their paths resolved
                        // once, instead of once per deleted proxy.
                        List<ProjectItem> ProjectItems = VisualStudioHelper.GetAllProjectItems(Instance.Solution);

                        var tempItems = ProjectItems.Select(ProjectItemTemp => new ProjectItemHolder()
                        {
                            FilePath = VisualStudioHelper.GetFilePath(ProjectItemTemp),
                            Item = ProjectItemTemp
                        }).ToList();

                        foreach (var proxyClass in ProxyClassesToDelete)
                        {
                            // The link is removed first, then the matching Visual Studio items,
                            // then the file on disk.
                            proxyClass.Remove();


                            //
                            // Get Project Item (DTE) and Remove from Project...
                            var itemsToRemove = tempItems.Where(ProjectItemTemp => ProjectItemTemp.FilePath.ToLowerInvariant() == proxyClass.FilePath.ToLowerInvariant()).ToList();

                            foreach (var item in itemsToRemove)
                            {
                                try
                                {
                                    // A failing Delete is ignored so the remaining items and the
                                    // file deletion still go ahead.
                                    item.Item.Delete();
                                }
                                catch (Exception ex) { }
                            }

                            //
                            // Delete Class File...
                            //
                            if (File.Exists(proxyClass.FilePath))
                            {
                                File.Delete(proxyClass.FilePath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when logon fails, otherwise the record for the file type with all columns,
        /// or whatever the lookup returns if nothing is found; the parameter named File hides
        /// System.IO.File inside this method.
        /// </summary>
        internal static Entity GetFileFromCRM(FileLinkBase File, IOrganizationService Service)
        {
            if (LogonToOrganizationIfNecessary())
            {
                Entity fileEntity = null;

                ColumnSet cols = new ColumnSet(true);

                switch (File.FileType)
                {
                    case eResourceType.DataFile:
                        // Data files cannot be downloaded; the exception reaches the download
                        // loop's catch and is shown as an error for that file.
                        throw new NotSupportedException();

                    case eResourceType.Sitemap:
                        // The sitemap is looked up by entity name alone, without the file's CRMId.
                        fileEntity = Service.FindEntity("sitemap", null, false);
                        break;

                    case eResourceType.Report:
                    case eResourceType.Silverlight:
                    case eResourceType.EmailTemplate:
                    case eResourceType.SystemChart:
                    case eResourceType.Script:
                    case eResourceType.TypeScriptIntellisense:
                        // These types are fetched by the file's CRMId from the entity whose name
                        // GetEntityName gives for the type.
                        fileEntity = Service.GetEntityById(File.FileType.GetEntityName(), File.CRMId, cols);
                        break;
                    default:
                        // Other types are web resources: the unpublished version is tried first so
                        // unpublished edits in CRM are downloaded, falling back to the published
                        // record when it returns null.
                        fileEntity = Service.GetUnPublishedEntityById("webresource", File.CRMId, cols);

                        if (fileEntity is null)
                        {
                            fileEntity = Service.GetEntityById("webresource", File.CRMId, cols);
                        }
                        break;
                }

                return fileEntity;
            }

            return null;

        }

        /// <summary>
        /// Handles reverting to a backed-up version; it acts only when exactly one item is selected
        /// and its linked file has AutoBackupFileOnPublish set. OK overwrites the file, Yes saves
        /// the version as a new file beside it, and any other result changes nothing.
        /// </summary>
        private void RevertToPreviousItemVersion_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (IsValidLicense(true))
                {
                    if (LogonToOrganizationIfNecessary())
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        var SelectedProjectItems = GetSelectedProjectItems();

                        if (SelectedProjectItems.Count == 1)
                        {
                            var SelectedProjectItem = SelectedProjectItems[0];
                            FileLinkBase file = FindFile(SelectedProjectItem);
                            ProjectBase proj = FindProject(SelectedProjectItem);

                            if (file != null)
                            {
                                if (file.AutoBackupFileOnPublish)
                                {
                                    IOrganizationService Service = CreateNewService();

                                    global::CRM_Solution_Manager.Forms.frmPreviousVersions SelectForm =
                                        new global::CRM_Solution_Manager.Forms.frmPreviousVersions(Service, file);

                                    var result = SelectForm.ShowDialog();
                                    if (result == System.Windows.Forms.DialogResult.OK ||
                                            result == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        var Content = SelectForm.SelectedHistoryItem.Content;
                                        // History content for these text types is held as Base64
                                        // and decoded to UTF-8 text here; other types are passed
                                        // to WriteFileToDisk as stored.
                                        if (file.FileType == eResourceType.HTML || file.FileType == eResourceType.StyleSheet ||
                                                file.FileType == eResourceType.JavaScript || file.FileType == eResourceType.Xml ||
                                                file.FileType == eResourceType.Xaml)
                                        {
                                            Content = Encoding.UTF8.GetString(Convert.FromBase64String(Content));
                                        }

                                        if (result == System.Windows.Forms.DialogResult.OK)
                                        {
                                            // The open document is closed without saving, so
                                            // unsaved editor changes are discarded and the editor
                                            // cannot write its old buffer back over the restored
                                            // content.
                                            if (SelectedProjectItem.Document != null)
                                            {
                                                //
                                                // Close Document, if file is open...
                                                SelectedProjectItem.Document.Close(vsSaveChanges.vsSaveChangesNo);
                                            }

                                            //
                                            // Write CRM Version to File...
                                            WriteFileToDisk(file.FileType, file.FilePath, Content);

                                            //
                                            // Reopen File...
                                            SelectedProjectItem.DTE.ItemOperations.OpenFile(file.FilePath, EnvDTE.Constants.vsViewKindPrimary);
                                        }
                                        else if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            // The new file goes in the original file's folder
                                            // under the name chosen in the dialog.
                                            var FilePath = Path.Combine(Path.GetDirectoryName(file.FilePath), SelectForm.SaveAsName);
                                            WriteFileToDisk(file.FileType, FilePath, Content);

                                            // The new file is added to the containing project; a
                                            // failing project save below is only logged, leaving
                                            // the file on disk and in the project.
                                            SelectedProjectItem.ContainingProject.ProjectItems.AddFromFile(FilePath);

                                            try
                                            {
                                                SelectedProjectItem.ContainingProject.Save();
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.LogException(ex);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The wait cursor is reset here, on the logon path, whatever the selection
                        // or dialog result was.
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
        #endregion //Event Handlers
    }
}
