/*
 * Prompts for a file name and returns it through SaveAsName once OK accepts it. The box starts
 * with the linked file's own name. OK rejects an empty name, a name with invalid characters or a
 * backslash, and the file's own name; each rejection shows a warning and keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    /// <summary>
    /// Asks for the name under which a previous version of a file is saved beside it.
    /// </summary>
    public class frmSaveAsName : XtraForm
    {
        #region Properties
        /// <summary>
        /// Supplies the starting text and the one name OK refuses, compared ignoring case, so
        /// "Main.js" rejects "main.JS".
        /// </summary>
        private FileLinkBase mFile = null;

        private LabelControl labelControlName;
        private TextEdit TextEditName;
        private SimpleButton SimpleButtonOK;
        private SimpleButton SimpleButtonCancel;

        /// <summary>
        /// The file name typed, set when the dialog closes with OK.
        /// </summary>
        public string SaveAsName { get; private set; }
        #endregion

        #region Constructors
        public frmSaveAsName(FileLinkBase File)
        {
            InitializeComponent();
            mFile = File;
            TextEditName.Text = mFile.Name;
        }
        #endregion

        #region Event Handlers
        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            // Leading and trailing spaces are dropped before every check and in the stored name.
            string Name = (TextEditName.Text ?? string.Empty).Trim();

            // The version is written beside the file, so the name must be a plain file name other than the file's own.
            if (Name.Length == 0 || Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Name.IndexOf('\\') >= 0)
                XtraMessageBox.Show("Please enter a valid file name.", "Save as", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (string.Equals(Name, mFile.Name, StringComparison.OrdinalIgnoreCase))
                XtraMessageBox.Show("Please enter a name other than the file's own.", "Save as", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                SaveAsName = Name;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Enter triggers OK through AcceptButton; because OK has no DialogResult, a rejected name
        /// leaves the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlName = new LabelControl();
            this.TextEditName = new TextEdit();
            this.SimpleButtonOK = new SimpleButton();
            this.SimpleButtonCancel = new SimpleButton();
            this.SuspendLayout();
            //
            // labelControlName
            //
            this.labelControlName.Location = new System.Drawing.Point(12, 15);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Text = "Save the version as:";
            //
            // TextEditName
            //
            this.TextEditName.Location = new System.Drawing.Point(12, 36);
            this.TextEditName.Name = "TextEditName";
            this.TextEditName.Size = new System.Drawing.Size(360, 20);
            this.TextEditName.TabIndex = 0;
            //
            // SimpleButtonOK
            //
            this.SimpleButtonOK.Location = new System.Drawing.Point(216, 70);
            this.SimpleButtonOK.Name = "SimpleButtonOK";
            this.SimpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.SimpleButtonOK.TabIndex = 1;
            this.SimpleButtonOK.Text = "OK";
            this.SimpleButtonOK.Click += new System.EventHandler(this.SimpleButtonOK_Click);
            //
            // SimpleButtonCancel
            //
            this.SimpleButtonCancel.Location = new System.Drawing.Point(297, 70);
            this.SimpleButtonCancel.Name = "SimpleButtonCancel";
            this.SimpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.SimpleButtonCancel.TabIndex = 2;
            this.SimpleButtonCancel.Text = "Cancel";
            this.SimpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            //
            // frmSaveAsName
            //
            this.AcceptButton = this.SimpleButtonOK;
            this.CancelButton = this.SimpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.labelControlName);
            this.Controls.Add(this.TextEditName);
            this.Controls.Add(this.SimpleButtonOK);
            this.Controls.Add(this.SimpleButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveAsName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save as";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
