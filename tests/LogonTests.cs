/*
 * Drives the logon dialog with a scripted user against StandInServer. The first OK, with an empty
 * organization URL, must be refused with one message box. The second OK, with URL, password and
 * remember-password set, must close the dialog with OK. The returned ConnectionInfo is then used
 * for a live call, showing that it holds working credentials.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CRM_Solution_Manager_Common;
using DevExpress.XtraEditors;
using GaldeRel.Crm.Common2011.Helpers;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class LogonTests
    {
        [Fact]
        public void LogonRefusesAnEmptyOrganizationURLAndReturnsTheChosenConnection()
        {
            // WCF calls from this thread, which runs no message loop outside the dialog.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                using (StandInServer Server = new StandInServer())
                {
                    ConnectionInfo Known = Server.Connection();
                    // The known connection's password is blanked, so a working result depends on
                    // the password the script types.
                    Known.PassWord = string.Empty;
                    using (frmLogon Dialog = new frmLogon(new List<ConnectionInfo> { Known }))
                    using (UserScript User = new UserScript(
                        () => UserScript.Find<ComboBox>(Dialog, "comboBoxOrganizationURL").Text = string.Empty,
                        () => UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick(),
                        () => UserScript.Find<ComboBox>(Dialog, "comboBoxOrganizationURL").Text = Server.OrganizationURL,
                        () => UserScript.Find<TextEdit>(Dialog, "textEditPassword").Text = "pass@word1",
                        () => UserScript.Find<CheckEdit>(Dialog, "checkEditRememberPassword").Checked = true,
                        () => UserScript.Find<SimpleButton>(Dialog, "simpleButtonOK").PerformClick()))
                    {
                        Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                        // Exactly one message box is expected, the refusal of the empty URL; the
                        // second OK must raise none.
                        Assert.Single(User.MessageBoxes);
                        Assert.Contains("organization URL", User.MessageBoxes[0]);

                        ConnectionInfo Connection = Dialog.ConnectionInfo;
                        Assert.Equal(Server.OrganizationURL, Connection.OrganizationURL);
                        // The script never types a user name, so this one comes from the known
                        // connection passed to the dialog.
                        Assert.Equal(@"CONTOSO\administrator", Connection.UserName);
                        Assert.True(Connection.RememberPassword);
                        // A non-empty user id from a real call shows the returned connection
                        // reaches the server.
                        Assert.NotEqual(System.Guid.Empty, ObjectHelper.GetCurrentUser(Connection.GetOrganizationService()).UserId);
                    }
                }
            }
            finally
            {
                // AutoInstall is restored even when an assertion fails, so later tests on the
                // thread get the default.
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }
    }
}
