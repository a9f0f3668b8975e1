/*
 * Builds a fixed-size dialog whose bottom-docked panel holds OK and Cancel, kept at the panel's
 * right edge on every resize. Cancel closes through its DialogResult alone, while OK runs
 * OKButton_Click, which lets OnOKPressed handlers stop the close; Enter and Escape reach the same
 * two buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MyXtraForms
{
	/// <summary>
	/// A dialog with OK and Cancel along its bottom edge; subclasses dock their content above them.
	/// OK raises OnOKPressed and, unless a handler cancels it, closes the dialog with OK.
	/// </summary>
	public class frmOKCancelBase : XtraForm
	{
		public event CancelEventHandler OnOKPressed;

		private PanelControl mButtonPanel;
		private SimpleButton mOKButton;
		private SimpleButton mCancelButton;

		public frmOKCancelBase()
		{
			mOKButton = new SimpleButton();
			mOKButton.Name = "SimpleButtonOK";
			mOKButton.Text = "OK";
			mOKButton.Size = new Size(75, 23);
			mOKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			mOKButton.Click += OKButton_Click;

			mCancelButton = new SimpleButton();
			mCancelButton.Name = "SimpleButtonCancel";
			mCancelButton.Text = "Cancel";
			mCancelButton.Size = new Size(75, 23);
			mCancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			mCancelButton.DialogResult = DialogResult.Cancel;

			mButtonPanel = new PanelControl();
			mButtonPanel.Name = "PanelControlButtons";
			mButtonPanel.Dock = DockStyle.Bottom;
			mButtonPanel.Height = 35;
			mButtonPanel.Controls.Add(mOKButton);
			mButtonPanel.Controls.Add(mCancelButton);
			mButtonPanel.Resize += (sender, e) => PlaceButtons();
			// Placed once now as well, so the buttons have a position before any resize.
			PlaceButtons();

			Controls.Add(mButtonPanel);
			AcceptButton = mOKButton;
			CancelButton = mCancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Lays the buttons out from the right, 6 pixels from the top: on a 400-pixel panel, Cancel
		/// goes to x 318 (400 − 75 − 7) and OK goes to 237 (318 − 75 − 6).
		/// </summary>
		private void PlaceButtons()
		{
			mCancelButton.Location = new Point(mButtonPanel.Width - mCancelButton.Width - 7, 6);
			mOKButton.Location = new Point(mCancelButton.Left - mOKButton.Width - 6, 6);
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// All handlers share this one args object, which starts with Cancel false, so any
			// handler can keep the dialog open; with no handler, OK always closes with
			// DialogResult.OK.
			CancelEventArgs Args = new CancelEventArgs();
			if (OnOKPressed != null)
			{
				OnOKPressed(this, Args);
			}
			if (!Args.Cancel)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
