using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomControls;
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
                    if (ChildTemp.Name.ToString().ToLowerInvariant() != "titles")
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

    }
}
