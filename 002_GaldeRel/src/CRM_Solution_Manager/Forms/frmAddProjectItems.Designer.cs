namespace CRM_Solution_Manager.Forms
{
    partial class frmAddProjectItems
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (frmAddProjectItems));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.TextEditTypeScriptPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditProxyClassNamingPattern = new DevExpress.XtraEditors.TextEdit();
            this.RadioGroupProxyClassNamingMethod = new DevExpress.XtraEditors.RadioGroup();
            this.CheckEditAutoRefreshProxyClasses = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditAutoRefreshIntellisenseFiles = new DevExpress.XtraEditors.CheckEdit();
            this.TextEditProxyClassPath = new DevExpress.XtraEditors.TextEdit();
            this.EnumLookupEditMinifyCSS = new EnumLookupEdit();
            this.EnumLookupEditMinifyJavaScript = new EnumLookupEdit();
            this.textEditCSSPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditChartsPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditSitemapPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditWebFilesPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditImagesPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditJavaScriptPath = new DevExpress.XtraEditors.TextEdit();
            this.checkEditBackupSitemap = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupCharts = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupSSRS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupICO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupGIF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupPNG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupJPG = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupXSL = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupXML = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupHTML = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupCSS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackupJavaScript = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddToCurrentSolution = new DevExpress.XtraEditors.CheckEdit();
            this.LookUpEditSolution = new DevExpress.XtraEditors.LookUpEdit();
            this.TreeListResources = new CustomControls.MyTreeList();
            this.TreeListColumnName =
                new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnDescription =
                new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnKeyField = 
                new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnParentId =
                new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RepositoryCheckEditCheckAllNodes = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupItemsToImport = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCurrentSolution = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupOptions = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMinifyJavascript = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMinifyCSS = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAutoRefreshIntellisenseFiles = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFilePaths = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemJavascriptPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImagesPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWebFilesPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSitemapPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemChartsPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCSSPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemProxyClassPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTypeScriptPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupSSRSBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWebResourcesBackupSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonAddToProject = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditTypeScriptPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyClassNamingPattern.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupProxyClassNamingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoRefreshProxyClasses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoRefreshIntellisenseFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyClassPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSSPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChartsPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSitemapPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebFilesPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagesPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJavaScriptPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSitemap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCharts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSSRS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupICO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupGIF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupPNG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJPG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupHTML.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCSS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJavaScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddToCurrentSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListResources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemsToImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCurrentSolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyJavascript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyCSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoRefreshIntellisenseFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFilePaths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJavascriptPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImagesPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWebFilesPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSitemapPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChartsPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCSSPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyClassPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypeScriptPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSSRSBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWebResourcesBackupSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.TextEditTypeScriptPath);
            this.layoutControl1.Controls.Add(this.textEditProxyClassNamingPattern);
            this.layoutControl1.Controls.Add(this.RadioGroupProxyClassNamingMethod);
            this.layoutControl1.Controls.Add(this.CheckEditAutoRefreshProxyClasses);
            this.layoutControl1.Controls.Add(this.CheckEditAutoRefreshIntellisenseFiles);
            this.layoutControl1.Controls.Add(this.TextEditProxyClassPath);
            this.layoutControl1.Controls.Add(this.EnumLookupEditMinifyCSS);
            this.layoutControl1.Controls.Add(this.EnumLookupEditMinifyJavaScript);
            this.layoutControl1.Controls.Add(this.textEditCSSPath);
            this.layoutControl1.Controls.Add(this.textEditChartsPath);
            this.layoutControl1.Controls.Add(this.textEditSitemapPath);
            this.layoutControl1.Controls.Add(this.textEditWebFilesPath);
            this.layoutControl1.Controls.Add(this.textEditImagesPath);
            this.layoutControl1.Controls.Add(this.textEditJavaScriptPath);
            this.layoutControl1.Controls.Add(this.checkEditBackupSitemap);
            this.layoutControl1.Controls.Add(this.checkEditBackupCharts);
            this.layoutControl1.Controls.Add(this.checkEditBackupSSRS);
            this.layoutControl1.Controls.Add(this.checkEditBackupICO);
            this.layoutControl1.Controls.Add(this.checkEditBackupGIF);
            this.layoutControl1.Controls.Add(this.checkEditBackupPNG);
            this.layoutControl1.Controls.Add(this.checkEditBackupJPG);
            this.layoutControl1.Controls.Add(this.checkEditBackupXSL);
            this.layoutControl1.Controls.Add(this.checkEditBackupXML);
            this.layoutControl1.Controls.Add(this.checkEditBackupHTML);
            this.layoutControl1.Controls.Add(this.checkEditBackupCSS);
            this.layoutControl1.Controls.Add(this.checkEditBackupJavaScript);
            this.layoutControl1.Controls.Add(this.checkEditAddToCurrentSolution);
            this.layoutControl1.Controls.Add(this.LookUpEditSolution);
            this.layoutControl1.Controls.Add(this.TreeListResources);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(708, 216, 445, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(662, 471);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // TextEditTypeScriptPath
            // 
            this.TextEditTypeScriptPath.Location = new System.Drawing.Point(110, 97);
            this.TextEditTypeScriptPath.Name = "TextEditTypeScriptPath";
            this.TextEditTypeScriptPath.Size = new System.Drawing.Size(278, 20);
            this.TextEditTypeScriptPath.StyleController = this.layoutControl1;
            this.TextEditTypeScriptPath.TabIndex = 33;
            // 
            // textEditProxyClassNamingPattern
            // 
            this.textEditProxyClassNamingPattern.Location = new System.Drawing.Point(179, 233);
            this.textEditProxyClassNamingPattern.Name = "textEditProxyClassNamingPattern";
            this.textEditProxyClassNamingPattern.Size = new System.Drawing.Size(191, 20);
            this.textEditProxyClassNamingPattern.StyleController = this.layoutControl1;
            this.textEditProxyClassNamingPattern.TabIndex = 32;
            // 
            // RadioGroupProxyClassNamingMethod
            // 
            this.RadioGroupProxyClassNamingMethod.EditValue = 1;
            this.RadioGroupProxyClassNamingMethod.Location = new System.Drawing.Point(24, 183);
            this.RadioGroupProxyClassNamingMethod.Name = "RadioGroupProxyClassNamingMethod";
            this.RadioGroupProxyClassNamingMethod.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RadioGroupProxyClassNamingMethod.Properties.Appearance.Options.UseBackColor = true;
            this.RadioGroupProxyClassNamingMethod.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RadioGroupProxyClassNamingMethod.Properties.Columns = 2;
            this.RadioGroupProxyClassNamingMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Display Name"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Logical Name")
            });
            this.RadioGroupProxyClassNamingMethod.Size = new System.Drawing.Size(346, 46);
            this.RadioGroupProxyClassNamingMethod.StyleController = this.layoutControl1;
            this.RadioGroupProxyClassNamingMethod.TabIndex = 11;
            // 
            // CheckEditAutoRefreshProxyClasses
            // 
            this.CheckEditAutoRefreshProxyClasses.Location = new System.Drawing.Point(24, 144);
            this.CheckEditAutoRefreshProxyClasses.Name = "CheckEditAutoRefreshProxyClasses";
            this.CheckEditAutoRefreshProxyClasses.Properties.Caption = "Auto refresh Proxy Classes when metadata changes";
            this.CheckEditAutoRefreshProxyClasses.Size = new System.Drawing.Size(346, 19);
            this.CheckEditAutoRefreshProxyClasses.StyleController = this.layoutControl1;
            this.CheckEditAutoRefreshProxyClasses.TabIndex = 31;
            // 
            // CheckEditAutoRefreshIntellisenseFiles
            // 
            this.CheckEditAutoRefreshIntellisenseFiles.Location = new System.Drawing.Point(24, 121);
            this.CheckEditAutoRefreshIntellisenseFiles.Name = "CheckEditAutoRefreshIntellisenseFiles";
            this.CheckEditAutoRefreshIntellisenseFiles.Properties.Caption = "Auto refresh Intellisense Files when linked form changes";
            this.CheckEditAutoRefreshIntellisenseFiles.Size = new System.Drawing.Size(346, 19);
            this.CheckEditAutoRefreshIntellisenseFiles.StyleController = this.layoutControl1;
            this.CheckEditAutoRefreshIntellisenseFiles.TabIndex = 30;
            // 
            // TextEditProxyClassPath
            // 
            this.TextEditProxyClassPath.Location = new System.Drawing.Point(110, 241);
            this.TextEditProxyClassPath.Name = "TextEditProxyClassPath";
            this.TextEditProxyClassPath.Size = new System.Drawing.Size(278, 20);
            this.TextEditProxyClassPath.StyleController = this.layoutControl1;
            this.TextEditProxyClassPath.TabIndex = 29;
            // 
            // EnumLookupEditMinifyCSS
            // 
            this.EnumLookupEditMinifyCSS.Location = new System.Drawing.Point(129, 97);
            this.EnumLookupEditMinifyCSS.Name = "EnumLookupEditMinifyCSS";
            this.EnumLookupEditMinifyCSS.Size = new System.Drawing.Size(241, 20);
            this.EnumLookupEditMinifyCSS.StyleController = this.layoutControl1;
            this.EnumLookupEditMinifyCSS.TabIndex = 28;
            // 
            // EnumLookupEditMinifyJavaScript
            // 
            this.EnumLookupEditMinifyJavaScript.Location = new System.Drawing.Point(129, 73);
            this.EnumLookupEditMinifyJavaScript.Name = "EnumLookupEditMinifyJavaScript";
            this.EnumLookupEditMinifyJavaScript.Size = new System.Drawing.Size(241, 20);
            this.EnumLookupEditMinifyJavaScript.StyleController = this.layoutControl1;
            this.EnumLookupEditMinifyJavaScript.TabIndex = 27;
            // 
            // textEditCSSPath
            // 
            this.textEditCSSPath.Location = new System.Drawing.Point(110, 217);
            this.textEditCSSPath.Name = "textEditCSSPath";
            this.textEditCSSPath.Size = new System.Drawing.Size(278, 20);
            this.textEditCSSPath.StyleController = this.layoutControl1;
            this.textEditCSSPath.TabIndex = 26;
            // 
            // textEditChartsPath
            // 
            this.textEditChartsPath.Location = new System.Drawing.Point(110, 193);
            this.textEditChartsPath.Name = "textEditChartsPath";
            this.textEditChartsPath.Size = new System.Drawing.Size(278, 20);
            this.textEditChartsPath.StyleController = this.layoutControl1;
            this.textEditChartsPath.TabIndex = 25;
            // 
            // textEditSitemapPath
            // 
            this.textEditSitemapPath.Location = new System.Drawing.Point(110, 169);
            this.textEditSitemapPath.Name = "textEditSitemapPath";
            this.textEditSitemapPath.Size = new System.Drawing.Size(278, 20);
            this.textEditSitemapPath.StyleController = this.layoutControl1;
            this.textEditSitemapPath.TabIndex = 24;
            // 
            // textEditWebFilesPath
            // 
            this.textEditWebFilesPath.Location = new System.Drawing.Point(110, 145);
            this.textEditWebFilesPath.Name = "textEditWebFilesPath";
            this.textEditWebFilesPath.Size = new System.Drawing.Size(278, 20);
            this.textEditWebFilesPath.StyleController = this.layoutControl1;
            this.textEditWebFilesPath.TabIndex = 23;
            // 
            // textEditImagesPath
            // 
            this.textEditImagesPath.Location = new System.Drawing.Point(110, 121);
            this.textEditImagesPath.Name = "textEditImagesPath";
            this.textEditImagesPath.Size = new System.Drawing.Size(278, 20);
            this.textEditImagesPath.StyleController = this.layoutControl1;
            this.textEditImagesPath.TabIndex = 22;
            // 
            // textEditJavaScriptPath
            // 
            this.textEditJavaScriptPath.Location = new System.Drawing.Point(110, 73);
            this.textEditJavaScriptPath.Name = "textEditJavaScriptPath";
            this.textEditJavaScriptPath.Size = new System.Drawing.Size(278, 20);
            this.textEditJavaScriptPath.StyleController = this.layoutControl1;
            this.textEditJavaScriptPath.TabIndex = 21;
            // 
            // checkEditBackupSitemap
            // 
            this.checkEditBackupSitemap.Location = new System.Drawing.Point(233, 119);
            this.checkEditBackupSitemap.Name = "checkEditBackupSitemap";
            this.checkEditBackupSitemap.Properties.Caption = "Sitemap";
            this.checkEditBackupSitemap.Size = new System.Drawing.Size(405, 19);
            this.checkEditBackupSitemap.StyleController = this.layoutControl1;
            this.checkEditBackupSitemap.TabIndex = 20;
            // 
            // checkEditBackupCharts
            // 
            this.checkEditBackupCharts.Location = new System.Drawing.Point(233, 96);
            this.checkEditBackupCharts.Name = "checkEditBackupCharts";
            this.checkEditBackupCharts.Properties.Caption = "Charts";
            this.checkEditBackupCharts.Size = new System.Drawing.Size(405, 19);
            this.checkEditBackupCharts.StyleController = this.layoutControl1;
            this.checkEditBackupCharts.TabIndex = 19;
            // 
            // checkEditBackupSSRS
            // 
            this.checkEditBackupSSRS.Location = new System.Drawing.Point(24, 73);
            this.checkEditBackupSSRS.Name = "checkEditBackupSSRS";
            this.checkEditBackupSSRS.Properties.Caption = "SSRS Report";
            this.checkEditBackupSSRS.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupSSRS.StyleController = this.layoutControl1;
            this.checkEditBackupSSRS.TabIndex = 18;
            // 
            // checkEditBackupICO
            // 
            this.checkEditBackupICO.Location = new System.Drawing.Point(24, 280);
            this.checkEditBackupICO.Name = "checkEditBackupICO";
            this.checkEditBackupICO.Properties.Caption = "ICO";
            this.checkEditBackupICO.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupICO.StyleController = this.layoutControl1;
            this.checkEditBackupICO.TabIndex = 17;
            // 
            // checkEditBackupGIF
            // 
            this.checkEditBackupGIF.Location = new System.Drawing.Point(24, 257);
            this.checkEditBackupGIF.Name = "checkEditBackupGIF";
            this.checkEditBackupGIF.Properties.Caption = "GIF";
            this.checkEditBackupGIF.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupGIF.StyleController = this.layoutControl1;
            this.checkEditBackupGIF.TabIndex = 16;
            // 
            // checkEditBackupPNG
            // 
            this.checkEditBackupPNG.Location = new System.Drawing.Point(24, 211);
            this.checkEditBackupPNG.Name = "checkEditBackupPNG";
            this.checkEditBackupPNG.Properties.Caption = "PNG";
            this.checkEditBackupPNG.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupPNG.StyleController = this.layoutControl1;
            this.checkEditBackupPNG.TabIndex = 15;
            // 
            // checkEditBackupJPG
            // 
            this.checkEditBackupJPG.Location = new System.Drawing.Point(24, 234);
            this.checkEditBackupJPG.Name = "checkEditBackupJPG";
            this.checkEditBackupJPG.Properties.Caption = "JPG";
            this.checkEditBackupJPG.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupJPG.StyleController = this.layoutControl1;
            this.checkEditBackupJPG.TabIndex = 14;
            // 
            // checkEditBackupXSL
            // 
            this.checkEditBackupXSL.Location = new System.Drawing.Point(24, 188);
            this.checkEditBackupXSL.Name = "checkEditBackupXSL";
            this.checkEditBackupXSL.Properties.Caption = "XSL";
            this.checkEditBackupXSL.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupXSL.StyleController = this.layoutControl1;
            this.checkEditBackupXSL.TabIndex = 13;
            // 
            // checkEditBackupXML
            // 
            this.checkEditBackupXML.Location = new System.Drawing.Point(24, 165);
            this.checkEditBackupXML.Name = "checkEditBackupXML";
            this.checkEditBackupXML.Properties.Caption = "XML";
            this.checkEditBackupXML.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupXML.StyleController = this.layoutControl1;
            this.checkEditBackupXML.TabIndex = 12;
            // 
            // checkEditBackupHTML
            // 
            this.checkEditBackupHTML.Location = new System.Drawing.Point(24, 119);
            this.checkEditBackupHTML.Name = "checkEditBackupHTML";
            this.checkEditBackupHTML.Properties.Caption = "HTML";
            this.checkEditBackupHTML.Size = new System.Drawing.Size(205, 19);
            this.checkEditBackupHTML.StyleController = this.layoutControl1;
            this.checkEditBackupHTML.TabIndex = 11;
            // 
            // checkEditBackupCSS
            // 
            this.checkEditBackupCSS.Location = new System.Drawing.Point(24, 142);
            this.checkEditBackupCSS.Name = "checkEditBackupCSS";
            this.checkEditBackupCSS.Properties.Caption = "CSS";
            this.checkEditBackupCSS.Size = new System.Drawing.Size(614, 19);
            this.checkEditBackupCSS.StyleController = this.layoutControl1;
            this.checkEditBackupCSS.TabIndex = 10;
            // 
            // checkEditBackupJavaScript
            // 
            this.checkEditBackupJavaScript.Location = new System.Drawing.Point(24, 96);
            this.checkEditBackupJavaScript.Name = "checkEditBackupJavaScript";
            this.checkEditBackupJavaScript.Properties.Caption = "JavaScript";
            this.checkEditBackupJavaScript.Size = new System.Drawing.Size(205, 19);
            this.checkEditBackupJavaScript.StyleController = this.layoutControl1;
            this.checkEditBackupJavaScript.TabIndex = 9;
            // 
            // checkEditAddToCurrentSolution
            // 
            this.checkEditAddToCurrentSolution.EditValue = true;
            this.checkEditAddToCurrentSolution.Location = new System.Drawing.Point(24, 97);
            this.checkEditAddToCurrentSolution.Name = "checkEditAddToCurrentSolution";
            this.checkEditAddToCurrentSolution.Properties.Caption = "checkEdit1";
            this.checkEditAddToCurrentSolution.Size = new System.Drawing.Size(614, 19);
            this.checkEditAddToCurrentSolution.StyleController = this.layoutControl1;
            this.checkEditAddToCurrentSolution.TabIndex = 8;
            // 
            // LookUpEditSolution
            // 
            this.LookUpEditSolution.Location = new System.Drawing.Point(67, 73);
            this.LookUpEditSolution.Name = "LookUpEditSolution";
            this.LookUpEditSolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(
                    DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.LookUpEditSolution.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20,
                    DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default,
                    DevExpress.Data.ColumnSortOrder.Ascending),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherName", "Publisher"),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PublisherPrefix", "Prefix")
            });
            this.LookUpEditSolution.Properties.DisplayMember = "DisplayName";
            this.LookUpEditSolution.Properties.NullText = "[Please select a solution]";
            this.LookUpEditSolution.Size = new System.Drawing.Size(344, 20);
            this.LookUpEditSolution.StyleController = this.layoutControl1;
            this.LookUpEditSolution.TabIndex = 7;
            this.LookUpEditSolution.GetNotInListValue += LookUpEditSolution_GetNotInListValue;
            this.LookUpEditSolution.EditValueChanged += new System.EventHandler(this.LookUpEditSolution_EditValueChanged);
            // 
            // TreeListResources
            // 
            this.TreeListResources.AllowCheckAll = false;
            this.TreeListResources.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.TreeListColumnName,
                this.TreeListColumnDescription,
                this.treeListColumnKeyField,
                this.treeListColumnParentId
            });
            this.TreeListResources.EmptyRecordsetText = "No Records Available";
            this.TreeListResources.KeyFieldName = "Id";
            this.TreeListResources.Location = new System.Drawing.Point(24, 120);
            this.TreeListResources.Name = "TreeListResources";
            this.TreeListResources.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.TreeListResources.OptionsBehavior.EnableFiltering = true;
            this.TreeListResources.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.TreeListResources.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.TreeListResources.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.TreeListResources.OptionsSelection.MultiSelect = true;
            this.TreeListResources.OptionsView.ShowAutoFilterRow = true;
            this.TreeListResources.OptionsView.ShowCheckBoxes = true;
            this.TreeListResources.OptionsView.ShowHorzLines = false;
            this.TreeListResources.OptionsView.ShowIndicator = false;
            this.TreeListResources.OptionsView.ShowSummaryFooter = true;
            this.TreeListResources.OptionsView.ShowVertLines = false;
            this.TreeListResources.ParentFieldName = "ParentId";
            this.TreeListResources.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.RepositoryCheckEditCheckAllNodes
            });
            this.TreeListResources.Size = new System.Drawing.Size(614, 327);
            this.TreeListResources.TabIndex = 1;
            this.TreeListResources.GetCustomSummaryValue += TreeListResources_GetCustomSummaryValue;
            this.TreeListResources.BeforeCheckNode += TreeListResources_BeforeCheckNode;
            this.TreeListResources.AfterCheckNode += TreeListResources_AfterCheckNode;
            this.TreeListResources.CustomDrawNodeCheckBox += TreeListResources_CustomDrawNodeCheckBox;
            this.TreeListResources.FilterNode += TreeListResources_FilterNode;
            // 
            // TreeListColumnName
            // 
            this.TreeListColumnName.Caption = "Name";
            this.TreeListColumnName.FieldName = "Name";
            this.TreeListColumnName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.TreeListColumnName.MinWidth = 32;
            this.TreeListColumnName.Name = "TreeListColumnName";
            this.TreeListColumnName.OptionsColumn.AllowEdit = false;
            this.TreeListColumnName.OptionsColumn.AllowFocus = false;
            this.TreeListColumnName.OptionsColumn.ReadOnly = true;
            this.TreeListColumnName.OptionsFilter.AutoFilterCondition =
                DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.TreeListColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnName.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.TreeListColumnName.SummaryFooterStrFormat = "{0} Selected";
            this.TreeListColumnName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.TreeListColumnName.Visible = true;
            this.TreeListColumnName.VisibleIndex = 0;
            this.TreeListColumnName.Width = 306;
            // 
            // TreeListColumnDescription
            // 
            this.TreeListColumnDescription.Caption = "Description";
            this.TreeListColumnDescription.FieldName = "Description";
            this.TreeListColumnDescription.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.TreeListColumnDescription.Name = "TreeListColumnDescription";
            this.TreeListColumnDescription.OptionsColumn.AllowEdit = false;
            this.TreeListColumnDescription.OptionsColumn.AllowFocus = false;
            this.TreeListColumnDescription.OptionsColumn.ReadOnly = true;
            this.TreeListColumnDescription.OptionsFilter.AutoFilterCondition =
                DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.TreeListColumnDescription.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.TreeListColumnDescription.Visible = true;
            this.TreeListColumnDescription.VisibleIndex = 1;
            this.TreeListColumnDescription.Width = 292;
            // 
            // treeListColumnKeyField
            // 
            this.treeListColumnKeyField.Caption = "Id";
            this.treeListColumnKeyField.FieldName = "Id";
            this.treeListColumnKeyField.Name = "treeListColumnKeyField";
            // 
            // treeListColumnParentId
            // 
            this.treeListColumnParentId.Caption = "Parent Id";
            this.treeListColumnParentId.FieldName = "ParentId";
            this.treeListColumnParentId.Name = "treeListColumnParentId";
            // 
            // RepositoryCheckEditCheckAllNodes
            // 
            this.RepositoryCheckEditCheckAllNodes.AutoHeight = false;
            this.RepositoryCheckEditCheckAllNodes.Caption = "Check";
            this.RepositoryCheckEditCheckAllNodes.Name = "RepositoryCheckEditCheckAllNodes";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.tabbedControlGroup1,
                this.layoutControlGroup2
            });
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(662, 471);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 24);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupItemsToImport;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(642, 427);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlGroupItemsToImport,
                this.layoutControlGroupOptions,
                this.layoutControlGroupFilePaths,
                this.layoutControlGroupBackupSettings
            });
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroupItemsToImport
            // 
            this.layoutControlGroupItemsToImport.CustomizationFormText = "Items to import";
            this.layoutControlGroupItemsToImport.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItemSolution,
                this.layoutControlItemCurrentSolution,
                this.layoutControlItemTree,
                this.emptySpaceItem3
            });
            this.layoutControlGroupItemsToImport.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupItemsToImport.Name = "layoutControlGroupItemsToImport";
            this.layoutControlGroupItemsToImport.Size = new System.Drawing.Size(618, 378);
            this.layoutControlGroupItemsToImport.Text = "Items to import";
            // 
            // layoutControlItemSolution
            // 
            this.layoutControlItemSolution.Control = this.LookUpEditSolution;
            this.layoutControlItemSolution.CustomizationFormText = "Solution";
            this.layoutControlItemSolution.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSolution.Name = "layoutControlItemSolution";
            this.layoutControlItemSolution.Size = new System.Drawing.Size(391, 24);
            this.layoutControlItemSolution.Text = "Solution";
            this.layoutControlItemSolution.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemSolution.TextSize = new System.Drawing.Size(38, 13);
            this.layoutControlItemSolution.TextToControlDistance = 5;
            // 
            // layoutControlItemCurrentSolution
            // 
            this.layoutControlItemCurrentSolution.Control = this.checkEditAddToCurrentSolution;
            this.layoutControlItemCurrentSolution.CustomizationFormText = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemCurrentSolution.Name = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItemCurrentSolution.Text = "layoutControlItemCurrentSolution";
            this.layoutControlItemCurrentSolution.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCurrentSolution.TextToControlDistance = 0;
            this.layoutControlItemCurrentSolution.TextVisible = false;
            // 
            // layoutControlItemTree
            // 
            this.layoutControlItemTree.Control = this.TreeListResources;
            this.layoutControlItemTree.CustomizationFormText = "layoutControlItemTree";
            this.layoutControlItemTree.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemTree.Name = "layoutControlItemTree";
            this.layoutControlItemTree.Size = new System.Drawing.Size(618, 331);
            this.layoutControlItemTree.Text = "layoutControlItemTree";
            this.layoutControlItemTree.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTree.TextToControlDistance = 0;
            this.layoutControlItemTree.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(391, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(227, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupOptions
            // 
            this.layoutControlGroupOptions.CustomizationFormText = "Options";
            this.layoutControlGroupOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItemMinifyJavascript,
                this.layoutControlItemMinifyCSS,
                this.emptySpaceItem1,
                this.layoutControlItemAutoRefreshIntellisenseFiles,
                this.layoutControlItem22,
                this.layoutControlItem23,
                this.emptySpaceItem4,
                this.layoutControlItem13
            });
            this.layoutControlGroupOptions.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupOptions.Name = "layoutControlGroupOptions";
            this.layoutControlGroupOptions.Size = new System.Drawing.Size(618, 378);
            this.layoutControlGroupOptions.Text = "Options";
            // 
            // layoutControlItemMinifyJavascript
            // 
            this.layoutControlItemMinifyJavascript.Control = this.EnumLookupEditMinifyJavaScript;
            this.layoutControlItemMinifyJavascript.CustomizationFormText = "Minify JavaScript";
            this.layoutControlItemMinifyJavascript.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMinifyJavascript.Name = "layoutControlItemMinifyJavascript";
            this.layoutControlItemMinifyJavascript.Size = new System.Drawing.Size(350, 24);
            this.layoutControlItemMinifyJavascript.Text = "Minify JavaScript";
            this.layoutControlItemMinifyJavascript.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemMinifyJavascript.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItemMinifyJavascript.TextToControlDistance = 5;
            // 
            // layoutControlItemMinifyCSS
            // 
            this.layoutControlItemMinifyCSS.Control = this.EnumLookupEditMinifyCSS;
            this.layoutControlItemMinifyCSS.CustomizationFormText = "Minify CSS";
            this.layoutControlItemMinifyCSS.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemMinifyCSS.Name = "layoutControlItemMinifyCSS";
            this.layoutControlItemMinifyCSS.Size = new System.Drawing.Size(350, 24);
            this.layoutControlItemMinifyCSS.Text = "Minify CSS";
            this.layoutControlItemMinifyCSS.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemMinifyCSS.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItemMinifyCSS.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(350, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(268, 378);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAutoRefreshIntellisenseFiles
            // 
            this.layoutControlItemAutoRefreshIntellisenseFiles.Control = this.CheckEditAutoRefreshIntellisenseFiles;
            this.layoutControlItemAutoRefreshIntellisenseFiles.CustomizationFormText =
                "layoutControlItemAutoRefreshIntellisenseFiles";
            this.layoutControlItemAutoRefreshIntellisenseFiles.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemAutoRefreshIntellisenseFiles.Name = "layoutControlItemAutoRefreshIntellisenseFiles";
            this.layoutControlItemAutoRefreshIntellisenseFiles.Size = new System.Drawing.Size(350, 23);
            this.layoutControlItemAutoRefreshIntellisenseFiles.Text = "layoutControlItemAutoRefreshIntellisenseFiles";
            this.layoutControlItemAutoRefreshIntellisenseFiles.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAutoRefreshIntellisenseFiles.TextToControlDistance = 0;
            this.layoutControlItemAutoRefreshIntellisenseFiles.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.CheckEditAutoRefreshProxyClasses;
            this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 71);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(350, 23);
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextToControlDistance = 0;
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.RadioGroupProxyClassNamingMethod;
            this.layoutControlItem23.CustomizationFormText = "Proxy Classes: Generate class and property names using";
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(350, 66);
            this.layoutControlItem23.Text = "Proxy Classes: Generate class and property names using";
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(273, 13);
            this.layoutControlItem23.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 184);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(350, 194);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.textEditProxyClassNamingPattern;
            this.layoutControlItem13.CustomizationFormText = "Proxy Class Naming Pattern";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(350, 24);
            this.layoutControlItem13.Text = "Proxy Class Naming Pattern";
            this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(150, 20);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlGroupFilePaths
            // 
            this.layoutControlGroupFilePaths.CustomizationFormText = "File Paths";
            this.layoutControlGroupFilePaths.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItemJavascriptPath,
                this.layoutControlItemImagesPath,
                this.layoutControlItemWebFilesPath,
                this.layoutControlItemSitemapPath,
                this.layoutControlItemChartsPath,
                this.layoutControlItemCSSPath,
                this.emptySpaceItem2,
                this.layoutControlItemProxyClassPath,
                this.layoutControlItemTypeScriptPath
            });
            this.layoutControlGroupFilePaths.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupFilePaths.Name = "layoutControlGroupFilePaths";
            this.layoutControlGroupFilePaths.Size = new System.Drawing.Size(618, 378);
            this.layoutControlGroupFilePaths.Text = "File Paths";
            // 
            // layoutControlItemJavascriptPath
            // 
            this.layoutControlItemJavascriptPath.Control = this.textEditJavaScriptPath;
            this.layoutControlItemJavascriptPath.CustomizationFormText = "JavaScript Path";
            this.layoutControlItemJavascriptPath.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemJavascriptPath.Name = "layoutControlItemJavascriptPath";
            this.layoutControlItemJavascriptPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemJavascriptPath.Text = "JavaScript Path";
            this.layoutControlItemJavascriptPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemJavascriptPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemJavascriptPath.TextToControlDistance = 5;
            // 
            // layoutControlItemImagesPath
            // 
            this.layoutControlItemImagesPath.Control = this.textEditImagesPath;
            this.layoutControlItemImagesPath.CustomizationFormText = "Images Path";
            this.layoutControlItemImagesPath.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemImagesPath.Name = "layoutControlItemImagesPath";
            this.layoutControlItemImagesPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemImagesPath.Text = "Images Path";
            this.layoutControlItemImagesPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemImagesPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemImagesPath.TextToControlDistance = 5;
            // 
            // layoutControlItemWebFilesPath
            // 
            this.layoutControlItemWebFilesPath.Control = this.textEditWebFilesPath;
            this.layoutControlItemWebFilesPath.CustomizationFormText = "Web Files Path";
            this.layoutControlItemWebFilesPath.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemWebFilesPath.Name = "layoutControlItemWebFilesPath";
            this.layoutControlItemWebFilesPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemWebFilesPath.Text = "Web Files Path";
            this.layoutControlItemWebFilesPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemWebFilesPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemWebFilesPath.TextToControlDistance = 5;
            // 
            // layoutControlItemSitemapPath
            // 
            this.layoutControlItemSitemapPath.Control = this.textEditSitemapPath;
            this.layoutControlItemSitemapPath.CustomizationFormText = "Sitemap Path";
            this.layoutControlItemSitemapPath.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemSitemapPath.Name = "layoutControlItemSitemapPath";
            this.layoutControlItemSitemapPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemSitemapPath.Text = "Sitemap Path";
            this.layoutControlItemSitemapPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemSitemapPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemSitemapPath.TextToControlDistance = 5;
            // 
            // layoutControlItemChartsPath
            // 
            this.layoutControlItemChartsPath.Control = this.textEditChartsPath;
            this.layoutControlItemChartsPath.CustomizationFormText = "Charts Path";
            this.layoutControlItemChartsPath.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemChartsPath.Name = "layoutControlItemChartsPath";
            this.layoutControlItemChartsPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemChartsPath.Text = "Charts Path";
            this.layoutControlItemChartsPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemChartsPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemChartsPath.TextToControlDistance = 5;
            // 
            // layoutControlItemCSSPath
            // 
            this.layoutControlItemCSSPath.Control = this.textEditCSSPath;
            this.layoutControlItemCSSPath.CustomizationFormText = "CSS Path";
            this.layoutControlItemCSSPath.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItemCSSPath.Name = "layoutControlItemCSSPath";
            this.layoutControlItemCSSPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemCSSPath.Text = "CSS Path";
            this.layoutControlItemCSSPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemCSSPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemCSSPath.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(368, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(250, 378);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemProxyClassPath
            // 
            this.layoutControlItemProxyClassPath.Control = this.TextEditProxyClassPath;
            this.layoutControlItemProxyClassPath.CustomizationFormText = "Proxy Class Path";
            this.layoutControlItemProxyClassPath.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItemProxyClassPath.Name = "layoutControlItemProxyClassPath";
            this.layoutControlItemProxyClassPath.Size = new System.Drawing.Size(368, 210);
            this.layoutControlItemProxyClassPath.Text = "Proxy Class Path";
            this.layoutControlItemProxyClassPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemProxyClassPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemProxyClassPath.TextToControlDistance = 5;
            // 
            // layoutControlItemTypeScriptPath
            // 
            this.layoutControlItemTypeScriptPath.Control = this.TextEditTypeScriptPath;
            this.layoutControlItemTypeScriptPath.CustomizationFormText = "TypeScript Path";
            this.layoutControlItemTypeScriptPath.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemTypeScriptPath.Name = "layoutControlItemTypeScriptPath";
            this.layoutControlItemTypeScriptPath.Size = new System.Drawing.Size(368, 24);
            this.layoutControlItemTypeScriptPath.Text = "TypeScript Path";
            this.layoutControlItemTypeScriptPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemTypeScriptPath.TextSize = new System.Drawing.Size(81, 13);
            this.layoutControlItemTypeScriptPath.TextToControlDistance = 5;
            // 
            // layoutControlGroupBackupSettings
            // 
            this.layoutControlGroupBackupSettings.CustomizationFormText = "Backup Settings";
            this.layoutControlGroupBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlGroupSSRSBackupSettings,
                this.layoutControlGroupWebResourcesBackupSettings
            });
            this.layoutControlGroupBackupSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBackupSettings.Name = "layoutControlGroupBackupSettings";
            this.layoutControlGroupBackupSettings.Size = new System.Drawing.Size(618, 378);
            this.layoutControlGroupBackupSettings.Text = "Backup Settings";
            // 
            // layoutControlGroupSSRSBackupSettings
            // 
            this.layoutControlGroupSSRSBackupSettings.CustomizationFormText = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.GroupBordersVisible = false;
            this.layoutControlGroupSSRSBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem10
            });
            this.layoutControlGroupSSRSBackupSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSSRSBackupSettings.Name = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.Size = new System.Drawing.Size(618, 23);
            this.layoutControlGroupSSRSBackupSettings.Text = "layoutControlGroupSSRSBackupSettings";
            this.layoutControlGroupSSRSBackupSettings.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditBackupSSRS;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem10.Text = "layoutControlItem10";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroupWebResourcesBackupSettings
            // 
            this.layoutControlGroupWebResourcesBackupSettings.CustomizationFormText = "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.GroupBordersVisible = false;
            this.layoutControlGroupWebResourcesBackupSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem2,
                this.layoutControlItem3,
                this.layoutControlItem4,
                this.layoutControlItem1,
                this.layoutControlItem5,
                this.layoutControlItem7,
                this.layoutControlItem6,
                this.layoutControlItem8,
                this.layoutControlItem9,
                this.layoutControlItem12,
                this.layoutControlItem11
            });
            this.layoutControlGroupWebResourcesBackupSettings.Location = new System.Drawing.Point(0, 23);
            this.layoutControlGroupWebResourcesBackupSettings.Name =
                "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.Size = new System.Drawing.Size(618, 355);
            this.layoutControlGroupWebResourcesBackupSettings.Text =
                "layoutControlGroupWebResourcesBackupSettings";
            this.layoutControlGroupWebResourcesBackupSettings.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditBackupCSS;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditBackupHTML;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(209, 23);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditBackupXML;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditBackupJavaScript;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(209, 23);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditBackupXSL;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 92);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.checkEditBackupPNG;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 115);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditBackupJPG;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.checkEditBackupGIF;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 161);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(618, 23);
            this.layoutControlItem8.Text = "layoutControlItem8";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkEditBackupICO;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 184);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(618, 171);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.checkEditBackupSitemap;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(209, 23);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(409, 23);
            this.layoutControlItem12.Text = "layoutControlItem12";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextToControlDistance = 0;
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.checkEditBackupCharts;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(209, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(409, 23);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.simpleLabelItem1
            });
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(642, 24);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.AppearanceItemCaption.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleLabelItem1.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItem1.CustomizationFormText =
                "Please select any existing items to import into the current project.";
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(642, 24);
            this.simpleLabelItem1.Text = "Please select any existing items to import into the current project.";
            this.simpleLabelItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(50, 20);
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.layoutControl1);
            this.groupControl1.Controls.Add(this.tableLayoutPanel1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(662, 506);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.Text = "groupControl1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonAddToProject, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonCancel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 471);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(662, 35);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // simpleButtonAddToProject
            // 
            this.simpleButtonAddToProject.Anchor =
                ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top |
                                                        System.Windows.Forms.AnchorStyles.Bottom)
                                                       | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonAddToProject.Appearance.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAddToProject.Appearance.Options.UseFont = true;
            this.simpleButtonAddToProject.Location = new System.Drawing.Point(541, 3);
            this.simpleButtonAddToProject.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.simpleButtonAddToProject.Name = "simpleButtonAddToProject";
            this.simpleButtonAddToProject.Size = new System.Drawing.Size(110, 29);
            this.simpleButtonAddToProject.TabIndex = 0;
            this.simpleButtonAddToProject.Text = "Add to Project";
            this.simpleButtonAddToProject.Click += new System.EventHandler(this.simpleButtonAddToProject_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                                                                                     | System.Windows.Forms.AnchorStyles.Bottom)
                                                                                    | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(456, 3);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 29);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // frmAddProjectItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 506);
            this.Controls.Add(this.groupControl1);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "frmAddProjectItems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Items to Project from CRM";
            this.Load += new System.EventHandler(this.frmAddProjectItems_Load);
            this.Shown += new System.EventHandler(this.frmAddProjectItems_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextEditTypeScriptPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyClassNamingPattern.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupProxyClassNamingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoRefreshProxyClasses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoRefreshIntellisenseFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyClassPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSSPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChartsPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSitemapPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebFilesPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagesPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJavaScriptPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSitemap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCharts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupSSRS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupICO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupGIF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupPNG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJPG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupXML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupHTML.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupCSS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackupJavaScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddToCurrentSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditSolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListResources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEditCheckAllNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupItemsToImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCurrentSolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyJavascript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinifyCSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoRefreshIntellisenseFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFilePaths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJavascriptPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImagesPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWebFilesPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSitemapPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChartsPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCSSPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyClassPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypeScriptPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSSRSBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWebResourcesBackupSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private CustomControls.MyTreeList TreeListResources;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryCheckEditCheckAllNodes;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOptions;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupItemsToImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCurrentSolution;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTree;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupSitemap;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupCharts;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupSSRS;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupICO;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupGIF;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupPNG;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupJPG;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupXSL;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupXML;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupHTML;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupCSS;
        private DevExpress.XtraEditors.CheckEdit checkEditBackupJavaScript;
        private DevExpress.XtraEditors.CheckEdit checkEditAddToCurrentSolution;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditSolution;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFilePaths;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemJavascriptPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImagesPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWebFilesPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSitemapPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemChartsPath;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.TextEdit textEditCSSPath;
        private DevExpress.XtraEditors.TextEdit textEditChartsPath;
        private DevExpress.XtraEditors.TextEdit textEditSitemapPath;
        private DevExpress.XtraEditors.TextEdit textEditWebFilesPath;
        private DevExpress.XtraEditors.TextEdit textEditImagesPath;
        private DevExpress.XtraEditors.TextEdit textEditJavaScriptPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCSSPath;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private EnumLookupEdit EnumLookupEditMinifyCSS;
        private EnumLookupEdit EnumLookupEditMinifyJavaScript;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMinifyJavascript;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMinifyCSS;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.CheckEdit CheckEditAutoRefreshProxyClasses;
        private DevExpress.XtraEditors.CheckEdit CheckEditAutoRefreshIntellisenseFiles;
        private DevExpress.XtraEditors.TextEdit TextEditProxyClassPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAutoRefreshIntellisenseFiles;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProxyClassPath;
        private DevExpress.XtraEditors.TextEdit TextEditTypeScriptPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypeScriptPath;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBackupSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSSRSBackupSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWebResourcesBackupSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraEditors.RadioGroup RadioGroupProxyClassNamingMethod;
        private DevExpress.XtraEditors.TextEdit textEditProxyClassNamingPattern;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddToProject;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKeyField;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnParentId;
    }
}
