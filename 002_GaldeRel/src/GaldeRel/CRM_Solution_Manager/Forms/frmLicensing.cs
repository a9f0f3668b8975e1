/*
 * Collects an e-mail address and either asks the licensing helper for a trial licence or activates
 * a licence key for it. Each button first checks the address. It then passes the application data
 * folder, the trimmed address and the product name or key to LicenseHelper, and hands the response
 * to CloseWhenGranted. A granted licence closes the dialog with OK. A refusal shows the service's
 * message and leaves the form open for another try, while Cancel or Esc closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CRM_Solution_Manager.Helpers;
using GaldeRel.CRM_Solution_Manager.Helpers;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    /// <summary>
    /// Asks the licensing service for a trial, or activates a licence key, for the e-mail address typed.
    /// Closes with OK once the service has granted a licence and its file is kept; a refusal is shown and
    /// the dialog stays open.
    /// </summary>
    public class frmLicensing : XtraForm
    {
        #region Private Variables

        private const string TrialProductName = "CRM Solution Manager Trial v3";

        private LabelControl labelControlInfo;
        private LabelControl labelControlEmailAddress;
        private TextEdit TextEditEmailAddress;
        private LabelControl labelControlLicenseKey;
        private TextEdit TextEditLicenseKey;
        private SimpleButton SimpleButtonRequestTrial;
        private SimpleButton SimpleButtonActivate;
        private SimpleButton SimpleButtonCancel;

        #endregion

        #region Constructors

        public frmLicensing()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void SimpleButtonRequestTrial_Click(object sender, EventArgs e)
        {
            if (IsEmailAddressEntered())
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Requesting a trial licence.");
                var Response = LicenseHelper.RequestTrialLicense(FileHelper.ApplicationDataDirectory, TextEditEmailAddress.Text.Trim(), TrialProductName);
                CloseWhenGranted(Response.Success, Response.Message, Response.SystemError);
            }
        }

        private void SimpleButtonActivate_Click(object sender, EventArgs e)
        {
            Guid LicenseKey;

            if (IsEmailAddressEntered())
            {
                // The key must parse as a Guid, with or without hyphens or braces; any other text
                // stops here without calling the service.
                if (!Guid.TryParse(TextEditLicenseKey.Text.Trim(), out LicenseKey))
                {
                    XtraMessageBox.Show("Please enter the licence key you received.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CRM_Solution_ManagerPackage.Logger.LogInfo("Activating the licence " + LicenseKey);
                var Response = LicenseHelper.ActivateLicense(FileHelper.ApplicationDataDirectory, LicenseKey, TextEditEmailAddress.Text.Trim());
                CloseWhenGranted(Response.Success, Response.Message, Response.SystemError);
            }
        }

        #endregion

        #region Methods

        private bool IsEmailAddressEntered()
        {
            // Only an "@" is required, so "a@" passes; the raw text is checked here, but the
            // trimmed text is what gets sent.
            if (!TextEditEmailAddress.Text.Contains("@"))
            {
                XtraMessageBox.Show("Please enter your e-mail address.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void CloseWhenGranted(bool Success, string Message, string SystemError)
        {
            if (Success)
            {
                // DialogResult is set before Close, so the caller's ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Message and SystemError are joined with no separator between them.
                XtraMessageBox.Show("The licence was not granted." + Environment.NewLine + Message + SystemError, "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The two action buttons carry no DialogResult, so after either of them only
        /// CloseWhenGranted closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            labelControlInfo = new LabelControl { Name = "labelControlInfo", Location = new Point(12, 12), Size = new Size(398, 13), AutoSizeMode = LabelAutoSizeMode.Vertical, Text = "CRM Solution Manager needs a licence. Request a trial, or activate the licence key you bought." };
            labelControlEmailAddress = new LabelControl { Name = "labelControlEmailAddress", Location = new Point(12, 45), Text = "E-mail address:" };
            TextEditEmailAddress = new TextEdit { Name = "TextEditEmailAddress", Location = new Point(110, 42), Size = new Size(300, 20), TabIndex = 0 };
            labelControlLicenseKey = new LabelControl { Name = "labelControlLicenseKey", Location = new Point(12, 71), Text = "Licence key:" };
            TextEditLicenseKey = new TextEdit { Name = "TextEditLicenseKey", Location = new Point(110, 68), Size = new Size(300, 20), TabIndex = 1 };
            SimpleButtonRequestTrial = new SimpleButton { Name = "SimpleButtonRequestTrial", Location = new Point(110, 105), Size = new Size(95, 23), TabIndex = 2, Text = "Request Trial" };
            SimpleButtonActivate = new SimpleButton { Name = "SimpleButtonActivate", Location = new Point(211, 105), Size = new Size(95, 23), TabIndex = 3, Text = "Activate" };
            SimpleButtonCancel = new SimpleButton { Name = "SimpleButtonCancel", Location = new Point(335, 105), Size = new Size(75, 23), TabIndex = 4, Text = "Cancel", DialogResult = DialogResult.Cancel };
            SimpleButtonRequestTrial.Click += SimpleButtonRequestTrial_Click;
            SimpleButtonActivate.Click += SimpleButtonActivate_Click;

            SuspendLayout();
            Controls.AddRange(new Control[] { labelControlInfo, labelControlEmailAddress, TextEditEmailAddress, labelControlLicenseKey, TextEditLicenseKey, SimpleButtonRequestTrial, SimpleButtonActivate, SimpleButtonCancel });
            CancelButton = SimpleButtonCancel;
            ClientSize = new Size(424, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLicensing";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CRM Solution Manager Licensing";
            ResumeLayout(false);
        }

        #endregion
    }
}
