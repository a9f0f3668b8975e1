namespace GaldeRel.CRM_Solution_Manager.Forms
{
    partial class frmUpgradeWizard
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
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControlItems = new DevExpress.XtraEditors.ListBoxControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlDescription
            // 
            this.labelControlDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlDescription.Location = new System.Drawing.Point(0, 0);
            this.labelControlDescription.Name = "labelControlDescription";
            this.labelControlDescription.Padding = new System.Windows.Forms.Padding(5);
            this.labelControlDescription.Size = new System.Drawing.Size(560, 36);
            this.labelControlDescription.TabIndex = 0;
            this.labelControlDescription.Text = "This solution is linked in the version 2 database. These organizations, projects and files will be saved as the solution's files:";
            // 
            // listBoxControlItems
            // 
            this.listBoxControlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControlItems.Location = new System.Drawing.Point(0, 36);
            this.listBoxControlItems.Name = "listBoxControlItems";
            this.listBoxControlItems.Size = new System.Drawing.Size(560, 254);
            this.listBoxControlItems.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.simpleButtonOK);
            this.panelButtons.Controls.Add(this.simpleButtonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 290);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(560, 36);
            this.panelButtons.TabIndex = 2;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(392, 6);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "Upgrade";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(475, 6);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // frmUpgradeWizard
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(560, 326);
            this.Controls.Add(this.listBoxControlItems);
            this.Controls.Add(this.labelControlDescription);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpgradeWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upgrade from CRM Solution Manager v2";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlItems;
        private System.Windows.Forms.Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
