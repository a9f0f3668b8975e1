using System;
using System.ServiceModel;
using System.Windows.Forms;
using CRM_Solution_Manager.RemoteService;
using CRM_Solution_Manager.RemoteService.CRM_Solution_Manager_Service;
using CRM_Solution_Manager.Utils;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using CRM_Solution_Manager_Common.ProxyClasses.CustomEntities;
using CRM_Solution_Manager_Common.SsCommon;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using EnvDTE;
using EnvDTE80;
using Logger;
using CRM_Solution_Manager.Utils.GridView;
using GaldeRel.EnvDteHelper;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmAddProjectItems : XtraForm
    {

        /// <summary>
        /// Handler for a change of solution in the lookup. It shows the "add to current solution"
        /// option only when a solution other than the current default is chosen, then reloads the
        /// item list.
        /// </summary>
        private async void LookUpEditSolution_EditValueChanged(object sender, EventArgs e)
        {

            var solution = LookUpEditSolution.EditValue as Solution;
            if (mCurrentDefaultSolution != null && solution != null && solution.Id != mCurrentDefaultSolution.Id)
            {
                layoutControlItemCurrentSolution.Visibility = LayoutVisibility.Always;
            }
            else
            {
                // Clear the check before hiding the option so a hidden, previously ticked choice
                // is not carried into a later add.
                checkEditAddToCurrentSolution.Checked = false;
                layoutControlItemCurrentSolution.Visibility = LayoutVisibility.Never;
            }

            // The item list reloads on every change, including when the option is hidden.
            await LoadItems();

        }
    }
}
