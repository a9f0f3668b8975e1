/*
 * Event handlers for the sitemap editor's lookup editors, its sub area privilege grid and the
 * control's disposal. The default dashboard lookup pushes each changed value into the edited
 * object, mCurrentObject, through its data bindings. The delete buttons on the lookups clear their
 * value. The privilege buttons treat mCurrentObject as a SubArea and then call RefreshPrivileges
 * so the grid shows the change.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using CRM_Solution_Manager_Common.XMLObjects;
using Microsoft.Crm.Sdk.Messages;

namespace CRM_Solution_Manager_Common
{
    public partial class SitemapEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private void LookUpEditDefaultDashboard_EditValueChanged(object sender, EventArgs e)
        {
            // The editor's value is validated first, then written through every binding, and then
            // the binding manager for mCurrentObject's DefaultDashboard member ends its edit, so
            // the object holds the new value right away.
            LookUpEditDefaultDashboard.DoValidate();
            if (LookUpEditDefaultDashboard.DataBindings.Count > 0)
            {
                foreach (System.Windows.Forms.Binding item in LookUpEditDefaultDashboard.DataBindings)
                {
                    item.WriteValue();
                }
            }
            LookUpEditDefaultDashboard.BindingContext[mCurrentObject, "DefaultDashboard"].EndCurrentEdit();
        }

        private void LookUpEditEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.LookUpEdit src = sender as DevExpress.XtraEditors.LookUpEdit;
            if (src != null && e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                // The entity lookup clears to an empty string, while the dashboard lookup below
                // clears to Guid.Empty.
                src.EditValue = "";
            }
        }

        private void LookUpEditDefaultDashboard_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.LookUpEdit src = sender as DevExpress.XtraEditors.LookUpEdit;

            if (src != null && e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                src.EditValue = Guid.Empty;
            }
        }
        #region Sub area privileges

        private void barButtonItemNewPrivilege_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ((SubArea)mCurrentObject).AddNewPrivilege();
            RefreshPrivileges();
        }

        private void barButtonItemRemovePrivilege_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The selected row handles are copied before any element is removed, and the grid is
            // refreshed only after the loop.
            List<Int32> rows = new List<Int32>(gridViewPrivileges.GetSelectedRows());

            PrivilegeItem pi;

            foreach (Int32 row in rows)
            {
                pi = (PrivilegeItem)gridViewPrivileges.GetRow(row);
                pi.Element.Remove();
            }
            RefreshPrivileges();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                // Any exception thrown while disposing is caught and dropped, so Dispose does not
                // throw to its caller.
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }
    }
}
