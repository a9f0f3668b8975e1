namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmRegisterSteps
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegisterSteps));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SimpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButtonRegister = new DevExpress.XtraEditors.SimpleButton();
            this.TreeListMessages = new DevExpress.XtraTreeList.TreeList();
            this.TreeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.TreeListEntities = new DevExpress.XtraTreeList.TreeList();
            this.TreeListColumnEntityName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.TextEditImageEntityAlias = new DevExpress.XtraEditors.TextEdit();
            this.TextEditImageName = new DevExpress.XtraEditors.TextEdit();
            this.CheckEditPostImage = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditPreImage = new DevExpress.XtraEditors.CheckEdit();
            this.MemoEditSecureInformation = new DevExpress.XtraEditors.MemoEdit();
            this.CheckedComboBoxEditDeployment = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.CheckEditDeleteAsyncOperation = new DevExpress.XtraEditors.CheckEdit();
            this.MemoEditUnsecureInformation = new DevExpress.XtraEditors.MemoEdit();
            this.MemoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.RadioGroupExecutionMode = new CustomControls.MyEnumRadioGroup();
            this.RadioGroupExecutingPipeline = new CustomControls.MyEnumRadioGroup();
            this.SpinEditExecutingOrder = new DevExpress.XtraEditors.SpinEdit();
            this.LookUpEditExecutingUser = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.LayoutControlGroupImages = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItemPreImageEntityAlias = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemPreImageName = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemPreImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemPostImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SplashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::CRM_Solution_Manager.Forms.frmProgress), true, false);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditImageEntityAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditImageName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPostImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPreImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditSecureInformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditDeployment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditDeleteAsyncOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditUnsecureInformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditExecutingOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditExecutingUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImageEntityAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImageName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPostImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonCancel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonRegister, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 457);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(719, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // SimpleButtonCancel
            // 
            this.SimpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.SimpleButtonCancel.Location = new System.Drawing.Point(386, 3);
            this.SimpleButtonCancel.Name = "SimpleButtonCancel";
            this.SimpleButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.SimpleButtonCancel.TabIndex = 1;
            this.SimpleButtonCancel.Text = "Cancel";
            this.SimpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            // 
            // SimpleButtonRegister
            // 
            this.SimpleButtonRegister.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButtonRegister.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SimpleButtonRegister.Appearance.Options.UseFont = true;
            this.SimpleButtonRegister.Enabled = false;
            this.SimpleButtonRegister.Location = new System.Drawing.Point(273, 3);
            this.SimpleButtonRegister.Name = "SimpleButtonRegister";
            this.SimpleButtonRegister.Size = new System.Drawing.Size(107, 24);
            this.SimpleButtonRegister.TabIndex = 0;
            this.SimpleButtonRegister.Text = "Register Step/s";
            this.SimpleButtonRegister.Click += new System.EventHandler(this.SimpleButtonRegister_Click);
            // 
            // TreeListMessages
            // 
            this.TreeListMessages.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnName});
            this.TreeListMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.TreeListMessages.Location = new System.Drawing.Point(0, 0);
            this.TreeListMessages.Name = "TreeListMessages";
            this.TreeListMessages.OptionsBehavior.EnableFiltering = true;
            this.TreeListMessages.OptionsView.ShowAutoFilterRow = true;
            this.TreeListMessages.OptionsView.ShowCheckBoxes = true;
            this.TreeListMessages.OptionsView.ShowFocusedFrame = false;
            this.TreeListMessages.OptionsView.ShowHorzLines = false;
            this.TreeListMessages.OptionsView.ShowIndicator = false;
            this.TreeListMessages.OptionsView.ShowVertLines = false;
            this.TreeListMessages.Size = new System.Drawing.Size(200, 204);
            this.TreeListMessages.TabIndex = 1;
            this.TreeListMessages.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
            this.TreeListMessages.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeListMessages_CompareNodeValues);
            this.TreeListMessages.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.TreeListMessages_FilterNode);
            // 
            // TreeListColumnName
            // 
            this.TreeListColumnName.Caption = "Messages";
            this.TreeListColumnName.FieldName = "Name";
            this.TreeListColumnName.MinWidth = 32;
            this.TreeListColumnName.Name = "TreeListColumnName";
            this.TreeListColumnName.OptionsColumn.AllowEdit = false;
            this.TreeListColumnName.OptionsColumn.ReadOnly = true;
            this.TreeListColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnName.Visible = true;
            this.TreeListColumnName.VisibleIndex = 0;
            this.TreeListColumnName.Width = 91;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(200, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(12, 457);
            this.splitterControl1.TabIndex = 2;
            this.splitterControl1.TabStop = false;
            // 
            // TreeListEntities
            // 
            this.TreeListEntities.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnEntityName});
            this.TreeListEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeListEntities.Location = new System.Drawing.Point(0, 216);
            this.TreeListEntities.Name = "TreeListEntities";
            this.TreeListEntities.OptionsBehavior.EnableFiltering = true;
            this.TreeListEntities.OptionsView.ShowAutoFilterRow = true;
            this.TreeListEntities.OptionsView.ShowCheckBoxes = true;
            this.TreeListEntities.OptionsView.ShowFocusedFrame = false;
            this.TreeListEntities.OptionsView.ShowHorzLines = false;
            this.TreeListEntities.OptionsView.ShowIndicator = false;
            this.TreeListEntities.OptionsView.ShowVertLines = false;
            this.TreeListEntities.Size = new System.Drawing.Size(200, 241);
            this.TreeListEntities.TabIndex = 3;
            this.TreeListEntities.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
            this.TreeListEntities.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeListMessages_CompareNodeValues);
            this.TreeListEntities.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.TreeListMessages_FilterNode);
            // 
            // TreeListColumnEntityName
            // 
            this.TreeListColumnEntityName.Caption = "Entities";
            this.TreeListColumnEntityName.FieldName = "ControlDisplayName";
            this.TreeListColumnEntityName.MinWidth = 32;
            this.TreeListColumnEntityName.Name = "TreeListColumnEntityName";
            this.TreeListColumnEntityName.OptionsColumn.AllowEdit = false;
            this.TreeListColumnEntityName.OptionsColumn.ReadOnly = true;
            this.TreeListColumnEntityName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnEntityName.Visible = true;
            this.TreeListColumnEntityName.VisibleIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.TreeListEntities);
            this.panelControl1.Controls.Add(this.splitterControl2);
            this.panelControl1.Controls.Add(this.TreeListMessages);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(200, 457);
            this.panelControl1.TabIndex = 5;
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl2.Location = new System.Drawing.Point(0, 204);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(200, 12);
            this.splitterControl2.TabIndex = 4;
            this.splitterControl2.TabStop = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.TextEditImageEntityAlias);
            this.layoutControl1.Controls.Add(this.TextEditImageName);
            this.layoutControl1.Controls.Add(this.CheckEditPostImage);
            this.layoutControl1.Controls.Add(this.CheckEditPreImage);
            this.layoutControl1.Controls.Add(this.MemoEditSecureInformation);
            this.layoutControl1.Controls.Add(this.CheckedComboBoxEditDeployment);
            this.layoutControl1.Controls.Add(this.CheckEditDeleteAsyncOperation);
            this.layoutControl1.Controls.Add(this.MemoEditUnsecureInformation);
            this.layoutControl1.Controls.Add(this.MemoEditDescription);
            this.layoutControl1.Controls.Add(this.RadioGroupExecutionMode);
            this.layoutControl1.Controls.Add(this.RadioGroupExecutingPipeline);
            this.layoutControl1.Controls.Add(this.SpinEditExecutingOrder);
            this.layoutControl1.Controls.Add(this.LookUpEditExecutingUser);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(212, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(771, 210, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(507, 457);
            this.layoutControl1.TabIndex = 6;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // TextEditImageEntityAlias
            // 
            this.TextEditImageEntityAlias.EditValue = "EntityAlias";
            this.TextEditImageEntityAlias.Location = new System.Drawing.Point(131, 344);
            this.TextEditImageEntityAlias.Name = "TextEditImageEntityAlias";
            this.TextEditImageEntityAlias.Size = new System.Drawing.Size(352, 20);
            this.TextEditImageEntityAlias.StyleController = this.layoutControl1;
            this.TextEditImageEntityAlias.TabIndex = 17;
            // 
            // TextEditImageName
            // 
            this.TextEditImageName.EditValue = "Image";
            this.TextEditImageName.Location = new System.Drawing.Point(131, 320);
            this.TextEditImageName.Name = "TextEditImageName";
            this.TextEditImageName.Size = new System.Drawing.Size(352, 20);
            this.TextEditImageName.StyleController = this.layoutControl1;
            this.TextEditImageName.TabIndex = 16;
            // 
            // CheckEditPostImage
            // 
            this.CheckEditPostImage.EditValue = true;
            this.CheckEditPostImage.Location = new System.Drawing.Point(255, 297);
            this.CheckEditPostImage.Name = "CheckEditPostImage";
            this.CheckEditPostImage.Properties.Caption = "Post-Image";
            this.CheckEditPostImage.Size = new System.Drawing.Size(228, 19);
            this.CheckEditPostImage.StyleController = this.layoutControl1;
            this.CheckEditPostImage.TabIndex = 15;
            this.CheckEditPostImage.CheckedChanged += new System.EventHandler(this.CheckEditImage_CheckedChanged);
            // 
            // CheckEditPreImage
            // 
            this.CheckEditPreImage.EditValue = true;
            this.CheckEditPreImage.Location = new System.Drawing.Point(24, 297);
            this.CheckEditPreImage.Name = "CheckEditPreImage";
            this.CheckEditPreImage.Properties.Caption = "Pre-Image";
            this.CheckEditPreImage.Size = new System.Drawing.Size(227, 19);
            this.CheckEditPreImage.StyleController = this.layoutControl1;
            this.CheckEditPreImage.TabIndex = 14;
            this.CheckEditPreImage.CheckedChanged += new System.EventHandler(this.CheckEditImage_CheckedChanged);
            // 
            // MemoEditSecureInformation
            // 
            this.MemoEditSecureInformation.Location = new System.Drawing.Point(131, 367);
            this.MemoEditSecureInformation.Name = "MemoEditSecureInformation";
            this.MemoEditSecureInformation.Size = new System.Drawing.Size(352, 66);
            this.MemoEditSecureInformation.StyleController = this.layoutControl1;
            this.MemoEditSecureInformation.TabIndex = 13;
            this.MemoEditSecureInformation.UseOptimizedRendering = true;
            // 
            // CheckedComboBoxEditDeployment
            // 
            this.CheckedComboBoxEditDeployment.EditValue = "0";
            this.CheckedComboBoxEditDeployment.Location = new System.Drawing.Point(119, 60);
            this.CheckedComboBoxEditDeployment.Name = "CheckedComboBoxEditDeployment";
            this.CheckedComboBoxEditDeployment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CheckedComboBoxEditDeployment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(0, "Server", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(1, "Offline")});
            this.CheckedComboBoxEditDeployment.Size = new System.Drawing.Size(376, 20);
            this.CheckedComboBoxEditDeployment.StyleController = this.layoutControl1;
            this.CheckedComboBoxEditDeployment.TabIndex = 12;
            this.CheckedComboBoxEditDeployment.EditValueChanged += new System.EventHandler(this.CheckedComboBoxEditDeployment_EditValueChanged);
            // 
            // CheckEditDeleteAsyncOperation
            // 
            this.CheckEditDeleteAsyncOperation.Location = new System.Drawing.Point(12, 179);
            this.CheckEditDeleteAsyncOperation.Name = "CheckEditDeleteAsyncOperation";
            this.CheckEditDeleteAsyncOperation.Properties.Caption = "Delete AsyncOperation if StatusCode = Successful";
            this.CheckEditDeleteAsyncOperation.Size = new System.Drawing.Size(483, 19);
            this.CheckEditDeleteAsyncOperation.StyleController = this.layoutControl1;
            this.CheckEditDeleteAsyncOperation.TabIndex = 11;
            // 
            // MemoEditUnsecureInformation
            // 
            this.MemoEditUnsecureInformation.Location = new System.Drawing.Point(131, 297);
            this.MemoEditUnsecureInformation.Name = "MemoEditUnsecureInformation";
            this.MemoEditUnsecureInformation.Size = new System.Drawing.Size(352, 66);
            this.MemoEditUnsecureInformation.StyleController = this.layoutControl1;
            this.MemoEditUnsecureInformation.TabIndex = 9;
            this.MemoEditUnsecureInformation.UseOptimizedRendering = true;
            // 
            // MemoEditDescription
            // 
            this.MemoEditDescription.Location = new System.Drawing.Point(119, 202);
            this.MemoEditDescription.Name = "MemoEditDescription";
            this.MemoEditDescription.Size = new System.Drawing.Size(376, 54);
            this.MemoEditDescription.StyleController = this.layoutControl1;
            this.MemoEditDescription.TabIndex = 8;
            this.MemoEditDescription.UseOptimizedRendering = true;
            // 
            // RadioGroupExecutionMode
            // 
            this.RadioGroupExecutionMode.Location = new System.Drawing.Point(258, 100);
            this.RadioGroupExecutionMode.Name = "RadioGroupExecutionMode";
            this.RadioGroupExecutionMode.Size = new System.Drawing.Size(237, 75);
            this.RadioGroupExecutionMode.StyleController = this.layoutControl1;
            this.RadioGroupExecutionMode.TabIndex = 7;
            // 
            // RadioGroupExecutingPipeline
            // 
            this.RadioGroupExecutingPipeline.Location = new System.Drawing.Point(12, 100);
            this.RadioGroupExecutingPipeline.MinimumSize = new System.Drawing.Size(0, 75);
            this.RadioGroupExecutingPipeline.Name = "RadioGroupExecutingPipeline";
            this.RadioGroupExecutingPipeline.Size = new System.Drawing.Size(242, 75);
            this.RadioGroupExecutingPipeline.StyleController = this.layoutControl1;
            this.RadioGroupExecutingPipeline.TabIndex = 6;
            this.RadioGroupExecutingPipeline.SelectedIndexChanged += new System.EventHandler(this.RadioGroupExecutingPipeline_SelectedIndexChanged);
            // 
            // SpinEditExecutingOrder
            // 
            this.SpinEditExecutingOrder.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpinEditExecutingOrder.Location = new System.Drawing.Point(119, 36);
            this.SpinEditExecutingOrder.Name = "SpinEditExecutingOrder";
            this.SpinEditExecutingOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SpinEditExecutingOrder.Properties.IsFloatValue = false;
            this.SpinEditExecutingOrder.Properties.Mask.EditMask = "N00";
            this.SpinEditExecutingOrder.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.SpinEditExecutingOrder.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpinEditExecutingOrder.Size = new System.Drawing.Size(376, 20);
            this.SpinEditExecutingOrder.StyleController = this.layoutControl1;
            this.SpinEditExecutingOrder.TabIndex = 5;
            // 
            // LookUpEditExecutingUser
            // 
            this.LookUpEditExecutingUser.Location = new System.Drawing.Point(119, 12);
            this.LookUpEditExecutingUser.Name = "LookUpEditExecutingUser";
            this.LookUpEditExecutingUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEditExecutingUser.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FullName", "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DomainName", "Domain Name")});
            this.LookUpEditExecutingUser.Properties.DisplayMember = "FullName";
            this.LookUpEditExecutingUser.Size = new System.Drawing.Size(376, 20);
            this.LookUpEditExecutingUser.StyleController = this.layoutControl1;
            this.LookUpEditExecutingUser.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.tabbedControlGroup1,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(507, 457);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.LookUpEditExecutingUser;
            this.layoutControlItem1.CustomizationFormText = "Executing User";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(487, 24);
            this.layoutControlItem1.Text = "Executing User";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SpinEditExecutingOrder;
            this.layoutControlItem2.CustomizationFormText = "Executing Order";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(487, 24);
            this.layoutControlItem2.Text = "Executing Order";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.RadioGroupExecutingPipeline;
            this.layoutControlItem3.CustomizationFormText = "Execution Pipeline";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(246, 95);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(246, 95);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(246, 95);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Execution Pipeline";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.RadioGroupExecutionMode;
            this.layoutControlItem4.CustomizationFormText = "Execution Mode";
            this.layoutControlItem4.Location = new System.Drawing.Point(246, 72);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 95);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(108, 95);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(241, 95);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "Execution Mode";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.CheckEditDeleteAsyncOperation;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 167);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(487, 23);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.CheckedComboBoxEditDeployment;
            this.layoutControlItem9.CustomizationFormText = "Deployment";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(487, 24);
            this.layoutControlItem9.Text = "Deployment";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(104, 13);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 248);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.LayoutControlGroupImages;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(487, 189);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlGroupImages,
            this.layoutControlGroup2});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // LayoutControlGroupImages
            // 
            this.LayoutControlGroupImages.CustomizationFormText = "Images";
            this.LayoutControlGroupImages.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItemPreImageEntityAlias,
            this.LayoutControlItemPreImageName,
            this.LayoutControlItemPreImage,
            this.LayoutControlItemPostImage});
            this.LayoutControlGroupImages.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlGroupImages.Name = "LayoutControlGroupImages";
            this.LayoutControlGroupImages.Size = new System.Drawing.Size(463, 140);
            this.LayoutControlGroupImages.Text = "Images";
            // 
            // LayoutControlItemPreImageEntityAlias
            // 
            this.LayoutControlItemPreImageEntityAlias.Control = this.TextEditImageEntityAlias;
            this.LayoutControlItemPreImageEntityAlias.CustomizationFormText = "Entity Alias";
            this.LayoutControlItemPreImageEntityAlias.Location = new System.Drawing.Point(0, 47);
            this.LayoutControlItemPreImageEntityAlias.Name = "LayoutControlItemPreImageEntityAlias";
            this.LayoutControlItemPreImageEntityAlias.Size = new System.Drawing.Size(463, 93);
            this.LayoutControlItemPreImageEntityAlias.Text = "Entity Alias";
            this.LayoutControlItemPreImageEntityAlias.TextSize = new System.Drawing.Size(104, 13);
            // 
            // LayoutControlItemPreImageName
            // 
            this.LayoutControlItemPreImageName.Control = this.TextEditImageName;
            this.LayoutControlItemPreImageName.CustomizationFormText = "Name";
            this.LayoutControlItemPreImageName.Location = new System.Drawing.Point(0, 23);
            this.LayoutControlItemPreImageName.Name = "LayoutControlItemPreImageName";
            this.LayoutControlItemPreImageName.Size = new System.Drawing.Size(463, 24);
            this.LayoutControlItemPreImageName.Text = "Name";
            this.LayoutControlItemPreImageName.TextSize = new System.Drawing.Size(104, 13);
            // 
            // LayoutControlItemPreImage
            // 
            this.LayoutControlItemPreImage.Control = this.CheckEditPreImage;
            this.LayoutControlItemPreImage.CustomizationFormText = "layoutControlItem10";
            this.LayoutControlItemPreImage.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItemPreImage.Name = "LayoutControlItemPreImage";
            this.LayoutControlItemPreImage.Size = new System.Drawing.Size(231, 23);
            this.LayoutControlItemPreImage.Text = "LayoutControlItemPreImage";
            this.LayoutControlItemPreImage.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemPreImage.TextToControlDistance = 0;
            this.LayoutControlItemPreImage.TextVisible = false;
            // 
            // LayoutControlItemPostImage
            // 
            this.LayoutControlItemPostImage.Control = this.CheckEditPostImage;
            this.LayoutControlItemPostImage.CustomizationFormText = "layoutControlItem11";
            this.LayoutControlItemPostImage.Location = new System.Drawing.Point(231, 0);
            this.LayoutControlItemPostImage.Name = "LayoutControlItemPostImage";
            this.LayoutControlItemPostImage.Size = new System.Drawing.Size(232, 23);
            this.LayoutControlItemPostImage.Text = "LayoutControlItemPostImage";
            this.LayoutControlItemPostImage.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItemPostImage.TextToControlDistance = 0;
            this.LayoutControlItemPostImage.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Information";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(463, 140);
            this.layoutControlGroup2.Text = "Information";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.MemoEditUnsecureInformation;
            this.layoutControlItem6.CustomizationFormText = "Unsecure Information";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 70);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(111, 70);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(463, 70);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "Unsecure Information";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.MemoEditSecureInformation;
            this.layoutControlItem7.CustomizationFormText = "Secure Information";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 70);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(111, 70);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(463, 70);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = "Secure Information";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.MemoEditDescription;
            this.layoutControlItem5.CustomizationFormText = "Description";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 190);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(487, 58);
            this.layoutControlItem5.Text = "Description";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(104, 13);
            // 
            // frmRegisterSteps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 487);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegisterSteps";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register Step/s";
            this.Load += new System.EventHandler(this.frmRegisterSteps_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TreeListMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextEditImageEntityAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditImageName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPostImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditPreImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditSecureInformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxEditDeployment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditDeleteAsyncOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditUnsecureInformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditExecutingOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditExecutingUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImageEntityAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImageName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPreImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemPostImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraTreeList.TreeList TreeListMessages;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnName;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraTreeList.TreeList TreeListEntities;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnEntityName;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditExecutingUser;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SpinEdit SpinEditExecutingOrder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private CustomControls.MyEnumRadioGroup RadioGroupExecutingPipeline;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private CustomControls.MyEnumRadioGroup RadioGroupExecutionMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.MemoEdit MemoEditUnsecureInformation;
        private DevExpress.XtraEditors.MemoEdit MemoEditDescription;
        private DevExpress.XtraEditors.CheckEdit CheckEditDeleteAsyncOperation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.MemoEdit MemoEditSecureInformation;
        private DevExpress.XtraEditors.CheckedComboBoxEdit CheckedComboBoxEditDeployment;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonRegister;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroupImages;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit CheckEditPreImage;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemPreImage;
        private DevExpress.XtraEditors.CheckEdit CheckEditPostImage;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemPostImage;
        private DevExpress.XtraEditors.TextEdit TextEditImageEntityAlias;
        private DevExpress.XtraEditors.TextEdit TextEditImageName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemPreImageName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemPreImageEntityAlias;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonCancel;
        private DevExpress.XtraSplashScreen.SplashScreenManager SplashScreenManager;
    }
}
