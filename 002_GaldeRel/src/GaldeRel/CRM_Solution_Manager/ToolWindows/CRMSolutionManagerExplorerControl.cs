/*
 * Shows the current organization's entities, minus intersect entities, as a checkable tree with a
 * footer that counts checked nodes, and keeps that tree in step with the package's static logon
 * and metadata events. On load, the handlers are subscribed only when the license check passes,
 * and cached metadata, if present, is fetched asynchronously and bound. A metadata refresh arrives
 * as two events: the refreshing event shows the loading panel and the refreshed event rebinds the
 * tree and hides it. The toolbar refresh buttons only ask the package to refresh, so the tree
 * changes when those events come back. When there is no metadata or the user logs off, the control
 * is cleared and disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;

using BitFactory.Logging;

using CustomControls;

using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using EnvDTE;
using EnvDTE80;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Client;

namespace GaldeRel.CRM_Solution_Manager.ToolWindows
{
	public partial class CRMSolutionManagerExplorerControl : DevExpress.XtraEditors.XtraUserControl
	{
		#region Variable Declarations

		/// <summary>
		/// Set by ShowLoadingPanel and disposed and cleared by HideLoadingPanel, so a refreshing
		/// event and its later refreshed event share the same panel.
		/// </summary>
		private Controls.LoadingPanel mLoadingPanel = null;

		#endregion Variable Declarations
		
        /// <summary>
        /// Reads the package-wide logger on every access rather than keeping a copy.
        /// </summary>
        private BitFactory.Logging.Logger Logger
        {
			get
			{
				return CRM_Solution_ManagerPackage.Logger;
			}
        }

		public CRMSolutionManagerExplorerControl()
		{
            Logger.LogInfo("CRMSolutionManagerExplorerControl() constructor");
            
            InitializeComponent();

            Logger.LogInfo("CRMSolutionManagerExplorerControl() initialization complete");
        }
        
		/// <summary>
		/// If the license check fails, no event handlers are attached, so this control stays
		/// disabled and ignores later logons and refreshes.
		/// </summary>
		private async void CRMSolutionManagerExplorer_Load(object sender, EventArgs e)
		{
            Logger.LogInfo("CRMSolutionManagerExplorer_Load");
		
			UserLookAndFeel.Default.SkinName = CRM_Solution_ManagerPackage.GetSkinName();

			if (CRM_Solution_ManagerPackage.IsValidLicense(true))
			{
				CRM_Solution_ManagerPackage.LoggedOntoOrganizationEvent += new CRM_Solution_ManagerPackage.LoggedOntoOrganizationHandler(CRM_Solution_ManagerPackage_LoggedOntoOrganization);
				CRM_Solution_ManagerPackage.LoggedOffOrganizationEvent += new CRM_Solution_ManagerPackage.LoggedOffOrganizationHandler(CRM_Solution_ManagerPackage_LoggedOffOrganization);
				CRM_Solution_ManagerPackage.MetadataRefreshingEvent += new CRM_Solution_ManagerPackage.MetadataRefreshingHandler(CRM_Solution_ManagerPackage_MetadataRefreshingEvent);
				CRM_Solution_ManagerPackage.MetadataRefreshedEvent += new CRM_Solution_ManagerPackage.MetadataRefreshedHandler(CRM_Solution_ManagerPackage_MetadataRefreshedEvent);

				if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
				{
					Cursor = Cursors.WaitCursor;

					ShowLoadingPanel();

                    try
                    {
                        var EntityMetas = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);

                        ProcessEntityMetadata(EntityMetas);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex.ToString());
                    }
                    finally
                    {
                        // Runs in finally so that a failed metadata fetch, which is only logged,
                        // does not leave the overlay and wait cursor in place.
                        HideLoadingPanel();

                        Cursor = Cursors.Default;
                    }
				}
				else
				{
					DisableWindow();
				}
			}
			else
			{
                TreeListEntities.EmptyRecordsetText = "Invalid CRM Solution Manager License";

                DisableWindow();
			}
		}

		private void ProcessEntityMetadata(IList<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> EntityMetas)
		{
			if (EntityMetas != null)
			{
				// Reassigning the parameter builds a new list and leaves the caller's list
				// unchanged; for example, 10 entities of which 3 are intersect bind 7 rows.
				EntityMetas = EntityMetas.Where(EntityMetaTemp => EntityMetaTemp.IsIntersect == false).ToList();

				Logger.LogInfo("Setting the datasource.");
				
				TreeListEntities.DataSource = EntityMetas;
				TreeListEntities.TopVisibleNodeIndex = 0;

				// Undoes an earlier DisableWindow once there is data to show.
				Enabled = true;

				UpdateButtonEnabledDisabled();
				
				// Repaints the tree so the custom footer count is recomputed for the new data.
				AfterCheckNode();
			}
			else
			{
				// A null list clears the rows but leaves Enabled and the button states as they
				// were.
				TreeListEntities.DataSource = null;
			}
		}

		/// <summary>
		/// Clearing the data source lets the tree show its EmptyRecordsetText, and disabling the
		/// control blocks input until metadata is bound again.
		/// </summary>
		private void DisableWindow()
		{
			UpdateButtonEnabledDisabled();
			
			TreeListEntities.DataSource = null;
				
			Enabled = false;
		}

		/// <summary>
		/// The panel shown here is hidden by the refreshed handler, not by this one.
		/// </summary>
		private async void CRM_Solution_ManagerPackage_MetadataRefreshingEvent(EventArgs e)
		{
			if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
			{	
				Cursor = Cursors.WaitCursor;

				ShowLoadingPanel();
			}
			else
			{
				DisableWindow();
			}
		}

		private async void CRM_Solution_ManagerPackage_MetadataRefreshedEvent(EventArgs e)
		{
			if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
			{
				// Binds the already cached Entities instead of fetching them again as the load
				// path does.
				ProcessEntityMetadata(CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities);
				
				HideLoadingPanel();

				Cursor = Cursors.Default;
			}
			else
			{
				DisableWindow();
			}
		}

		private void CRM_Solution_ManagerPackage_LoggedOntoOrganization(EventArgs e)
		{
			if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
			{
				Cursor = Cursors.WaitCursor;
	
				// The panel is shown and hidden within this same synchronous call.
				ShowLoadingPanel();

				ProcessEntityMetadata(CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.Entities);
				
				HideLoadingPanel();

				Cursor = Cursors.Default;
			}
			else
			{
				DisableWindow();
			}
		}

		private void CRM_Solution_ManagerPackage_LoggedOffOrganization(EventArgs e)
		{
			DisableWindow();
		}

		/// <summary>
		/// The Edit button follows the login state here, but each focus change later enables it
		/// only when exactly one node is selected.
		/// </summary>
		private void UpdateButtonEnabledDisabled()
		{
			bool LoggedIn = CRM_Solution_ManagerPackage.IsLoggedIn;
			
			BarButtonItemRefresh.Enabled = LoggedIn;
			BarButtonItemEditEntity.Enabled = LoggedIn;
		}

		private void BarButtonItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CRM_Solution_ManagerPackage.LogonToOrganizationIfNecessary())
			{
				if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
				{
					// Passes false, where the clear-cache button passes true; otherwise the two
					// handlers are the same.
					CRM_Solution_ManagerPackage.RefreshMetadataCacheAsync(false);
				}
			}
		}

		private void BarButtonItemClearCacheAndRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CRM_Solution_ManagerPackage.LogonToOrganizationIfNecessary())
			{
				if (CRM_Solution_ManagerPackage.CurrentOrganizationMetadata != null)
				{
					CRM_Solution_ManagerPackage.RefreshMetadataCacheAsync(true);
				}
			}
		}

		private void ShowLoadingPanel()
		{
			Logger.LogInfo("ShowLoadingPanel()");

			// A prior DisableWindow may have left the control disabled while the panel is shown
			// over it.
			Enabled = true;

			mLoadingPanel = new Controls.LoadingPanel(this, UserLookAndFeel.Default);
		}

		private void HideLoadingPanel()
		{
			// The null check makes a second call, or a call with no panel shown, do nothing.
			if (mLoadingPanel != null)
			{
				mLoadingPanel.Dispose();
				mLoadingPanel = null;
			}
		}

		private async void BarButtonItemCreateEarlyBoundClass_ItemClick(object sender, ItemClickEventArgs e)
		{
        }

		private void TreeListEntities_AfterCheckNode(object sender, NodeEventArgs e)
		{
			AfterCheckNode();
		}

		private void AfterCheckNode()
		{
			TreeListEntities.Refresh();
		}

		private void TreeListEntities_GetCustomSummaryValue(object sender, GetCustomSummaryValueEventArgs e)
		{
			// The column's "{0} Selected" format turns this count into the footer text; for
			// example, 4 checked nodes show "4 Selected".
			var NodesChecked = TreeListEntities.AllNodes().Where(NodeTemp => NodeTemp.CheckState == CheckState.Checked).ToList();
			
			e.CustomValue = NodesChecked.Count();
		}

		private void TreeListEntities_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// The tree allows multi-select, so selecting zero nodes or two or more nodes turns
			// Edit off.
			BarButtonItemEditEntity.Enabled = TreeListEntities.Selection.Count == 1;
		}

		private void BarButtonItemEditEntity_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The `as` cast yields null if the focused record is not an EntityMetadata, and the
			// form is then built with null.
			var Form = new Forms.frmEditEntity(TreeListEntities.GetDataRecordByNode(TreeListEntities.FocusedNode) as GaldeRel.Crm.Common2011.Metadata.EntityMetadata);

			Form.ShowDialog();
		}
	}
}
