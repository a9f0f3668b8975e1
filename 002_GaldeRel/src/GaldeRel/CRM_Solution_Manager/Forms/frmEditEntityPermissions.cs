/*
 * Lets the user pick a customizable entity and step each role's privilege depth for that entity,
 * then writes the changes back through the CRM organization service. On load it creates a service,
 * fills the entity lookup from cached metadata, reads the roles, and fetches each role's
 * privileges into RoleContainer objects bound to the grid. Clicks on a cell, a role name or a
 * column header move depths forward through GetNextValue, whose cycle depends on the selected
 * entity's ownership type. SaveChanges sends dirty privileges per role as add and remove batches,
 * then adds the touched roles to the current solution unless it is "default". The shared
 * mRoleContainers list must be filled by RefreshData before the handlers that read it run.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmEditEntityPermissions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in Load. Every query and save goes through this one instance, and the save loop
        /// also passes it to each batch as its proxy.
        /// </summary>
        IOrganizationService mService;
        /// <summary>
        /// One container per role, in the order GetAllRoles returned them. It is the grid's data
        /// source and is also read by OnLookupEditEntityChanged, IsPrivilegeChanged and
        /// SaveChanges. Each refresh replaces it, so unsaved edits are dropped.
        /// </summary>
        List<RoleContainer> mRoleContainers;

        public frmEditEntityPermissions()
        {
            InitializeComponent();
        }

        IOrganizationService Service { get { return mService; } }

        private void frmEditEntityPermissions_Load(object sender, EventArgs e)
        {
            // The service has to exist before RefreshData, because its background queries call
            // Service.
            mService = CRM_Solution_ManagerPackage.CreateNewService();
            // RefreshData is async void and returns at its first await, so the splash screen
            // closes while loading goes on. The form is already disabled by then, which blocks
            // input until loading ends.
            RefreshData();
            CRM_Solution_ManagerPackage.CloseSplashScreen();
        }

        /// <summary>
        /// The steps run in a fixed order: the lookup source, then roles, then their privilege
        /// containers. After that, OnLookupEditEntityChanged reapplies any entity still selected to
        /// the new containers. Groups are expanded last because the view is grouped by one column.
        /// </summary>
        private async void RefreshData()
        {
            GridViewPermissions.ShowLoadingPanel();
            Enabled = false;

            // Only entities whose IsCustomizable value is true are listed, sorted by display name.
            LookUpEditEntity.Properties.DataSource = (from MetaTemp in await GetEntityMetadatas()
                                                      where MetaTemp.IsCustomizable.Value
                                                      orderby MetaTemp.ControlDisplayName
                                                      select MetaTemp).ToList();
            var Roles = await GetAllRoles();
            mRoleContainers = await GetRoleContainers(Roles);
            GridControlPermissions.DataSource = mRoleContainers;
            OnLookupEditEntityChanged();
            OnPrivilegeChanged();
            GridViewPermissions.ExpandAllGroups();
            Enabled = true;
            GridViewPermissions.HideLoadingPanel();
        }

        public Task<IList<GaldeRel.Crm.Common2011.Metadata.EntityMetadata>> GetEntityMetadatas()
        {
            // Reads through the package's organization metadata, which is given factories for both
            // the discovery and the organization service.
            return CRM_Solution_ManagerPackage.CurrentOrganizationMetadata
                .GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
        }

        public Task<List<Entity>> GetAllRoles()
        {
            return Task.Run(() =>
            {
                // Reads name and business unit for roles whose parentroleid is null, except the
                // two roles named in the NotIn list.
                return Service.FindEntities("role", new ColumnSet("name", "businessunitid"), false,
                                         new ConditionExpression("parentroleid", ConditionOperator.Null),
                                         new ConditionExpression("name", ConditionOperator.NotIn, new object[] { "System Administrator", "Support User" }))
                                                                                                                             .Entities
                                                                                                                             .ToList();
            });
        }

        public Task<EntityMetadata> GetEntityMetadata(string EntityLogicalName)
        {
            return Task.Run(() =>
            {
                // Loads the metadata of one entity by logical name on a background thread, using
                // the same package cache and factories as GetEntityMetadatas.
                return CRM_Solution_ManagerPackage.CurrentOrganizationMetadata
                            .GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, EntityLogicalName);
            });
        }

        public Task<List<RoleContainer>> GetRoleContainers(List<Entity> Roles)
        {
            // Sends one RetrieveRolePrivilegesRole request per role, one after another on a single
            // background thread, so N roles cost N round trips.
            return Task.Run(() =>
            {
                var ResultTemp = new List<RoleContainer>();

                foreach (var Role in Roles)
                {
                    var RetrieveRequest = new RetrieveRolePrivilegesRoleRequest();
                    RetrieveRequest.RoleId = Role.Id;

                    var Response = Service.Execute(RetrieveRequest) as RetrieveRolePrivilegesRoleResponse;

                    // Each container keeps the role entity together with every privilege the role
                    // currently holds, across all entities. The selected entity narrows this later
                    // through AvailablePrivileges.
                    ResultTemp.Add(new RoleContainer(Role, Response.RolePrivileges.ToList()));
                }

                return ResultTemp;
            });
        }

        private void GridViewPermissions_MouseMove(object sender, MouseEventArgs e)
        {
            UpdateGridCursor();
        }

        /// <summary>
        /// Shows the hand cursor only where a click has an effect: headers other than Role once an
        /// entity is selected, role-name cells, and privilege cells whose depth is not -2.
        /// </summary>
        private void UpdateGridCursor()
        {
            var PointTemp = GridControlPermissions.PointToClient(MousePosition);
            var HitInfo = GridViewPermissions.CalcHitInfo(PointTemp);
            var RoleContainerTemp = GridViewPermissions.GetRow(HitInfo.RowHandle) as RoleContainer;
            var MetaTemp = LookUpEditEntity.EditValue as EntityMetadata;

            if (HitInfo.InColumnPanel && HitInfo.Column != GridColumnRoleName && MetaTemp != null)
            {
                // Share and Assign headers show the hand only for user-owned entities. Every other
                // header shows it whatever the ownership type.
                if (MetaTemp.OwnershipType == eOwnershipTypes.UserOwned ||
                    (HitInfo.Column != GridColumnShare && HitInfo.Column != GridColumnAssign))
                {
                    GridControlPermissions.Cursor = Cursors.Hand;
                    return;
                }
            }

            if (HitInfo.InRowCell && HitInfo.Column == GridColumnRoleName)
            {
                GridControlPermissions.Cursor = Cursors.Hand;
                return;
            }

            // Column tags are the privilege-type numbers set in the designer (Create 1 through
            // AppendTo 8) and are unboxed straight to ePrivilegeType. A depth of -2 keeps the
            // default cursor.
            if (RoleContainerTemp != null && HitInfo.Column != null && HitInfo.Column.Tag != null &&
                RoleContainerTemp.GetPrivilgeDepth((ePrivilegeType)HitInfo.Column.Tag) != -2)
            {
                GridControlPermissions.Cursor = Cursors.Hand;
                return;
            }

            GridControlPermissions.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles three click targets: a single privilege cell, a role name (the whole row), and a
        /// privilege column header (the whole column).
        /// </summary>
        private void GridViewPermissions_MouseUp(object sender, MouseEventArgs e)
        {
            var PointTemp = GridControlPermissions.PointToClient(MousePosition);
            var HitInfo = GridViewPermissions.CalcHitInfo(PointTemp);

            var MetaTemp = LookUpEditEntity.EditValue as EntityMetadata;

            if (HitInfo.InRowCell)
            {
                var RoleContainerTemp = GridViewPermissions.GetRow(HitInfo.RowHandle) as RoleContainer;

                if (RoleContainerTemp != null)
                {
                    if (HitInfo.Column != GridColumnRoleName && HitInfo.Column.Tag != null)
                    {
                        // A cell click moves that one privilege forward one step in the
                        // GetNextValue cycle.
                        var DepthTemp = RoleContainerTemp.GetPrivilgeDepth((ePrivilegeType)HitInfo.Column.Tag);
                        var NewDepth = GetNextValue(DepthTemp);
                        RoleContainerTemp.SetPrivilegeDepth((ePrivilegeType)HitInfo.Column.Tag, NewDepth);
                        GridViewPermissions.RefreshRowCell(HitInfo.RowHandle, HitInfo.Column);
                    }
                    else if (HitInfo.Column == GridColumnRoleName)
                    {
                        // A role-name click finds the row's lowest depth and moves every privilege
                        // at that depth forward one step. With Create 0 and the rest 2 on a
                        // user-owned entity, only Create moves to 1, so repeated clicks raise the
                        // row level by level.
                        var DepthTemp = Math.Min(RoleContainerTemp.Append, RoleContainerTemp.AppendTo);
                        DepthTemp = Math.Min(RoleContainerTemp.Create, DepthTemp);
                        DepthTemp = Math.Min(RoleContainerTemp.Delete, DepthTemp);
                        DepthTemp = Math.Min(RoleContainerTemp.Read, DepthTemp);
                        DepthTemp = Math.Min(RoleContainerTemp.Write, DepthTemp);

                        if (MetaTemp != null)
                        {
                            // Assign and Share count toward the minimum only when the entity is
                            // not organization-owned. They are still reassigned below if they
                            // happen to equal the minimum.
                            if (MetaTemp.OwnershipType != eOwnershipTypes.OrganizationOwned)
                            {
                                DepthTemp = Math.Min(RoleContainerTemp.Assign, DepthTemp);
                                DepthTemp = Math.Min(RoleContainerTemp.Share, DepthTemp);
                            }
                        }

                        var NewDepth = GetNextValue(DepthTemp);

                        if (RoleContainerTemp.Append == DepthTemp)
                            RoleContainerTemp.Append = NewDepth;
                        if (RoleContainerTemp.AppendTo == DepthTemp)
                            RoleContainerTemp.AppendTo = NewDepth;
                        if (RoleContainerTemp.Assign == DepthTemp)
                            RoleContainerTemp.Assign = NewDepth;
                        if (RoleContainerTemp.Create == DepthTemp)
                            RoleContainerTemp.Create = NewDepth;
                        if (RoleContainerTemp.Delete == DepthTemp)
                            RoleContainerTemp.Delete = NewDepth;
                        if (RoleContainerTemp.Read == DepthTemp)
                            RoleContainerTemp.Read = NewDepth;
                        if (RoleContainerTemp.Share == DepthTemp)
                            RoleContainerTemp.Share = NewDepth;
                        if (RoleContainerTemp.Write == DepthTemp)
                            RoleContainerTemp.Write = NewDepth;

                        GridViewPermissions.RefreshRow(HitInfo.RowHandle);
                    }
                }
            }
            else if (HitInfo.InColumnPanel && HitInfo.Column != null && HitInfo.Column != GridColumnRoleName && HitInfo.Column.Tag != null)
            {
                var PrivilegeTypeTemp = (ePrivilegeType)HitInfo.Column.Tag;
                // Starts at 3, the top of the cycle, so the loop finds the lowest depth among rows
                // where the privilege is not -2.
                int DepthTemp = 3;

                // DataRowCount and GetRow(i) cover every data row handle, including rows inside
                // collapsed groups. The null checks skip anything that gives no RoleContainer.
                for (int i = 0; i < GridViewPermissions.DataRowCount; i++)
                {
                    var RoleContainerTemp = GridViewPermissions.GetRow(i) as RoleContainer;

                    if (RoleContainerTemp != null)
                    {
                        if (RoleContainerTemp.GetPrivilgeDepth(PrivilegeTypeTemp) > -2)
                        {
                            DepthTemp = Math.Min(DepthTemp, RoleContainerTemp.GetPrivilgeDepth(PrivilegeTypeTemp));
                        }
                    }
                }

                // Only rows at that lowest depth move. On a user-owned entity, depths 1, 3, 1
                // become 2, 3, 2. If every row is -2, the minimum stays 3 and no row matches, so
                // nothing changes.
                var NewDepth = GetNextValue(DepthTemp);

                for (int i = 0; i < GridViewPermissions.DataRowCount; i++)
                {
                    var RoleContainerTemp = GridViewPermissions.GetRow(i) as RoleContainer;

                    if (RoleContainerTemp != null && RoleContainerTemp.GetPrivilgeDepth(PrivilegeTypeTemp) == DepthTemp)
                    {
                        RoleContainerTemp.SetPrivilegeDepth(PrivilegeTypeTemp, NewDepth);
                    }
                }
                
                // The whole view is refreshed because any number of rows may have changed.
                GridViewPermissions.RefreshData();
            }

            // Runs after every mouse-up, including clicks that changed nothing, so the Save
            // buttons and the cursor stay current.
            OnPrivilegeChanged();
            UpdateGridCursor();
        }

        /// <summary>
        /// Organization-owned entities toggle between 3 and -1, and any value other than 3 goes to
        /// 3. Other ownership types step -1, 0, 1, 2, 3 and then back to -1. With no entity
        /// selected the result is -2.
        /// </summary>
        private int GetNextValue(int CurrentValue)
        {
            var MetaTemp = LookUpEditEntity.EditValue as EntityMetadata;

            if (MetaTemp != null)
            {
                //If organization OwnershipType only return 2 avalable values
                if (MetaTemp.OwnershipType.GetValueOrDefault() == eOwnershipTypes.OrganizationOwned)
                {
                    if (CurrentValue == 3)
                        return -1;
                    else
                        return 3;
                }
                else
                {
                    if (CurrentValue == 3)
                        return -1;
                    else
                        return CurrentValue + 1;
                }
            }

            return -2;
        }

        private void LookUpEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            OnLookupEditEntityChanged();
        }

        /// <summary>
        /// Copies the selected entity's privilege list into every container so the grid shows
        /// depths for that entity. With nothing selected the containers are left as they were. The
        /// grid is then rebound to show the new values.
        /// </summary>
        private void OnLookupEditEntityChanged()
        {
            GridViewPermissions.ShowLoadingPanel();
            Enabled = false;

            var MetaTemp = LookUpEditEntity.EditValue as EntityMetadata;

            if (MetaTemp != null)
            {
                foreach (var RoleContainer in mRoleContainers)
                {
                    RoleContainer.AvailablePrivileges = MetaTemp.Privileges.ToList();
                }
            }

            GridControlPermissions.RefreshDataSource();

            Enabled = true;
            GridViewPermissions.HideLoadingPanel();
        }

        private void BarButtonItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks for confirmation only when some container is dirty, because RefreshData drops
            // every edit.
            if (!IsPrivilegeChanged || 
                DevExpress.XtraEditors.XtraMessageBox.Show("You will lose any changes you have made. Would you like to continue?", "Resfresh?", 
                                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                RefreshData();
            }
        }

        private void BarButtonItemSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveChanges();
        }

        private void BarButtonItemSaveAndClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SaveChanges reports its failures itself and does not throw them here, so the form
            // then closes with OK. If any privilege is still dirty, the FormClosing prompt still
            // appears.
            SaveChanges();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Marks whether a batch of privileges is granted or revoked.
        /// </summary>
        enum eAction
        {
            Add,
            Remove
        }

        /// <summary>
        /// First groups dirty privileges into per-role batches. Then it sends them, logs any
        /// failures, adds the touched roles to the current solution, and finally refreshes the
        /// dirty state.
        /// </summary>
        private void SaveChanges()
        {
            Enabled = false;
            CRM_Solution_ManagerPackage.ShowSplashScreen("Updating Role/s", "");

            // Only one batch runs at a time. All batches share the single service instance.
            int MaxDegreeOfParallelism = 1;

            // Each entry holds a role, an action and that role's privileges. A role with both
            // grants and revocations gives two entries.
            var TaskList = new List<Tuple<RoleContainer, eAction, List<RolePrivilegeContainer>>>();

            foreach(var RoleContainerTemp in mRoleContainers)
            {
                var AddList = new List<RolePrivilegeContainer>();
                var RemoveList = new List<RolePrivilegeContainer>();

                foreach (var PrivilegeContainer in RoleContainerTemp.RolePrivilegeContainers)
                {
                    // Depth 0 or more is granted and -1 is revoked. Dirty privileges at any other
                    // depth are left unsent and stay dirty.
                    if (PrivilegeContainer.IsDirty && PrivilegeContainer.Depth >= 0)
                    {
                        AddList.Add(PrivilegeContainer);
                    }
                    else if (PrivilegeContainer.IsDirty && PrivilegeContainer.Depth == -1)
                    {
                        RemoveList.Add(PrivilegeContainer);
                    }
                }

                if (AddList.Count > 0)
                {
                    TaskList.Add(new Tuple<RoleContainer, eAction, List<RolePrivilegeContainer>>(RoleContainerTemp, eAction.Add, AddList));
                }

                if (RemoveList.Count > 0)
                {
                    TaskList.Add(new Tuple<RoleContainer, eAction, List<RolePrivilegeContainer>>(RoleContainerTemp, eAction.Remove, RemoveList));
                }
            }

            AggregateException SaveException = null;

            try
            {
                // The distinct role ids are taken before sending, so each touched role is added to
                // the solution once, even if its batch failed.
                var RoleIDListTemp = (from RequestTemp in TaskList
                             select RequestTemp.Item1.RoleId).Distinct().ToList();

                try
                {
                Parallel.ForEach(TaskList, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism }, () => Service as OrganizationServiceProxy, (x, loopState, index, proxy) =>
                {
                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Updating: " + x.Item1.RoleName);

                    if (x.Item2 == eAction.Add)
                    {
                        // Grants go out as one request carrying every privilege of the batch. They
                        // are reset only after Execute returns, so a failed batch stays dirty.
                        var RequestTemp = new AddPrivilegesRoleRequest();
                        RequestTemp.RoleId = x.Item1.RoleId;
                        RequestTemp.Privileges = (from Privilege in x.Item3
                                                  select Privilege.RolePrivilege)
                                                 .ToArray();

                        proxy.Execute(RequestTemp);

                        x.Item3.ForEach(r => r.Reset());
                    }
                    else if (x.Item2 == eAction.Remove)
                    {
                        // Revocations go out as one request per privilege. If one fails, the
                        // privileges sent before it are already reset, and the rest stay dirty.
                        foreach (var Privilege in x.Item3)
                        {
                            var RequestTemp = new RemovePrivilegeRoleRequest();
                            RequestTemp.RoleId = x.Item1.RoleId;
                            RequestTemp.PrivilegeId = Privilege.PrivilegeId;
                            proxy.Execute(RequestTemp);

                            Privilege.Reset();
                        }
                    }

                    return proxy;
                },
                                (proxy) =>
                                {
                                    proxy = null;
                                });
                }
                catch (AggregateException ex)
                {
                    SaveException = ex;
                    // Flatten logs each inner failure on its own, including nested aggregates.
                    foreach (var InnerTemp in ex.Flatten().InnerExceptions)
                    {
                        CRM_Solution_ManagerPackage.Logger.LogException(InnerTemp);
                    }
                }
                
                try
                {
                    // The name check ignores case, so any casing of "default" skips this step. A
                    // failure for one role is logged and the loop goes on to the next.
                    if (CRM_Solution_ManagerPackage.CurrentOrganization.CurrentSolution.Name.ToLowerInvariant() != "default")
                    {
                        foreach (var RoleIDTemp in RoleIDListTemp)
                        {
                            try
                            {
                                Service.AddToSolution(CRM_Solution_ManagerPackage.CurrentOrganization.CurrentSolution.Name,
                                                    eSolutionComponentType.Role, RoleIDTemp);
                            }
                            catch (Exception ex)
                            {
                                CRM_Solution_ManagerPackage.Logger.LogException(ex);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    CRM_Solution_ManagerPackage.Logger.LogException(ex);
                }
            }
            catch (AggregateException ex)
            {
                SaveException = ex;
                CRM_Solution_ManagerPackage.Logger.LogException(ex);
            }
            
            CRM_Solution_ManagerPackage.CloseSplashScreen();

            // Shows a single message for all failed batches. The details are only in the log.
            if (SaveException != null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("One or more role privileges could not be updated. See the log for details.", "Save",
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Recomputes the dirty state, so Save stays enabled while any privilege was not sent.
            OnPrivilegeChanged();
            Enabled = true;
        }

        private void OnPrivilegeChanged()
        {
            BarButtonItemSave.Enabled = IsPrivilegeChanged;
            BarButtonItemSaveAndClose.Enabled = BarButtonItemSave.Enabled;
        }

        /// <summary>
        /// True as soon as any container reports dirty. It reads mRoleContainers, so it needs
        /// RefreshData to have filled it.
        /// </summary>
        bool IsPrivilegeChanged
        {
            get
            {
                foreach (var RoleContainer in mRoleContainers)
                {
                    if (RoleContainer.IsDirty)
                        return true;
                }

                return false;
            }
        }

        private void frmEditEntityPermissions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes, including Cancel or dismissing the box, keeps the form
            // open.
            if (IsPrivilegeChanged && 
                DevExpress.XtraEditors.XtraMessageBox.Show("There are unsaved changes.  Would you still like to close the window?", "Close Window", 
                                                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }
}
