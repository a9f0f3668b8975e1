using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BitFactory.Logging;

using CustomControls;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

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
	/// images, in a tree list in virtual mode over their records. Edit opens the assembly, a class's step registration
	/// or a step. Nothing is listed without a valid licence.
	/// </summary>
	public class PluginsControl : XtraUserControl
	{
		#region Fields

		private Guid mAssemblyId;
		private IOrganizationService mService;
		private MyTreeList TreeListPlugins;
		private ToolStrip ToolStripPlugins;
		private ToolStripButton ToolStripButtonRefresh;
		private ToolStripButton ToolStripButtonEdit;

		#endregion

		#region Constructors

		/// <summary>
		/// Shows the assembly of the given Id, or every registered assembly for Guid.Empty.
		/// </summary>
		public PluginsControl(Guid AssemblyId)
		{
			mAssemblyId = AssemblyId;

			// The columns are those that the records fill.
			TreeListPlugins = new MyTreeList() { Name = "TreeListPlugins", Dock = DockStyle.Fill, AllowCheckAll = false, EmptyRecordsetText = "Please Connect to a CRM Organization" };
			TreeListPlugins.Columns.AddRange(new TreeListColumn[]
			{
				new TreeListColumn() { Caption = "Name", FieldName = "Name", Visible = true, VisibleIndex = 0, SortOrder = SortOrder.Ascending },
				new TreeListColumn() { Caption = "Message", FieldName = "MessageName", Visible = true, VisibleIndex = 1 },
				new TreeListColumn() { Caption = "Entity", FieldName = "EntityName", Visible = true, VisibleIndex = 2 }
			});
			TreeListPlugins.OptionsBehavior.AllowExpandOnDblClick = false;
			TreeListPlugins.OptionsView.ShowIndicator = false;
			TreeListPlugins.MouseDoubleClick += TreeListPlugins_MouseDoubleClick;
			TreeListPlugins.FocusedNodeChanged += (sender, e) => UpdateButtons();
			ToolStripButtonRefresh = new ToolStripButton("Refresh", null, (sender, e) => RefreshPlugins()) { Name = "ToolStripButtonRefresh" };
			ToolStripButtonEdit = new ToolStripButton("Edit", null, (sender, e) => EditNode(TreeListPlugins.FocusedNode)) { Name = "ToolStripButtonEdit" };
			ToolStripPlugins = new ToolStrip(ToolStripButtonRefresh, ToolStripButtonEdit) { Name = "ToolStripPlugins", Dock = DockStyle.Top };

			Controls.Add(TreeListPlugins);
			Controls.Add(ToolStripPlugins);
			Load += PluginsControl_Load;
			UpdateButtons();
		}

		#endregion

		private Logger Logger
		{
			get { return CRM_Solution_ManagerPackage.Logger; }
		}

		#region Loading

		/// <summary>
		/// As the explorer does: without a valid licence it asks for one, and nothing is read or listed.
		/// </summary>
		private void PluginsControl_Load(object sender, EventArgs e)
		{
			if (CRM_Solution_ManagerPackage.IsValidLicense(true))
			{
				RefreshPlugins();
			}
			else
			{
				TreeListPlugins.EmptyRecordsetText = "Invalid CRM Solution Manager License";
				Enabled = false;
			}
		}

		/// <summary>
		/// Reads the assemblies, their classes, steps and images from the organization logged on to; nothing is
		/// listed while no one is logged on.
		/// </summary>
		public void RefreshPlugins()
		{
			AssemblyList Assemblies = new AssemblyList();
			TreeListPlugins.DataSource = Assemblies;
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
				foreach (Entity AssemblyEntity in ObjectHelper.FindEntities(mService, "pluginassembly", AssemblyColumns, false, AssemblyConditions.ToArray()).Entities)
				{
					CustomizationAssembly Assembly = new CustomizationAssembly(AssemblyEntity);
					Assemblies.Add(Assembly);
					foreach (Entity ClassEntity in FindChildren("plugintype", "pluginassemblyid", Assembly.Id))
					{
						CustomizationClass Class = new CustomizationClass(ClassEntity) { Assembly = Assembly };
						foreach (Entity StepEntity in FindChildren("sdkmessageprocessingstep", "eventhandler", Class.Id))
						{
							CustomizationStep Step = new CustomizationStep(StepEntity, Class);
							foreach (Entity ImageEntity in FindChildren("sdkmessageprocessingstepimage", "sdkmessageprocessingstepid", Step.Id))
							{
								new CustomizationImage(ImageEntity, Step);
							}
						}
					}
					// CRM keeps no SDK version; an assembly with a step in the 4.0 post-operation stage was built on
					// the 4.0 SDK, any other on the 2011 one.
					bool Is40 = Assembly.Classes.SelectMany(ClassTemp => ClassTemp.Steps).Any(StepTemp => StepTemp.ExecutionStage == ePipelineExecutionStage.PostOperation40);
					Assembly.SdkVersion = Is40 ? new Version(4, 0) : new Version(5, 0);
				}
				TreeListPlugins.RefreshDataSource();
				TreeListPlugins.ExpandAll();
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

		/// <summary>
		/// The tree list's data: the assemblies read are its root nodes, and each record gives its children.
		/// </summary>
		private class AssemblyList : List<CustomizationAssembly>, TreeList.IVirtualTreeListData
		{
			public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
			{
				info.Children = this;
			}

			public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
			{
			}

			public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
			{
			}
		}

		#endregion

		#region Editing

		private void UpdateButtons()
		{
			object Item = TreeListPlugins.GetDataRecordByNode(TreeListPlugins.FocusedNode);
			ToolStripButtonEdit.Enabled = Item is CustomizationAssembly || Item is CustomizationClass || Item is CustomizationStep;
		}

		private void TreeListPlugins_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TreeListHitInfo Hit = TreeListPlugins.CalcHitInfo(e.Location);
			if (Hit.HitInfoType == HitInfoType.Cell || Hit.HitInfoType == HitInfoType.Row)
			{
				EditNode(Hit.Node);
			}
		}

		/// <summary>
		/// An assembly opens with the file it is linked to in the solution, if any; a class opens the registration
		/// of its steps; a step opens itself. The list is read again after a change.
		/// </summary>
		private void EditNode(TreeListNode Node)
		{
			object Item = TreeListPlugins.GetDataRecordByNode(Node);
			Form Dialog = null;
			if (Item is CustomizationAssembly)
			{
				CustomizationAssembly Assembly = (CustomizationAssembly)Item;
				CRMOrganization Organization = CRM_Solution_ManagerPackage.CurrentOrganization;
				AssemblyFile File = Organization == null ? null : Organization.GetAllFiles().OfType<AssemblyFile>().FirstOrDefault(FileTemp => FileTemp.CRMId == Assembly.Id);
				Dialog = new frmEditAssembly(mService, Assembly, File);
			}
			else if (Item is CustomizationClass)
			{
				Dialog = new frmRegisterSteps(mService, (CustomizationClass)Item);
			}
			else if (Item is CustomizationStep)
			{
				Dialog = new frmEditStep(mService, (CustomizationStep)Item);
			}

			if (Dialog != null && Dialog.ShowDialog() == DialogResult.OK)
			{
				RefreshPlugins();
			}
		}

		#endregion
	}
}
