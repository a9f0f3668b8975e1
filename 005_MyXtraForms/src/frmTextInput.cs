/*
 * Prompts for one line of text in a form built on the OK/Cancel base. The constructors set the
 * caption and label and can mask typed characters. Load puts focus in the editor, and the OK
 * handler cancels OK when the entry is empty. Callers then read the entry through EditValue or
 * EditValueText.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyXtraForms
{
	public partial class frmTextInput
	{
		public frmTextInput() : this(null, null)
		{
		}

		public frmTextInput(string Title, string LabelText) : this(Title, LabelText, false)
		{
		}

		public frmTextInput(string Title, string LabelText, bool IsPassword)
		{
			Load += frmTextInput_Load;
			OnOKPressed += frmTextInput_OnOKPressed;

			InitializeComponent();

			this.Text = Title;
			LabelControl1.Text = LabelText;
			if (IsPassword == true)
			{
				TextEdit1.Properties.PasswordChar = '*';
			}
		}

		private void frmTextInput_Load(object sender, System.EventArgs e)
		{
			TextEdit1.Focus();
		}

		private void frmTextInput_OnOKPressed(object sender, CancelEventArgs e)
		{
			// Only the empty string is refused here; text made only of spaces still passes.
			if (TextEdit1.Text == "")
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("Please enter the doctors name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		public object EditValue
		{
			get { return TextEdit1.EditValue; }
			set { TextEdit1.EditValue = value; }
		}

		public string EditValueText
		{
			get { return TextEdit1.Text; }
			set { TextEdit1.Text = value; }
		}
	}
}
