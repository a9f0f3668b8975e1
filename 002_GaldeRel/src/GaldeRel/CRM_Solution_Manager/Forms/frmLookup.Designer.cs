namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmLookup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLookup));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.controlNavigator1 = new DevExpress.XtraEditors.ControlNavigator();
            this.gridControlResults = new DevExpress.XtraGrid.GridControl();
            this.GridViewResults = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonEditSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.lookUpEditView = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditEntityType = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemEntityType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemView = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SimpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEntityType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControl1, 2);
            this.layoutControl1.Controls.Add(this.controlNavigator1);
            this.layoutControl1.Controls.Add(this.gridControlResults);
            this.layoutControl1.Controls.Add(this.buttonEditSearch);
            this.layoutControl1.Controls.Add(this.lookUpEditView);
            this.layoutControl1.Controls.Add(this.lookUpEditEntityType);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(3, 3);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(619, 411);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // controlNavigator1
            // 
            this.controlNavigator1.Buttons.Append.Visible = false;
            this.controlNavigator1.Buttons.CancelEdit.Visible = false;
            this.controlNavigator1.Buttons.Edit.Visible = false;
            this.controlNavigator1.Buttons.EndEdit.Visible = false;
            this.controlNavigator1.Buttons.Next.Visible = false;
            this.controlNavigator1.Buttons.Prev.Visible = false;
            this.controlNavigator1.Buttons.Remove.Visible = false;
            this.controlNavigator1.Location = new System.Drawing.Point(399, 380);
            this.controlNavigator1.Name = "controlNavigator1";
            this.controlNavigator1.Size = new System.Drawing.Size(208, 19);
            this.controlNavigator1.StyleController = this.layoutControl1;
            this.controlNavigator1.TabIndex = 25;
            this.controlNavigator1.Text = "controlNavigator1";
            this.controlNavigator1.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // gridControlResults
            // 
            this.gridControlResults.Location = new System.Drawing.Point(12, 108);
            this.gridControlResults.MainView = this.GridViewResults;
            this.gridControlResults.Name = "gridControlResults";
            this.gridControlResults.ShowOnlyPredefinedDetails = true;
            this.gridControlResults.Size = new System.Drawing.Size(595, 268);
            this.gridControlResults.TabIndex = 24;
            this.gridControlResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewResults});
            // 
            // GridViewResults
            // 
            this.GridViewResults.BestFitMaxRowCount = 250;
            this.GridViewResults.GridControl = this.gridControlResults;
            this.GridViewResults.Name = "GridViewResults";
            this.GridViewResults.OptionsView.ColumnAutoWidth = false;
            this.GridViewResults.OptionsView.ShowGroupPanel = false;
            this.GridViewResults.OptionsView.ShowIndicator = false;
            this.GridViewResults.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.GridViewResults.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewResults_FocusedRowChanged);
            this.GridViewResults.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GridViewResults_CustomUnboundColumnData);
            this.GridViewResults.DoubleClick += new System.EventHandler(this.GridViewResults_DoubleClick);
            // 
            // buttonEditSearch
            // 
            this.buttonEditSearch.Location = new System.Drawing.Point(68, 72);
            this.buttonEditSearch.Name = "buttonEditSearch";
            this.buttonEditSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditSearch.Size = new System.Drawing.Size(527, 20);
            this.buttonEditSearch.StyleController = this.layoutControl1;
            this.buttonEditSearch.TabIndex = 23;
            this.buttonEditSearch.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSearch_ButtonPressed);
            this.buttonEditSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonEditSearch_KeyDown);
            // 
            // lookUpEditView
            // 
            this.lookUpEditView.Location = new System.Drawing.Point(68, 48);
            this.lookUpEditView.Name = "lookUpEditView";
            this.lookUpEditView.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditView.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lookUpEditView.Properties.DisplayMember = "Name";
            this.lookUpEditView.Properties.ShowFooter = false;
            this.lookUpEditView.Properties.ShowHeader = false;
            this.lookUpEditView.Size = new System.Drawing.Size(527, 20);
            this.lookUpEditView.StyleController = this.layoutControl1;
            this.lookUpEditView.TabIndex = 22;
            this.lookUpEditView.EditValueChanged += new System.EventHandler(this.lookUpEditView_EditValueChanged);
            // 
            // lookUpEditEntityType
            // 
            this.lookUpEditEntityType.Location = new System.Drawing.Point(68, 24);
            this.lookUpEditEntityType.Name = "lookUpEditEntityType";
            this.lookUpEditEntityType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditEntityType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LogicalName", "Logical Name")});
            this.lookUpEditEntityType.Properties.DisplayMember = "DisplayName";
            this.lookUpEditEntityType.Properties.NullText = "[Please select an entity type]";
            this.lookUpEditEntityType.Size = new System.Drawing.Size(527, 20);
            this.lookUpEditEntityType.StyleController = this.layoutControl1;
            this.lookUpEditEntityType.TabIndex = 21;
            this.lookUpEditEntityType.EditValueChanged += new System.EventHandler(this.lookUpEditEntityType_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlGroup2,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(619, 411);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControlResults;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(599, 272);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemEntityType,
            this.layoutControlItemView,
            this.layoutControlItemSearch});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(599, 96);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItemEntityType
            // 
            this.layoutControlItemEntityType.Control = this.lookUpEditEntityType;
            this.layoutControlItemEntityType.CustomizationFormText = "Look For";
            this.layoutControlItemEntityType.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemEntityType.Name = "layoutControlItemEntityType";
            this.layoutControlItemEntityType.Size = new System.Drawing.Size(575, 24);
            this.layoutControlItemEntityType.Text = "Look For";
            this.layoutControlItemEntityType.TextSize = new System.Drawing.Size(41, 13);
            // 
            // layoutControlItemView
            // 
            this.layoutControlItemView.Control = this.lookUpEditView;
            this.layoutControlItemView.CustomizationFormText = "View";
            this.layoutControlItemView.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemView.Name = "layoutControlItemView";
            this.layoutControlItemView.Size = new System.Drawing.Size(575, 24);
            this.layoutControlItemView.Text = "View";
            this.layoutControlItemView.TextSize = new System.Drawing.Size(41, 13);
            // 
            // layoutControlItemSearch
            // 
            this.layoutControlItemSearch.Control = this.buttonEditSearch;
            this.layoutControlItemSearch.CustomizationFormText = "Search";
            this.layoutControlItemSearch.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemSearch.Name = "layoutControlItemSearch";
            this.layoutControlItemSearch.Size = new System.Drawing.Size(575, 24);
            this.layoutControlItemSearch.Text = "Search";
            this.layoutControlItemSearch.TextSize = new System.Drawing.Size(41, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.controlNavigator1;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 368);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(599, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonOK, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonCancel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(625, 447);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // SimpleButtonOK
            // 
            this.SimpleButtonOK.Enabled = false;
            this.SimpleButtonOK.Location = new System.Drawing.Point(315, 420);
            this.SimpleButtonOK.Name = "SimpleButtonOK";
            this.SimpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.SimpleButtonOK.TabIndex = 1;
            this.SimpleButtonOK.Text = "OK";
            this.SimpleButtonOK.Click += new System.EventHandler(this.SimpleButtonOK_Click);
            // 
            // SimpleButtonCancel
            // 
            this.SimpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButtonCancel.Location = new System.Drawing.Point(234, 420);
            this.SimpleButtonCancel.Name = "SimpleButtonCancel";
            this.SimpleButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.SimpleButtonCancel.TabIndex = 2;
            this.SimpleButtonCancel.Text = "Cancel";
            this.SimpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            // 
            // frmLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 447);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLookup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Entity";
            this.Load += new System.EventHandler(this.frmLookup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditView.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEntityType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditEntityType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEntityType;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSearch;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSearch;
        private DevExpress.XtraGrid.GridControl gridControlResults;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewResults;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton SimpleButtonCancel;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
