/*
 * Reacts to a new pick in the solution lookup by showing the current-solution option only when the
 * picked solution differs from the default one, then reloads the item list.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using EnvDTE;
using EnvDTE80;
using Solution = CRM_Solution_Manager_Common.ProxyClasses.Solution;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmAddProjectItems : XtraForm
    {

        private async void LookUpEditSolution_EditValueChanged(object sender, EventArgs e)
        {

            // The `as` cast gives null when nothing or a non-Solution value is selected, and that
            // case falls to the else branch.
            var solution = LookUpEditSolution.EditValue as Solution;
            if (mCurrentDefaultSolution != null && solution != null && solution.Id != mCurrentDefaultSolution.Id)
            {
                layoutControlItemCurrentSolution.Visibility = LayoutVisibility.Always;
            }
            else
            {
                // The box is cleared before it is hidden, so a hidden option never stays checked.
                checkEditAddToCurrentSolution.Checked = false;
                layoutControlItemCurrentSolution.Visibility = LayoutVisibility.Never;
            }

            // The items are reloaded after the visibility is settled, on every change of the
            // selection.
            await LoadItems();

        }
    }
}
