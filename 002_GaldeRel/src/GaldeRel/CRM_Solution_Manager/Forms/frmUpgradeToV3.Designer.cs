namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmUpgradeToV3
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton ButtonClose;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl1;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControlUpgradeOptions;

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
            this.ButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.hyperlinkLabelControlUpgradeOptions = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.SuspendLayout();
            // 
            // ButtonClose
            // 
            this.ButtonClose.Location = new System.Drawing.Point(500, 417);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(86, 23);
            this.ButtonClose.TabIndex = 0;
            this.ButtonClose.Text = "Close";
            this.ButtonClose.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // hyperlinkLabelControl1
            // 
            this.hyperlinkLabelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hyperlinkLabelControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.hyperlinkLabelControl1.Location = new System.Drawing.Point(46, 241);
            this.hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
            this.hyperlinkLabelControl1.Size = new System.Drawing.Size(487, 25);
            this.hyperlinkLabelControl1.TabIndex = 1;
            this.hyperlinkLabelControl1.Text = "http://upgrade-info.example/VersionHistory.aspx";
            this.hyperlinkLabelControl1.Click += new System.EventHandler(this.hyperlinkLabelControl1_Click);
            // 
            // hyperlinkLabelControlUpgradeOptions
            // 
            this.hyperlinkLabelControlUpgradeOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hyperlinkLabelControlUpgradeOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelControlUpgradeOptions.Location = new System.Drawing.Point(47, 330);
            this.hyperlinkLabelControlUpgradeOptions.Name = "hyperlinkLabelControlUpgradeOptions";
            this.hyperlinkLabelControlUpgradeOptions.Size = new System.Drawing.Size(439, 25);
            this.hyperlinkLabelControlUpgradeOptions.TabIndex = 2;
            this.hyperlinkLabelControlUpgradeOptions.Text = "http://upgrade-info.example/Purchase.aspx";
            this.hyperlinkLabelControlUpgradeOptions.Click += new System.EventHandler(this.hyperlinkLabelControlUpgradeOptions_Click);
            // 
            // frmUpgradeToV3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = Resources.UpgradeTov3;
            this.ClientSize = new System.Drawing.Size(598, 452);
            this.ControlBox = false;
            this.Controls.Add(this.hyperlinkLabelControlUpgradeOptions);
            this.Controls.Add(this.hyperlinkLabelControl1);
            this.Controls.Add(this.ButtonClose);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(614, 491);
            this.MinimumSize = new System.Drawing.Size(614, 491);
            this.Name = "frmUpgradeToV3";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upgrade to v3";
            this.Shown += new System.EventHandler(this.frmUpgradeToV3_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
