namespace GaldeRel.CRM_Solution_Manager.ToolWindows
{
	partial class CRMSolutionManagerExplorerControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CRMSolutionManagerExplorerControl));
			this.TreeListEntities = new CustomControls.MyTreeList();
			this.TreeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.RepositoryCheckEditCheckAllNodes = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.BarButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.BarButtonItemClearCacheAndRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.BarButtonItemEditEntity = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.TreeListEntities)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// TreeListEntities
			// 
			this.TreeListEntities.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnName});
			this.TreeListEntities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeListEntities.EmptyRecordsetText = "Please Connect to a CRM Organization";
			this.TreeListEntities.Location = new System.Drawing.Point(0, 28);
			this.TreeListEntities.Name = "TreeListEntities";
			this.TreeListEntities.OptionsBehavior.EnableFiltering = true;
			this.TreeListEntities.OptionsSelection.MultiSelect = true;
			this.TreeListEntities.OptionsView.ShowAutoFilterRow = true;
			this.TreeListEntities.OptionsView.ShowCheckBoxes = true;
			this.TreeListEntities.OptionsView.ShowFocusedFrame = false;
			this.TreeListEntities.OptionsView.ShowHorzLines = false;
			this.TreeListEntities.OptionsView.ShowIndicator = false;
			this.TreeListEntities.OptionsView.ShowSummaryFooter = true;
			this.TreeListEntities.OptionsView.ShowVertLines = false;
			this.TreeListEntities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryCheckEditCheckAllNodes});
			this.TreeListEntities.Size = new System.Drawing.Size(487, 404);
			this.TreeListEntities.TabIndex = 0;
			this.TreeListEntities.GetCustomSummaryValue += new DevExpress.XtraTreeList.GetCustomSummaryValueEventHandler(this.TreeListEntities_GetCustomSummaryValue);
			this.TreeListEntities.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeListEntities_AfterCheckNode);
			this.TreeListEntities.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TreeListEntities_FocusedNodeChanged);
			// 
			// TreeListColumnName
			// 
			this.TreeListColumnName.Caption = "Entity";
			this.TreeListColumnName.FieldName = "ControlDisplayName";
			this.TreeListColumnName.MinWidth = 32;
			this.TreeListColumnName.Name = "TreeListColumnName";
			this.TreeListColumnName.OptionsColumn.AllowEdit = false;
			this.TreeListColumnName.OptionsColumn.ReadOnly = true;
			this.TreeListColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.TreeListColumnName.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
			this.TreeListColumnName.SummaryFooterStrFormat = "{0} Selected";
			this.TreeListColumnName.Visible = true;
			this.TreeListColumnName.VisibleIndex = 0;
			// 
			// RepositoryCheckEditCheckAllNodes
			// 
			this.RepositoryCheckEditCheckAllNodes.AutoHeight = false;
			this.RepositoryCheckEditCheckAllNodes.Caption = "Check";
			this.RepositoryCheckEditCheckAllNodes.Name = "RepositoryCheckEditCheckAllNodes";
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.Images;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButtonItemRefresh,
            this.BarButtonItemEditEntity,
            this.BarButtonItemClearCacheAndRefresh});
			this.barManager1.MaxItemId = 5;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCacheAndRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemEditEntity, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// BarButtonItemRefresh
			// 
			this.BarButtonItemRefresh.Caption = "Refresh";
			this.BarButtonItemRefresh.Id = 1;
			this.BarButtonItemRefresh.ImageIndex = 0;
			this.BarButtonItemRefresh.Name = "BarButtonItemRefresh";
			this.BarButtonItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.BarButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRefresh_ItemClick);
			// 
			// BarButtonItemClearCacheAndRefresh
			// 
			this.BarButtonItemClearCacheAndRefresh.Caption = "Clear Cache and Refresh";
			this.BarButtonItemClearCacheAndRefresh.Id = 4;
			this.BarButtonItemClearCacheAndRefresh.ImageIndex = 0;
			this.BarButtonItemClearCacheAndRefresh.Name = "BarButtonItemClearCacheAndRefresh";
			this.BarButtonItemClearCacheAndRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.BarButtonItemClearCacheAndRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemClearCacheAndRefresh_ItemClick);
			// 
			// BarButtonItemEditEntity
			// 
			this.BarButtonItemEditEntity.Caption = "Edit Entity";
			this.BarButtonItemEditEntity.Id = 3;
			this.BarButtonItemEditEntity.ImageIndex = 1;
			this.BarButtonItemEditEntity.Name = "BarButtonItemEditEntity";
			this.BarButtonItemEditEntity.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.BarButtonItemEditEntity.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.BarButtonItemEditEntity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemEditEntity_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(487, 28);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 432);
			this.barDockControlBottom.Size = new System.Drawing.Size(487, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 28);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 404);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(487, 28);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 404);
			// 
			// Images
			// 
			// The button images are blank: the build embeds string resources only.
			this.Images.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
			this.Images.TransparentColor = System.Drawing.Color.Transparent;
			this.Images.Images.SetKeyName(0, "refresh-icon-16x16.png");
			this.Images.Images.SetKeyName(1, "edit-icon-16x16.png");
			this.Images.Images.SetKeyName(2, "dll-16x16.png");
			// 
			// CRMSolutionManagerExplorerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.TreeListEntities);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "CRMSolutionManagerExplorerControl";
			this.Size = new System.Drawing.Size(487, 432);
			this.Load += new System.EventHandler(this.CRMSolutionManagerExplorer_Load);
			((System.ComponentModel.ISupportInitialize)(this.TreeListEntities)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private CustomControls.MyTreeList TreeListEntities;
		private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnName;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryCheckEditCheckAllNodes;
		private DevExpress.XtraBars.BarButtonItem BarButtonItemRefresh;
		private DevExpress.XtraBars.BarButtonItem BarButtonItemEditEntity;
		private System.Windows.Forms.ImageList Images;
		private DevExpress.XtraBars.BarButtonItem BarButtonItemClearCacheAndRefresh;
	}
}
