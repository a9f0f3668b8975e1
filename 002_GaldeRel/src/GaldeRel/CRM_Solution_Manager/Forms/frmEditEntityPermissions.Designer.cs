namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmEditEntityPermissions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditEntityPermissions));
            this.GridControlPermissions = new DevExpress.XtraGrid.GridControl();
            this.GridViewPermissions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GridColumnRoleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnBusinessUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnCreate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemImageComboBoxSecurityLevel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageListSecurity = new System.Windows.Forms.ImageList(this.components);
            this.GridColumnRead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnWrite = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnAppend = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnAppendTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnAssign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColumnShare = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.BarButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItemSaveAndClose = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.LookUpEditEntity = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GridControlPermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBoxSecurityLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // GridControlPermissions
            // 
            this.GridControlPermissions.Location = new System.Drawing.Point(12, 36);
            this.GridControlPermissions.MainView = this.GridViewPermissions;
            this.GridControlPermissions.Name = "GridControlPermissions";
            this.GridControlPermissions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemImageComboBoxSecurityLevel});
            this.GridControlPermissions.ShowOnlyPredefinedDetails = true;
            this.GridControlPermissions.Size = new System.Drawing.Size(816, 349);
            this.GridControlPermissions.TabIndex = 1;
            this.GridControlPermissions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPermissions});
            // 
            // GridViewPermissions
            // 
            this.GridViewPermissions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColumnRoleName,
            this.GridColumnBusinessUnit,
            this.GridColumnCreate,
            this.GridColumnRead,
            this.GridColumnWrite,
            this.GridColumnDelete,
            this.GridColumnAppend,
            this.GridColumnAppendTo,
            this.GridColumnAssign,
            this.GridColumnShare});
            this.GridViewPermissions.GridControl = this.GridControlPermissions;
            this.GridViewPermissions.GroupCount = 1;
            this.GridViewPermissions.Name = "GridViewPermissions";
            this.GridViewPermissions.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridViewPermissions.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.GridViewPermissions.OptionsSelection.EnableAppearanceHideSelection = false;
            this.GridViewPermissions.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewPermissions.OptionsView.ShowGroupPanel = false;
            this.GridViewPermissions.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.GridViewPermissions.OptionsView.ShowIndicator = false;
            this.GridViewPermissions.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.GridViewPermissions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GridColumnBusinessUnit, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GridColumnRoleName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.GridViewPermissions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridViewPermissions_MouseUp);
            this.GridViewPermissions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridViewPermissions_MouseMove);
            // 
            // GridColumnRoleName
            // 
            this.GridColumnRoleName.Caption = "Role";
            this.GridColumnRoleName.FieldName = "RoleName";
            this.GridColumnRoleName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.GridColumnRoleName.Name = "GridColumnRoleName";
            this.GridColumnRoleName.OptionsColumn.AllowEdit = false;
            this.GridColumnRoleName.OptionsColumn.AllowFocus = false;
            this.GridColumnRoleName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnRoleName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnRoleName.Visible = true;
            this.GridColumnRoleName.VisibleIndex = 0;
            this.GridColumnRoleName.Width = 219;
            // 
            // GridColumnBusinessUnit
            // 
            this.GridColumnBusinessUnit.Caption = "Business Unit";
            this.GridColumnBusinessUnit.FieldName = "BusinessUnit";
            this.GridColumnBusinessUnit.Name = "GridColumnBusinessUnit";
            this.GridColumnBusinessUnit.Visible = true;
            this.GridColumnBusinessUnit.VisibleIndex = 1;
            // 
            // GridColumnCreate
            // 
            this.GridColumnCreate.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnCreate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnCreate.Caption = "Create";
            this.GridColumnCreate.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnCreate.FieldName = "Create";
            this.GridColumnCreate.Name = "GridColumnCreate";
            this.GridColumnCreate.OptionsColumn.AllowEdit = false;
            this.GridColumnCreate.OptionsColumn.AllowFocus = false;
            this.GridColumnCreate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnCreate.OptionsFilter.AllowFilter = false;
            this.GridColumnCreate.Tag = 1;
            this.GridColumnCreate.Visible = true;
            this.GridColumnCreate.VisibleIndex = 1;
            this.GridColumnCreate.Width = 74;
            // 
            // RepositoryItemImageComboBoxSecurityLevel
            // 
            this.RepositoryItemImageComboBoxSecurityLevel.AutoHeight = false;
            this.RepositoryItemImageComboBoxSecurityLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemImageComboBoxSecurityLevel.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.RepositoryItemImageComboBoxSecurityLevel.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", -2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", -1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.RepositoryItemImageComboBoxSecurityLevel.LargeImages = this.ImageListSecurity;
            this.RepositoryItemImageComboBoxSecurityLevel.Name = "RepositoryItemImageComboBoxSecurityLevel";
            this.RepositoryItemImageComboBoxSecurityLevel.SmallImages = this.ImageListSecurity;
            // 
            // ImageListSecurity
            // 
            // The security level images are blank: the build embeds string resources only.
            this.ImageListSecurity.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.ImageListSecurity.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListSecurity.Images.SetKeyName(0, "Security-Business Unit.png");
            this.ImageListSecurity.Images.SetKeyName(1, "Security-None.png");
            this.ImageListSecurity.Images.SetKeyName(2, "Security-Organization.png");
            this.ImageListSecurity.Images.SetKeyName(3, "Security-Parent Child Business Unit.png");
            this.ImageListSecurity.Images.SetKeyName(4, "Security-User.png");
            // 
            // GridColumnRead
            // 
            this.GridColumnRead.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnRead.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnRead.Caption = "Read";
            this.GridColumnRead.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnRead.FieldName = "Read";
            this.GridColumnRead.Name = "GridColumnRead";
            this.GridColumnRead.OptionsColumn.AllowEdit = false;
            this.GridColumnRead.OptionsColumn.AllowFocus = false;
            this.GridColumnRead.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnRead.OptionsFilter.AllowFilter = false;
            this.GridColumnRead.Tag = 2;
            this.GridColumnRead.Visible = true;
            this.GridColumnRead.VisibleIndex = 2;
            this.GridColumnRead.Width = 74;
            // 
            // GridColumnWrite
            // 
            this.GridColumnWrite.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnWrite.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnWrite.Caption = "Write";
            this.GridColumnWrite.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnWrite.FieldName = "Write";
            this.GridColumnWrite.Name = "GridColumnWrite";
            this.GridColumnWrite.OptionsColumn.AllowEdit = false;
            this.GridColumnWrite.OptionsColumn.AllowFocus = false;
            this.GridColumnWrite.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnWrite.OptionsFilter.AllowFilter = false;
            this.GridColumnWrite.Tag = 3;
            this.GridColumnWrite.Visible = true;
            this.GridColumnWrite.VisibleIndex = 3;
            this.GridColumnWrite.Width = 74;
            // 
            // GridColumnDelete
            // 
            this.GridColumnDelete.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnDelete.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnDelete.Caption = "Delete";
            this.GridColumnDelete.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnDelete.FieldName = "Delete";
            this.GridColumnDelete.Name = "GridColumnDelete";
            this.GridColumnDelete.OptionsColumn.AllowEdit = false;
            this.GridColumnDelete.OptionsColumn.AllowFocus = false;
            this.GridColumnDelete.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnDelete.OptionsFilter.AllowFilter = false;
            this.GridColumnDelete.Tag = 4;
            this.GridColumnDelete.Visible = true;
            this.GridColumnDelete.VisibleIndex = 4;
            this.GridColumnDelete.Width = 74;
            // 
            // GridColumnAppend
            // 
            this.GridColumnAppend.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnAppend.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnAppend.Caption = "Append";
            this.GridColumnAppend.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnAppend.FieldName = "Append";
            this.GridColumnAppend.Name = "GridColumnAppend";
            this.GridColumnAppend.OptionsColumn.AllowEdit = false;
            this.GridColumnAppend.OptionsColumn.AllowFocus = false;
            this.GridColumnAppend.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnAppend.OptionsFilter.AllowFilter = false;
            this.GridColumnAppend.Tag = 7;
            this.GridColumnAppend.Visible = true;
            this.GridColumnAppend.VisibleIndex = 5;
            this.GridColumnAppend.Width = 74;
            // 
            // GridColumnAppendTo
            // 
            this.GridColumnAppendTo.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnAppendTo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnAppendTo.Caption = "Append To";
            this.GridColumnAppendTo.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnAppendTo.FieldName = "AppendTo";
            this.GridColumnAppendTo.Name = "GridColumnAppendTo";
            this.GridColumnAppendTo.OptionsColumn.AllowEdit = false;
            this.GridColumnAppendTo.OptionsColumn.AllowFocus = false;
            this.GridColumnAppendTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnAppendTo.OptionsFilter.AllowFilter = false;
            this.GridColumnAppendTo.Tag = 8;
            this.GridColumnAppendTo.Visible = true;
            this.GridColumnAppendTo.VisibleIndex = 6;
            this.GridColumnAppendTo.Width = 74;
            // 
            // GridColumnAssign
            // 
            this.GridColumnAssign.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnAssign.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnAssign.Caption = "Assign";
            this.GridColumnAssign.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnAssign.FieldName = "Assign";
            this.GridColumnAssign.Name = "GridColumnAssign";
            this.GridColumnAssign.OptionsColumn.AllowEdit = false;
            this.GridColumnAssign.OptionsColumn.AllowFocus = false;
            this.GridColumnAssign.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnAssign.OptionsFilter.AllowFilter = false;
            this.GridColumnAssign.Tag = 5;
            this.GridColumnAssign.Visible = true;
            this.GridColumnAssign.VisibleIndex = 7;
            this.GridColumnAssign.Width = 74;
            // 
            // GridColumnShare
            // 
            this.GridColumnShare.AppearanceHeader.Options.UseTextOptions = true;
            this.GridColumnShare.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GridColumnShare.Caption = "Share";
            this.GridColumnShare.ColumnEdit = this.RepositoryItemImageComboBoxSecurityLevel;
            this.GridColumnShare.FieldName = "Share";
            this.GridColumnShare.Name = "GridColumnShare";
            this.GridColumnShare.OptionsColumn.AllowEdit = false;
            this.GridColumnShare.OptionsColumn.AllowFocus = false;
            this.GridColumnShare.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.GridColumnShare.OptionsFilter.AllowFilter = false;
            this.GridColumnShare.Tag = 6;
            this.GridColumnShare.Visible = true;
            this.GridColumnShare.VisibleIndex = 8;
            this.GridColumnShare.Width = 99;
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
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButtonItemSave,
            this.BarButtonItemSaveAndClose,
            this.BarButtonItemRefresh});
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSaveAndClose, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // BarButtonItemRefresh
            // 
            this.BarButtonItemRefresh.Caption = "Refresh";
            this.BarButtonItemRefresh.Id = 2;
            this.BarButtonItemRefresh.ImageIndex = 0;
            this.BarButtonItemRefresh.Name = "BarButtonItemRefresh";
            this.BarButtonItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRefresh_ItemClick);
            // 
            // BarButtonItemSave
            // 
            this.BarButtonItemSave.Caption = "Save";
            this.BarButtonItemSave.Id = 0;
            this.BarButtonItemSave.ImageIndex = 1;
            this.BarButtonItemSave.Name = "BarButtonItemSave";
            this.BarButtonItemSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSave_ItemClick);
            // 
            // BarButtonItemSaveAndClose
            // 
            this.BarButtonItemSaveAndClose.Caption = "Save and Close";
            this.BarButtonItemSaveAndClose.Id = 1;
            this.BarButtonItemSaveAndClose.ImageIndex = 2;
            this.BarButtonItemSaveAndClose.Name = "BarButtonItemSaveAndClose";
            this.BarButtonItemSaveAndClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButtonItemSaveAndClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSaveAndClose_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(840, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 428);
            this.barDockControlBottom.Size = new System.Drawing.Size(840, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 397);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(840, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 397);
            // 
            // LookUpEditEntity
            // 
            this.LookUpEditEntity.Location = new System.Drawing.Point(43, 12);
            this.LookUpEditEntity.MenuManager = this.barManager1;
            this.LookUpEditEntity.Name = "LookUpEditEntity";
            this.LookUpEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEditEntity.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.LookUpEditEntity.Properties.DisplayMember = "DisplayName";
            this.LookUpEditEntity.Properties.NullText = "[Please select an Entity to modify the permissions]";
            this.LookUpEditEntity.Size = new System.Drawing.Size(274, 20);
            this.LookUpEditEntity.StyleController = this.layoutControl1;
            this.LookUpEditEntity.TabIndex = 0;
            this.LookUpEditEntity.EditValueChanged += new System.EventHandler(this.LookUpEditEntity_EditValueChanged);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.GridControlPermissions);
            this.layoutControl1.Controls.Add(this.LookUpEditEntity);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 31);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(526, 230, 250, 350);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(840, 397);
            this.layoutControl1.TabIndex = 6;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(840, 397);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.LookUpEditEntity;
            this.layoutControlItem1.CustomizationFormText = "Entity";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(309, 24);
            this.layoutControlItem1.Text = "Entity";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.GridControlPermissions;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(820, 353);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(309, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(511, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "refresh-icon-16x16.png");
            this.imageCollection1.Images.SetKeyName(1, "Save_16.png");
            this.imageCollection1.Images.SetKeyName(2, "SaveAndClose16.png");
            // 
            // frmEditEntityPermissions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 428);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEditEntityPermissions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Permissions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditEntityPermissions_FormClosing);
            this.Load += new System.EventHandler(this.frmEditEntityPermissions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridControlPermissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPermissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBoxSecurityLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl GridControlPermissions;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnCreate;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnRead;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnWrite;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnDelete;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnAppend;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnAppendTo;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnAssign;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnShare;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem BarButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem BarButtonItemSaveAndClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnRoleName;
        private System.Windows.Forms.ImageList ImageListSecurity;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox RepositoryItemImageComboBoxSecurityLevel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditEntity;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarButtonItem BarButtonItemRefresh;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraGrid.Columns.GridColumn GridColumnBusinessUnit;
        private DevExpress.Utils.ImageCollection imageCollection1;
    }
}
