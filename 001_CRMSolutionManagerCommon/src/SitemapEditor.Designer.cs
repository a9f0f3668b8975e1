using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomControls;
using CRM_Solution_Manager_Common.XMLObjects;
using DevExpress.XtraNavBar;

namespace CRM_Solution_Manager_Common
{
    public partial class SitemapEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private void ClearCurrentDataBindings()
        {
            this.TextEditCheckExtensionProperty.DataBindings.Clear();
            this.CheckedComboBoxEditClient.DataBindings.Clear();
            this.TextEditDescription.DataBindings.Clear();
            this.TextEditDescriptionResourceID.DataBindings.Clear();
            this.LookUpEditEntity.DataBindings.Clear();
            this.TextEditGetStartedPanePath.DataBindings.Clear();
            this.TextEditGetStartedPanePathAdmin.DataBindings.Clear();
            this.TextEditGetStartedPanePathOutlook.DataBindings.Clear();
            this.TextEditGetStartedPanePathOutlookAdmin.DataBindings.Clear();
            this.LookUpEditDefaultDashboard.DataBindings.Clear();
            this.ImageComboBoxEditIcon.DataBindings.Clear();
            this.TextEditID.DataBindings.Clear();
            this.CheckEditIsProfile.DataBindings.Clear();
            this.TextEditLicense.DataBindings.Clear();
            this.CheckEditAvailableOffline.DataBindings.Clear();
            this.ImageComboBoxEditOutlookShortcutIcon.DataBindings.Clear();
            this.CheckEditPassParams.DataBindings.Clear();
            this.TextEditResourceID.DataBindings.Clear();
            this.CheckEditShowGroups.DataBindings.Clear();
            this.CheckedComboBoxEditSKU.DataBindings.Clear();
            this.TextEditTitle.DataBindings.Clear();
            this.TextEditURL.DataBindings.Clear();
        }

        #region Datasource and Loadup methods

        public void EndDataUpdate()
        {
            if (BindingContext != null && mCurrentObject != null && this.BindingContext[mCurrentObject] != null)
            {
                this.BindingContext[mCurrentObject].EndCurrentEdit();
            }
        }

        private void BindCurrentObjectToEditors()
        {
            this.ClearCurrentDataBindings();

            if (mCurrentObject != null)
            {
                TextEditDescription.DataBindings.Add("EditValue", mCurrentObject, "Description", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditDescriptionResourceID.DataBindings.Add("EditValue", mCurrentObject, "DescriptionResourceID", false, DataSourceUpdateMode.OnPropertyChanged);
                ImageComboBoxEditIcon.DataBindings.Add("EditValue", mCurrentObject, "Icon", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditID.DataBindings.Add("EditValue", mCurrentObject, "Id", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditLicense.DataBindings.Add("EditValue", mCurrentObject, "License", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditResourceID.DataBindings.Add("EditValue", mCurrentObject, "ResourceId", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditTitle.DataBindings.Add("EditValue", mCurrentObject, "Title", false, DataSourceUpdateMode.OnPropertyChanged);
                TextEditURL.DataBindings.Add("EditValue", mCurrentObject, "Url", false, DataSourceUpdateMode.OnPropertyChanged);



                if (mCurrentObject is Area)
                {
                    CheckEditShowGroups.DataBindings.Add("Checked", mCurrentObject, "ShowGroups", false, DataSourceUpdateMode.OnPropertyChanged);
                    return;
                }

                if (mCurrentObject is Group)
                {
                    CheckEditIsProfile.DataBindings.Add("Checked", mCurrentObject, "IsProfile", false, DataSourceUpdateMode.OnPropertyChanged);
                    return;
                }

                if (mCurrentObject is SubArea)
                {
                    SubArea mCurrentObjectSubArea = mCurrentObject as SubArea;

                    if (mOrganizationVersion >= new Version(6,0))
                    {
                        this.LookUpEditDefaultDashboard.DataBindings.Add("EditValue", mCurrentObjectSubArea, "DefaultDashboard", false, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    CheckEditAvailableOffline.DataBindings.Add("Checked", mCurrentObject, "AvailableOffline", false, DataSourceUpdateMode.OnPropertyChanged);
                    TextEditCheckExtensionProperty.DataBindings.Add("EditValue", mCurrentObject, "CheckExtensionProperty", false, DataSourceUpdateMode.OnPropertyChanged);

                    CheckedComboBoxEditClient.SetEditValue(mCurrentObjectSubArea.Client);
                    CheckedComboBoxEditClient.DataBindings.Add("EditValue", mCurrentObjectSubArea, "Client", false, DataSourceUpdateMode.OnPropertyChanged);
                    LookUpEditEntity.DataBindings.Add("EditValue", mCurrentObjectSubArea, "Entity", false, DataSourceUpdateMode.OnPropertyChanged);
                    TextEditGetStartedPanePath.DataBindings.Add("EditValue", mCurrentObjectSubArea, "GetStartedPanePath", false, DataSourceUpdateMode.OnPropertyChanged);
                    TextEditGetStartedPanePathAdmin.DataBindings.Add("EditValue", mCurrentObjectSubArea, "GetStartedPanePathAdmin", false, DataSourceUpdateMode.OnPropertyChanged);
                    TextEditGetStartedPanePathOutlook.DataBindings.Add("EditValue", mCurrentObjectSubArea, "GetStartedPanePathOutlook", false, DataSourceUpdateMode.OnPropertyChanged);
                    TextEditGetStartedPanePathOutlookAdmin.DataBindings.Add("EditValue", mCurrentObjectSubArea, "GetStartedPanePathAdminOutlook", false, DataSourceUpdateMode.OnPropertyChanged);
                    ImageComboBoxEditOutlookShortcutIcon.DataBindings.Add("EditValue", mCurrentObjectSubArea, "OutlookShortcutIcon", false, DataSourceUpdateMode.OnPropertyChanged);
                    CheckEditPassParams.DataBindings.Add("Checked", mCurrentObjectSubArea, "PassParams", false, DataSourceUpdateMode.OnPropertyChanged);

                    CheckedComboBoxEditSKU.SetEditValue(mCurrentObjectSubArea.SKU);
                    CheckedComboBoxEditSKU.DataBindings.Add("EditValue", mCurrentObjectSubArea, "SKU", false, DataSourceUpdateMode.OnPropertyChanged);
                    return;
                    
                }
            }
        }

        private void ShowHideEditorsBasedOnCurrentObject()
        {

            layoutControl1.BeginUpdate();

            if (mCurrentObject == null)
            {
                layoutControl1.Visible = false;
            }
            else
            {
                layoutControl1.Visible = true;

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    System.IO.StreamWriter writer = new System.IO.StreamWriter(ms);
                    if (mCurrentObject is Area)
                    {
                        writer.Write(Properties.Resources.AreaLayout);
                        writer.Flush();
                        ms.Position = 0;
                        layoutControl1.RestoreLayoutFromStream(ms);
                    }
                    else if (mCurrentObject is Group)
                    {
                        writer.Write(Properties.Resources.GroupLayout);
                        writer.Flush();
                        ms.Position = 0;
                        layoutControl1.RestoreLayoutFromStream(ms);
                    }
                    else if (mCurrentObject is SubArea)
                    {
                        if (mOrganizationVersion >= new Version(6, 0) && mCurrentObject.DisplayName == "nav_dashboards")
                        {
                            writer.Write(Properties.Resources.SubAreaLayout_2013);
                        }
                        else
                        {
                            writer.Write(Properties.Resources.SubAreaLayout);
                        }
                        writer.Flush();
                        ms.Position = 0;
                        layoutControl1.RestoreLayoutFromStream(ms);
                    }
                }

            }

            layoutControl1.LookAndFeel.UseDefaultLookAndFeel = true;
            layoutControl1.LookAndFeel.SkinName = LookAndFeel.SkinName;
            layoutControl1.LookAndFeel.SetSkinStyle(LookAndFeel.SkinName);

            layoutControl1.EndUpdate();

        }
        #endregion


        #region KeyDown/MouseDown/MouseMove/DragOver/DragDrop

        private void TreelistTemp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.RemoveCurrentItem();
            }
        }

        private void NavBarControlSitemap_MouseDown(object sender, MouseEventArgs e)
        {
            NavBarControl innerNav = sender as NavBarControl;
            downHitInfo = null;
            NavBarHitInfo hInfo = innerNav.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != Keys.None)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && hInfo.InGroupCaption)
            {
                downHitInfo = hInfo;
            }
        }

        private void NavBarControlSitemap_MouseMove(object sender, MouseEventArgs e)
        {
            NavBarControl innerNav = sender as NavBarControl;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    innerNav.DoDragDrop(downHitInfo.Group, DragDropEffects.Move);
                    downHitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        private void NavBarControlSitemap_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(NavBarItemLink)))
                return;

            NavBarControl innerNav = sender as NavBarControl;
            Point cPoint = innerNav.PointToClient(new Point(e.X, e.Y));
            NavBarHitInfo hInfo = innerNav.CalcHitInfo(cPoint);
            if (hInfo.InGroup && e.Data.GetDataPresent(typeof(NavBarGroup)))
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.None;

        }

        private void NavBarControlSitemap_DragDrop(object sender, DragEventArgs e)
        {
            NavBarControl innerNav = sender as NavBarControl;
            NavBarGroup moveGroup = (NavBarGroup)e.Data.GetData(typeof(NavBarGroup));
            if (moveGroup != null)
            {
                Point cPoint = innerNav.PointToClient(new Point(e.X, e.Y));
                NavBarHitInfo hInfo = innerNav.CalcHitInfo(cPoint);
                NavBarGroup dropGroup = hInfo.Group;
                if (dropGroup != null)
                {
                    innerNav.Groups.Move(
                        innerNav.Groups.IndexOf(moveGroup),
                        innerNav.Groups.IndexOf(dropGroup));

                    ReOrderAreas();
                    NavBarControlSitemap.ActiveGroup = moveGroup;
                    GroupFocused(moveGroup);
                }
            }
        }
        #endregion


        #region KeyDown Event from the NavBarControl
        private void NavBarControlSitemap_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.RemoveCurrentItem();
            }
        }

        private void RemoveCurrentItem()
        {
            if (this.mCurrentObject is Area)
            {
                var currentArea = NavBarControlSitemap.ActiveGroup;
                ((CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject)currentArea.Tag).Element.Remove();
                NavBarControlSitemap.Groups.Remove(currentArea);

                this.GroupFocused(NavBarControlSitemap.ActiveGroup);
            }
            else
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode currentNode = mCurrentTreeList.FocusedNode;
                if (currentNode != null)
                {
                    var ObjectTemp = mCurrentTreeList.GetDataRecordByNode(currentNode) as CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject;
                    System.Xml.Linq.XElement ElementTemp = ObjectTemp.Element;
                    ElementTemp.Remove();
                    mCurrentTreeList.DeleteNode(currentNode);
                }
            }
        }
        #endregion



        #region Toolbar Events

        private void BarButtonItemAddItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            int ItemIndex = GetItemIndex(mCurrentObject);

            if (mCurrentObject is Area)
            {
                var SiteMapElement = this.mSiteMap.Element;

                var NewArea = new System.Xml.Linq.XElement("Area");
                SiteMapElement.Add(NewArea);

                var NewGroup = new System.Xml.Linq.XElement("Group");
                NewArea.Add(NewGroup);
                var NewSubArea = new System.Xml.Linq.XElement("SubArea");
                NewGroup.Add(NewSubArea);

                var NewAreaObject = new Area(SiteMapElement, NewArea)
                {
                    Id = "NewArea",
                    Title = "New Area"
                };

                var NewGroupObject = new Group(NewArea, NewGroup)
                {
                    Id = "NewGroup"
                };

                var NewSubAreaObject = new SubArea(NewGroup, NewSubArea)
                {
                    Id = "NewSubArea"
                };

                NavBarControlSitemap.BeginUpdate();
                NavBarGroup NewNavBarGroup = new NavBarGroup();
                NavBarControlSitemap.Groups.Insert(ItemIndex + 1, NewNavBarGroup);
                this.PopulateNavBarGroup(NewNavBarGroup, NewAreaObject);
                NavBarControlSitemap.EndUpdate();
                this.ReOrderAreas();
            }
            else
            {
                if (mCurrentObject is Group)
                {
                    var VarParent = mCurrentObject.ParentElement;
                    var GroupElement = new System.Xml.Linq.XElement("Group");
                    VarParent.Add(GroupElement);

                    var NewSubArea = new System.Xml.Linq.XElement("SubArea");
                    GroupElement.Add(NewSubArea);

                    var NewGroupObject = new Group(VarParent, GroupElement)
                    {
                        Id = "NewGroup"
                    };
                    var NewSubAreaObject = new SubArea(GroupElement, NewSubArea)
                    {
                        Id = "NewSubArea"
                    };
                    mCurrentTreeList.RefreshDataSource();
                    DevExpress.XtraTreeList.Nodes.TreeListNode FocusNode = mCurrentTreeList.AllNodes().Where((DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp) =>
                    {
                        var BaseSiteMapControlInNode = mCurrentTreeList.GetDataRecordByNode(NodeTemp) as BaseSiteMapControl;
                        return BaseSiteMapControlInNode != null && BaseSiteMapControlInNode.Element == GroupElement;
                    }).FirstOrDefault();

                    if (FocusNode != null)
                    {
                        FocusNode.Expanded = true;
                        mCurrentTreeList.FocusedNode = FocusNode;
                    }

                }
                else if (mCurrentObject is SubArea)
                {
                    var VarParent = mCurrentObject.ParentElement;
                    var SubAreaElement = new System.Xml.Linq.XElement("SubArea");
                    VarParent.Add(SubAreaElement);

                    var NewSubAreaObject = new SubArea(VarParent, SubAreaElement)
                    {
                        Id = "NewSubArea"
                    };
                    mCurrentTreeList.RefreshDataSource();
                    DevExpress.XtraTreeList.Nodes.TreeListNode FocusNode = mCurrentTreeList.AllNodes().Where((DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp) =>
                    {
                        var BaseSiteMapControlInNode = mCurrentTreeList.GetDataRecordByNode(NodeTemp) as BaseSiteMapControl;
                        return BaseSiteMapControlInNode != null && BaseSiteMapControlInNode.Element == SubAreaElement;
                    }).FirstOrDefault();

                    if (FocusNode != null)
                    {
                        mCurrentTreeList.FocusedNode = FocusNode;
                    }

                }
            }

            this.RefreshNavigationImages();
        }

        private int GetItemIndex(BaseSiteMapControl SiteMapObject)
        {
            int ItemIndex = -1;
            if (SiteMapObject is Area)
            {
                foreach (NavBarGroup NavBarGroupTemp in NavBarControlSitemap.Groups)
                {
                    if (NavBarGroupTemp.Tag == SiteMapObject)
                    {
                        ItemIndex = NavBarControlSitemap.Groups.IndexOf(NavBarGroupTemp);
                        break;
                    }
                }
            }
            else
            {
                foreach (NavBarGroup NavBarGroupTemp in NavBarControlSitemap.Groups)
                {
                    var TreelistTemp = (DevExpress.XtraTreeList.TreeList)NavBarGroupTemp.ControlContainer.Controls[0];

                    if (SiteMapObject is Group)
                    {
                        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp in TreelistTemp.Nodes)
                        {
                            if (TreelistTemp.GetDataRecordByNode(NodeTemp) == SiteMapObject)
                            {
                                ItemIndex = TreelistTemp.Nodes.IndexOf(NodeTemp);
                                break;
                            }
                        }
                        continue;
                    }
                    if (SiteMapObject is SubArea)
                    {
                        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode GroupNodeTemp in TreelistTemp.Nodes)
                        {
                            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp in GroupNodeTemp.Nodes)
                            {
                                if (TreelistTemp.GetDataRecordByNode(NodeTemp) == SiteMapObject)
                                {
                                    ItemIndex = GroupNodeTemp.Nodes.IndexOf(NodeTemp);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return ItemIndex;
        }

        private void BarButtonItemMoveUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.mCurrentObject is Area)
            {
                var currentArea = NavBarControlSitemap.ActiveGroup;

                int areaPosition = NavBarControlSitemap.Groups.IndexOf(currentArea);
                NavBarControlSitemap.Groups.Move(areaPosition, areaPosition - 1);
                this.ReOrderAreas();
                this.SetCurrentObject(NavBarControlSitemap.ActiveGroup.Tag as BaseSiteMapControl);
            }
            else
            {
                int nodePosition;
                var currentNode = mCurrentTreeList.FocusedNode;
                nodePosition = mCurrentTreeList.GetNodeIndex(currentNode);
                mCurrentTreeList.SetNodeIndex(currentNode, nodePosition - 1);
                this.ReOrderGroupsOrSubAreas(currentNode);
                this.SetCurrentObject(mCurrentTreeList.GetDataRecordByNode(mCurrentTreeList.FocusedNode) as BaseSiteMapControl);
            }
            return;
        }

        private void BarButtonItemMoveDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.mCurrentObject is Area)
            {
                var currentArea = NavBarControlSitemap.ActiveGroup;

                int areaPosition = NavBarControlSitemap.Groups.IndexOf(currentArea);
                NavBarControlSitemap.Groups.Move(areaPosition, areaPosition + 1);
                this.ReOrderAreas();
                this.SetCurrentObject(NavBarControlSitemap.ActiveGroup.Tag as BaseSiteMapControl);
            }
            else
            {
                int nodePosition;
                var currentNode = mCurrentTreeList.FocusedNode;
                nodePosition = mCurrentTreeList.GetNodeIndex(currentNode);
                mCurrentTreeList.SetNodeIndex(currentNode, nodePosition + 1);
                this.ReOrderGroupsOrSubAreas(currentNode);
                this.SetCurrentObject(mCurrentTreeList.GetDataRecordByNode(mCurrentTreeList.FocusedNode) as BaseSiteMapControl);
            }

            return;
        }



        private void ReOrderGroupsOrSubAreas(DevExpress.XtraTreeList.Nodes.TreeListNode CurrentNode)
        {
            CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject ObjectTemp = null;
            DevExpress.XtraTreeList.Nodes.TreeListNodes Nodes = null;
            var ParentNode = CurrentNode.ParentNode;
            if (ParentNode == null)
            {
                ObjectTemp = CurrentNode.TreeList.DataSource as CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject;
                Nodes = CurrentNode.TreeList.Nodes;
            }
            else
            {
                ObjectTemp = CurrentNode.TreeList.GetDataRecordByNode(ParentNode) as CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject;
                Nodes = ParentNode.Nodes;
            }
            if (ObjectTemp != null)
            {
                var XElementTemp = ObjectTemp.Element;
                var XChilds = new System.Collections.Generic.List<System.Xml.Linq.XElement>(XElementTemp.Elements());
                foreach (var ChildTemp in XChilds)
                {
                    if (ChildTemp.Name.ToString().ToLowerInvariant() != "titles" && ChildTemp.Name.ToString().ToLowerInvariant() != "descriptions")
                    {
                        ChildTemp.Remove();
                    }
                }
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp in Nodes)
                {
                    XElementTemp.Add(((CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject)Nodes.TreeList.GetDataRecordByNode(NodeTemp)).Element);
                }
            }
        }


        private void ReOrderAreas()
        {
            var SiteMapElement = this.mSiteMap.Element;

            var XChilds = new System.Collections.Generic.List<System.Xml.Linq.XElement>(SiteMapElement.Elements());
            foreach (var ChildTemp in XChilds)
            {
                ChildTemp.Remove();
            }
            foreach (NavBarGroup NavBarGroupTemp in NavBarControlSitemap.Groups)
            {
                SiteMapElement.Add((NavBarGroupTemp.Tag as CRM_Solution_Manager_Common.XMLObjects.BaseXMLObject).Element);
            }

        }

        private void BarButtonItemRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RemoveCurrentItem();
            this.RefreshNavigationImages();
        }

        private void BarButtonItemNewTitle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mCurrentObject.AddNewTitle();
            this.RefreshTitlesAndDescriptions();
            this.UpdateObjectLabel();
            this.UpdateNavigationLabel();
        }

        private void BarButtonItemRemoveTitle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedRows = new System.Collections.Generic.List<int>(GridViewTitles.GetSelectedRows());
            System.Xml.Linq.XElement tempParent = null;

            foreach (var curRow in selectedRows)
            {
                var temp = (TitleObject)GridViewTitles.GetRow(curRow);
                tempParent = temp.ParentElement;
                temp.Element.Remove();
            }
            if (tempParent != null && tempParent.Nodes().Count() == 0)
            {
                tempParent.Remove();
            }
            this.RefreshTitlesAndDescriptions();
            this.UpdateObjectLabel();
            this.UpdateNavigationLabel();
        }

        private void BarButtonItemNewDescription_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mCurrentObject.AddNewDescription();
            this.RefreshTitlesAndDescriptions();
        }

        private void BarButtonItemRemoveDescription_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedRows = new System.Collections.Generic.List<int>(GridViewDescriptions.GetSelectedRows());
            System.Xml.Linq.XElement tempParent = null;

            foreach (var curRow in selectedRows)
            {
                var temp = (DescriptionObject)GridViewDescriptions.GetRow(curRow);
                tempParent = temp.ParentElement;
                temp.Element.Remove();
            }
            if (tempParent != null && tempParent.Nodes().Count() == 0)
            {
                tempParent.Remove();
            }
            this.RefreshTitlesAndDescriptions();
        }
        #endregion

        private void ImageComboBoxEditIcon_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateNavigationImage();
        }

        private void UpdateNavigationImage()
        {
            if (mCurrentObject is Area)
            {
                UpdateNavBarGroupImage(mFocusedGroup);
            }
            else
            {
                UpdateTreelistNodeImage(mFocusedNode);
            }
        }

        private void ImageComboBoxEditIcon_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                ((DevExpress.XtraEditors.ImageComboBoxEdit)sender).EditValue = "";
            }
        }

        private void RepositoryItemTextEditTitle_EditValueChanged(object sender, EventArgs e)
        {
            GridViewTitles.PostEditor();
            this.UpdateObjectLabel();
            this.UpdateNavigationLabel();
        }

        private void LookUpEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            //Force Validating
            LookUpEditEntity.DoValidate();
            if (LookUpEditEntity.DataBindings.Count > 0)
            {
                //Force Notification
                foreach (Binding bindingTemp in LookUpEditEntity.DataBindings)
                {
                    bindingTemp.WriteValue();
                }
            }
            //End Edit
            LookUpEditEntity.BindingContext[mCurrentObject, "Entity"].EndCurrentEdit();
            this.UpdateNavigationLabel();
            this.UpdateObjectLabel();
            this.UpdateNavigationImage();
        }

        #region Component Designer generated code

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.NavBarControlSitemap = new DevExpress.XtraNavBar.NavBarControl();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.TextEditID = new DevExpress.XtraEditors.TextEdit();
            this.TextEditTitle = new DevExpress.XtraEditors.TextEdit();
            this.TextEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.TextEditResourceID = new DevExpress.XtraEditors.TextEdit();
            this.TextEditDescriptionResourceID = new DevExpress.XtraEditors.TextEdit();
            this.ImageComboBoxEditIcon = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.TextEditURL = new DevExpress.XtraEditors.TextEdit();
            this.TextEditLicense = new DevExpress.XtraEditors.TextEdit();
            this.CheckEditShowGroups = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditIsProfile = new DevExpress.XtraEditors.CheckEdit();
            this.LookUpEditEntity = new DevExpress.XtraEditors.LookUpEdit();
            this.LookUpEditDefaultDashboard = new DevExpress.XtraEditors.LookUpEdit();
            this.ImageComboBoxEditOutlookShortcutIcon = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.CheckedComboBoxEditClient = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.CheckedComboBoxEditSKU = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.TextEditCheckExtensionProperty = new DevExpress.XtraEditors.TextEdit();
            this.CheckEditAvailableOffline = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditPassParams = new DevExpress.XtraEditors.CheckEdit();
            this.TextEditGetStartedPanePath = new DevExpress.XtraEditors.TextEdit();
            this.TextEditGetStartedPanePathAdmin = new DevExpress.XtraEditors.TextEdit();
            this.TextEditGetStartedPanePathOutlook = new DevExpress.XtraEditors.TextEdit();
            this.TextEditGetStartedPanePathOutlookAdmin = new DevExpress.XtraEditors.TextEdit();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.GridControlTitles = new DevExpress.XtraGrid.GridControl();
            this.standaloneBarDockControl3 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.GridControlDescriptions = new DevExpress.XtraGrid.GridControl();
            this.standaloneBarDockControl4 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.gridControlPrivileges = new DevExpress.XtraGrid.GridControl();
            this.GridViewTitles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GridColumnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemTextEditTitle = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.GridColumnLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemLookUpEditTitleLanguage = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.GridViewDescriptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GridColumnDescriptions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnLanguageDescriptions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemLookUpEditDescriptionLanguage = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridViewPrivileges = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPrivilegeEntity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditEntity = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnPrivilege = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckedComboBoxEditPrivileges = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup2 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlGroupGetStartedPanePath = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemShowGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemIsProfile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemAvailableOffline = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemPassParams = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.BarButtonItemAddItem = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemRemove = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemNewTitle = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemRemoveTitle = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemNewDescription = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemRemoveDescription = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemNewPrivilege = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemovePrivilege = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.ImageCollectionIcons = new DevExpress.Utils.SharedImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavBarControlSitemap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditResourceID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDescriptionResourceID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEditIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditShowGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditDefaultDashboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEditOutlookShortcutIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditSKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditCheckExtensionProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAvailableOffline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPassParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathOutlook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathOutlookAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlTitles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTitles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEditTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemLookUpEditTitleLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemLookUpEditDescriptionLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupGetStartedPanePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemShowGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemAvailableOffline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPassParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(260, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 600);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.NavBarControlSitemap);
            this.panelControl1.Controls.Add(this.standaloneBarDockControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(260, 600);
            this.panelControl1.TabIndex = 0;
            // 
            // NavBarControlSitemap
            // 
            this.NavBarControlSitemap.AllowDrop = true;
            this.NavBarControlSitemap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NavBarControlSitemap.Location = new System.Drawing.Point(0, 26);
            this.NavBarControlSitemap.Name = "NavBarControlSitemap";
            this.NavBarControlSitemap.Size = new System.Drawing.Size(260, 574);
            this.NavBarControlSitemap.TabIndex = 1;
            this.NavBarControlSitemap.DragDrop += new System.Windows.Forms.DragEventHandler(this.NavBarControlSitemap_DragDrop);
            this.NavBarControlSitemap.DragOver += new System.Windows.Forms.DragEventHandler(this.NavBarControlSitemap_DragOver);
            this.NavBarControlSitemap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NavBarControlSitemap_KeyDown);
            this.NavBarControlSitemap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NavBarControlSitemap_MouseDown);
            this.NavBarControlSitemap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NavBarControlSitemap_MouseMove);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(260, 26);
            this.standaloneBarDockControl1.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl2);
            this.layoutControl1.Controls.Add(this.TextEditID);
            this.layoutControl1.Controls.Add(this.TextEditTitle);
            this.layoutControl1.Controls.Add(this.TextEditDescription);
            this.layoutControl1.Controls.Add(this.TextEditResourceID);
            this.layoutControl1.Controls.Add(this.TextEditDescriptionResourceID);
            this.layoutControl1.Controls.Add(this.ImageComboBoxEditIcon);
            this.layoutControl1.Controls.Add(this.TextEditURL);
            this.layoutControl1.Controls.Add(this.TextEditLicense);
            this.layoutControl1.Controls.Add(this.CheckEditShowGroups);
            this.layoutControl1.Controls.Add(this.CheckEditIsProfile);
            this.layoutControl1.Controls.Add(this.LookUpEditEntity);
            this.layoutControl1.Controls.Add(this.LookUpEditDefaultDashboard);
            this.layoutControl1.Controls.Add(this.ImageComboBoxEditOutlookShortcutIcon);
            this.layoutControl1.Controls.Add(this.CheckedComboBoxEditClient);
            this.layoutControl1.Controls.Add(this.CheckedComboBoxEditSKU);
            this.layoutControl1.Controls.Add(this.TextEditCheckExtensionProperty);
            this.layoutControl1.Controls.Add(this.CheckEditAvailableOffline);
            this.layoutControl1.Controls.Add(this.CheckEditPassParams);
            this.layoutControl1.Controls.Add(this.TextEditGetStartedPanePath);
            this.layoutControl1.Controls.Add(this.TextEditGetStartedPanePathAdmin);
            this.layoutControl1.Controls.Add(this.TextEditGetStartedPanePathOutlook);
            this.layoutControl1.Controls.Add(this.TextEditGetStartedPanePathOutlookAdmin);
            this.layoutControl1.Controls.Add(this.GridControlTitles);
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl3);
            this.layoutControl1.Controls.Add(this.GridControlDescriptions);
            this.layoutControl1.Controls.Add(this.standaloneBarDockControl4);
            this.layoutControl1.Controls.Add(this.gridControlPrivileges);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(265, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(535, 600);
            this.layoutControl1.TabIndex = 2;
            // 
            // TextEditID
            // 
            this.TextEditID.Location = new System.Drawing.Point(0, 0);
            this.TextEditID.Name = "TextEditID";
            this.TextEditID.Size = new System.Drawing.Size(300, 20);
            this.TextEditID.StyleController = this.layoutControl1;
            this.TextEditID.TabIndex = 0;
            // 
            // TextEditTitle
            // 
            this.TextEditTitle.Location = new System.Drawing.Point(0, 0);
            this.TextEditTitle.Name = "TextEditTitle";
            this.TextEditTitle.Size = new System.Drawing.Size(300, 20);
            this.TextEditTitle.StyleController = this.layoutControl1;
            this.TextEditTitle.TabIndex = 1;
            // 
            // TextEditDescription
            // 
            this.TextEditDescription.Location = new System.Drawing.Point(0, 0);
            this.TextEditDescription.Name = "TextEditDescription";
            this.TextEditDescription.Size = new System.Drawing.Size(300, 20);
            this.TextEditDescription.StyleController = this.layoutControl1;
            this.TextEditDescription.TabIndex = 2;
            // 
            // TextEditResourceID
            // 
            this.TextEditResourceID.Location = new System.Drawing.Point(0, 0);
            this.TextEditResourceID.Name = "TextEditResourceID";
            this.TextEditResourceID.Size = new System.Drawing.Size(300, 20);
            this.TextEditResourceID.StyleController = this.layoutControl1;
            this.TextEditResourceID.TabIndex = 3;
            // 
            // TextEditDescriptionResourceID
            // 
            this.TextEditDescriptionResourceID.Location = new System.Drawing.Point(0, 0);
            this.TextEditDescriptionResourceID.Name = "TextEditDescriptionResourceID";
            this.TextEditDescriptionResourceID.Size = new System.Drawing.Size(300, 20);
            this.TextEditDescriptionResourceID.StyleController = this.layoutControl1;
            this.TextEditDescriptionResourceID.TabIndex = 4;
            // 
            // ImageComboBoxEditIcon
            // 
            this.ImageComboBoxEditIcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ImageComboBoxEditIcon.Properties.SmallImages = this.ImageCollectionIcons;
            this.ImageComboBoxEditIcon.Location = new System.Drawing.Point(0, 0);
            this.ImageComboBoxEditIcon.Name = "ImageComboBoxEditIcon";
            this.ImageComboBoxEditIcon.Size = new System.Drawing.Size(300, 20);
            this.ImageComboBoxEditIcon.StyleController = this.layoutControl1;
            this.ImageComboBoxEditIcon.TabIndex = 5;
            this.ImageComboBoxEditIcon.SelectedValueChanged += new System.EventHandler(this.ImageComboBoxEditIcon_SelectedValueChanged);
            this.ImageComboBoxEditIcon.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImageComboBoxEditIcon_ButtonClick);
            // 
            // TextEditURL
            // 
            this.TextEditURL.Location = new System.Drawing.Point(0, 0);
            this.TextEditURL.Name = "TextEditURL";
            this.TextEditURL.Size = new System.Drawing.Size(300, 20);
            this.TextEditURL.StyleController = this.layoutControl1;
            this.TextEditURL.TabIndex = 6;
            // 
            // TextEditLicense
            // 
            this.TextEditLicense.Location = new System.Drawing.Point(0, 0);
            this.TextEditLicense.Name = "TextEditLicense";
            this.TextEditLicense.Size = new System.Drawing.Size(300, 20);
            this.TextEditLicense.StyleController = this.layoutControl1;
            this.TextEditLicense.TabIndex = 7;
            // 
            // CheckEditShowGroups
            // 
            this.CheckEditShowGroups.Properties.Caption = "Show Groups";
            this.CheckEditShowGroups.Location = new System.Drawing.Point(0, 0);
            this.CheckEditShowGroups.Name = "CheckEditShowGroups";
            this.CheckEditShowGroups.Size = new System.Drawing.Size(300, 19);
            this.CheckEditShowGroups.StyleController = this.layoutControl1;
            this.CheckEditShowGroups.TabIndex = 8;
            // 
            // CheckEditIsProfile
            // 
            this.CheckEditIsProfile.Properties.Caption = "Is Profile";
            this.CheckEditIsProfile.Location = new System.Drawing.Point(0, 0);
            this.CheckEditIsProfile.Name = "CheckEditIsProfile";
            this.CheckEditIsProfile.Size = new System.Drawing.Size(300, 19);
            this.CheckEditIsProfile.StyleController = this.layoutControl1;
            this.CheckEditIsProfile.TabIndex = 9;
            // 
            // LookUpEditEntity
            // 
            this.LookUpEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.LookUpEditEntity.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Entity"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LogicalName", "Logical Name")});
            this.LookUpEditEntity.Properties.NullText = "";
            this.LookUpEditEntity.Location = new System.Drawing.Point(0, 0);
            this.LookUpEditEntity.Name = "LookUpEditEntity";
            this.LookUpEditEntity.Size = new System.Drawing.Size(300, 20);
            this.LookUpEditEntity.StyleController = this.layoutControl1;
            this.LookUpEditEntity.TabIndex = 10;
            this.LookUpEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LookUpEditEntity_ButtonClick);
            // 
            // LookUpEditDefaultDashboard
            // 
            this.LookUpEditDefaultDashboard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.LookUpEditDefaultDashboard.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Dashboard")});
            this.LookUpEditDefaultDashboard.Properties.DisplayMember = "Name";
            this.LookUpEditDefaultDashboard.Properties.NullText = "";
            this.LookUpEditDefaultDashboard.Properties.ValueMember = "Id";
            this.LookUpEditDefaultDashboard.Location = new System.Drawing.Point(0, 0);
            this.LookUpEditDefaultDashboard.Name = "LookUpEditDefaultDashboard";
            this.LookUpEditDefaultDashboard.Size = new System.Drawing.Size(300, 20);
            this.LookUpEditDefaultDashboard.StyleController = this.layoutControl1;
            this.LookUpEditDefaultDashboard.TabIndex = 11;
            this.LookUpEditDefaultDashboard.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LookUpEditDefaultDashboard_ButtonClick);
            this.LookUpEditDefaultDashboard.EditValueChanged += new System.EventHandler(this.LookUpEditDefaultDashboard_EditValueChanged);
            // 
            // ImageComboBoxEditOutlookShortcutIcon
            // 
            this.ImageComboBoxEditOutlookShortcutIcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ImageComboBoxEditOutlookShortcutIcon.Properties.SmallImages = this.ImageCollectionIcons;
            this.ImageComboBoxEditOutlookShortcutIcon.Location = new System.Drawing.Point(0, 0);
            this.ImageComboBoxEditOutlookShortcutIcon.Name = "ImageComboBoxEditOutlookShortcutIcon";
            this.ImageComboBoxEditOutlookShortcutIcon.Size = new System.Drawing.Size(300, 20);
            this.ImageComboBoxEditOutlookShortcutIcon.StyleController = this.layoutControl1;
            this.ImageComboBoxEditOutlookShortcutIcon.TabIndex = 12;
            this.ImageComboBoxEditOutlookShortcutIcon.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImageComboBoxEditIcon_ButtonClick);
            // 
            // CheckedComboBoxEditClient
            // 
            this.CheckedComboBoxEditClient.Location = new System.Drawing.Point(0, 0);
            this.CheckedComboBoxEditClient.Name = "CheckedComboBoxEditClient";
            this.CheckedComboBoxEditClient.Size = new System.Drawing.Size(300, 20);
            this.CheckedComboBoxEditClient.StyleController = this.layoutControl1;
            this.CheckedComboBoxEditClient.TabIndex = 13;
            // 
            // CheckedComboBoxEditSKU
            // 
            this.CheckedComboBoxEditSKU.Location = new System.Drawing.Point(0, 0);
            this.CheckedComboBoxEditSKU.Name = "CheckedComboBoxEditSKU";
            this.CheckedComboBoxEditSKU.Size = new System.Drawing.Size(300, 20);
            this.CheckedComboBoxEditSKU.StyleController = this.layoutControl1;
            this.CheckedComboBoxEditSKU.TabIndex = 14;
            // 
            // TextEditCheckExtensionProperty
            // 
            this.TextEditCheckExtensionProperty.Location = new System.Drawing.Point(0, 0);
            this.TextEditCheckExtensionProperty.Name = "TextEditCheckExtensionProperty";
            this.TextEditCheckExtensionProperty.Size = new System.Drawing.Size(300, 20);
            this.TextEditCheckExtensionProperty.StyleController = this.layoutControl1;
            this.TextEditCheckExtensionProperty.TabIndex = 15;
            // 
            // CheckEditAvailableOffline
            // 
            this.CheckEditAvailableOffline.Properties.Caption = "Available Offline";
            this.CheckEditAvailableOffline.Location = new System.Drawing.Point(0, 0);
            this.CheckEditAvailableOffline.Name = "CheckEditAvailableOffline";
            this.CheckEditAvailableOffline.Size = new System.Drawing.Size(300, 19);
            this.CheckEditAvailableOffline.StyleController = this.layoutControl1;
            this.CheckEditAvailableOffline.TabIndex = 16;
            // 
            // CheckEditPassParams
            // 
            this.CheckEditPassParams.Properties.Caption = "Pass Params";
            this.CheckEditPassParams.Location = new System.Drawing.Point(0, 0);
            this.CheckEditPassParams.Name = "CheckEditPassParams";
            this.CheckEditPassParams.Size = new System.Drawing.Size(300, 19);
            this.CheckEditPassParams.StyleController = this.layoutControl1;
            this.CheckEditPassParams.TabIndex = 17;
            // 
            // TextEditGetStartedPanePath
            // 
            this.TextEditGetStartedPanePath.Location = new System.Drawing.Point(0, 0);
            this.TextEditGetStartedPanePath.Name = "TextEditGetStartedPanePath";
            this.TextEditGetStartedPanePath.Size = new System.Drawing.Size(300, 20);
            this.TextEditGetStartedPanePath.StyleController = this.layoutControl1;
            this.TextEditGetStartedPanePath.TabIndex = 18;
            // 
            // TextEditGetStartedPanePathAdmin
            // 
            this.TextEditGetStartedPanePathAdmin.Location = new System.Drawing.Point(0, 0);
            this.TextEditGetStartedPanePathAdmin.Name = "TextEditGetStartedPanePathAdmin";
            this.TextEditGetStartedPanePathAdmin.Size = new System.Drawing.Size(300, 20);
            this.TextEditGetStartedPanePathAdmin.StyleController = this.layoutControl1;
            this.TextEditGetStartedPanePathAdmin.TabIndex = 19;
            // 
            // TextEditGetStartedPanePathOutlook
            // 
            this.TextEditGetStartedPanePathOutlook.Location = new System.Drawing.Point(0, 0);
            this.TextEditGetStartedPanePathOutlook.Name = "TextEditGetStartedPanePathOutlook";
            this.TextEditGetStartedPanePathOutlook.Size = new System.Drawing.Size(300, 20);
            this.TextEditGetStartedPanePathOutlook.StyleController = this.layoutControl1;
            this.TextEditGetStartedPanePathOutlook.TabIndex = 20;
            // 
            // TextEditGetStartedPanePathOutlookAdmin
            // 
            this.TextEditGetStartedPanePathOutlookAdmin.Location = new System.Drawing.Point(0, 0);
            this.TextEditGetStartedPanePathOutlookAdmin.Name = "TextEditGetStartedPanePathOutlookAdmin";
            this.TextEditGetStartedPanePathOutlookAdmin.Size = new System.Drawing.Size(300, 20);
            this.TextEditGetStartedPanePathOutlookAdmin.StyleController = this.layoutControl1;
            this.TextEditGetStartedPanePathOutlookAdmin.TabIndex = 21;
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(500, 26);
            this.standaloneBarDockControl2.TabIndex = 22;
            // 
            // GridControlTitles
            // 
            this.GridControlTitles.Location = new System.Drawing.Point(0, 0);
            this.GridControlTitles.MainView = this.GridViewTitles;
            this.GridControlTitles.Name = "GridControlTitles";
            this.GridControlTitles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemTextEditTitle,
            this.RepositoryItemLookUpEditTitleLanguage});
            this.GridControlTitles.Size = new System.Drawing.Size(500, 150);
            this.GridControlTitles.TabIndex = 23;
            this.GridControlTitles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewTitles});
            // 
            // standaloneBarDockControl3
            // 
            this.standaloneBarDockControl3.CausesValidation = false;
            this.standaloneBarDockControl3.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl3.Name = "standaloneBarDockControl3";
            this.standaloneBarDockControl3.Size = new System.Drawing.Size(500, 26);
            this.standaloneBarDockControl3.TabIndex = 24;
            // 
            // GridControlDescriptions
            // 
            this.GridControlDescriptions.Location = new System.Drawing.Point(0, 0);
            this.GridControlDescriptions.MainView = this.GridViewDescriptions;
            this.GridControlDescriptions.Name = "GridControlDescriptions";
            this.GridControlDescriptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemLookUpEditDescriptionLanguage});
            this.GridControlDescriptions.Size = new System.Drawing.Size(500, 150);
            this.GridControlDescriptions.TabIndex = 25;
            this.GridControlDescriptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewDescriptions});
            // 
            // standaloneBarDockControl4
            // 
            this.standaloneBarDockControl4.CausesValidation = false;
            this.standaloneBarDockControl4.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl4.Name = "standaloneBarDockControl4";
            this.standaloneBarDockControl4.Size = new System.Drawing.Size(500, 26);
            this.standaloneBarDockControl4.TabIndex = 26;
            // 
            // gridControlPrivileges
            // 
            this.gridControlPrivileges.Location = new System.Drawing.Point(0, 0);
            this.gridControlPrivileges.MainView = this.gridViewPrivileges;
            this.gridControlPrivileges.Name = "gridControlPrivileges";
            this.gridControlPrivileges.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditEntity,
            this.repositoryItemCheckedComboBoxEditPrivileges});
            this.gridControlPrivileges.Size = new System.Drawing.Size(500, 150);
            this.gridControlPrivileges.TabIndex = 27;
            this.gridControlPrivileges.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPrivileges});
            // 
            // GridViewTitles
            // 
            this.GridViewTitles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColumnTitle,
            this.GridColumnLanguage});
            this.GridViewTitles.GridControl = this.GridControlTitles;
            this.GridViewTitles.Name = "GridViewTitles";
            this.GridViewTitles.OptionsView.ShowGroupPanel = false;
            // 
            // GridColumnTitle
            // 
            this.GridColumnTitle.Caption = "Title";
            this.GridColumnTitle.ColumnEdit = this.RepositoryItemTextEditTitle;
            this.GridColumnTitle.FieldName = "Title";
            this.GridColumnTitle.Name = "GridColumnTitle";
            this.GridColumnTitle.Visible = true;
            this.GridColumnTitle.VisibleIndex = 0;
            // 
            // GridColumnLanguage
            // 
            this.GridColumnLanguage.Caption = "Language";
            this.GridColumnLanguage.ColumnEdit = this.RepositoryItemLookUpEditTitleLanguage;
            this.GridColumnLanguage.FieldName = "Language";
            this.GridColumnLanguage.Name = "GridColumnLanguage";
            this.GridColumnLanguage.Visible = true;
            this.GridColumnLanguage.VisibleIndex = 1;
            // 
            // RepositoryItemTextEditTitle
            // 
            this.RepositoryItemTextEditTitle.Name = "RepositoryItemTextEditTitle";
            this.RepositoryItemTextEditTitle.EditValueChanged += new System.EventHandler(this.RepositoryItemTextEditTitle_EditValueChanged);
            // 
            // RepositoryItemLookUpEditTitleLanguage
            // 
            this.RepositoryItemLookUpEditTitleLanguage.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Item2", "Language")});
            this.RepositoryItemLookUpEditTitleLanguage.DisplayMember = "Item2";
            this.RepositoryItemLookUpEditTitleLanguage.Name = "RepositoryItemLookUpEditTitleLanguage";
            this.RepositoryItemLookUpEditTitleLanguage.NullText = "";
            this.RepositoryItemLookUpEditTitleLanguage.ValueMember = "Item1";
            // 
            // GridViewDescriptions
            // 
            this.GridViewDescriptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColumnDescriptions,
            this.GridColumnLanguageDescriptions});
            this.GridViewDescriptions.GridControl = this.GridControlDescriptions;
            this.GridViewDescriptions.Name = "GridViewDescriptions";
            this.GridViewDescriptions.OptionsView.ShowGroupPanel = false;
            // 
            // GridColumnDescriptions
            // 
            this.GridColumnDescriptions.Caption = "Description";
            this.GridColumnDescriptions.FieldName = "Description";
            this.GridColumnDescriptions.Name = "GridColumnDescriptions";
            this.GridColumnDescriptions.Visible = true;
            this.GridColumnDescriptions.VisibleIndex = 0;
            // 
            // GridColumnLanguageDescriptions
            // 
            this.GridColumnLanguageDescriptions.Caption = "Language";
            this.GridColumnLanguageDescriptions.ColumnEdit = this.RepositoryItemLookUpEditDescriptionLanguage;
            this.GridColumnLanguageDescriptions.FieldName = "Language";
            this.GridColumnLanguageDescriptions.Name = "GridColumnLanguageDescriptions";
            this.GridColumnLanguageDescriptions.Visible = true;
            this.GridColumnLanguageDescriptions.VisibleIndex = 1;
            // 
            // RepositoryItemLookUpEditDescriptionLanguage
            // 
            this.RepositoryItemLookUpEditDescriptionLanguage.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Item2", "Language")});
            this.RepositoryItemLookUpEditDescriptionLanguage.DisplayMember = "Item2";
            this.RepositoryItemLookUpEditDescriptionLanguage.Name = "RepositoryItemLookUpEditDescriptionLanguage";
            this.RepositoryItemLookUpEditDescriptionLanguage.NullText = "";
            this.RepositoryItemLookUpEditDescriptionLanguage.ValueMember = "Item1";
            // 
            // gridViewPrivileges
            // 
            this.gridViewPrivileges.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPrivilegeEntity,
            this.gridColumnPrivilege});
            this.gridViewPrivileges.GridControl = this.gridControlPrivileges;
            this.gridViewPrivileges.Name = "gridViewPrivileges";
            this.gridViewPrivileges.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnPrivilegeEntity
            // 
            this.gridColumnPrivilegeEntity.Caption = "Entity";
            this.gridColumnPrivilegeEntity.ColumnEdit = this.repositoryItemLookUpEditEntity;
            this.gridColumnPrivilegeEntity.FieldName = "Entity";
            this.gridColumnPrivilegeEntity.Name = "gridColumnPrivilegeEntity";
            this.gridColumnPrivilegeEntity.Visible = true;
            this.gridColumnPrivilegeEntity.VisibleIndex = 0;
            // 
            // gridColumnPrivilege
            // 
            this.gridColumnPrivilege.Caption = "Privilege";
            this.gridColumnPrivilege.ColumnEdit = this.repositoryItemCheckedComboBoxEditPrivileges;
            this.gridColumnPrivilege.FieldName = "Privilege";
            this.gridColumnPrivilege.Name = "gridColumnPrivilege";
            this.gridColumnPrivilege.Visible = true;
            this.gridColumnPrivilege.VisibleIndex = 1;
            // 
            // repositoryItemLookUpEditEntity
            // 
            this.repositoryItemLookUpEditEntity.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Entity")});
            this.repositoryItemLookUpEditEntity.Name = "repositoryItemLookUpEditEntity";
            this.repositoryItemLookUpEditEntity.NullText = "";
            // 
            // repositoryItemCheckedComboBoxEditPrivileges
            // 
            this.repositoryItemCheckedComboBoxEditPrivileges.Name = "repositoryItemCheckedComboBoxEditPrivileges";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlGroupMain,
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // LayoutControlGroupMain
            // 
            this.LayoutControlGroupMain.CustomizationFormText = "Area";
            this.LayoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup2});
            this.LayoutControlGroupMain.Name = "LayoutControlGroupMain";
            this.LayoutControlGroupMain.Text = "Area";
            // 
            // tabbedControlGroup2
            // 
            this.tabbedControlGroup2.CustomizationFormText = "tabbedControlGroup2";
            this.tabbedControlGroup2.Name = "tabbedControlGroup2";
            this.tabbedControlGroup2.SelectedTabPage = this.layoutControlGroup4;
            this.tabbedControlGroup2.SelectedTabPageIndex = 0;
            this.tabbedControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup4,
            this.layoutControlGroup5,
            this.LayoutControlGroupGetStartedPanePath});
            this.tabbedControlGroup2.Text = "tabbedControlGroup2";
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup2;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.layoutControlGroup7});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "General";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.LayoutControlItemShowGroups,
            this.LayoutControlItemIsProfile});
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Text = "General";
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "Sub Area";
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.layoutControlGroup6});
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Text = "Sub Area";
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "Options";
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItemAvailableOffline,
            this.LayoutControlItemPassParams});
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Text = "Options";
            // 
            // LayoutControlGroupGetStartedPanePath
            // 
            this.LayoutControlGroupGetStartedPanePath.CustomizationFormText = "Get Started Pane";
            this.LayoutControlGroupGetStartedPanePath.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.layoutControlItem18});
            this.LayoutControlGroupGetStartedPanePath.Name = "LayoutControlGroupGetStartedPanePath";
            this.LayoutControlGroupGetStartedPanePath.Text = "Get Started Pane";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Titles";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Text = "Titles";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Descriptions";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Text = "Descriptions";
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.CustomizationFormText = "Privileges";
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem20});
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Text = "Privileges";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.TextEditID;
            this.layoutControlItem1.CustomizationFormText = "Id";
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Text = "Id";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.TextEditTitle;
            this.layoutControlItem2.CustomizationFormText = "Title";
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Text = "Title";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.TextEditDescription;
            this.layoutControlItem7.CustomizationFormText = "Description";
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Text = "Description";
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.TextEditResourceID;
            this.layoutControlItem8.CustomizationFormText = "Resource Id";
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Text = "Resource Id";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.TextEditDescriptionResourceID;
            this.layoutControlItem9.CustomizationFormText = "Description Resource Id";
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Text = "Description Resource Id";
            this.layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem9.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.ImageComboBoxEditIcon;
            this.layoutControlItem10.CustomizationFormText = "Icon";
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Text = "Icon";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.TextEditURL;
            this.layoutControlItem11.CustomizationFormText = "Url";
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Text = "Url";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.TextEditLicense;
            this.layoutControlItem12.CustomizationFormText = "License";
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Text = "License";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // LayoutControlItemShowGroups
            // 
            this.LayoutControlItemShowGroups.Control = this.CheckEditShowGroups;
            this.LayoutControlItemShowGroups.CustomizationFormText = "LayoutControlItemShowGroups";
            this.LayoutControlItemShowGroups.Name = "LayoutControlItemShowGroups";
            this.LayoutControlItemShowGroups.Text = "LayoutControlItemShowGroups";
            this.LayoutControlItemShowGroups.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemShowGroups.TextToControlDistance = 0;
            this.LayoutControlItemShowGroups.TextVisible = false;
            // 
            // LayoutControlItemIsProfile
            // 
            this.LayoutControlItemIsProfile.Control = this.CheckEditIsProfile;
            this.LayoutControlItemIsProfile.CustomizationFormText = "LayoutControlItemIsProfile";
            this.LayoutControlItemIsProfile.Name = "LayoutControlItemIsProfile";
            this.LayoutControlItemIsProfile.Text = "LayoutControlItemIsProfile";
            this.LayoutControlItemIsProfile.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemIsProfile.TextToControlDistance = 0;
            this.LayoutControlItemIsProfile.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.LookUpEditEntity;
            this.layoutControlItem13.CustomizationFormText = "Entity";
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Text = "Entity";
            this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.LookUpEditDefaultDashboard;
            this.layoutControlItem14.CustomizationFormText = "Default Dashboard";
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Text = "Default Dashboard";
            this.layoutControlItem14.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem14.TextToControlDistance = 5;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.ImageComboBoxEditOutlookShortcutIcon;
            this.layoutControlItem21.CustomizationFormText = "Outlook Shortcut Icon";
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Text = "Outlook Shortcut Icon";
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.CheckedComboBoxEditClient;
            this.layoutControlItem22.CustomizationFormText = "Client";
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Text = "Client";
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.CheckedComboBoxEditSKU;
            this.layoutControlItem23.CustomizationFormText = "SKU";
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Text = "SKU";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.TextEditCheckExtensionProperty;
            this.layoutControlItem24.CustomizationFormText = "Check Extension Property";
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Text = "Check Extension Property";
            this.layoutControlItem24.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem24.TextToControlDistance = 5;
            // 
            // LayoutControlItemAvailableOffline
            // 
            this.LayoutControlItemAvailableOffline.Control = this.CheckEditAvailableOffline;
            this.LayoutControlItemAvailableOffline.CustomizationFormText = "LayoutControlItemAvailableOffline";
            this.LayoutControlItemAvailableOffline.Name = "LayoutControlItemAvailableOffline";
            this.LayoutControlItemAvailableOffline.Text = "LayoutControlItemAvailableOffline";
            this.LayoutControlItemAvailableOffline.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemAvailableOffline.TextToControlDistance = 0;
            this.LayoutControlItemAvailableOffline.TextVisible = false;
            // 
            // LayoutControlItemPassParams
            // 
            this.LayoutControlItemPassParams.Control = this.CheckEditPassParams;
            this.LayoutControlItemPassParams.CustomizationFormText = "LayoutControlItemPassParams";
            this.LayoutControlItemPassParams.Name = "LayoutControlItemPassParams";
            this.LayoutControlItemPassParams.Text = "LayoutControlItemPassParams";
            this.LayoutControlItemPassParams.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemPassParams.TextToControlDistance = 0;
            this.LayoutControlItemPassParams.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.TextEditGetStartedPanePath;
            this.layoutControlItem15.CustomizationFormText = "Path";
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Text = "Path";
            this.layoutControlItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.TextEditGetStartedPanePathAdmin;
            this.layoutControlItem16.CustomizationFormText = "Admin Path";
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Text = "Admin Path";
            this.layoutControlItem16.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem16.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.TextEditGetStartedPanePathOutlook;
            this.layoutControlItem17.CustomizationFormText = "Outlook Path";
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Text = "Outlook Path";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.TextEditGetStartedPanePathOutlookAdmin;
            this.layoutControlItem18.CustomizationFormText = "Outlook Admin Path";
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Text = "Outlook Admin Path";
            this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(140, 13);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.standaloneBarDockControl2;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.GridControlTitles;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.standaloneBarDockControl3;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.GridControlDescriptions;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.standaloneBarDockControl4;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.gridControlPrivileges;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3,
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl3);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButtonItemAddItem,
            this.BarButtonItemRemove,
            this.BarButtonItemMoveUp,
            this.BarButtonItemMoveDown,
            this.BarButtonItemNewTitle,
            this.BarButtonItemRemoveTitle,
            this.BarButtonItemNewDescription,
            this.BarButtonItemRemoveDescription,
            this.barButtonItemNewPrivilege,
            this.barButtonItemRemovePrivilege});
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Sitemap";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemAddItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemMoveUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemMoveDown)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Sitemap";
            // 
            // bar2
            // 
            this.bar2.BarName = "Titles";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemNewTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemRemoveTitle)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar2.Text = "Titles";
            // 
            // bar3
            // 
            this.bar3.BarName = "Descriptions";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemNewDescription),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemRemoveDescription)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.StandaloneBarDockControl = this.standaloneBarDockControl3;
            this.bar3.Text = "Descriptions";
            // 
            // bar4
            // 
            this.bar4.BarName = "Privileges";
            this.bar4.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNewPrivilege),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemovePrivilege)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.StandaloneBarDockControl = this.standaloneBarDockControl4;
            this.bar4.Text = "Privileges";
            // 
            // BarButtonItemAddItem
            // 
            this.BarButtonItemAddItem.Caption = "Add";
            this.BarButtonItemAddItem.Id = 0;
            this.BarButtonItemAddItem.Name = "BarButtonItemAddItem";
            this.BarButtonItemAddItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemAddItem_ItemClick);
            // 
            // BarButtonItemRemove
            // 
            this.BarButtonItemRemove.Caption = "Remove";
            this.BarButtonItemRemove.Id = 1;
            this.BarButtonItemRemove.Name = "BarButtonItemRemove";
            this.BarButtonItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemove_ItemClick);
            // 
            // BarButtonItemMoveUp
            // 
            this.BarButtonItemMoveUp.Caption = "Move Up";
            this.BarButtonItemMoveUp.Id = 2;
            this.BarButtonItemMoveUp.Name = "BarButtonItemMoveUp";
            this.BarButtonItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemMoveUp_ItemClick);
            // 
            // BarButtonItemMoveDown
            // 
            this.BarButtonItemMoveDown.Caption = "Move Down";
            this.BarButtonItemMoveDown.Id = 3;
            this.BarButtonItemMoveDown.Name = "BarButtonItemMoveDown";
            this.BarButtonItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemMoveDown_ItemClick);
            // 
            // BarButtonItemNewTitle
            // 
            this.BarButtonItemNewTitle.Caption = "New Title";
            this.BarButtonItemNewTitle.Id = 4;
            this.BarButtonItemNewTitle.Name = "BarButtonItemNewTitle";
            this.BarButtonItemNewTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemNewTitle_ItemClick);
            // 
            // BarButtonItemRemoveTitle
            // 
            this.BarButtonItemRemoveTitle.Caption = "Remove Title";
            this.BarButtonItemRemoveTitle.Id = 5;
            this.BarButtonItemRemoveTitle.Name = "BarButtonItemRemoveTitle";
            this.BarButtonItemRemoveTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveTitle_ItemClick);
            // 
            // BarButtonItemNewDescription
            // 
            this.BarButtonItemNewDescription.Caption = "New Description";
            this.BarButtonItemNewDescription.Id = 6;
            this.BarButtonItemNewDescription.Name = "BarButtonItemNewDescription";
            this.BarButtonItemNewDescription.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemNewDescription_ItemClick);
            // 
            // BarButtonItemRemoveDescription
            // 
            this.BarButtonItemRemoveDescription.Caption = "Remove Description";
            this.BarButtonItemRemoveDescription.Id = 7;
            this.BarButtonItemRemoveDescription.Name = "BarButtonItemRemoveDescription";
            this.BarButtonItemRemoveDescription.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveDescription_ItemClick);
            // 
            // barButtonItemNewPrivilege
            // 
            this.barButtonItemNewPrivilege.Caption = "New Privilege";
            this.barButtonItemNewPrivilege.Id = 8;
            this.barButtonItemNewPrivilege.Name = "barButtonItemNewPrivilege";
            this.barButtonItemNewPrivilege.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNewPrivilege_ItemClick);
            // 
            // barButtonItemRemovePrivilege
            // 
            this.barButtonItemRemovePrivilege.Caption = "Remove Privilege";
            this.barButtonItemRemovePrivilege.Id = 9;
            this.barButtonItemRemovePrivilege.Name = "barButtonItemRemovePrivilege";
            this.barButtonItemRemovePrivilege.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRemovePrivilege_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // SitemapEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SitemapEditor";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.SitemapEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavBarControlSitemap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditResourceID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDescriptionResourceID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEditIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditShowGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditDefaultDashboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComboBoxEditOutlookShortcutIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditSKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditCheckExtensionProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAvailableOffline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPassParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathOutlook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditGetStartedPanePathOutlookAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlTitles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTitles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEditTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemLookUpEditTitleLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemLookUpEditDescriptionLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEditPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupGetStartedPanePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemShowGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemAvailableOffline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPassParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
