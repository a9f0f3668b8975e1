/*
 * A modal prompt with four buttons. The static ShowDialog builds the form, puts Caption in the
 * title bar and Message in the wrapping label, and blocks until the user closes it. It then
 * returns the choice that the button handlers stored in mResult.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmYesNoToAll : XtraForm
    {
        /// <summary>
        /// This stays Cancel when the window is closed with the close box instead of a button, so
        /// callers get Cancel in that case.
        /// </summary>
        private eDialogResult mResult = eDialogResult.Cancel;

        public frmYesNoToAll()
        {
            InitializeComponent();
        }

        public static eDialogResult ShowDialog(string Caption, string Message)
        {
            frmYesNoToAll dialog = new frmYesNoToAll();
            dialog.Text = Caption;
            dialog.labelControl1.Text = Message;
            dialog.ShowDialog();
            return dialog.mResult;
        }

        private void simpleButtonYes_Click(object sender, EventArgs e)
        {
            mResult = eDialogResult.Yes;
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void simpleButtonNo_Click(object sender, EventArgs e)
        {
            mResult = eDialogResult.No;
            DialogResult = DialogResult.No;
            Close();
        }

        private void simpleButtonYesToAll_Click(object sender, EventArgs e)
        {
            // WinForms DialogResult has no to-all value, so Yes to All reports Yes there; only
            // mResult tells the two apart.
            mResult = eDialogResult.YesToAll;
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void simpleButtonNoToAll_Click(object sender, EventArgs e)
        {
            mResult = eDialogResult.NoToAll;
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
