/*
 * A DevExpress dialog that lets the user pick items from a CRM organization and add them to a
 * Visual Studio project. The constructor stores the CRM services and projects, hides layout groups
 * that do not apply to the project type, and fills the option editors from the organization's
 * preferences. On load it fetches publishers and solutions and picks a starting solution. The tree
 * of available items has custom check logic. CanCheckNode decides which nodes may be ticked, and
 * the after-check handler pushes a change down through OnNodeChecked and then recomputes the
 * parent states up to the root. Entity nodes that share a logical name are kept in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DevExpress.Utils;
using System.ServiceModel;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Metadata;
using System.Drawing.Printing;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Metadata;
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TreeList = CustomControls.MyTreeList;
using Solution = CRM_Solution_Manager_Common.ProxyClasses.Solution;
using EntityMetadata = GaldeRel.Crm.Common2011.Metadata.EntityMetadata;
using System.Security;
using EnvDTE;
using System.Xml.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Threading.Tasks;
using CrmMessage = GaldeRel.Crm.Common2011;
using CustomControls;


namespace CRM_Solution_Manager.Forms
{
	public partial class frmAddProjectItems : XtraForm
	{

		#region Private Variables

		#region Initialized in Constructor
		/// <summary>
		/// These six fields are assigned only by the parameterised constructor and stay null when
		/// the parameterless constructor is used alone.
		/// </summary>
		private EnvDTE.Project mProject = null;
		private ProjectBase mCRMProject = null;
		private Solution mCurrentDefaultSolution = null;
		private IOrganizationService mService = null;
		private Microsoft.Xrm.Sdk.Discovery.IDiscoveryService mDiscoveryService = null;
		private Version mDeploymentVersion = null;
		#endregion //Initialized in Constructor
		private DataNodeBase mDataSource = null;

		private IList<EntityMetadata> EntityMetaDatas = null;
		private List<Solution> mSolutionContainers = null;
		private List<Publisher> mPublishers = null;
		private OrganizationPreferences mOrgPrefs = null;
		private EntityCollection mUserCharts = null;
		private EntityCollection mSystemCharts = null;
		private EntityCollection mSystemForms = null;
		private EntityCollection mSitemaps = null;

		#endregion 

		#region Controls
		private System.ComponentModel.IContainer components = null;
		#endregion //Controls

		#region Properties

		/// <summary>
		/// Returns the logger held by the package, so this form writes to the same log as the rest
		/// of the extension.
		/// </summary>
		public BitFactory.Logging.Logger Logger
		{
			get { return CRM_Solution_ManagerPackage.Logger; }
		}
		#endregion //Properties

		#region Constructors

		/// <summary>
		/// Only builds the designer controls; the other constructor chains here so those controls
		/// exist before it hides or fills them.
		/// </summary>
		public frmAddProjectItems()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Reads the preferences through CRMProject.Organization, so a null project or organization
		/// throws here rather than later on load.
		/// </summary>
		public frmAddProjectItems(Microsoft.Xrm.Sdk.Discovery.IDiscoveryService DiscoveryService, Microsoft.Xrm.Sdk.IOrganizationService Service, Version DeploymentVersion, Project Project, ProjectBase CRMProject) : this()
		{
			this.mService = Service;
			this.mDiscoveryService = DiscoveryService;
			this.mDeploymentVersion = DeploymentVersion;
			this.mProject = Project;
			this.mCRMProject = CRMProject;
			this.mOrgPrefs = mCRMProject.Organization.OrganizationPreferences;

			// The backup group hidden here may also be hidden further down for assembly and
			// application projects; either rule is enough to hide it.
			if (!this.mCRMProject.Organization.AutoBackupFilesOnPublish)
				this.layoutControlGroupBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			// This is an exact type comparison, so a subclass of ReportProject takes the else
			// branch, unlike the "is" tests below.
			if (this.mCRMProject.GetType() == typeof(ReportProject))
			{
				this.Text = "Add Reports from CRM";
				this.layoutControlGroupWebResourcesBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlGroupOptions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlGroupFilePaths.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			else
			{
				this.layoutControlGroupSSRSBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}

			// Chart, script, style, image, sitemap and web file paths and the minify options only
			// apply to website projects.
			if(!(this.mCRMProject is WebsiteProject))
			{
				this.layoutControlItemMinifyJavascript.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemMinifyCSS.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemAutoRefreshIntellisenseFiles.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemChartsPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemCSSPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemImagesPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemJavascriptPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemTypeScriptPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemSitemapPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				this.layoutControlItemWebFilesPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}

			// The single "|" evaluates both type tests, which gives the same result as "||" here.
			if(this.mCRMProject is AssemblyProject | this.mCRMProject is ApplicationProject)
			{
				layoutControlGroupBackupSettings.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				layoutControlItemSolution.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				emptySpaceItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}

			// Each check box starts from the matching organization preference, so the dialog opens
			// with the organization's current backup choices.
			this.checkEditBackupCharts.Checked = this.mOrgPrefs.BackupChartFiles;
			this.checkEditBackupCSS.Checked = this.mOrgPrefs.BackupCSSFiles;
			this.checkEditBackupGIF.Checked = this.mOrgPrefs.BackupGIFFiles;
			this.checkEditBackupHTML.Checked = this.mOrgPrefs.BackupHTMLFiles;
			this.checkEditBackupICO.Checked = this.mOrgPrefs.BackupICOFiles;
			this.checkEditBackupJavaScript.Checked = this.mOrgPrefs.BackupJavaScriptFiles;
			this.checkEditBackupJPG.Checked = this.mOrgPrefs.BackupJPGFiles;
			this.checkEditBackupPNG.Checked = this.mOrgPrefs.BackupPNGFiles;
			this.checkEditBackupSitemap.Checked = this.mOrgPrefs.BackupSitemapFiles;
			this.checkEditBackupSSRS.Checked = this.mOrgPrefs.BackupReportFiles;
			this.checkEditBackupXML.Checked = this.mOrgPrefs.BackupXMLFiles;
			this.checkEditBackupXSL.Checked = this.mOrgPrefs.BackupXSLFiles;
			this.CheckEditAutoRefreshIntellisenseFiles.Checked = this.mOrgPrefs.AutoRefreshIntellisenseFilesOnMetadataChanges;
			this.CheckEditAutoRefreshProxyClasses.Checked = this.mOrgPrefs.AutoRefreshProxyClassesOnMetadataChanges;
			// The naming method enum is stored as its int value in the radio group.
			this.RadioGroupProxyClassNamingMethod.EditValue = (int)this.mOrgPrefs.ProxyClassNamingMethod;

			this.textEditChartsPath.Text = this.mOrgPrefs.ChartsPath;
			this.textEditCSSPath.Text = this.mOrgPrefs.CSSPath;
			this.textEditImagesPath.Text = this.mOrgPrefs.ImagesPath;
			this.textEditJavaScriptPath.Text = this.mOrgPrefs.JavascriptsPath;
			this.textEditSitemapPath.Text = this.mOrgPrefs.SitemapPath;
			this.textEditWebFilesPath.Text = this.mOrgPrefs.WebFilesPath;

            this.TextEditProxyClassPath.Text = this.mOrgPrefs.ProxyClassesPath;
			this.textEditProxyClassNamingPattern.Text = this.mOrgPrefs.ProxyClassNamingPattern;
			this.TextEditTypeScriptPath.Text = this.mOrgPrefs.TypeScriptsPath;

			// Both lookups list three modes in this order; they are filled before EditValue is set
			// below, so the preference value can be matched to an entry.
			this.EnumLookupEditMinifyJavaScript.Properties.SetEnumValues<eMinifyMode>(new List<eMinifyMode>() {  eMinifyMode.ReleaseOnly, eMinifyMode.Always, eMinifyMode.Never });
			this.EnumLookupEditMinifyCSS.Properties.SetEnumValues<eMinifyMode>(new List<eMinifyMode>() { eMinifyMode.ReleaseOnly, eMinifyMode.Always, eMinifyMode.Never });

			this.EnumLookupEditMinifyJavaScript.EditValue = this.mOrgPrefs.MinifyJavascript;
			this.EnumLookupEditMinifyCSS.EditValue = this.mOrgPrefs.MinifyCSS;
		}
		#endregion //Constructors

		#region Events

		private void frmAddProjectItems_Load(object sender, EventArgs e)
		{
			// The form is disabled and a splash screen shown; neither is undone within this
			// handler.
			this.Enabled = false;

			CRM_Solution_ManagerPackage.ShowSplashScreen("Loading Solutions...", "");

			// All publishers and solutions are retrieved. Solutions whose IsVisibleOutsidePlatform
			// is false or null (GetValueOrDefault gives false) are dropped before they reach the
			// lookup.
			this.mPublishers = this.mService.RetrieveProxies<Publisher>();
			this.mSolutionContainers = this.mService.RetrieveProxies<Solution>();
			this.mSolutionContainers = this.mSolutionContainers.Where(SolutionTemp => SolutionTemp.IsVisibleOutsidePlatform.GetValueOrDefault()).ToList();
			this.LookUpEditSolution.Properties.DataSource = this.mSolutionContainers;

			// Matches the project's current solution by Id among the visible ones only. It is null
			// if that solution is hidden or absent, and the check box text then keeps its designer
			// value.
			this.mCurrentDefaultSolution = this.mSolutionContainers.Where(SolutionTemp => SolutionTemp.Id == this.mCRMProject.Organization.CurrentSolution.Id).FirstOrDefault();

			if (this.mCurrentDefaultSolution != null)
				this.checkEditAddToCurrentSolution.Text = "Add the items to the selected CRM solution for this project: '" + mCurrentDefaultSolution.DisplayName + "'";

			// When the project's current solution is not in the visible list, the first solution
			// whose name starts with "Default" is chosen; null if there is none, and then the
			// handler that loads the items is called directly.
			this.LookUpEditSolution.EditValue = this.mCurrentDefaultSolution != null ? mCurrentDefaultSolution : mSolutionContainers.Where(SolutionTemp => SolutionTemp.Name.StartsWith("Default")).FirstOrDefault();
			// Calling the handler explicitly makes sure it runs even when the assignment above did
			// not change the editor's value.
			if (this.LookUpEditSolution.EditValue == null)
				LookUpEditSolution_EditValueChanged(this.LookUpEditSolution, EventArgs.Empty);
		}

		/// <summary>
		/// Awaits LoadItemsFromCRM and passes its result through unchanged.
		/// </summary>
		async Task<bool> LoadItems()
		{
			return await LoadItemsFromCRM();
		}

		/// <summary>
		/// Recursively checks nodes whose items already exist in the project and returns whether
		/// this node counts as done. A leaf counts only if its ExistingFile is set. A non-entity
		/// parent counts if every child counts; otherwise its own ExistingFile decides. An entity
		/// node is always decided by its own ExistingFile. Every child is visited even after a
		/// failure, so each qualifying descendant gets checked. Example: a folder with leaf A
		/// (existing) and leaf B (new) checks A, and the folder's own file then decides.
		/// </summary>
		private bool AreChildNodesChecked(TreeListNode Node)
		{
			bool Result = true;
			if (Node.Nodes.Count > 0)
			{
				bool NodeChecked = false;
				foreach (TreeListNode ChildNode in Node.Nodes)
				{
					NodeChecked = AreChildNodesChecked(ChildNode);
					if (!NodeChecked)
						Result = false;
				}
			}
			else
				Result = false;

			DataNodeBase DataNode = (DataNodeBase)this.TreeListResources.GetDataRecordByNode(Node);
			if (Result == false || DataNode is EntityMetadataNode)
				Result = DataNode.ExistingFile != null;

			if (Result == true)
				Node.CheckState = CheckState.Checked;

			return Result;
		}

		/// <summary>
		/// Blocks the user from ticking any node that CanCheckNode rejects.
		/// </summary>
		private void TreeListResources_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
		{
			e.CanCheck = CanCheckNode(e.Node);
		}

		/// <summary>
		/// A node with an existing file is never checkable. An entity node without one always is,
		/// whatever its children. Another node without children is checkable. With children, it is
		/// checkable only if at least one child is, because the loop breaks on the first checkable
		/// child and otherwise ends false. Example: children [existing, new] gives false, then
		/// true, and the loop breaks on true.
		/// </summary>
		private bool CanCheckNode(TreeListNode Node)
		{
			DataNodeBase DataNode = (DataNodeBase)this.TreeListResources.GetDataRecordByNode(Node);
			bool CanCheck = DataNode.ExistingFile == null;
			if (CanCheck && !(DataNode is EntityMetadataNode))
			{
				foreach (TreeListNode TreeListNodeTemp in Node.Nodes)
				{
					if (this.CanCheckNode(TreeListNodeTemp))
					{
						//Needed because by default it will leave it unchecked if children are not loaded (even if they CAN be loaded)
						CanCheck = true;
						break;
					}
					else
					{
						CanCheck = false;
					}
				}
			}

			return CanCheck;
		}

		/// <summary>
		/// Set while the after-check handler changes check states itself, so nested calls to the
		/// handler return at once.
		/// </summary>
		private bool IsCheckingNodes = false;
		private void TreeListResources_AfterCheckNode(object sender, NodeEventArgs e)
		{
			if (this.IsCheckingNodes)
				return;

			this.IsCheckingNodes = true;
			// BeginUpdate batches all the check changes below into one redraw at EndUpdate.
			this.TreeListResources.BeginUpdate();
			DataNodeBase DataNode = (DataNodeBase)this.TreeListResources.GetDataRecordByNode(e.Node);
			// A click that leaves a node indeterminate is treated as a full check, so all of its
			// checkable children are then ticked.
			if (e.Node.CheckState == CheckState.Indeterminate)
				e.Node.CheckState = CheckState.Checked;

			OnNodeChecked(e.Node, DataNode);

			//update checkbox state of parents
			for (TreeListNode ParentNode = e.Node.ParentNode; ParentNode != null; ParentNode = ParentNode.ParentNode)
			{
				// Walks from the changed node's parent up to the root and recomputes each parent
				// from its checkable children; disabled children are ignored. If every checkable
				// child is ticked, the parent becomes Checked, or Indeterminate if any of them is
				// indeterminate. If only some are ticked, it becomes Indeterminate, and if none
				// are, Unchecked. Example: children A checked, B unchecked and C disabled give
				// Indeterminate.
				bool AllChecked = true;
				bool Checked = false;

				bool IsUncheckedNode = true;
				CheckState ParentCheckState = CheckState.Checked;

				foreach (TreeListNode CurrentNode in ParentNode.Nodes)
				{
					//check child node state then update this node's state accordingly
					if (CanCheckNode(CurrentNode))
					{
						if (CurrentNode.CheckState == CheckState.Checked || CurrentNode.CheckState == CheckState.Indeterminate)
						{
							if (CurrentNode.CheckState == CheckState.Indeterminate)
							{
								ParentCheckState = CheckState.Indeterminate;
							}

							Checked = true;
							IsUncheckedNode = false;
						}
						else
						{
							AllChecked = false;
						}
					}
				}

				if (AllChecked)
					ParentNode.CheckState = ParentCheckState;
				else if (Checked)
					ParentNode.CheckState = CheckState.Indeterminate;
				else if (IsUncheckedNode)
					ParentNode.CheckState = CheckState.Unchecked;
			}

			// The flag is cleared after EndUpdate, and Refresh repaints so the custom-drawn check
			// boxes reflect the new states.
			this.TreeListResources.EndUpdate();
			this.IsCheckingNodes = false;
			this.TreeListResources.Refresh();
		}

		/// <summary>
		/// Copies a node's check state to each checkable descendant that differs, recursing
		/// downward; entity nodes do not pass their state to their children. For an entity node,
		/// every other entity node in the tree with the same LogicalName gets the same state. The
		/// recursion stops because only nodes whose state still differs are changed. Example:
		/// ticking one of two copies of an entity ticks the other, and the recursion from that copy
		/// then finds the first one already matching.
		/// </summary>
		private void OnNodeChecked(TreeListNode TreeNode, DataNodeBase DataNode)
		{
			//check all children (eg. if it is checked, check all of the folders in it)
			//updated to allow filtering based on existing files
			DataNodeBase DataNodeTemp;
			if (!(DataNode is EntityMetadataNode))
			{
				foreach (TreeListNode TreeListNodeTemp in TreeNode.Nodes)
				{
					//don't enumerate if it cannot be added
					//the after check event will handle counting and refreshing
					if (this.CanCheckNode(TreeListNodeTemp) && TreeListNodeTemp.Checked != TreeNode.Checked)
					{
						TreeListNodeTemp.Checked = TreeNode.Checked;
						DataNodeTemp = (DataNodeBase)this.TreeListResources.GetDataRecordByNode(TreeListNodeTemp);
						this.OnNodeChecked(TreeListNodeTemp, DataNodeTemp);
					}
				}
			}

			if (DataNode is EntityMetadataNode)
			{
				EntityMetadataNode EntityNodeTemp = DataNode as EntityMetadataNode;
				// Scans every node in the tree on each call; the reference comparison with
				// DataNode leaves out the node that was just changed.
				List<TreeListNode> DuplicateNodes = this.TreeListResources.AllNodes().Where(TreeListNodeTemp => this.TreeListResources.GetDataRecordByNode(TreeListNodeTemp) is EntityMetadataNode 
					&& this.TreeListResources.GetDataRecordByNode(TreeListNodeTemp) != DataNode 
					&& ((EntityMetadataNode)this.TreeListResources.GetDataRecordByNode(TreeListNodeTemp)).EntityMetadata.LogicalName == EntityNodeTemp.EntityMetadata.LogicalName)
					.ToList();
				foreach (TreeListNode DuplicateNode in DuplicateNodes)
				{
					if (CanCheckNode(DuplicateNode) && DuplicateNode.Checked != TreeNode.Checked)
					{
						DuplicateNode.Checked = TreeNode.Checked;
						DataNodeTemp = (DataNodeBase)this.TreeListResources.GetDataRecordByNode(DuplicateNode);
						this.OnNodeChecked(DuplicateNode, DataNodeTemp);
					}
				}
			}


		}

		/// <summary>
		/// Draws the check box as disabled for any node that BeforeCheckNode would refuse, so what
		/// the user sees matches what the tree allows.
		/// </summary>
		private void TreeListResources_CustomDrawNodeCheckBox(object sender, DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventArgs e)
		{
			if (!this.CanCheckNode(e.Node))
				e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
		}

		#endregion //Events

	} // class frmAddProjectItems : DevExpress.XtraEditors.XtraForm
} // namespace CRM_Solution_Manager.Forms
