namespace CRM_Solution_Manager.Forms
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class frmPreviousVersions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreviousVersions));
            this.TreeListHistoryItems = new TreeList();
            this.TreeListColumnDatePublished = new TreeListColumn();
            this.repositoryItemDateEdit1 = new RepositoryItemDateEdit();
            this.RichEditControl = new RichEditControl();
            this.PictureEdit = new PictureEdit();
            this.webBrowser1 = new WebBrowser();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.SimpleButtonRevert = new SimpleButton();
            this.SimpleButtonCancel = new SimpleButton();
            this.SimpleButtonSaveAs = new SimpleButton();
            this.splitterControl1 = new SplitterControl();
            this.xtraTabControl1 = new XtraTabControl();
            this.XtraTabPageSource = new XtraTabPage();
            this.XtraTabPageDesign = new XtraTabPage();
            this.XtraTabPageImage = new XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListHistoryItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.XtraTabPageSource.SuspendLayout();
            this.XtraTabPageDesign.SuspendLayout();
            this.XtraTabPageImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeListHistoryItems
            // 
            this.TreeListHistoryItems.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(199)))), ((int)(((byte)(216)))));
            this.TreeListHistoryItems.Appearance.FocusedCell.Options.UseBackColor = true;
            this.TreeListHistoryItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(199)))), ((int)(((byte)(216)))));
            this.TreeListHistoryItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.TreeListHistoryItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(199)))), ((int)(((byte)(216)))));
            this.TreeListHistoryItems.Appearance.SelectedRow.Options.UseBackColor = true;
            this.TreeListHistoryItems.Columns.AddRange(new TreeListColumn[] {
            this.TreeListColumnDatePublished});
            this.TreeListHistoryItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.TreeListHistoryItems.Location = new System.Drawing.Point(0, 0);
            this.TreeListHistoryItems.Name = "TreeListHistoryItems";
            this.TreeListHistoryItems.OptionsView.ShowIndicator = false;
            this.TreeListHistoryItems.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.TreeListHistoryItems.Size = new System.Drawing.Size(200, 497);
            this.TreeListHistoryItems.TabIndex = 0;
            this.TreeListHistoryItems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TreeListHistoryItems_FocusedNodeChanged);
            // 
            // TreeListColumnDatePublished
            // 
            this.TreeListColumnDatePublished.Caption = "Date Published";
            this.TreeListColumnDatePublished.ColumnEdit = this.repositoryItemDateEdit1;
            this.TreeListColumnDatePublished.FieldName = "DatePublished";
            this.TreeListColumnDatePublished.Name = "TreeListColumnDatePublished";
            this.TreeListColumnDatePublished.OptionsColumn.AllowEdit = false;
            this.TreeListColumnDatePublished.OptionsColumn.ReadOnly = true;
            this.TreeListColumnDatePublished.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this.TreeListColumnDatePublished.Visible = true;
            this.TreeListColumnDatePublished.VisibleIndex = 0;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Mask.EditMask = "g";
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // RichEditControl
            // 
            this.RichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.RichEditControl.Appearance.Text.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RichEditControl.Appearance.Text.Options.UseFont = true;
            this.RichEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichEditControl.Location = new System.Drawing.Point(0, 0);
            this.RichEditControl.Name = "RichEditControl";
            this.RichEditControl.Options.AutoCorrect.DetectUrls = false;
            this.RichEditControl.Options.AutoCorrect.ReplaceTextAsYouType = false;
            this.RichEditControl.Options.DocumentCapabilities.Bookmarks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.CharacterStyle = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.HeadersFooters = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Hyperlinks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.InlinePictures = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Numbering.Bulleted = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Numbering.MultiLevel = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Numbering.Simple = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.ParagraphFormatting = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Paragraphs = DevExpress.XtraRichEdit.DocumentCapability.Enabled;
            this.RichEditControl.Options.DocumentCapabilities.ParagraphStyle = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Sections = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.Tables = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.DocumentCapabilities.TableStyle = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.RichEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.RichEditControl.ReadOnly = true;
            this.RichEditControl.Size = new System.Drawing.Size(718, 434);
            this.RichEditControl.TabIndex = 1;
            this.RichEditControl.Views.DraftView.AllowDisplayLineNumbers = true;
            this.RichEditControl.Views.DraftView.Padding = new System.Windows.Forms.Padding(50, 4, 0, 0);
            this.RichEditControl.Views.PrintLayoutView.AllowDisplayLineNumbers = false;
            this.RichEditControl.Views.SimpleView.AllowDisplayLineNumbers = true;
            this.RichEditControl.Views.SimpleView.Padding = new System.Windows.Forms.Padding(50, 4, 0, 0);
            this.RichEditControl.ZoomChanged += new System.EventHandler(this.RichEditControl_ZoomChanged);
            this.RichEditControl.InitializeDocument += new System.EventHandler(this.RichEditControl_InitializeDocument);
            // 
            // PictureEdit
            // 
            this.PictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureEdit.Location = new System.Drawing.Point(0, 0);
            this.PictureEdit.Name = "PictureEdit";
            this.PictureEdit.Properties.NullText = "No Preview Available";
            this.PictureEdit.Properties.ReadOnly = true;
            this.PictureEdit.Properties.ShowScrollBars = true;
            this.PictureEdit.Size = new System.Drawing.Size(718, 434);
            this.PictureEdit.TabIndex = 2;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(294, 272);
            this.webBrowser1.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.60636F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.39363F));
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonRevert, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.SimpleButtonSaveAs, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(205, 462);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(724, 35);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // SimpleButtonRevert
            // 
            this.SimpleButtonRevert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButtonRevert.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SimpleButtonRevert.Appearance.Options.UseFont = true;
            this.SimpleButtonRevert.Location = new System.Drawing.Point(139, 3);
            this.SimpleButtonRevert.Name = "SimpleButtonRevert";
            this.SimpleButtonRevert.Size = new System.Drawing.Size(200, 29);
            this.SimpleButtonRevert.TabIndex = 0;
            this.SimpleButtonRevert.Text = "Revert to the selected version";
            this.SimpleButtonRevert.Click += new System.EventHandler(this.SimpleButtonRevert_Click);
            // 
            // SimpleButtonCancel
            // 
            this.SimpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.SimpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SimpleButtonCancel.Location = new System.Drawing.Point(442, 3);
            this.SimpleButtonCancel.Name = "SimpleButtonCancel";
            this.SimpleButtonCancel.Size = new System.Drawing.Size(75, 29);
            this.SimpleButtonCancel.TabIndex = 1;
            this.SimpleButtonCancel.Text = "Cancel";
            this.SimpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            // 
            // SimpleButtonSaveAs
            // 
            this.SimpleButtonSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.SimpleButtonSaveAs.Location = new System.Drawing.Point(353, 3);
            this.SimpleButtonSaveAs.Name = "SimpleButtonSaveAs";
            this.SimpleButtonSaveAs.Size = new System.Drawing.Size(75, 29);
            this.SimpleButtonSaveAs.TabIndex = 2;
            this.SimpleButtonSaveAs.Text = "Save As...";
            this.SimpleButtonSaveAs.Click += new System.EventHandler(this.SimpleButtonSaveAs_Click);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(200, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 497);
            this.splitterControl1.TabIndex = 5;
            this.splitterControl1.TabStop = false;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(205, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.XtraTabPageSource;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Size = new System.Drawing.Size(724, 462);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.XtraTabPageSource,
            this.XtraTabPageDesign,
            this.XtraTabPageImage});
            // 
            // XtraTabPageSource
            // 
            this.XtraTabPageSource.Controls.Add(this.RichEditControl);
            this.XtraTabPageSource.Name = "XtraTabPageSource";
            this.XtraTabPageSource.Size = new System.Drawing.Size(718, 434);
            this.XtraTabPageSource.Text = "Source";
            // 
            // XtraTabPageDesign
            // 
            this.XtraTabPageDesign.Controls.Add(this.webBrowser1);
            this.XtraTabPageDesign.Name = "XtraTabPageDesign";
            this.XtraTabPageDesign.Size = new System.Drawing.Size(294, 272);
            this.XtraTabPageDesign.Text = "Design";
            // 
            // XtraTabPageImage
            // 
            this.XtraTabPageImage.Controls.Add(this.PictureEdit);
            this.XtraTabPageImage.Name = "XtraTabPageImage";
            this.XtraTabPageImage.Size = new System.Drawing.Size(718, 434);
            this.XtraTabPageImage.Text = "Image";
            // 
            // frmPreviousVersions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.SimpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(929, 497);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.TreeListHistoryItems);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPreviousVersions";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Previous Versions";
            this.FormClosing += new FormClosingEventHandler(this.frmPreviousVersions_FormClosing);
            this.Load += new System.EventHandler(this.frmPreviousVersions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TreeListHistoryItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.XtraTabPageSource.ResumeLayout(false);
            this.XtraTabPageDesign.ResumeLayout(false);
            this.XtraTabPageImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private TreeList TreeListHistoryItems;
        private TreeListColumn TreeListColumnDatePublished;
        private RichEditControl RichEditControl;
        private PictureEdit PictureEdit;
        private WebBrowser webBrowser1;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton SimpleButtonRevert;
        private SimpleButton SimpleButtonCancel;
        private SimpleButton SimpleButtonSaveAs;
        private SplitterControl splitterControl1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage XtraTabPageSource;
        private XtraTabPage XtraTabPageDesign;
        private XtraTabPage XtraTabPageImage;
        #endregion
    }
}
