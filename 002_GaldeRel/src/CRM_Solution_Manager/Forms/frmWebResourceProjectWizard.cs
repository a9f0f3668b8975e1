/*
 * Lists items from a CRM organization in a checkable tree and imports the checked ones into a
 * Visual Studio project as linked files. For website projects the items are web resources, user
 * and system charts, system forms that become JavaScript intellisense files, and a single sitemap;
 * for report projects they are reports. Load fills the solution lookup, and each solution change
 * runs LoadItems, which rebuilds the tree and pre-checks nodes that already have a project link.
 * The check handlers keep parent and child check states consistent and lock linked nodes. The Add
 * button saves the edited preferences, then for each checked unlinked node fetches the full
 * record, creates a FileLinkBase, writes the content to disk, adds it to the project and
 * optionally to the project's solution, and finally saves the project.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;

using CustomControls;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using EnvDTE;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Helpers;

using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using CRM_Solution_Manager_Common.ProxyClasses;

using GaldeRel.Crm.Common2011.Metadata;

using Helper = GaldeRel.CRM_Solution_Manager.Helpers.CRMEntityHelper;
using Solution = CRM_Solution_Manager_Common.ProxyClasses.Solution;

#endregion

namespace CRM_Solution_Manager.Forms
{
    public class frmWebResourceProjectWizard : XtraForm
    {
        /// <summary>
        /// Visual Studio project that receives the created folders and files; it is saved once the
        /// import loop ends.
        /// </summary>
        private Project mProject;
        /// <summary>
        /// Project model: FindFile finds existing links, Files receives new links and FilePath
        /// gives the root folder. Its runtime type, WebsiteProject or ReportProject, decides which
        /// items LoadItems offers.
        /// </summary>
        private ProjectBase mCRMProject;
        /// <summary>
        /// Entry of the solution list whose Id matches the organization's CurrentSolution. It is
        /// null when that solution is not in the filtered list, and then the option to add imported
        /// items to it is never shown or used.
        /// </summary>
        private Solution mCurrentDefaultSolution;
        private IOrganizationService mService;
        /// <summary>
        /// Used only when generating JavaScript intellisense content.
        /// </summary>
        private Version mDeploymentVersion;

        /// <summary>
        /// Invisible root record; its children become the tree's top-level nodes. LoadItems
        /// replaces it on every call, so nodes from the previously selected solution are dropped.
        /// </summary>
        private TreeNodeBase mDataSource;
        /// <summary>
        /// Reassigned on every website-project load; the import searches it by LogicalName to find
        /// the metadata for a form's objecttypecode.
        /// </summary>
        private IList<EntityMetadata> EntityMetaDatas;
        /// <summary>
        /// Only solutions with IsVisibleOutsidePlatform set. It is also the lookup's data source,
        /// so the lookup's record indexes point into this list.
        /// </summary>
        private List<Solution> mSolutionContainers;
        /// <summary>
        /// All publishers; used only to fill the lookup's publisher name and prefix columns.
        /// </summary>
        private List<Publisher> mPublishers;
        /// <summary>
        /// The organization's preference object. The constructor copies it into the editors, and
        /// the Add button writes the edited values back into this same object before any file is
        /// created.
        /// </summary>
        private OrganizationPreferences mOrgPrefs;

        /// <summary>
        /// These four query caches are null until the first load and then reused. Their queries
        /// take no solution id, so a solution change does not need to refetch them.
        /// </summary>
        private EntityCollection mUserCharts;
        private EntityCollection mSystemCharts;
        private EntityCollection mSystemForms;
        private EntityCollection mSitemaps;

        #region Variables

        /// <summary>
        /// Re-entry guard for AfterCheckNode: that handler sets CheckState on other nodes, which
        /// can raise the event again, and nested calls must return at once.
        /// </summary>
        private bool IsCheckingNodes;

        #endregion

        /// <summary>
        /// Forwards to the package-wide logger, so every log line from this form goes to the
        /// package log.
        /// </summary>
        public BitFactory.Logging.Logger Logger
        {
            get { return CRM_Solution_ManagerPackage.Logger; }
        }

        /// <summary>
        /// Builds the controls only. The four-argument constructor must be used before the form is
        /// shown, because Load reads mCRMProject and mService.
        /// </summary>
        public frmWebResourceProjectWizard()
        {
            InitializeComponent();
        }

        public frmWebResourceProjectWizard(IOrganizationService Service, Version DeploymentVersion, Project Project, ProjectBase CRMProject)
            : this()
        {
            mService = Service;
            mDeploymentVersion = DeploymentVersion;
            mProject = Project;
            mCRMProject = CRMProject;
            // The same preference object is kept in mOrgPrefs, so edits made in this dialog change
            // the organization's settings directly.
            mOrgPrefs = mCRMProject.Organization.OrganizationPreferences;
            
            // With auto-backup turned off for the organization, the whole backup tab is hidden,
            // but its check boxes are still written back on Add.
            if (!mCRMProject.Organization.AutoBackupFilesOnPublish)
            {
                layoutControlGroupBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // Exact type comparison: a class derived from ReportProject takes the else branch
            // here, while LoadItems uses 'is' tests.
            if (mCRMProject.GetType() == typeof(ReportProject))
            {
                Text = "Add Reports from CRM";
                // Report projects hide the web-resource backup boxes, the minify options and the
                // folder paths; only the SSRS backup box remains.
                layoutControlGroupWebResourcesBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupOptions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupFilePaths.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                // Website projects hide the SSRS backup box instead.
                layoutControlGroupSSRSBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // The editors start from the stored preferences; the Add handler copies the same
            // fields back in the same order.
            checkEditBackupCharts.Checked = mOrgPrefs.BackupChartFiles;
            checkEditBackupCSS.Checked = mOrgPrefs.BackupCSSFiles;
            checkEditBackupGIF.Checked = mOrgPrefs.BackupGIFFiles;
            checkEditBackupHTML.Checked = mOrgPrefs.BackupHTMLFiles;
            checkEditBackupICO.Checked = mOrgPrefs.BackupICOFiles;
            checkEditBackupJavaScript.Checked = mOrgPrefs.BackupJavaScriptFiles;
            checkEditBackupJPG.Checked = mOrgPrefs.BackupJPGFiles;
            checkEditBackupPNG.Checked = mOrgPrefs.BackupPNGFiles;
            checkEditBackupSitemap.Checked = mOrgPrefs.BackupSitemapFiles;
            checkEditBackupSSRS.Checked = mOrgPrefs.BackupReportFiles;
            checkEditBackupXML.Checked = mOrgPrefs.BackupXMLFiles;
            checkEditBackupXSL.Checked = mOrgPrefs.BackupXSLFiles;

            // Folder paths are stored relative to the project folder; the Add handler joins them
            // to it by plain string concatenation.
            textEditChartsPath.Text = mOrgPrefs.ChartsPath;
            textEditCSSPath.Text = mOrgPrefs.CSSPath;
            textEditImagesPath.Text = mOrgPrefs.ImagesPath;
            textEditJavaScriptPath.Text = mOrgPrefs.JavascriptsPath;
            textEditSitemapPath.Text = mOrgPrefs.SitemapPath;
            textEditWebFilesPath.Text = mOrgPrefs.WebFilesPath;

            // Limits the drop-down to these three modes, shown in this order.
            EnumLookupEditMinifyJavaScript.Properties.SetEnumValues(
                new List<eMinifyMode> { eMinifyMode.ReleaseOnly, eMinifyMode.Always, eMinifyMode.Never });
            EnumLookupEditMinifyCSS.Properties.SetEnumValues(
                new List<eMinifyMode> { eMinifyMode.ReleaseOnly, eMinifyMode.Always, eMinifyMode.Never });

            // Add casts EditValue straight back to eMinifyMode, so these editors must always hold
            // one of the enum values.
            EnumLookupEditMinifyJavaScript.EditValue = mOrgPrefs.MinifyJavascript;
            EnumLookupEditMinifyCSS.EditValue = mOrgPrefs.MinifyCSS;
        }
        #region Form Events

        /// <summary>
        /// The form stays disabled until LoadItems finishes and enables it again. Setting
        /// LookUpEditSolution.EditValue at the end raises EditValueChanged, and that handler runs
        /// the first LoadItems. When EditValue stays null, the handler is called directly.
        /// </summary>
        private void frmWebResourceProjectWizard_Load(object sender, EventArgs e)
        {
            this.Enabled = false;

            CRM_Solution_ManagerPackage.ShowSplashScreen("Loading Solutions...");
            // Publishers are loaded first because the lookup's publisher columns are resolved from
            // this list as soon as rows are shown.
            mPublishers = ExtensionMethods.RetrieveProxies<Publisher>(mService);
            mSolutionContainers = ExtensionMethods.RetrieveProxies<Solution>(mService);
            // Solutions not visible outside the platform are dropped before binding, so they can
            // never be selected or used as the project solution.
            mSolutionContainers = mSolutionContainers.Where(SolutionTemp => SolutionTemp.IsVisibleOutsidePlatform == true).ToList();
            LookUpEditSolution.Properties.DataSource = mSolutionContainers;

            // Matched by Id; FirstOrDefault yields null when the project's solution was filtered
            // out or no longer exists.
            mCurrentDefaultSolution =
                mSolutionContainers.Where(SolutionTemp => SolutionTemp.Id == mCRMProject.Organization.CurrentSolution.Id).FirstOrDefault();

            if (mCurrentDefaultSolution != null)
            {
                // The check box caption names the project's solution, because imported items are
                // added to that solution, not to the one selected for browsing.
                checkEditAddToCurrentSolution.Text =
                    "Add the items to the selected CRM solution for this project: '" + mCurrentDefaultSolution.DisplayName + "'";
            }

            // Falls back to the first solution whose Name starts with "Default" (case-sensitive)
            // when the project's solution is unavailable; if none matches, the lookup stays empty.
            LookUpEditSolution.EditValue = mCurrentDefaultSolution != null
                                               ? mCurrentDefaultSolution
                                               : mSolutionContainers.Where(SolutionTemp => SolutionTemp.Name.StartsWith("Default"))
                                                                    .FirstOrDefault();

            // With no solution chosen, the load is started by hand so the tree still fills (with
            // no solution filter) and the disabled form is enabled again.
            if (LookUpEditSolution.EditValue == null)
            {
                LookUpEditSolution_EditValueChanged(LookUpEditSolution, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the whole tree for the selected solution and returns true. Splash closing and
        /// form re-enabling happen only at its end, so an exception that escapes leaves that
        /// cleanup to the caller's catch block.
        /// </summary>
        private async Task<bool> LoadItems()
        {
            CRM_Solution_ManagerPackage.ShowSplashScreen("Loading Resources...");

            // A fresh root per call; the old tree is discarded rather than merged.
            mDataSource = new TreeNodeBase("DataSource");

            // Guid.Empty means no solution filter. Example: selecting "Default" gives "default"
            // after ToLower and so no filter, while "DefaultSolution" is filtered by its Id.
            Guid SolutionID = Guid.Empty;
            Solution CurrentSolution = LookUpEditSolution.EditValue as Solution;

            if (CurrentSolution != null
                && CurrentSolution.Name.ToLower() != "default")
            {
                SolutionID = CurrentSolution.Id;
            }

            Logger.LogInfo("SolutionID: " + SolutionID.ToString());

            //// Web Resources

            if (mCRMProject is WebsiteProject)
            {
                // One category node per file category, created only when a resource of that
                // category turns up, so each category appears once.
                Dictionary<eFileCategory, TreeNodeBase> CategoryList = new Dictionary<eFileCategory, TreeNodeBase>();
               
                // The same list filters the server query and is checked again for each returned
                // record.
                List<eResourceType> ResourceTypeList = new List<eResourceType>();
                ResourceTypeList.Add(eResourceType.CSS);
                ResourceTypeList.Add(eResourceType.HTML);
                ResourceTypeList.Add(eResourceType.ImageGIF);
                ResourceTypeList.Add(eResourceType.ImageICO);
                ResourceTypeList.Add(eResourceType.ImageJPG);
                ResourceTypeList.Add(eResourceType.ImagePNG);
                ResourceTypeList.Add(eResourceType.JavaScript);
                ResourceTypeList.Add(eResourceType.XML);
                ResourceTypeList.Add(eResourceType.XSL);

                Logger.LogInfo("Retrieving Web Resources.");

                CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Web resources");
                // A failure while fetching or parsing web resources is only logged; charts, forms
                // and the sitemap still load afterwards.
                try
                {
                    // Only the columns needed for the tree are fetched: label, description and
                    // type. The full content is fetched per item during import.
                    EntityCollection WebResourceCollection = ObjectHelper.GetWebResources(mService, ResourceTypeList, true,
                        new Microsoft.Xrm.Sdk.Query.ColumnSet("description", "displayname", "name", "webresourcetype"), SolutionID);

                    Logger.LogInfo(WebResourceCollection.Entities.Count + " web resources found");
                    Logger.LogInfo("Parsing each web resource.");

                    foreach (Entity WebResourceTemp in WebResourceCollection.Entities)
                    {
                        // The option set value is cast straight to eResourceType, so the numbering
                        // of the enum must follow the server's web resource types.
                        eResourceType ResourceTypeTemp =
                            (eResourceType)WebResourceTemp.Attribute<OptionSetValue>("webresourcetype").Value;

                        // Decides which category node the resource is listed under.
                        eFileCategory FileCategoryTemp = ObjectHelper.GetFileCategory(ResourceTypeTemp);

                        Logger.LogInfo("WebResourceID: " + WebResourceTemp.Id.ToString());
                        Logger.LogInfo("Resource Type: " + ResourceTypeTemp.ToString());
                        Logger.LogInfo("Resource Category: " + ResourceTypeTemp.ToString());

                        // Records whose type is outside the requested list are logged and skipped.
                        if (ResourceTypeList.Contains(ResourceTypeTemp))
                        {
                            // The display name is preferred; a null or empty one falls back to the
                            // unique name.
                            string NameTemp = WebResourceTemp.Attribute<string>("displayname");

                            if (String.IsNullOrEmpty(NameTemp))
                            {
                                NameTemp = WebResourceTemp.Attribute<string>("name");
                            }

                            Logger.LogInfo("Name: " + NameTemp);

                            if (!CategoryList.ContainsKey(FileCategoryTemp))
                            {
                                CategoryList.Add(FileCategoryTemp, new CategoryTreeNode(FileCategoryTemp));
                            }

                            // Web resources are looked up on the project, while charts, forms, the
                            // sitemap and reports are looked up on the organization. A non-null
                            // result marks the node as already linked.
                            FileLinkBase ResourceTemp = mCRMProject.FindFile(WebResourceTemp.Id, ResourceTypeTemp);

                            Logger.LogInfo("Exists in CRM Solution Manager: " + (ResourceTemp != null));

                            CategoryList[FileCategoryTemp].Nodes.Add(new EntityTreeNode(NameTemp, WebResourceTemp, ResourceTemp, ResourceTypeTemp));
                        }
                        else
                        {
                            Logger.LogInfo("Not a valid resource type.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }

                //// User Charts
                if (mUserCharts == null)
                {
                    Logger.LogInfo("Retrieving user charts.");

                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("User charts");

                    mUserCharts = ObjectHelper.GetAllEntities(mService, "userqueryvisualization", new Microsoft.Xrm.Sdk.Query.ColumnSet("name", "description"), true);

                    Logger.LogInfo(mUserCharts.Entities.Count + " charts found");
                }

                // The Charts category is always created, even with no charts, and both user and
                // system charts go into it.
                CategoryList.Add(eFileCategory.Charts, new CategoryTreeNode(eFileCategory.Charts));

                Logger.LogInfo("Parse through each chart.");

                foreach (Entity ChartTemp in mUserCharts.Entities)
                {
                    string ChartNameTemp = ChartTemp.Attribute<string>("name");

                    Logger.LogInfo("Chart: " + ChartNameTemp);

                    FileLinkBase ChartTemp2 = mCRMProject.Organization.FindFile(ChartTemp.Id, eResourceType.Chart);

                    Logger.LogInfo("Exists in CRM Solution Manager: " + (ChartTemp2 != null));

                    CategoryList[eFileCategory.Charts].Nodes.Add(new EntityTreeNode(ChartNameTemp, ChartTemp, ChartTemp2, eResourceType.Chart));
                }

                //// System Charts
                if (mSystemCharts == null)
                {
                    Logger.LogInfo("Retrieving system charts");

                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("System charts");

                    mSystemCharts = ObjectHelper.GetAllEntities(mService, "savedqueryvisualization",
                        new Microsoft.Xrm.Sdk.Query.ColumnSet("name", "description"), true);

                    Logger.LogInfo(mSystemCharts.Entities.Count + " charts found.");
                }

                Logger.LogInfo("Parse through each chart.");

                // System charts share the Charts category and are told apart from user charts only
                // by their resource type.
                foreach (Entity ChartTemp in mSystemCharts.Entities)
                {
                    string ChartNameTemp = ChartTemp.Attribute<string>("name");

                    Logger.LogInfo("Chart: " + ChartNameTemp);

                    FileLinkBase ChartTemp2 = mCRMProject.Organization.FindFile(ChartTemp.Id, eResourceType.SystemChart);

                    Logger.LogInfo("Exists in CRM Solution Manager: " + (ChartTemp2 != null));

                    CategoryList[eFileCategory.Charts].Nodes.Add(new EntityTreeNode(ChartNameTemp, ChartTemp, ChartTemp2, eResourceType.SystemChart));
                }

                //// JavaScript Intellisense Files
                CategoryList.Add(eFileCategory.JavaScriptIntellisense, new CategoryTreeNode(eFileCategory.JavaScriptIntellisense));

                // System forms are fetched once, filtered on type equal to 2, with only the
                // columns needed for naming and for matching entity metadata.
                if (mSystemForms == null)
                {
                    Logger.LogInfo("Retrieving Entity Info's for Javascript Intellisense Files.");

                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("JavaScript intellisense files");

                    var FormTypes = new Microsoft.Xrm.Sdk.Query.ConditionExpression("type", Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, 2);

                    mSystemForms = ObjectHelper.FindEntities(mService, "systemform",
                        new Microsoft.Xrm.Sdk.Query.ColumnSet("objecttypecode", "name"), false, FormTypes);
                }

                CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Entity Metadata (this may take a while)");

                // Metadata is awaited on every load, not cached in this form; the form stays
                // disabled while it runs. The import later matches it to each form's
                // objecttypecode.
                EntityMetaDatas = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);

                foreach (Entity SystemFormTemp in mSystemForms.Entities)
                {
                    // Slashes and backslashes become '-' because this label is later used as the
                    // intellisense file name. Example: "Account/Main" becomes "Account-Main".
                    string Name = Helper.GetDisplayName(SystemFormTemp);
                    Name = Name.Replace("\\", "-").Replace("/", "-");

                    // Looks up an existing intellisense link by the form's Id and file class.
                    FileLinkBase FileTemp = mCRMProject.Organization.FindFile<JavaScriptIntellisenseFile>(SystemFormTemp.Id);
                              
                    CategoryList[eFileCategory.JavaScriptIntellisense].Nodes.Add(new EntityTreeNode(Name, SystemFormTemp, FileTemp, eResourceType.JavaScriptIntellisense));
                }

                // Category nodes are attached to the root here; the sitemap, if any, is added
                // after them as a top-level leaf with no category.
                mDataSource.Nodes.AddRange(CategoryList.Values);

                //// Sitemap
                if (mSitemaps == null)
                {
                    Logger.LogInfo("Retrieving Sitemap");
                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Sitemap");

                    mSitemaps = ObjectHelper.GetSolutionItems(mService, "sitemap", new Microsoft.Xrm.Sdk.Query.ColumnSet(true));
                }

                Entity Sitemap = null;

                // A sitemap node appears only when exactly one record comes back; zero or several
                // give none.
                if (mSitemaps.Entities.Count == 1)
                {
                    Sitemap = mSitemaps.Entities[0];
                }

                if (Sitemap != null)
                {
                    FileLinkBase FileTemp = mCRMProject.Organization.FindFile(Sitemap.Id, eResourceType.Sitemap);

                    Logger.LogInfo("Exists in CRM Solution Manager: " + (FileTemp != null));

                    mDataSource.Nodes.Add(new EntityTreeNode("Sitemap", Sitemap, FileTemp, eResourceType.Sitemap));
                }
            }

            //// Reports
            if (mCRMProject is ReportProject)
            {
                // Reports are filtered by the selected solution and, unlike charts, are queried
                // again on every solution change.
                Logger.LogInfo("Retriving Reports");

                CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Reports");

                EntityCollection ReportsColl = ObjectHelper.GetSolutionItems(
                    mService, 
                    "report", 
                    new Microsoft.Xrm.Sdk.Query.ColumnSet("name","description","filename","mimetype"), 
                    SolutionID);

                Logger.LogInfo(ReportsColl.Entities.Count + " reports found.");

                TreeNodeBase Category = new CategoryTreeNode(eFileCategory.Reports);

                // Sorted by name, and records whose mimetype is "application/octet-stream" are
                // dropped; a record with no mimetype passes the filter.
                var ReportsList =
                    ReportsColl.Entities.OrderBy(ReportTemp => ReportTemp.Attribute<string>("name"))
                    .Where(ReportTemp => ReportTemp.Attribute<string>("mimetype") != "application/octet-stream").ToList();

                foreach (Entity Report in ReportsList)
                {
                    string ReportNameTemp = Report.Attribute<string>("name");

                    Logger.LogInfo("Report: " + ReportNameTemp);

                    FileLinkBase ReportTemp2 = mCRMProject.Organization.FindFile(Report.Id, eResourceType.Rdl);

                    Logger.LogInfo("Exists in CRM Solution Manager: " + (ReportTemp2 != null));

                    Category.Nodes.Add(new EntityTreeNode(ReportNameTemp, Report, ReportTemp2, eResourceType.Rdl));
                }

                // An empty report category is left out, unlike the website categories.
                if (Category.Nodes.Count > 0)
                {
                    mDataSource.Nodes.Add(Category);
                }
            }

            Logger.LogInfo("Setting the treelist datasource.");
            // Assigning the root makes the tree read every node through the IVirtualTreeListData
            // members of TreeNodeBase.
            TreeListResources.DataSource = mDataSource;
            TreeListResources.ExpandAll();

            Logger.LogInfo("Parsing through each tree node to determine if they should be checked.");

            // Pre-checks linked items. Each linked child is checked, and a top-level node is
            // checked when it is linked itself or has children that are all linked. Example:
            // Charts with three charts, two linked, gives two checked children and an unchecked
            // category; with all three linked the category is checked too; an empty category stays
            // unchecked.
            foreach (TreeListNode CategoryNodeTemp in TreeListResources.Nodes)
            {
                bool CheckCategory = true;

                // The variable is reused below for each child's record.
                TreeNodeBase CategoryTemp = (TreeNodeBase)TreeListResources.GetDataRecordByNode(CategoryNodeTemp);

                if (CategoryTemp.Resource != null)
                {
                    CategoryNodeTemp.CheckState = CheckState.Checked;
                }
                else if (CategoryTemp.Nodes.Count == 0)
                {
                    CheckCategory = false;
                }

                foreach (TreeListNode NodeTemp in CategoryNodeTemp.Nodes)
                {
                    CategoryTemp = (TreeNodeBase)TreeListResources.GetDataRecordByNode(NodeTemp);

                    if (CategoryTemp.Resource != null)
                    {
                        NodeTemp.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        CheckCategory = false;
                    }
                }

                if (CheckCategory)
                {
                    CategoryNodeTemp.CheckState = CheckState.Checked;
                }
            }

            // Normal completion path: splash closed and form enabled again; the caller does the
            // same when an exception escapes.
            CRM_Solution_ManagerPackage.CloseSplashScreen();

            this.Enabled = true;

            return true;
        }

        /// <summary>
        /// Record type for the tree's virtual mode: the tree asks each record for its cell values
        /// and child list. A non-null Resource means the item already has a project link, which
        /// locks its check box and excludes it from import.
        /// </summary>
        class TreeNodeBase : TreeList.IVirtualTreeListData
        {
            public string Name { get; set; }
            private List<TreeNodeBase> mNodes;
            public TreeNodeBase(string Name)
            {
                this.Name = Name;
                mNodes = new List<TreeNodeBase>();
            }

            /// <summary>
            /// Only the Name column is filled here; other columns stay blank for plain and category
            /// nodes.
            /// </summary>
            public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                switch (info.Column.FieldName)
                {
                    case "Name":
                        info.CellData = Name;
                        break;
                }
            }

            public FileLinkBase Resource { get; set; }

            public List<TreeNodeBase> Nodes
            {
                get { return mNodes; }
            }

            /// <summary>
            /// Hands the tree the live child list, so nodes added before the data source is
            /// assigned are shown.
            /// </summary>
            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                info.Children = mNodes;
            }

            /// <summary>
            /// Left empty because both columns are read-only.
            /// </summary>
            public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
            {
            }
        }

        /// <summary>
        /// Labelled with the category's display name. Resource is never set, so category nodes are
        /// never counted as linked.
        /// </summary>
        class CategoryTreeNode : TreeNodeBase
        {
            public CategoryTreeNode(eFileCategory FileCategory)
                : base(ObjectHelper.GetFileCategoryDisplayName(FileCategory))
            {
            }
        }

        /// <summary>
        /// Leaf holding the partial CRM record fetched for the tree. Its Id and LogicalName are
        /// used later to fetch the full record.
        /// </summary>
        class EntityTreeNode : TreeNodeBase
        {
            public EntityTreeNode(string Name, Entity CRMEntity, FileLinkBase Resource, eResourceType ResourceType)
                : base(Name)
            {
                this.CRMEntity = CRMEntity;
                this.Resource = Resource;
                this.ResourceType = ResourceType;
            }

            public Entity CRMEntity { get; set; }

            /// <summary>
            /// The kind of file the record becomes; the lookups and the new link are made by it.
            /// </summary>
            public eResourceType ResourceType { get; private set; }

            /// <summary>
            /// Description is read from the partial record, so it shows only when that column was
            /// part of the query.
            /// </summary>
            public override void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                switch (info.Column.FieldName)
                {
                    case "Name":
                        info.CellData = Name;
                        break;
                    case "Description":
                        if (CRMEntity != null)
                        {
                            info.CellData = CRMEntity.Attribute<string>("description");
                        }
                        break;
                }
            }
        }

        #region DataGridView Events

        private void TreeListResources_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Rejects check clicks on nodes that CanCheckNode refuses, that is, on linked items
            // and on categories whose children are all linked.
            e.CanCheck = CanCheckNode(e.Node);
        }

        /// <summary>
        /// Recursive rule: a node is checkable when it is not linked and, if it has children, at
        /// least one child is checkable. Example: a category whose two charts are both linked
        /// returns false and is drawn disabled; a category with no children returns true because
        /// the loop never runs.
        /// </summary>
        private bool CanCheckNode(TreeListNode Node)
        {
            bool Result = ((TreeNodeBase)this.TreeListResources.GetDataRecordByNode(Node)).Resource == null;

            if (Result)
            {
                foreach (TreeListNode NodeTemp in Node.Nodes)
                {
                    if (CanCheckNode(NodeTemp))
                    {
                        Result = true;
                        break;
                    }
                    else
                    {
                        Result = false;
                    }
                }
            }

            return Result;
        }

        private void TreeListResources_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Nested calls raised by the state changes below stop here.
            if (IsCheckingNodes)
            {
                return;
            }

            IsCheckingNodes = true;

            // A click that leaves a category partly checked is turned into a full check, so
            // clicking a mixed category selects everything it can.
            if (e.Node.CheckState == CheckState.Indeterminate)
            {
                e.Node.CheckState = CheckState.Checked;
            }

            // Check the parent if the node is checked
            if (e.Node.ParentNode != null)
            {
                // Child node: the parent's state is recomputed from its checkable siblings only;
                // linked siblings are ignored. Example: of B and C (A linked), only B checked
                // gives Indeterminate, both give Checked, neither gives Unchecked. With no
                // checkable sibling, CheckParent stays true and the parent becomes Checked.
                bool CheckParent = true;
                bool PartialCheck = false;
                bool UncheckNow = true;

                foreach (TreeListNode NodeTemp in e.Node.ParentNode.Nodes)
                {
                    if (CanCheckNode(NodeTemp))
                    {
                        if (NodeTemp.Checked)
                        {
                            PartialCheck = true;
                            UncheckNow = false;
                        }
                        else
                        {
                            CheckParent = false;
                        }
                    }
                }

                if (CheckParent)
                {
                    e.Node.ParentNode.CheckState = CheckState.Checked;
                }
                else if (PartialCheck)
                {
                    e.Node.ParentNode.CheckState = CheckState.Indeterminate;
                }
                else if (UncheckNow)
                {
                    e.Node.ParentNode.CheckState = CheckState.Unchecked;
                }
            }
            else  // Deal with any child nodes
            {
                // Top-level node: its new state is copied to every checkable child; linked
                // children keep their checks. One level is enough because the tree built here is
                // never deeper than two levels.
                foreach (TreeListNode NodeTemp in e.Node.Nodes)
                {
                    if (CanCheckNode(NodeTemp))
                    {
                        NodeTemp.CheckState = e.Node.CheckState;
                    }
                }
            }

            // Cleared before Refresh so later user clicks are handled again.
            IsCheckingNodes = false;

            // Redraws the tree after the programmatic state changes.
            TreeListResources.Refresh();
        }

        private void TreeListResources_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            // Draws the same nodes BeforeCheckNode rejects with a disabled check box, so the look
            // matches the behaviour.
            if (!CanCheckNode(e.Node))
            {
                e.ObjectArgs.State = ObjectState.Disabled;
            }
        }

        #endregion

        /// <summary>
        /// Depth-first walk that collects checked, unlinked entity nodes with a CRM record.
        /// Categories are never collected but are always walked into, even when unchecked, so
        /// checked children of a partly checked category are still found. Linked nodes pre-checked
        /// by LoadItems are skipped by the Resource test.
        /// </summary>
        private void ProcessTreeListNode(TreeListNode Node, List<TreeNodeBase> ItemsToImport)
        {
            if (Node.CheckState == CheckState.Checked)
            {
                TreeNodeBase Record = (TreeNodeBase)TreeListResources.GetDataRecordByNode(Node);
                if (Record is EntityTreeNode)
                {
                    EntityTreeNode Temp = Record as EntityTreeNode;
                    if (Temp.Resource == null && Temp.CRMEntity != null)
                    {
                        ItemsToImport.Add(Record);
                    }
                }
            }
            
            foreach (TreeListNode NodeTemp in Node.Nodes)
            {
                ProcessTreeListNode(NodeTemp, ItemsToImport);
            }
        }

        /// <summary>
        /// Footer count shown as "{0} Selected": checked, checkable nodes that are either children
        /// or childless top-level nodes. Example: a fully checked category with three unlinked
        /// children counts 3, not 4; an unlinked sitemap that is checked counts 1; pre-checked
        /// linked items count 0.
        /// </summary>
        private void TreeListResources_GetCustomSummaryValue(object sender, GetCustomSummaryValueEventArgs e)
        {
            var AllTrueEntities =
                TreeListResources.AllNodes().ToList().Where(
                    NodeTemp => NodeTemp.CheckState == System.Windows.Forms.CheckState.Checked
                                && ((NodeTemp.ParentNode != null) || !NodeTemp.HasChildren)
                                && CanCheckNode(NodeTemp)).ToList().Count;

            e.CustomValue = AllTrueEntities;
        }

        /// <summary>
        /// Runs on every solution change, including the first selection during Load.
        /// </summary>
        private async void LookUpEditSolution_EditValueChanged(object sender, EventArgs e)
        {
            Solution currentSolution = LookUpEditSolution.EditValue as Solution;

            // The add-to-solution option is offered only when the project has a solution and a
            // different one is selected for browsing; otherwise it is unchecked and hidden, so the
            // import will not add anything.
            if (mCurrentDefaultSolution != null && currentSolution != null && currentSolution.Id != mCurrentDefaultSolution.Id)
            {
                layoutControlItemCurrentSolution.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                checkEditAddToCurrentSolution.Checked = false;
                layoutControlItemCurrentSolution.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // Exceptions are caught here, in an async void handler, and the splash and disabled
            // state that LoadItems left behind are undone.
            try
            {
                await LoadItems();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                CRM_Solution_ManagerPackage.CloseSplashScreen();
                this.Enabled = true;
            }
        }

        #region Repository Events

        /// <summary>
        /// Fills the unbound PublisherName and PublisherPrefix lookup columns. e.RecordIndex
        /// indexes mSolutionContainers, so that list must remain the lookup's data source in the
        /// same order.
        /// </summary>
        private void LookUpEditSolution_GetNotInListValue(object Sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
            var Solution = mSolutionContainers[e.RecordIndex];
            // The publisher is matched by the solution's Publisher reference Id.
            Publisher Publisher = mPublishers.Where(PublisherTemp => Solution.Publisher.Id == PublisherTemp.Id).FirstOrDefault();

            if (e.FieldName == "PublisherName")
            {
                e.Value = Publisher.DisplayName;
            }
            else if (e.FieldName == "PublisherPrefix")
            {
                e.Value = Publisher.Prefix;
            }
        }

        #endregion

        #region Dialog Events

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes without changing preferences or the project.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs the import. Errors per item are logged and skipped; an error outside the item loop
        /// is logged and leaves the dialog open. The splash and cursor are always reset in the
        /// finally block.
        /// </summary>
        private void simpleButtonAddToProject_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                // Preferences are written back first, because GetBackupSettings,
                // GetMinificationSettings and GetFolderPath below read these same fields.
                mOrgPrefs.BackupChartFiles = checkEditBackupCharts.Checked;
                mOrgPrefs.BackupCSSFiles = checkEditBackupCSS.Checked;
                mOrgPrefs.BackupGIFFiles = checkEditBackupGIF.Checked;
                mOrgPrefs.BackupHTMLFiles = checkEditBackupHTML.Checked;
                mOrgPrefs.BackupICOFiles = checkEditBackupICO.Checked;
                mOrgPrefs.BackupJavaScriptFiles = checkEditBackupJavaScript.Checked;
                mOrgPrefs.BackupJPGFiles = checkEditBackupJPG.Checked;
                mOrgPrefs.BackupPNGFiles = checkEditBackupPNG.Checked;
                mOrgPrefs.BackupSitemapFiles = checkEditBackupSitemap.Checked;
                mOrgPrefs.BackupReportFiles = checkEditBackupSSRS.Checked;
                mOrgPrefs.BackupXMLFiles = checkEditBackupXML.Checked;
                mOrgPrefs.BackupXSLFiles = checkEditBackupXSL.Checked;

                mOrgPrefs.ChartsPath = textEditChartsPath.Text;
                mOrgPrefs.CSSPath = textEditCSSPath.Text;
                mOrgPrefs.ImagesPath = textEditImagesPath.Text;
                mOrgPrefs.JavascriptsPath = textEditJavaScriptPath.Text;
                mOrgPrefs.SitemapPath = textEditSitemapPath.Text;
                mOrgPrefs.WebFilesPath = textEditWebFilesPath.Text;

                mOrgPrefs.MinifyJavascript = (eMinifyMode)EnumLookupEditMinifyJavaScript.EditValue;
                mOrgPrefs.MinifyCSS = (eMinifyMode)EnumLookupEditMinifyCSS.EditValue;

                CRM_Solution_ManagerPackage.ShowSplashScreen("Downloading files...");

                Logger.LogInfo("Web Resource Project Wizard completing...");
                Logger.LogInfo("Add the selected items to CRM Solution Manager.");

                // Holds only the checked, unlinked entity nodes gathered by ProcessTreeListNode.
                List<TreeNodeBase> ItemsToImport = new List<TreeNodeBase>();

                foreach (TreeListNode CategoryNodeTemp in TreeListResources.Nodes)
                {
                    ProcessTreeListNode(CategoryNodeTemp, ItemsToImport);
                }

                Logger.LogInfo("Retrieving user settings.");

                // Project folder; preference paths are appended to it with no separator. Example:
                // "...\Proj" plus "\Scripts" gives "...\Proj\Scripts".
                string ProjectPath = Path.GetDirectoryName(mCRMProject.FilePath);

                UserSettings Settings = CRM_Solution_ManagerPackage.UserSettings;

                Logger.LogInfo("Creating all the default folders to store any files");

                // Website projects only: each of the five listed folders is created on disk and
                // added to the project when it does not exist yet. The Visual Studio folder name
                // has backslashes removed, so "\Scripts" becomes "Scripts". The sitemap path gets
                // no folder here.
                if (mCRMProject is WebsiteProject)
                {
                    if (!Directory.Exists(ProjectPath + mOrgPrefs.JavascriptsPath))
                    {
                        Directory.CreateDirectory(ProjectPath + mOrgPrefs.JavascriptsPath);
                        mProject.ProjectItems.AddFolder(mOrgPrefs.JavascriptsPath.Replace("\\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }

                    if (!Directory.Exists(ProjectPath + mOrgPrefs.WebFilesPath))
                    {
                        Directory.CreateDirectory(ProjectPath + mOrgPrefs.WebFilesPath);
                        mProject.ProjectItems.AddFolder(mOrgPrefs.WebFilesPath.Replace("\\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }

                    if (!Directory.Exists(ProjectPath + mOrgPrefs.ImagesPath))
                    {
                        Directory.CreateDirectory(ProjectPath + mOrgPrefs.ImagesPath);
                        mProject.ProjectItems.AddFolder(mOrgPrefs.ImagesPath.Replace("\\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }

                    if (!Directory.Exists(ProjectPath + mOrgPrefs.ChartsPath))
                    {
                        Directory.CreateDirectory(ProjectPath + mOrgPrefs.ChartsPath);
                        mProject.ProjectItems.AddFolder(mOrgPrefs.ChartsPath.Replace("\\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }

                    if (!Directory.Exists(ProjectPath + mOrgPrefs.CSSPath))
                    {
                        Directory.CreateDirectory(ProjectPath + mOrgPrefs.CSSPath);
                        mProject.ProjectItems.AddFolder(mOrgPrefs.CSSPath.Replace("\\", ""), EnvDTE.Constants.vsProjectItemKindPhysicalFolder);
                    }
                }

                Logger.LogInfo("Iterate through each file to import");
                
                // The selected solution is read once for the whole loop.
                Solution CurrentSolution = LookUpEditSolution.EditValue as Solution;

                // Shared across items: No means ask, and once the user answers YesToAll or
                // NoToAll, every later existing file follows that answer without a prompt.
                eDialogResult OverwriteResult = eDialogResult.No;

                foreach (var RecordTemp in ItemsToImport)
                {
                    // Per-item guard: one failing item is logged and the loop moves on.
                    try
                    {
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription(RecordTemp.Name);

                        if (RecordTemp is EntityTreeNode)
                        {
                            var NodeTemp = RecordTemp as EntityTreeNode;
                            Entity CompleteEntity = null;

                            Logger.LogInfo("Retriving the entity from CRM with all attributes: " + NodeTemp.Name + ", " + NodeTemp.CRMEntity.LogicalName);

                            // Web resources and reports fetch the columns holding their content;
                            // sitemaps, charts and forms fetch every column. Any other logical
                            // name leaves CompleteEntity null and the item is skipped.
                            switch (NodeTemp.CRMEntity.LogicalName)
                            {
                                case "webresource":
                                    CompleteEntity = ObjectHelper.GetEntityById(
                                        mService,
                                        "webresource",
                                        NodeTemp.CRMEntity.Id,
                                        new Microsoft.Xrm.Sdk.Query.ColumnSet("name", "description", "displayname", "content", "webresourcetype", "modifiedon", "createdon"));
                                    break;

                                case "sitemap":
                                    CompleteEntity = ObjectHelper.GetEntityById(mService, "sitemap", NodeTemp.CRMEntity.Id);
                                    break;

                                case "report":
                                    CompleteEntity = ObjectHelper.GetEntityById(
                                        mService,
                                        "report",
                                        NodeTemp.CRMEntity.Id,
                                        new Microsoft.Xrm.Sdk.Query.ColumnSet("bodytext", "description", "filename", "name", "createdon", "modifiedon"));
                                    break;

                                case "userqueryvisualization":
                                case "savedqueryvisualization":
                                case "systemform":
                                    CompleteEntity = ObjectHelper.GetEntityById(mService, NodeTemp.CRMEntity.LogicalName, NodeTemp.CRMEntity.Id);
                                    break;
                            }


                            Logger.LogInfo("Retrived entity successfully: " + (CompleteEntity != null));

                            if (CompleteEntity != null)
                            {
                                Logger.LogInfo("Retriving the CRM Project to relate the entity to.");

                                Logger.LogInfo("Retrieving the CRM Global Solution File.");

                                // An existing link for the same Id and type is reused; otherwise a
                                // new link is created from the full record and added to the
                                // project's Files before its file is written.
                                FileLinkBase CRMFile = mCRMProject.FindFile(CompleteEntity.Id, NodeTemp.ResourceType);

                                Logger.LogInfo("Global Solution File Exists: " + (CRMFile != null));

                                if (CRMFile == null)
                                {
                                    Logger.LogInfo("Creating a new Global Solution file");

                                    CRMFile = FileLinkBase.NewFile(NodeTemp.ResourceType);
                                    CRMFile.PopulateFromEntity(CompleteEntity);
                                    // Backup and minify settings come from the preferences just
                                    // saved, chosen by the new link's file type.
                                    CRMFile.AutoBackupFileOnPublish = mOrgPrefs.GetBackupSettings(CRMFile.FileType);
                                    if (CRMFile is IMinifiable)
                                    {
                                        (CRMFile as IMinifiable).MinifyMode = mOrgPrefs.GetMinificationSettings(CRMFile.FileType);
                                    }

                                    mCRMProject.Files.Add(CRMFile);
                                }

                                Logger.LogInfo("Project file path: " + ProjectPath);

                                //// Write the file contents to the file

                                string NameTemp = CompleteEntity.Attribute<string>("name");

                                if (CRMFile.FileType == eResourceType.JavaScriptIntellisense || String.IsNullOrEmpty(NameTemp))
                                {
                                    NameTemp = RecordTemp.Name;
                                }

                                // Full target path: project folder, the folder for this file type,
                                // then the name FileHelper builds for the link.
                                string FilePath =
                                    ProjectPath + mOrgPrefs.GetFolderPath(CRMFile.FileType) + "\\" + FileHelper.GetNameForFile(CRMFile, NameTemp);

                                // When the path is already taken by a different link (other
                                // CRMId), a numbered suffix is tried from _1 upward until a free
                                // name is found. Example: "main.js" owned by another record with
                                // "main_1.js" also present gives "main_2.js". A file owned by the
                                // same record, or by no known link, keeps its path and goes to the
                                // overwrite prompt.
                                if (File.Exists(FilePath))
                                {
                                    // The relative path is taken by stripping the project's
                                    // DirectoryPath and a leading backslash; the package lookup is
                                    // tried first, then the project's Files list.
                                    string RelativePath = FilePath.Replace(mCRMProject.DirectoryPath, "");

                                    if (RelativePath.StartsWith("\\"))
                                    {
                                        RelativePath = RelativePath.Substring(1);
                                    }

                                    var GetFile = CRM_Solution_ManagerPackage.FindFile(mCRMProject, RelativePath);

                                    if (GetFile == null)
                                    {
                                        GetFile = mCRMProject.Files.Where(FileTemp => FileTemp.RelativeFilePath == RelativePath).FirstOrDefault();
                                    }

                                    if (GetFile != null
                                        && GetFile.CRMId != CRMFile.CRMId)
                                    {
                                        string DirectoryName = System.IO.Path.GetDirectoryName(FilePath);
                                        string Filename = System.IO.Path.GetFileNameWithoutExtension(FilePath);
                                        string Extension = System.IO.Path.GetExtension(FilePath);
                                        int NumberTemp = 1;

                                        while (File.Exists(DirectoryName + "\\" + Filename + "_" + NumberTemp + Extension))
                                        {
                                            NumberTemp++;
                                        }

                                        FilePath = DirectoryName + "\\" + Filename + "_" + NumberTemp + Extension;
                                    }
                                }

                                Logger.LogInfo("File path: " + FilePath);

                                Logger.LogInfo("Parsing the file content.");

                                // Content comes from the record according to its file type;
                                // intellisense content is instead generated from the form and the
                                // entity metadata whose LogicalName equals the form's
                                // objecttypecode.
                                string Content = ObjectHelper.GetResourceContent(CompleteEntity, CRMFile.FileType);

                                if (CRMFile.FileType == eResourceType.JavaScriptIntellisense)
                                {
                                    Content = JavaScriptHelper.GetJavascriptIntellisenseCode(mService,mDeploymentVersion, CompleteEntity, EntityMetaDatas.Where(EntityMetaTemp => EntityMetaTemp.LogicalName == CompleteEntity.Attribute<string>("objecttypecode")).FirstOrDefault());
                                }

                                // The relative path is set on the link even if the user later
                                // declines to overwrite the file.
                                CRMFile.RelativeFilePath = CRM_Solution_ManagerPackage.GetRelativePath(ProjectPath, FilePath);

                                Logger.LogInfo("Relative Path: " + CRMFile.RelativeFilePath);

                                bool WriteFile = false;

                                // Checked again after any renaming, so a newly suffixed path is
                                // written without a prompt.
                                bool FileExists = File.Exists(FilePath);

                                if (!FileExists
                                    || OverwriteResult == eDialogResult.YesToAll)
                                {
                                    WriteFile = true;
                                }
                                else if (OverwriteResult == eDialogResult.NoToAll)
                                {
                                    WriteFile = false;
                                }
                                else
                                {
                                    // The splash is hidden around the prompt and shown again
                                    // afterwards. Yes or YesToAll writes; No or NoToAll skips, and
                                    // the answer is kept in OverwriteResult for the following
                                    // items.
                                    CRM_Solution_ManagerPackage.HideSplashScreen();

                                    OverwriteResult =
                                        frmYesNoToAll.ShowDialog(
                                            "Overwrite Existing File?", "The file '" + FilePath + "' already exists." + Environment.NewLine
                                            + "Would you like to overwrite it?");

                                    if (OverwriteResult == eDialogResult.Yes
                                        || OverwriteResult == eDialogResult.YesToAll)
                                    {
                                        WriteFile = true;
                                    }

                                    CRM_Solution_ManagerPackage.UnHideSplashScreen();
                                }

                                // The Visual Studio item is added only when the write was allowed
                                // and WriteFileToDisk returns true; a skipped or failed write adds
                                // no project item, but a new link stays in Files.
                                if (WriteFile
                                    && CRM_Solution_ManagerPackage.WriteFileToDisk(CRMFile.FileType, FilePath, Content))
                                {
                                    Logger.LogInfo("Successfully wrote file to disk.");

                                    //// Add the item to the project list

                                    Logger.LogInfo("Creating the Visual Studio item.");

                                    ProjectItem CreatedItem = mProject.ProjectItems.AddFromFile(FilePath);

                                    Logger.LogInfo("Project item created successfully: " + (CreatedItem != null));
                                }

                                //// Get solution for new items
                                if (CurrentSolution != null
                                    && mCurrentDefaultSolution != null
                                    && CurrentSolution.Id != mCurrentDefaultSolution.Id
                                    && checkEditAddToCurrentSolution.Checked)
                                {
                                    var ComponentType = ObjectHelper.GetSolutionComponentType(CRMFile.FileType);

                                    if (ComponentType != eSolutionComponentType.Unknown)
                                    {
                                        try
                                        {
                                            ObjectHelper.AddToSolution(mService, mCurrentDefaultSolution.Name, ComponentType, CRMFile.CRMId);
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
                    }
                    catch(Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }

                //// Save visual studio project file

                try
                {
                    // A failed project save is logged as a warning and the dialog still closes
                    // with OK.
                    try
                    {
                        Logger.LogInfo("Saving the Visual Studio project.");

                        mProject.Save();
                    }
                    catch
                    {
                        Logger.LogWarning("Unable to save the Visual Studio Project.");
                    }
                }
                catch (Exception ex)
                {
                    string Message = "There was an error trying to save the selected items" + Environment.NewLine + ex.Message;
                    Logger.LogError(Message);
                    XtraMessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // OK is returned even when some items failed, since per-item errors were only
                // logged.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            finally
            {
                // Runs on success and failure alike, so the splash never stays open and the cursor
                // is always restored.
                CRM_Solution_ManagerPackage.CloseSplashScreen();
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private CustomControls.MyTreeList TreeListResources;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnDescription;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryCheckEditCheckAllNodes;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditSolution;
        private DevExpress.XtraEditors.CheckEdit checkEditAddToCurrentSolution;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupJavaScript;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBackupSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupItemsToImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCurrentSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTree;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupSSRS;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupICO;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupGIF;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupPNG;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupJPG;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupXSL;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupXML;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupHTML;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupCSS;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSSRSBackupSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWebResourcesBackupSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupCharts;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupSitemap;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.TextEdit textEditJavaScriptPath;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFilePaths;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.TextEdit textEditCSSPath;
        private DevExpress.XtraEditors.TextEdit textEditChartsPath;
        private DevExpress.XtraEditors.TextEdit textEditSitemapPath;
        private DevExpress.XtraEditors.TextEdit textEditWebFilesPath;
        private DevExpress.XtraEditors.TextEdit textEditImagesPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private EnumLookupEdit EnumLookupEditMinifyJavaScript;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOptions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private EnumLookupEdit EnumLookupEditMinifyCSS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMinifyCSS;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddToProject;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

        /// <summary>
        /// Disposes the components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tabbed layout and wires the events: Load, the lookup's EditValueChanged and
        /// GetNotInListValue, the tree's check, draw and summary events, and both buttons. The
        /// lookup's publisher columns are unbound and depend on GetNotInListValue. The tree allows
        /// the indeterminate check state, sorts the Name column ascending and shows the custom
        /// footer count. The add-to-solution box starts checked until EditValueChanged decides
        /// whether it stays.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWebResourceProjectWizard));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.EnumLookupEditMinifyCSS = new EnumLookupEdit();
            this.EnumLookupEditMinifyJavaScript = new EnumLookupEdit();
            this.textEditCSSPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditChartsPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditSitemapPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditWebFilesPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditImagesPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditJavaScriptPath = new DevExpress.XtraEditors.TextEdit();
            this.checkEditBackupSitemap = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupCharts = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupSSRS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupICO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupGIF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupPNG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupJPG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupXSL = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupXML = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupHTML = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupCSS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupJavaScript = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddToCurrentSolution = new DevExpress.XtraEditors.CheckEdit();
            this.LookUpEditSolution = new DevExpress.XtraEditors.LookUpEdit();
            this.TreeListResources = new CustomControls.MyTreeList();
            this.TreeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RepositoryCheckEditCheckAllNodes = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupItemsToImport = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCurrentSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupOptions = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMinifyCSS = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupFilePaths = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupSSRSBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWebResourcesBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonAddToProject = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSSPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChartsPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSitemapPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebFilesPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagesPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJavaScriptPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSitemap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCharts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSSRS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupICO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupGIF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupPNG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJPG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupHTML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCSS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJavaScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddToCurrentSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemsToImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCurrentSolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyCSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFilePaths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSSRSBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWebResourcesBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.EnumLookupEditMinifyCSS);
            this.layoutControl1.Controls.Add(this.EnumLookupEditMinifyJavaScript);
            this.layoutControl1.Controls.Add(this.textEditCSSPath);
            this.layoutControl1.Controls.Add(this.textEditChartsPath);
            this.layoutControl1.Controls.Add(this.textEditSitemapPath);
            this.layoutControl1.Controls.Add(this.textEditWebFilesPath);
            this.layoutControl1.Controls.Add(this.textEditImagesPath);
            this.layoutControl1.Controls.Add(this.textEditJavaScriptPath);
            this.layoutControl1.Controls.Add(this.checkEditBackupSitemap);
            this.layoutControl1.Controls.Add(this.checkEditBackupCharts);
            this.layoutControl1.Controls.Add(this.checkEditBackupSSRS);
            this.layoutControl1.Controls.Add(this.checkEditBackupICO);
            this.layoutControl1.Controls.Add(this.checkEditBackupGIF);
            this.layoutControl1.Controls.Add(this.checkEditBackupPNG);
            this.layoutControl1.Controls.Add(this.checkEditBackupJPG);
            this.layoutControl1.Controls.Add(this.checkEditBackupXSL);
            this.layoutControl1.Controls.Add(this.checkEditBackupXML);
            this.layoutControl1.Controls.Add(this.checkEditBackupHTML);
            this.layoutControl1.Controls.Add(this.checkEditBackupCSS);
            this.layoutControl1.Controls.Add(this.checkEditBackupJavaScript);
            this.layoutControl1.Controls.Add(this.checkEditAddToCurrentSolution);
            this.layoutControl1.Controls.Add(this.LookUpEditSolution);
            this.layoutControl1.Controls.Add(this.TreeListResources);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(708, 216, 445, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(658, 467);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // EnumLookupEditMinifyCSS
            // 
            this.EnumLookupEditMinifyCSS.Location = new System.Drawing.Point(108, 94);
            this.EnumLookupEditMinifyCSS.Name = "EnumLookupEditMinifyCSS";
            this.EnumLookupEditMinifyCSS.Size = new System.Drawing.Size(260, 20);
            this.EnumLookupEditMinifyCSS.StyleController = this.layoutControl1;
            this.EnumLookupEditMinifyCSS.TabIndex = 28;
            // 
            // EnumLookupEditMinifyJavaScript
            // 
            this.EnumLookupEditMinifyJavaScript.Location = new System.Drawing.Point(108, 70);
            this.EnumLookupEditMinifyJavaScript.Name = "EnumLookupEditMinifyJavaScript";
            this.EnumLookupEditMinifyJavaScript.Size = new System.Drawing.Size(260, 20);
            this.EnumLookupEditMinifyJavaScript.StyleController = this.layoutControl1;
            this.EnumLookupEditMinifyJavaScript.TabIndex = 27;
            // 
            // textEditCSSPath
            // 
            this.textEditCSSPath.Location = new System.Drawing.Point(108, 190);
            this.textEditCSSPath.Name = "textEditCSSPath";
            this.textEditCSSPath.Size = new System.Drawing.Size(278, 20);
            this.textEditCSSPath.StyleController = this.layoutControl1;
            this.textEditCSSPath.TabIndex = 26;
            // 
            // textEditChartsPath
            // 
            this.textEditChartsPath.Location = new System.Drawing.Point(108, 166);
            this.textEditChartsPath.Name = "textEditChartsPath";
            this.textEditChartsPath.Size = new System.Drawing.Size(278, 20);
            this.textEditChartsPath.StyleController = this.layoutControl1;
            this.textEditChartsPath.TabIndex = 25;
            // 
            // textEditSitemapPath
            // 
            this.textEditSitemapPath.Location = new System.Drawing.Point(108, 142);
            this.textEditSitemapPath.Name = "textEditSitemapPath";
            this.textEditSitemapPath.Size = new System.Drawing.Size(278, 20);
            this.textEditSitemapPath.StyleController = this.layoutControl1;
            this.textEditSitemapPath.TabIndex = 24;
            // 
            // textEditWebFilesPath
            // 
            this.textEditWebFilesPath.Location = new System.Drawing.Point(108, 118);
            this.textEditWebFilesPath.Name = "textEditWebFilesPath";
            this.textEditWebFilesPath.Size = new System.Drawing.Size(278, 20);
            this.textEditWebFilesPath.StyleController = this.layoutControl1;
            this.textEditWebFilesPath.TabIndex = 23;
            // 
            // textEditImagesPath
            // 
            this.textEditImagesPath.Location = new System.Drawing.Point(108, 94);
            this.textEditImagesPath.Name = "textEditImagesPath";
            this.textEditImagesPath.Size = new System.Drawing.Size(278, 20);
            this.textEditImagesPath.StyleController = this.layoutControl1;
            this.textEditImagesPath.TabIndex = 22;
            // 
            // textEditJavaScriptPath
            // 
            this.textEditJavaScriptPath.Location = new System.Drawing.Point(108, 70);
            this.textEditJavaScriptPath.Name = "textEditJavaScriptPath";
            this.textEditJavaScriptPath.Size = new System.Drawing.Size(278, 20);
            this.textEditJavaScriptPath.StyleController = this.layoutControl1;
            this.textEditJavaScriptPath.TabIndex = 21;
            // 
            // checkEditBackupSitemap
            // 
            this.checkEditBackupSitemap.Location = new System.Drawing.Point(232, 116);
            this.checkEditBackupSitemap.Name = "checkEditBackupSitemap";
            this.checkEditBackupSitemap.Properties.Caption = "Sitemap";
            this.checkEditBackupSitemap.Size = new System.Drawing.Size(402, 19);
            this.checkEditBackupSitemap.StyleController = this.layoutControl1;
            this.checkEditBackupSitemap.TabIndex = 20;
            // 
            // checkEditBackupCharts
            // 
            this.checkEditBackupCharts.Location = new System.Drawing.Point(232, 93);
            this.checkEditBackupCharts.Name = "checkEditBackupCharts";
            this.checkEditBackupCharts.Properties.Caption = "Charts";
            this.checkEditBackupCharts.Size = new System.Drawing.Size(402, 19);
            this.checkEditBackupCharts.StyleController = this.layoutControl1;
            this.checkEditBackupCharts.TabIndex = 19;
            // 
            // checkEditBackupSSRS
            // 
            this.checkEditBackupSSRS.Location = new System.Drawing.Point(24, 70);
            this.checkEditBackupSSRS.Name = "checkEditBackupSSRS";
            this.checkEditBackupSSRS.Properties.Caption = "SSRS Report";
            this.checkEditBackupSSRS.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupSSRS.StyleController = this.layoutControl1;
            this.checkEditBackupSSRS.TabIndex = 18;
            // 
            // checkEditBackupICO
            // 
            this.checkEditBackupICO.Location = new System.Drawing.Point(24, 277);
            this.checkEditBackupICO.Name = "checkEditBackupICO";
            this.checkEditBackupICO.Properties.Caption = "ICO";
            this.checkEditBackupICO.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupICO.StyleController = this.layoutControl1;
            this.checkEditBackupICO.TabIndex = 17;
            // 
            // checkEditBackupGIF
            // 
            this.checkEditBackupGIF.Location = new System.Drawing.Point(24, 254);
            this.checkEditBackupGIF.Name = "checkEditBackupGIF";
            this.checkEditBackupGIF.Properties.Caption = "GIF";
            this.checkEditBackupGIF.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupGIF.StyleController = this.layoutControl1;
            this.checkEditBackupGIF.TabIndex = 16;
            // 
            // checkEditBackupPNG
            // 
            this.checkEditBackupPNG.Location = new System.Drawing.Point(24, 208);
            this.checkEditBackupPNG.Name = "checkEditBackupPNG";
            this.checkEditBackupPNG.Properties.Caption = "PNG";
            this.checkEditBackupPNG.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupPNG.StyleController = this.layoutControl1;
            this.checkEditBackupPNG.TabIndex = 15;
            // 
            // checkEditBackupJPG
            // 
            this.checkEditBackupJPG.Location = new System.Drawing.Point(24, 231);
            this.checkEditBackupJPG.Name = "checkEditBackupJPG";
            this.checkEditBackupJPG.Properties.Caption = "JPG";
            this.checkEditBackupJPG.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupJPG.StyleController = this.layoutControl1;
            this.checkEditBackupJPG.TabIndex = 14;
            // 
            // checkEditBackupXSL
            // 
            this.checkEditBackupXSL.Location = new System.Drawing.Point(24, 185);
            this.checkEditBackupXSL.Name = "checkEditBackupXSL";
            this.checkEditBackupXSL.Properties.Caption = "XSL";
            this.checkEditBackupXSL.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupXSL.StyleController = this.layoutControl1;
            this.checkEditBackupXSL.TabIndex = 13;
            // 
            // checkEditBackupXML
            // 
            this.checkEditBackupXML.Location = new System.Drawing.Point(24, 162);
            this.checkEditBackupXML.Name = "checkEditBackupXML";
            this.checkEditBackupXML.Properties.Caption = "XML";
            this.checkEditBackupXML.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupXML.StyleController = this.layoutControl1;
            this.checkEditBackupXML.TabIndex = 12;
            // 
            // checkEditBackupHTML
            // 
            this.checkEditBackupHTML.Location = new System.Drawing.Point(24, 116);
            this.checkEditBackupHTML.Name = "checkEditBackupHTML";
            this.checkEditBackupHTML.Properties.Caption = "HTML";
            this.checkEditBackupHTML.Size = new System.Drawing.Size(204, 19);
            this.checkEditBackupHTML.StyleController = this.layoutControl1;
            this.checkEditBackupHTML.TabIndex = 11;
            // 
            // checkEditBackupCSS
            // 
            this.checkEditBackupCSS.Location = new System.Drawing.Point(24, 139);
            this.checkEditBackupCSS.Name = "checkEditBackupCSS";
            this.checkEditBackupCSS.Properties.Caption = "CSS";
            this.checkEditBackupCSS.Size = new System.Drawing.Size(610, 19);
            this.checkEditBackupCSS.StyleController = this.layoutControl1;
            this.checkEditBackupCSS.TabIndex = 10;
            // 
            // checkEditBackupJavaScript
            // 
            this.checkEditBackupJavaScript.Location = new System.Drawing.Point(24, 93);
            this.checkEditBackupJavaScript.Name = "checkEditBackupJavaScript";
            this.checkEditBackupJavaScript.Properties.Caption = "JavaScript";
            this.checkEditBackupJavaScript.Size = new System.Drawing.Size(204, 19);
            this.checkEditBackupJavaScript.StyleController = this.layoutControl1;
            this.checkEditBackupJavaScript.TabIndex = 9;
            // 
            // checkEditAddToCurrentSolution
            // 
            this.checkEditAddToCurrentSolution.EditValue = true;
            this.checkEditAddToCurrentSolution.Location = new System.Drawing.Point(24, 94);
            this.checkEditAddToCurrentSolution.Name = "checkEditAddToCurrentSolution";
            this.checkEditAddToCurrentSolution.Properties.Caption = "checkEdit1";
            this.checkEditAddToCurrentSolution.Size = new System.Drawing.Size(610, 19);
            this.checkEditAddToCurrentSolution.StyleController = this.layoutControl1;
            this.checkEditAddToCurrentSolution.TabIndex = 8;
            // 
            // LookUpEditSolution
            // 
            this.LookUpEditSolution.Location = new System.Drawing.Point(108, 70);
            this.LookUpEditSolution.Name = "LookUpEditSolution";
            this.LookUpEditSolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEditSolution.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherName", "Publisher"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherPrefix", "Prefix")});
            this.LookUpEditSolution.Properties.DisplayMember = "DisplayName";
            this.LookUpEditSolution.Properties.NullText = "[Please select a solution]";
            this.LookUpEditSolution.Size = new System.Drawing.Size(300, 20);
            this.LookUpEditSolution.StyleController = this.layoutControl1;
            this.LookUpEditSolution.TabIndex = 7;
            this.LookUpEditSolution.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.LookUpEditSolution_GetNotInListValue);
            this.LookUpEditSolution.EditValueChanged += new System.EventHandler(this.LookUpEditSolution_EditValueChanged);
            // 
            // TreeListResources
            // 
            this.TreeListResources.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnName,
            this.TreeListColumnDescription});
            this.TreeListResources.Location = new System.Drawing.Point(24, 117);
            this.TreeListResources.Name = "TreeListResources";
            this.TreeListResources.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.TreeListResources.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.TreeListResources.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.TreeListResources.OptionsSelection.MultiSelect = true;
            this.TreeListResources.OptionsView.ShowCheckBoxes = true;
            this.TreeListResources.OptionsView.ShowHorzLines = false;
            this.TreeListResources.OptionsView.ShowIndicator = false;
            this.TreeListResources.OptionsView.ShowSummaryFooter = true;
            this.TreeListResources.OptionsView.ShowVertLines = false;
            this.TreeListResources.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryCheckEditCheckAllNodes});
            this.TreeListResources.Size = new System.Drawing.Size(610, 326);
            this.TreeListResources.TabIndex = 1;
            this.TreeListResources.GetCustomSummaryValue += new DevExpress.XtraTreeList.GetCustomSummaryValueEventHandler(this.TreeListResources_GetCustomSummaryValue);
            this.TreeListResources.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeListResources_BeforeCheckNode);
            this.TreeListResources.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeListResources_AfterCheckNode);
            this.TreeListResources.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.TreeListResources_CustomDrawNodeCheckBox);
            // 
            // TreeListColumnName
            // 
            this.TreeListColumnName.Caption = "Name";
            this.TreeListColumnName.FieldName = "Name";
            this.TreeListColumnName.MinWidth = 32;
            this.TreeListColumnName.Name = "TreeListColumnName";
            this.TreeListColumnName.OptionsColumn.AllowEdit = false;
            this.TreeListColumnName.OptionsColumn.AllowFocus = false;
            this.TreeListColumnName.OptionsColumn.ReadOnly = true;
            this.TreeListColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnName.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.TreeListColumnName.SummaryFooterStrFormat = "{0} Selected";
            this.TreeListColumnName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.TreeListColumnName.Visible = true;
            this.TreeListColumnName.VisibleIndex = 0;
            this.TreeListColumnName.Width = 306;
            // 
            // TreeListColumnDescription
            // 
            this.TreeListColumnDescription.Caption = "Description";
            this.TreeListColumnDescription.FieldName = "Description";
            this.TreeListColumnDescription.Name = "TreeListColumnDescription";
            this.TreeListColumnDescription.OptionsColumn.AllowEdit = false;
            this.TreeListColumnDescription.OptionsColumn.AllowFocus = false;
            this.TreeListColumnDescription.OptionsColumn.ReadOnly = true;
            this.TreeListColumnDescription.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.TreeListColumnDescription.Visible = true;
            this.TreeListColumnDescription.VisibleIndex = 1;
            this.TreeListColumnDescription.Width = 292;
            // 
            // RepositoryCheckEditCheckAllNodes
            // 
            this.RepositoryCheckEditCheckAllNodes.AutoHeight = false;
            this.RepositoryCheckEditCheckAllNodes.Caption = "Check";
            this.RepositoryCheckEditCheckAllNodes.Name = "RepositoryCheckEditCheckAllNodes";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(658, 467);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 24);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupItemsToImport;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(638, 423);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupItemsToImport,
            this.layoutControlGroupOptions,
            this.layoutControlGroupFilePaths,
            this.layoutControlGroupBackupSettings});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroupItemsToImport
            // 
            this.layoutControlGroupItemsToImport.CustomizationFormText = "Items to import";
            this.layoutControlGroupItemsToImport.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSolution,
            this.layoutControlItemCurrentSolution,
            this.layoutControlItemTree,
            this.emptySpaceItem3});
            this.layoutControlGroupItemsToImport.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupItemsToImport.Name = "layoutControlGroupItemsToImport";
            this.layoutControlGroupItemsToImport.Size = new System.Drawing.Size(614, 377);
            this.layoutControlGroupItemsToImport.Text = "Items to import";
            // 
            // layoutControlItemSolution
            // 
            this.layoutControlItemSolution.Control = this.LookUpEditSolution;
            this.layoutControlItemSolution.CustomizationFormText = "Solution";
            this.layoutControlItemSolution.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSolution.Name = "layoutControlItemSolution";
            this.layoutControlItemSolution.Size = new System.Drawing.Size(388, 24);
            this.layoutControlItemSolution.Text = "Solution";
            this.layoutControlItemSolution.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItemCurrentSolution
            // 
            this.layoutControlItemCurrentSolution.Control = this.checkEditAddToCurrentSolution;
            this.layoutControlItemCurrentSolution.CustomizationFormText = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemCurrentSolution.Name = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItemCurrentSolution.Text = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCurrentSolution.TextToControlDistance = 0;
            this.layoutControlItemCurrentSolution.TextVisible = false;
            // 
            // layoutControlItemTree
            // 
            this.layoutControlItemTree.Control = this.TreeListResources;
            this.layoutControlItemTree.CustomizationFormText = "layoutControlItemTree";
            this.layoutControlItemTree.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemTree.Name = "layoutControlItemTree";
            this.layoutControlItemTree.Size = new System.Drawing.Size(614, 330);
            this.layoutControlItemTree.Text = "layoutControlItemTree";
            this.layoutControlItemTree.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTree.TextToControlDistance = 0;
            this.layoutControlItemTree.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(388, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(226, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupOptions
            // 
            this.layoutControlGroupOptions.CustomizationFormText = "Options";
            this.layoutControlGroupOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItemMinifyCSS,
            this.emptySpaceItem1});
            this.layoutControlGroupOptions.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupOptions.Name = "layoutControlGroupOptions";
            this.layoutControlGroupOptions.Size = new System.Drawing.Size(614, 377);
            this.layoutControlGroupOptions.Text = "Options";
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.EnumLookupEditMinifyJavaScript;
            this.layoutControlItem19.CustomizationFormText = "Minify JavaScript";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(348, 24);
            this.layoutControlItem19.Text = "Minify JavaScript";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItemMinifyCSS
            // 
            this.layoutControlItemMinifyCSS.Control = this.EnumLookupEditMinifyCSS;
            this.layoutControlItemMinifyCSS.CustomizationFormText = "Minify CSS";
            this.layoutControlItemMinifyCSS.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemMinifyCSS.Name = "layoutControlItemMinifyCSS";
            this.layoutControlItemMinifyCSS.Size = new System.Drawing.Size(348, 353);
            this.layoutControlItemMinifyCSS.Text = "Minify CSS";
            this.layoutControlItemMinifyCSS.TextSize = new System.Drawing.Size(81, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(348, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(266, 377);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupFilePaths
            // 
            this.layoutControlGroupFilePaths.CustomizationFormText = "File Paths";
            this.layoutControlGroupFilePaths.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.emptySpaceItem2});
            this.layoutControlGroupFilePaths.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFilePaths.Name = "layoutControlGroupFilePaths";
            this.layoutControlGroupFilePaths.Size = new System.Drawing.Size(614, 377);
            this.layoutControlGroupFilePaths.Text = "File Paths";
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.textEditJavaScriptPath;
            this.layoutControlItem13.CustomizationFormText = "JavaScript Path";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem13.Text = "JavaScript Path";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.textEditImagesPath;
            this.layoutControlItem14.CustomizationFormText = "Images Path";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem14.Text = "Images Path";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.textEditWebFilesPath;
            this.layoutControlItem15.CustomizationFormText = "Web Files Path";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem15.Text = "Web Files Path";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.textEditSitemapPath;
            this.layoutControlItem16.CustomizationFormText = "Sitemap Path";
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem16.Text = "Sitemap Path";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.textEditChartsPath;
            this.layoutControlItem17.CustomizationFormText = "Charts Path";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem17.Text = "Charts Path";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.textEditCSSPath;
            this.layoutControlItem18.CustomizationFormText = "CSS Path";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(366, 257);
            this.layoutControlItem18.Text = "CSS Path";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(81, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(366, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(248, 377);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupBackupSettings
            // 
            this.layoutControlGroupBackupSettings.CustomizationFormText = "Backup Settings";
            this.layoutControlGroupBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupSSRSBackupSettings,
            this.layoutControlGroupWebResourcesBackupSettings});
            this.layoutControlGroupBackupSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBackupSettings.Name = "layoutControlGroupBackupSettings";
            this.layoutControlGroupBackupSettings.Size = new System.Drawing.Size(614, 377);
            this.layoutControlGroupBackupSettings.Text = "Backup Settings";
            // 
            // layoutControlGroupSSRSBackupSettings
            // 
            this.layoutControlGroupSSRSBackupSettings.CustomizationFormText = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.GroupBordersVisible = false;
            this.layoutControlGroupSSRSBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10});
            this.layoutControlGroupSSRSBackupSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSSRSBackupSettings.Name = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.Size = new System.Drawing.Size(614, 23);
            this.layoutControlGroupSSRSBackupSettings.Text = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditBackupSSRS;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroupWebResourcesBackupSettings
            // 
            this.layoutControlGroupWebResourcesBackupSettings.CustomizationFormText = "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.GroupBordersVisible = false;
            this.layoutControlGroupWebResourcesBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.layoutControlItem7,
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem12,
            this.layoutControlItem11});
            this.layoutControlGroupWebResourcesBackupSettings.Location = new System.Drawing.Point(0, 23);
            this.layoutControlGroupWebResourcesBackupSettings.Name = "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.Size = new System.Drawing.Size(614, 354);
            this.layoutControlGroupWebResourcesBackupSettings.Text = "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditBackupCSS;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditBackupHTML;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(208, 23);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditBackupXML;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditBackupJavaScript;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(208, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditBackupXSL;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 92);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.checkEditBackupPNG;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 115);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditBackupJPG;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.checkEditBackupGIF;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 161);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkEditBackupICO;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 184);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(614, 170);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.checkEditBackupSitemap;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(208, 23);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(406, 23);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkEditBackupCharts;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(208, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(406, 23);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.simpleLabelItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(638, 24);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem1.CustomizationFormText = "Please select any existing items to import into the current project.";
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(638, 24);
            this.simpleLabelItem1.Text = "Please select any existing items to import into the current project.";
            this.simpleLabelItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(50, 20);
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.layoutControl1);
            this.groupControl1.Controls.Add(this.tableLayoutPanel1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(662, 506);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.Text = "groupControl1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonAddToProject, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonCancel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 469);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(658, 35);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // simpleButtonAddToProject
            // 
            this.simpleButtonAddToProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonAddToProject.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAddToProject.Appearance.Options.UseFont = true;
            this.simpleButtonAddToProject.Location = new System.Drawing.Point(537, 3);
            this.simpleButtonAddToProject.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.simpleButtonAddToProject.Name = "simpleButtonAddToProject";
            this.simpleButtonAddToProject.Size = new System.Drawing.Size(110, 29);
            this.simpleButtonAddToProject.TabIndex = 0;
            this.simpleButtonAddToProject.Text = "Add to Project";
            this.simpleButtonAddToProject.Click += new System.EventHandler(this.simpleButtonAddToProject_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(452, 3);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 29);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // frmWebResourceProjectWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 506);
            this.Controls.Add(this.groupControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWebResourceProjectWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Web Resources from CRM";
            this.Load += new System.EventHandler(this.frmWebResourceProjectWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSSPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChartsPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSitemapPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebFilesPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagesPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJavaScriptPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSitemap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCharts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSSRS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupICO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupGIF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupPNG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJPG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupHTML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCSS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJavaScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddToCurrentSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemsToImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCurrentSolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyCSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFilePaths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSSRSBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWebResourcesBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
