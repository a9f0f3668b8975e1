namespace CRM_Solution_Manager_Common
{
    partial class frmLogon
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControlOrganizationURL = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOrganizationURL = new System.Windows.Forms.ComboBox();
            this.labelControlDiscoveryURL = new DevExpress.XtraEditors.LabelControl();
            this.textEditDiscoveryURL = new DevExpress.XtraEditors.TextEdit();
            this.labelControlUserName = new DevExpress.XtraEditors.LabelControl();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlHomeRealmUri = new DevExpress.XtraEditors.LabelControl();
            this.textEditHomeRealmUri = new DevExpress.XtraEditors.TextEdit();
            this.checkEditRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlOrganizationURL
            // 
            this.labelControlOrganizationURL.Location = new System.Drawing.Point(12, 15);
            this.labelControlOrganizationURL.Name = "labelControlOrganizationURL";
            this.labelControlOrganizationURL.Text = "Organization URL:";
            // 
            // comboBoxOrganizationURL
            // 
            this.comboBoxOrganizationURL.Location = new System.Drawing.Point(130, 12);
            this.comboBoxOrganizationURL.Name = "comboBoxOrganizationURL";
            this.comboBoxOrganizationURL.Size = new System.Drawing.Size(330, 21);
            this.comboBoxOrganizationURL.TabIndex = 0;
            this.comboBoxOrganizationURL.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrganizationURL_SelectedIndexChanged);
            // 
            // labelControlDiscoveryURL
            // 
            this.labelControlDiscoveryURL.Location = new System.Drawing.Point(12, 41);
            this.labelControlDiscoveryURL.Name = "labelControlDiscoveryURL";
            this.labelControlDiscoveryURL.Text = "Discovery URL:";
            // 
            // textEditDiscoveryURL
            // 
            this.textEditDiscoveryURL.Location = new System.Drawing.Point(130, 38);
            this.textEditDiscoveryURL.Name = "textEditDiscoveryURL";
            this.textEditDiscoveryURL.Size = new System.Drawing.Size(330, 20);
            this.textEditDiscoveryURL.TabIndex = 1;
            // 
            // labelControlUserName
            // 
            this.labelControlUserName.Location = new System.Drawing.Point(12, 67);
            this.labelControlUserName.Name = "labelControlUserName";
            this.labelControlUserName.Text = "User name:";
            // 
            // textEditUserName
            // 
            this.textEditUserName.Location = new System.Drawing.Point(130, 64);
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Size = new System.Drawing.Size(330, 20);
            this.textEditUserName.TabIndex = 2;
            // 
            // labelControlPassword
            // 
            this.labelControlPassword.Location = new System.Drawing.Point(12, 93);
            this.labelControlPassword.Name = "labelControlPassword";
            this.labelControlPassword.Text = "Password:";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(130, 90);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(330, 20);
            this.textEditPassword.TabIndex = 3;
            // 
            // labelControlHomeRealmUri
            // 
            this.labelControlHomeRealmUri.Location = new System.Drawing.Point(12, 119);
            this.labelControlHomeRealmUri.Name = "labelControlHomeRealmUri";
            this.labelControlHomeRealmUri.Text = "Home realm URI:";
            // 
            // textEditHomeRealmUri
            // 
            this.textEditHomeRealmUri.Location = new System.Drawing.Point(130, 116);
            this.textEditHomeRealmUri.Name = "textEditHomeRealmUri";
            this.textEditHomeRealmUri.Size = new System.Drawing.Size(330, 20);
            this.textEditHomeRealmUri.TabIndex = 4;
            // 
            // checkEditRememberPassword
            // 
            this.checkEditRememberPassword.Location = new System.Drawing.Point(128, 142);
            this.checkEditRememberPassword.Name = "checkEditRememberPassword";
            this.checkEditRememberPassword.Properties.Caption = "Remember password";
            this.checkEditRememberPassword.Size = new System.Drawing.Size(200, 19);
            this.checkEditRememberPassword.TabIndex = 5;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(304, 175);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 6;
            this.simpleButtonOK.Text = "Log On";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(385, 175);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 7;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // frmLogon
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(474, 210);
            this.Controls.Add(this.labelControlOrganizationURL);
            this.Controls.Add(this.comboBoxOrganizationURL);
            this.Controls.Add(this.labelControlDiscoveryURL);
            this.Controls.Add(this.textEditDiscoveryURL);
            this.Controls.Add(this.labelControlUserName);
            this.Controls.Add(this.textEditUserName);
            this.Controls.Add(this.labelControlPassword);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.labelControlHomeRealmUri);
            this.Controls.Add(this.textEditHomeRealmUri);
            this.Controls.Add(this.checkEditRememberPassword);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log On to CRM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlOrganizationURL;
        private System.Windows.Forms.ComboBox comboBoxOrganizationURL;
        private DevExpress.XtraEditors.LabelControl labelControlDiscoveryURL;
        private DevExpress.XtraEditors.TextEdit textEditDiscoveryURL;
        private DevExpress.XtraEditors.LabelControl labelControlUserName;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelControlHomeRealmUri;
        private DevExpress.XtraEditors.TextEdit textEditHomeRealmUri;
        private DevExpress.XtraEditors.CheckEdit checkEditRememberPassword;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
