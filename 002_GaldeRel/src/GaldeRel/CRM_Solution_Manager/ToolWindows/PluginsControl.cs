using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BitFactory.Logging;

using DevExpress.XtraEditors;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;

namespace GaldeRel.CRM_Solution_Manager.ToolWindows
{
	/// <summary>
	/// The plug-ins tool window: the plug-in assemblies registered in the organization with their classes, steps and
	/// images. Edit opens the assembly, a class's step registration or a step; New Step makes a step for a class.
	/// </summary>
	public class PluginsControl : XtraUserControl
	{
		#region Fields

		private Guid mAssemblyId;
		private IOrganizationService mService;
		private TreeView TreeViewPlugins;
		private ToolStrip ToolStripPlugins;
		private ToolStripButton ToolStripButtonRefresh;
		private ToolStripButton ToolStripButtonEdit;
		private ToolStripButton ToolStripButtonNewStep;

		#endregion

		#region Constructors

		/// <summary>
		/// Shows the assembly of the given Id, or every registered assembly for Guid.Empty.
		/// </summary>
		public PluginsControl(Guid AssemblyId)
		{
			mAssemblyId = AssemblyId;

			TreeViewPlugins = new TreeView() { Name = "TreeViewPlugins", Dock = DockStyle.Fill, HideSelection = false };
			TreeViewPlugins.NodeMouseDoubleClick += (sender, e) => EditNode(e.Node);
			TreeViewPlugins.AfterSelect += (sender, e) => UpdateButtons();
			ToolStripButtonRefresh = new ToolStripButton("Refresh", null, (sender, e) => RefreshPlugins()) { Name = "ToolStripButtonRefresh" };
			ToolStripButtonEdit = new ToolStripButton("Edit", null, (sender, e) => EditNode(TreeViewPlugins.SelectedNode)) { Name = "ToolStripButtonEdit" };
			ToolStripButtonNewStep = new ToolStripButton("New Step", null, (sender, e) => NewStep(TreeViewPlugins.SelectedNode)) { Name = "ToolStripButtonNewStep" };
			ToolStripPlugins = new ToolStrip(ToolStripButtonRefresh, ToolStripButtonEdit, ToolStripButtonNewStep) { Name = "ToolStripPlugins", Dock = DockStyle.Top };

			Controls.Add(TreeViewPlugins);
			Controls.Add(ToolStripPlugins);
			Load += (sender, e) => RefreshPlugins();
			UpdateButtons();
		}

		#endregion

		private Logger Logger
		{
			get { return CRM_Solution_ManagerPackage.Logger; }
		}

		#region Loading

		/// <summary>
		/// Reads the assemblies, their classes, steps and images from the organization logged on to; nothing is
		/// listed while no one is logged on.
		/// </summary>
		public void RefreshPlugins()
		{
			TreeViewPlugins.Nodes.Clear();
			mService = CRM_Solution_ManagerPackage.CreateNewService();
			if (mService == null)
			{
				UpdateButtons();
				return;
			}

			Logger.LogInfo("Loading the plugins");
			CRM_Solution_ManagerPackage.ShowSplashScreen("Loading plugins...", "");
			try
			{
				List<ConditionExpression> AssemblyConditions = new List<ConditionExpression>();
				if (mAssemblyId != Guid.Empty)
				{
					AssemblyConditions.Add(new ConditionExpression("pluginassemblyid", ConditionOperator.Equal, mAssemblyId));
				}
				ColumnSet AssemblyColumns = new ColumnSet("name", "version", "culture", "publickeytoken", "description", "sourcetype", "isolationmode", "path", "createdon", "modifiedon");
				foreach (Entity AssemblyEntity in ObjectHelper.FindEntities(mService, "pluginassembly", AssemblyColumns, false, AssemblyConditions.ToArray()).Entities.OrderBy(EntityTemp => EntityTemp.GetAttributeValue<string>("name")))
				{
					CustomizationAssembly Assembly = new CustomizationAssembly(AssemblyEntity);
					TreeNode AssemblyNode = AddNode(TreeViewPlugins.Nodes, Assembly, Assembly.Name + " (" + Assembly.Version + ")");
					foreach (Entity ClassEntity in FindChildren("plugintype", "pluginassemblyid", Assembly.Id).OrderBy(EntityTemp => EntityTemp.GetAttributeValue<string>("typename")))
					{
						CustomizationClass Class = new CustomizationClass(ClassEntity) { Assembly = Assembly };
						TreeNode ClassNode = AddNode(AssemblyNode.Nodes, Class, Class.Name);
						foreach (Entity StepEntity in FindChildren("sdkmessageprocessingstep", "eventhandler", Class.Id))
						{
							CustomizationStep Step = new CustomizationStep(StepEntity, Class);
							TreeNode StepNode = AddNode(ClassNode.Nodes, Step, Step.Name + (Step.IsEnabled ? "" : " (disabled)"));
							foreach (Entity ImageEntity in FindChildren("sdkmessageprocessingstepimage", "sdkmessageprocessingstepid", Step.Id))
							{
								CustomizationImage Image = new CustomizationImage(ImageEntity, Step);
								AddNode(StepNode.Nodes, Image, Image.Name);
							}
						}
					}
					// CRM keeps no SDK version; an assembly with a step in the 4.0 post-operation stage was built on
					// the 4.0 SDK, any other on the 2011 one.
					bool Is40 = Assembly.Classes.SelectMany(ClassTemp => ClassTemp.Steps).Any(StepTemp => StepTemp.ExecutionStage == ePipelineExecutionStage.PostOperation40);
					Assembly.SdkVersion = Is40 ? new Version(4, 0) : new Version(5, 0);
				}
				TreeViewPlugins.ExpandAll();
			}
			catch (Exception ex)
			{
				CRM_Solution_ManagerPackage.ShowErrorMessage("There was an error loading the plugins.", "Error", ex);
			}
			finally
			{
				CRM_Solution_ManagerPackage.CloseSplashScreen();
			}
			UpdateButtons();
		}

		private IEnumerable<Entity> FindChildren(string EntityName, string ParentAttribute, Guid ParentId)
		{
			return ObjectHelper.FindEntities(mService, EntityName, new ColumnSet(true), false, new ConditionExpression(ParentAttribute, ConditionOperator.Equal, ParentId)).Entities;
		}

		private static TreeNode AddNode(TreeNodeCollection Nodes, object Item, string Text)
		{
			TreeNode Node = Nodes.Add(Text);
			Node.Tag = Item;
			return Node;
		}

		#endregion

		#region Editing

		private void UpdateButtons()
		{
			object Item = TreeViewPlugins.SelectedNode == null ? null : TreeViewPlugins.SelectedNode.Tag;
			ToolStripButtonEdit.Enabled = Item is CustomizationAssembly || Item is CustomizationClass || Item is CustomizationStep;
			ToolStripButtonNewStep.Enabled = Item is CustomizationClass;
		}

		/// <summary>
		/// An assembly opens with the file it is linked to in the solution, if any; a class opens the registration
		/// of its steps; a step opens itself. The list is read again after a change.
		/// </summary>
		private void EditNode(TreeNode Node)
		{
			if (Node == null)
			{
				return;
			}

			Form Dialog = null;
			if (Node.Tag is CustomizationAssembly)
			{
				CustomizationAssembly Assembly = (CustomizationAssembly)Node.Tag;
				CRMOrganization Organization = CRM_Solution_ManagerPackage.CurrentOrganization;
				AssemblyFile File = Organization == null ? null : Organization.GetAllFiles().OfType<AssemblyFile>().FirstOrDefault(FileTemp => FileTemp.CRMId == Assembly.Id);
				Dialog = new frmEditAssembly(mService, Assembly, File);
			}
			else if (Node.Tag is CustomizationClass)
			{
				Dialog = new frmRegisterSteps(mService, (CustomizationClass)Node.Tag);
			}
			else if (Node.Tag is CustomizationStep)
			{
				Dialog = new frmEditStep(mService, (CustomizationStep)Node.Tag);
			}

			if (Dialog != null && Dialog.ShowDialog() == DialogResult.OK)
			{
				RefreshPlugins();
			}
		}

		private void NewStep(TreeNode Node)
		{
			CustomizationClass Class = Node == null ? null : Node.Tag as CustomizationClass;
			if (Class != null && new frmEditStep(mService, new CustomizationStep() { Class = Class }).ShowDialog() == DialogResult.OK)
			{
				RefreshPlugins();
			}
		}

		#endregion
	}
}
