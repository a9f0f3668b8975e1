namespace CRM_Solution_Manager.Forms
{
    partial class frmNewCRMFile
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
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewCRMFile));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.WizardPageType = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.LookUpEditSolution = new DevExpress.XtraEditors.LookUpEdit();
            this.RadioGroupFileType = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.WizardPageFileProperties = new DevExpress.XtraWizard.CompletionWizardPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.EnumLookupEditMinify = new EnumLookupEdit();
            this.CheckEditAutoBackup = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditIsPersonal = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditIsCustomizable = new DevExpress.XtraEditors.CheckEdit();
            this.MemoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.TextEditDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.TextEditName = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemDisplayName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SimpleLabelItemName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.LayoutControlItemIsCustomizable = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemIsPersonal = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAutoBackup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMinify = new DevExpress.XtraLayout.LayoutControlItem();
            this.WizardPageExistingFile = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.RadioGroupWebResources = new DevExpress.XtraEditors.RadioGroup();
            this.CheckEditAddToDefaultSolution = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAddItemToDefaultSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.WizardPageType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).BeginInit();
            this.WizardPageFileProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsPersonal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsCustomizable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDisplayName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimpleLabelItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsCustomizable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsPersonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinify)).BeginInit();
            this.WizardPageExistingFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupWebResources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAddToDefaultSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddItemToDefaultSolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.WizardPageType);
            this.wizardControl1.Controls.Add(this.WizardPageFileProperties);
            this.wizardControl1.Controls.Add(this.WizardPageExistingFile);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NavigationMode = DevExpress.XtraWizard.NavigationMode.Stacked;
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WizardPageType,
            this.WizardPageExistingFile,
            this.WizardPageFileProperties});
            this.wizardControl1.Size = new System.Drawing.Size(519, 384);
            this.wizardControl1.Text = "CRM File";
            this.wizardControl1.TitleImage = global::GaldeRel.CRM_Solution_Manager.Resources.CRM_Solution_Manager_Icon_16x16;
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // WizardPageType
            // 
            this.WizardPageType.Controls.Add(this.layoutControl1);
            this.WizardPageType.Name = "WizardPageType";
            this.WizardPageType.Size = new System.Drawing.Size(459, 223);
            this.WizardPageType.Text = "Please select which type of file:";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.LookUpEditSolution);
            this.layoutControl1.Controls.Add(this.RadioGroupFileType);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(754, 72, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(459, 223);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // LookUpEditSolution
            // 
            this.LookUpEditSolution.Location = new System.Drawing.Point(94, 71);
            this.LookUpEditSolution.Name = "LookUpEditSolution";
            this.LookUpEditSolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEditSolution.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherName", "Publisher"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherPrefix", "Prefix")});
            this.LookUpEditSolution.Properties.DisplayMember = "DisplayName";
            this.LookUpEditSolution.Properties.NullText = "[Please select a solution]";
            this.LookUpEditSolution.Size = new System.Drawing.Size(353, 20);
            this.LookUpEditSolution.StyleController = this.layoutControl1;
            this.LookUpEditSolution.TabIndex = 7;
            this.LookUpEditSolution.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.LookUpEditSolution_GetNotInListValue);
            this.LookUpEditSolution.EditValueChanged += new System.EventHandler(this.LookUpEditSolution_EditValueChanged);
            // 
            // RadioGroupFileType
            // 
            this.RadioGroupFileType.EditValue = "New";
            this.RadioGroupFileType.Location = new System.Drawing.Point(12, 12);
            this.RadioGroupFileType.MaximumSize = new System.Drawing.Size(0, 55);
            this.RadioGroupFileType.MinimumSize = new System.Drawing.Size(0, 55);
            this.RadioGroupFileType.Name = "RadioGroupFileType";
            this.RadioGroupFileType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RadioGroupFileType.Properties.Appearance.Options.UseBackColor = true;
            this.RadioGroupFileType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RadioGroupFileType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("New", "New File"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Existing", "Existing File")});
            this.RadioGroupFileType.Size = new System.Drawing.Size(371, 55);
            this.RadioGroupFileType.StyleController = this.layoutControl1;
            this.RadioGroupFileType.TabIndex = 4;
            this.RadioGroupFileType.EditValueChanged += new System.EventHandler(this.RadioGroupFileType_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItemSolution});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(459, 223);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.RadioGroupFileType;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(375, 59);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(375, 59);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(439, 59);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 83);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(439, 120);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemSolution
            // 
            this.layoutControlItemSolution.Control = this.LookUpEditSolution;
            this.layoutControlItemSolution.CustomizationFormText = "Add To Solution:";
            this.layoutControlItemSolution.Location = new System.Drawing.Point(0, 59);
            this.layoutControlItemSolution.Name = "layoutControlItemSolution";
            this.layoutControlItemSolution.Size = new System.Drawing.Size(439, 24);
            this.layoutControlItemSolution.Text = "Add To Solution:";
            this.layoutControlItemSolution.TextSize = new System.Drawing.Size(79, 13);
            // 
            // WizardPageFileProperties
            // 
            this.WizardPageFileProperties.Controls.Add(this.layoutControl2);
            this.WizardPageFileProperties.Name = "WizardPageFileProperties";
            this.WizardPageFileProperties.Size = new System.Drawing.Size(459, 223);
            this.WizardPageFileProperties.Text = "File Properties:";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.EnumLookupEditMinify);
            this.layoutControl2.Controls.Add(this.CheckEditAutoBackup);
            this.layoutControl2.Controls.Add(this.CheckEditIsPersonal);
            this.layoutControl2.Controls.Add(this.CheckEditIsCustomizable);
            this.layoutControl2.Controls.Add(this.MemoEditDescription);
            this.layoutControl2.Controls.Add(this.TextEditDisplayName);
            this.layoutControl2.Controls.Add(this.TextEditName);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(662, 37, 250, 350);
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(459, 223);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // EnumLookupEditMinify
            // 
            this.EnumLookupEditMinify.Location = new System.Drawing.Point(126, 129);
            this.EnumLookupEditMinify.Name = "EnumLookupEditMinify";
            this.EnumLookupEditMinify.Size = new System.Drawing.Size(321, 20);
            this.EnumLookupEditMinify.StyleController = this.layoutControl2;
            this.EnumLookupEditMinify.TabIndex = 16;
            // 
            // CheckEditAutoBackup
            // 
            this.CheckEditAutoBackup.Location = new System.Drawing.Point(126, 106);
            this.CheckEditAutoBackup.Name = "CheckEditAutoBackup";
            this.CheckEditAutoBackup.Properties.Caption = "";
            this.CheckEditAutoBackup.Size = new System.Drawing.Size(321, 19);
            this.CheckEditAutoBackup.StyleController = this.layoutControl2;
            this.CheckEditAutoBackup.TabIndex = 15;
            // 
            // CheckEditIsPersonal
            // 
            this.CheckEditIsPersonal.Location = new System.Drawing.Point(126, 83);
            this.CheckEditIsPersonal.Name = "CheckEditIsPersonal";
            this.CheckEditIsPersonal.Properties.Caption = "";
            this.CheckEditIsPersonal.Size = new System.Drawing.Size(321, 19);
            this.CheckEditIsPersonal.StyleController = this.layoutControl2;
            this.CheckEditIsPersonal.TabIndex = 14;
            // 
            // CheckEditIsCustomizable
            // 
            this.CheckEditIsCustomizable.EditValue = true;
            this.CheckEditIsCustomizable.Location = new System.Drawing.Point(126, 60);
            this.CheckEditIsCustomizable.Name = "CheckEditIsCustomizable";
            this.CheckEditIsCustomizable.Properties.Caption = "";
            this.CheckEditIsCustomizable.Size = new System.Drawing.Size(321, 19);
            this.CheckEditIsCustomizable.StyleController = this.layoutControl2;
            this.CheckEditIsCustomizable.TabIndex = 13;
            // 
            // MemoEditDescription
            // 
            this.MemoEditDescription.Location = new System.Drawing.Point(126, 153);
            this.MemoEditDescription.Name = "MemoEditDescription";
            this.MemoEditDescription.Size = new System.Drawing.Size(321, 58);
            this.MemoEditDescription.StyleController = this.layoutControl2;
            this.MemoEditDescription.TabIndex = 12;
            // 
            // TextEditDisplayName
            // 
            this.TextEditDisplayName.Location = new System.Drawing.Point(126, 36);
            this.TextEditDisplayName.Name = "TextEditDisplayName";
            this.TextEditDisplayName.Size = new System.Drawing.Size(321, 20);
            this.TextEditDisplayName.StyleController = this.layoutControl2;
            this.TextEditDisplayName.TabIndex = 5;
            // 
            // TextEditName
            // 
            this.TextEditName.Location = new System.Drawing.Point(163, 12);
            this.TextEditName.Name = "TextEditName";
            this.TextEditName.Size = new System.Drawing.Size(284, 20);
            this.TextEditName.StyleController = this.layoutControl2;
            this.TextEditName.TabIndex = 4;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "Please enter a name for the item";
            this.ValidationProvider.SetValidationRule(this.TextEditName, conditionValidationRule1);
            this.TextEditName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEditName_KeyDown);
            this.TextEditName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEditName_KeyPress);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItemName,
            this.LayoutControlItemDisplayName,
            this.layoutControlItem5,
            this.SimpleLabelItemName,
            this.LayoutControlItemIsCustomizable,
            this.LayoutControlItemIsPersonal,
            this.layoutControlItemAutoBackup,
            this.layoutControlItemMinify});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(459, 223);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // LayoutControlItemName
            // 
            this.LayoutControlItemName.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.LayoutControlItemName.AppearanceItemCaption.Options.UseFont = true;
            this.LayoutControlItemName.AppearanceItemCaption.Options.UseTextOptions = true;
            this.LayoutControlItemName.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.LayoutControlItemName.Control = this.TextEditName;
            this.LayoutControlItemName.CustomizationFormText = "Name";
            this.LayoutControlItemName.Location = new System.Drawing.Point(115, 0);
            this.LayoutControlItemName.Name = "LayoutControlItemName";
            this.LayoutControlItemName.Size = new System.Drawing.Size(324, 24);
            this.LayoutControlItemName.Text = "new_";
            this.LayoutControlItemName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.LayoutControlItemName.TextSize = new System.Drawing.Size(31, 13);
            this.LayoutControlItemName.TextToControlDistance = 5;
            // 
            // LayoutControlItemDisplayName
            // 
            this.LayoutControlItemDisplayName.Control = this.TextEditDisplayName;
            this.LayoutControlItemDisplayName.CustomizationFormText = "Display Name";
            this.LayoutControlItemDisplayName.Location = new System.Drawing.Point(0, 24);
            this.LayoutControlItemDisplayName.Name = "LayoutControlItemDisplayName";
            this.LayoutControlItemDisplayName.Size = new System.Drawing.Size(439, 24);
            this.LayoutControlItemDisplayName.Text = "Display Name";
            this.LayoutControlItemDisplayName.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.MemoEditDescription;
            this.layoutControlItem5.CustomizationFormText = "Description";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 141);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(439, 62);
            this.layoutControlItem5.Text = "Description";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(111, 13);
            // 
            // SimpleLabelItemName
            // 
            this.SimpleLabelItemName.AllowHotTrack = false;
            this.SimpleLabelItemName.CustomizationFormText = "Name";
            this.SimpleLabelItemName.Location = new System.Drawing.Point(0, 0);
            this.SimpleLabelItemName.Name = "SimpleLabelItemName";
            this.SimpleLabelItemName.Size = new System.Drawing.Size(115, 24);
            this.SimpleLabelItemName.Text = "Name";
            this.SimpleLabelItemName.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemIsCustomizable
            // 
            this.LayoutControlItemIsCustomizable.Control = this.CheckEditIsCustomizable;
            this.LayoutControlItemIsCustomizable.CustomizationFormText = "Customizable";
            this.LayoutControlItemIsCustomizable.Location = new System.Drawing.Point(0, 48);
            this.LayoutControlItemIsCustomizable.Name = "LayoutControlItemIsCustomizable";
            this.LayoutControlItemIsCustomizable.Size = new System.Drawing.Size(439, 23);
            this.LayoutControlItemIsCustomizable.Text = "Customizable";
            this.LayoutControlItemIsCustomizable.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemIsPersonal
            // 
            this.LayoutControlItemIsPersonal.Control = this.CheckEditIsPersonal;
            this.LayoutControlItemIsPersonal.CustomizationFormText = "Is Personal";
            this.LayoutControlItemIsPersonal.Location = new System.Drawing.Point(0, 71);
            this.LayoutControlItemIsPersonal.Name = "LayoutControlItemIsPersonal";
            this.LayoutControlItemIsPersonal.Size = new System.Drawing.Size(439, 23);
            this.LayoutControlItemIsPersonal.Text = "Is Personal";
            this.LayoutControlItemIsPersonal.TextSize = new System.Drawing.Size(111, 13);
            this.LayoutControlItemIsPersonal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemAutoBackup
            // 
            this.layoutControlItemAutoBackup.Control = this.CheckEditAutoBackup;
            this.layoutControlItemAutoBackup.CustomizationFormText = "Auto Backup on Publish";
            this.layoutControlItemAutoBackup.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemAutoBackup.Name = "layoutControlItemAutoBackup";
            this.layoutControlItemAutoBackup.Size = new System.Drawing.Size(439, 23);
            this.layoutControlItemAutoBackup.Text = "Auto Backup on Publish";
            this.layoutControlItemAutoBackup.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItemMinify
            // 
            this.layoutControlItemMinify.Control = this.EnumLookupEditMinify;
            this.layoutControlItemMinify.CustomizationFormText = "Minify on Publish";
            this.layoutControlItemMinify.Location = new System.Drawing.Point(0, 117);
            this.layoutControlItemMinify.Name = "layoutControlItemMinify";
            this.layoutControlItemMinify.Size = new System.Drawing.Size(439, 24);
            this.layoutControlItemMinify.Text = "Minify on Publish";
            this.layoutControlItemMinify.TextSize = new System.Drawing.Size(111, 13);
            this.layoutControlItemMinify.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // WizardPageExistingFile
            // 
            this.WizardPageExistingFile.AllowNext = false;
            this.WizardPageExistingFile.Controls.Add(this.layoutControl3);
            this.WizardPageExistingFile.Name = "WizardPageExistingFile";
            this.WizardPageExistingFile.Size = new System.Drawing.Size(459, 223);
            this.WizardPageExistingFile.Text = "Select an existing file to overwrite:";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.groupControl1);
            this.layoutControl3.Controls.Add(this.CheckEditAddToDefaultSolution);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(459, 223);
            this.layoutControl3.TabIndex = 2;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.xtraScrollableControl1);
            this.groupControl1.Location = new System.Drawing.Point(2, 25);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(455, 196);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Available CRM Files";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AlwaysScrollActiveControlIntoView = false;
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.Controls.Add(this.RadioGroupWebResources);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(2, 21);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(451, 173);
            this.xtraScrollableControl1.TabIndex = 0;
            // 
            // RadioGroupWebResources
            // 
            this.RadioGroupWebResources.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioGroupWebResources.Location = new System.Drawing.Point(0, 0);
            this.RadioGroupWebResources.Name = "RadioGroupWebResources";
            this.RadioGroupWebResources.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RadioGroupWebResources.Properties.Columns = 1;
            this.RadioGroupWebResources.Size = new System.Drawing.Size(451, 85);
            this.RadioGroupWebResources.TabIndex = 0;
            this.RadioGroupWebResources.SelectedIndexChanged += new System.EventHandler(this.RadioGroupWebResources_SelectedIndexChanged);
            // 
            // CheckEditAddToDefaultSolution
            // 
            this.CheckEditAddToDefaultSolution.Location = new System.Drawing.Point(2, 2);
            this.CheckEditAddToDefaultSolution.Name = "CheckEditAddToDefaultSolution";
            this.CheckEditAddToDefaultSolution.Properties.Caption = "Add item to default solution";
            this.CheckEditAddToDefaultSolution.Size = new System.Drawing.Size(455, 19);
            this.CheckEditAddToDefaultSolution.StyleController = this.layoutControl3;
            this.CheckEditAddToDefaultSolution.TabIndex = 1;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAddItemToDefaultSolution,
            this.layoutControlItem3});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(459, 223);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItemAddItemToDefaultSolution
            // 
            this.layoutControlItemAddItemToDefaultSolution.Control = this.CheckEditAddToDefaultSolution;
            this.layoutControlItemAddItemToDefaultSolution.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemAddItemToDefaultSolution.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAddItemToDefaultSolution.Name = "layoutControlItemAddItemToDefaultSolution";
            this.layoutControlItemAddItemToDefaultSolution.Size = new System.Drawing.Size(459, 23);
            this.layoutControlItemAddItemToDefaultSolution.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAddItemToDefaultSolution.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(459, 200);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // ValidationProvider
            // 
            this.ValidationProvider.ValidateHiddenControls = false;
            this.ValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // frmNewCRMFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 384);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNewCRMFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmNewCRMFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.WizardPageType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).EndInit();
            this.WizardPageFileProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsPersonal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsCustomizable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDisplayName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimpleLabelItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsCustomizable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsPersonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinify)).EndInit();
            this.WizardPageExistingFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupWebResources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAddToDefaultSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddItemToDefaultSolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WizardPage WizardPageType;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.RadioGroup RadioGroupFileType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraWizard.CompletionWizardPage WizardPageFileProperties;
        private DevExpress.XtraWizard.WizardPage WizardPageExistingFile;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.TextEdit TextEditName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemName;
        private DevExpress.XtraEditors.TextEdit TextEditDisplayName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemDisplayName;
        private DevExpress.XtraEditors.MemoEdit MemoEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.RadioGroup RadioGroupWebResources;
        private DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItemName;
        private DevExpress.XtraEditors.CheckEdit CheckEditIsCustomizable;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemIsCustomizable;
        private DevExpress.XtraEditors.CheckEdit CheckEditIsPersonal;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemIsPersonal;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolution;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraEditors.CheckEdit CheckEditAddToDefaultSolution;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAddItemToDefaultSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit CheckEditAutoBackup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAutoBackup;
        private EnumLookupEdit EnumLookupEditMinify;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMinify;
    }
}
