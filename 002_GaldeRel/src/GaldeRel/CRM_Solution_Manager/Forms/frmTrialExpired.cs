/*
 * Shows a fixed message that the trial has ended, a link to the purchase page and a Close button.
 * Clicking the link opens that page, and the dialog returns OK however it is closed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    /// <summary>
    /// Tells the user that the trial licence has expired and offers the purchase page.
    /// </summary>
    public class frmTrialExpired : XtraForm
    {
        #region Private Variables

        private LabelControl labelControlMessage;
        private HyperlinkLabelControl hyperlinkLabelControlPurchase;
        private SimpleButton ButtonClose;

        #endregion

        #region Constructors

        public frmTrialExpired()
        {
            labelControlMessage = new LabelControl { Name = "labelControlMessage", Location = new Point(12, 15), Text = "Your CRM Solution Manager trial has expired. Please purchase a licence to keep using it." };
            // The text shown here and the address opened by the click handler are separate
            // strings, so a change to one must also be made to the other.
            hyperlinkLabelControlPurchase = new HyperlinkLabelControl { Name = "hyperlinkLabelControlPurchase", Location = new Point(12, 45), Text = "http://upgrade-info.example/Purchase.aspx" };
            ButtonClose = new SimpleButton { Name = "ButtonClose", Location = new Point(337, 80), Size = new Size(75, 23), Text = "Close", DialogResult = DialogResult.OK };
            hyperlinkLabelControlPurchase.Click += hyperlinkLabelControlPurchase_Click;

            Controls.AddRange(new Control[] { labelControlMessage, hyperlinkLabelControlPurchase, ButtonClose });
            AcceptButton = ButtonClose;
            // Close is both AcceptButton and CancelButton, so Enter, Esc and a click all end with
            // DialogResult.OK.
            CancelButton = ButtonClose;
            ClientSize = new Size(424, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTrialExpired";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Trial Expired";
        }

        #endregion

        #region Event Handlers

        private void hyperlinkLabelControlPurchase_Click(object sender, EventArgs e)
        {
            // Process.Start on a web address hands it to the shell, which opens it in the default
            // browser.
            Process.Start("http://upgrade-info.example/Purchase.aspx");
        }

        #endregion
    }
}
