namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmYesNoToAll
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmYesNoToAll));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonYes = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNo = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonYesToAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNoToAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonYes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonNo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonYesToAll, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonNoToAll, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(520, 90);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // simpleButtonYes
            // 
            this.simpleButtonYes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonYes.Location = new System.Drawing.Point(95, 63);
            this.simpleButtonYes.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.simpleButtonYes.Name = "simpleButtonYes";
            this.simpleButtonYes.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonYes.TabIndex = 0;
            this.simpleButtonYes.Text = "Yes";
            this.simpleButtonYes.Click += new System.EventHandler(this.simpleButtonYes_Click);
            // 
            // simpleButtonNo
            // 
            this.simpleButtonNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonNo.Location = new System.Drawing.Point(180, 63);
            this.simpleButtonNo.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.simpleButtonNo.Name = "simpleButtonNo";
            this.simpleButtonNo.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonNo.TabIndex = 1;
            this.simpleButtonNo.Text = "No";
            this.simpleButtonNo.Click += new System.EventHandler(this.simpleButtonNo_Click);
            // 
            // simpleButtonYesToAll
            // 
            this.simpleButtonYesToAll.Location = new System.Drawing.Point(265, 63);
            this.simpleButtonYesToAll.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.simpleButtonYesToAll.Name = "simpleButtonYesToAll";
            this.simpleButtonYesToAll.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonYesToAll.TabIndex = 2;
            this.simpleButtonYesToAll.Text = "Yes to All";
            this.simpleButtonYesToAll.Click += new System.EventHandler(this.simpleButtonYesToAll_Click);
            // 
            // simpleButtonNoToAll
            // 
            this.simpleButtonNoToAll.Location = new System.Drawing.Point(350, 63);
            this.simpleButtonNoToAll.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.simpleButtonNoToAll.Name = "simpleButtonNoToAll";
            this.simpleButtonNoToAll.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonNoToAll.TabIndex = 3;
            this.simpleButtonNoToAll.Text = "No to All";
            this.simpleButtonNoToAll.Click += new System.EventHandler(this.simpleButtonNoToAll_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl1, 4);
            this.labelControl1.Location = new System.Drawing.Point(8, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(504, 26);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "labelControl1 asdffdsaf asd f asdfasdf  asdfasd fasd fa sdf fdsafasdfasdf f dsafasdfasdf fds afsdfsdf this is some more text";
            // 
            // frmYesNoToAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 90);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYesNoToAll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmYesNoToAll";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYes;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYesToAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNoToAll;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
