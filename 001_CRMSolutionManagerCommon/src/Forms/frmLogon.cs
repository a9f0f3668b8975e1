/*
 * Collects the addresses and credentials of a CRM connection in a modal dialog. The constructor
 * fills the organization combo box with the given connections and selects the first one. That
 * selection raises the selection handler, which copies the connection's discovery URL, user name,
 * password, home realm and remember flag into the editors. The user may also type a new
 * organization address instead of choosing one. On OK both addresses are trimmed and must be
 * absolute http or https addresses; only then is a new ConnectionInfo built from the editors,
 * stored in the ConnectionInfo property, and the dialog closed with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CRM_Solution_Manager_Common
{
    /// <summary>
    /// Asks for the organization to log on to: one of the known connections, or a new one typed in.
    /// OK returns the filled ConnectionInfo; it is refused while an address the callers need is missing.
    /// </summary>
    public partial class frmLogon : XtraForm
    {
        #region Constructors

        public frmLogon(List<ConnectionInfo> Connections)
        {
            InitializeComponent();

            // A null list leaves the combo box empty, so the form opens with blank editors for a
            // new connection.
            if (Connections != null)
            {
                foreach (var ConnectionTemp in Connections)
                {
                    comboBoxOrganizationURL.Items.Add(ConnectionTemp);
                }

                if (Connections.Count > 0)
                {
                    // Setting the index raises SelectedIndexChanged, which InitializeComponent has
                    // already wired. The other editors are therefore filled from the first
                    // connection before the form is shown.
                    comboBoxOrganizationURL.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The connection the user confirmed with OK.
        /// </summary>
        public ConnectionInfo ConnectionInfo { get; private set; }

        #endregion

        #region Event Handlers

        private void comboBoxOrganizationURL_SelectedIndexChanged(object sender, EventArgs e)
        {
            var Connection = comboBoxOrganizationURL.SelectedItem as ConnectionInfo;

            // The as cast gives null when nothing is selected; the editors then keep whatever they
            // last held.
            if (Connection != null)
            {
                textEditDiscoveryURL.Text = Connection.DiscoveryURL;
                textEditUserName.Text = Connection.UserName;
                textEditPassword.Text = Connection.PassWord;
                textEditHomeRealmUri.Text = Connection.HomeRealmUri;
                checkEditRememberPassword.Checked = Connection.RememberPassword;
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // The combo box's Text is read rather than SelectedItem, so a typed address is
            // accepted as well as a chosen one.
            string OrganizationURL = comboBoxOrganizationURL.Text.Trim();
            string DiscoveryURL = textEditDiscoveryURL.Text.Trim();

            if (!IsWebAddress(OrganizationURL))
            {
                XtraMessageBox.Show("Please enter the organization URL (http:// or https://).", "Log On", MessageBoxButtons.OK, MessageBoxIcon.Error);
                comboBoxOrganizationURL.Focus();
                return;
            }

            if (!IsWebAddress(DiscoveryURL))
            {
                XtraMessageBox.Show("Please enter the discovery URL (http:// or https://).", "Log On", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textEditDiscoveryURL.Focus();
                return;
            }

            // The password alone is not trimmed, so spaces at its start or end are kept.
            ConnectionInfo = new ConnectionInfo()
            {
                OrganizationURL = OrganizationURL,
                DiscoveryURL = DiscoveryURL,
                UserName = textEditUserName.Text.Trim(),
                PassWord = textEditPassword.Text,
                HomeRealmUri = textEditHomeRealmUri.Text.Trim(),
                RememberPassword = checkEditRememberPassword.Checked
            };

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Methods

        private static bool IsWebAddress(string Address)
        {
            Uri Result;

            return Uri.TryCreate(Address, UriKind.Absolute, out Result) &&
                   ((Result.Scheme == Uri.UriSchemeHttp) || (Result.Scheme == Uri.UriSchemeHttps));
        }

        #endregion
    }
}
