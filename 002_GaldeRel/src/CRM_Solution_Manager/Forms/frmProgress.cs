/*
 * Builds a borderless wait form in code with a bold caption, a description line and a progress
 * bar. SetCaption and SetDescription first pass the text to the base wait form and then put it on
 * the labels, so a running splash screen shows the new text.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace CRM_Solution_Manager.Forms
{
	/// <summary>
	/// The wait form the splash screen manager shows: a caption, a description under it and a moving bar.
	/// </summary>
	public class frmProgress : WaitForm
	{
		private LabelControl mCaption;
		private LabelControl mDescription;
		private ProgressBar mProgressBar;

		public frmProgress()
		{
			mCaption = new LabelControl() { Name = "LabelControlCaption", Text = "Please wait...", Location = new Point(12, 12) };
			mCaption.Font = new Font(mCaption.Font, FontStyle.Bold);
			mDescription = new LabelControl() { Name = "LabelControlDescription", Text = "", Location = new Point(12, 34) };
			// Marquee style animates on its own, so no value has to be set as the work proceeds.
			mProgressBar = new ProgressBar() { Style = ProgressBarStyle.Marquee, Location = new Point(12, 58), Size = new Size(296, 16) };

			Controls.Add(mCaption);
			Controls.Add(mDescription);
			Controls.Add(mProgressBar);
			ClientSize = new Size(320, 86);
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			Text = mCaption.Text;
		}

		public override void SetCaption(string Caption)
		{
			base.SetCaption(Caption);
			mCaption.Text = Caption;
		}

		public override void SetDescription(string Description)
		{
			base.SetDescription(Description);
			mDescription.Text = Description;
		}
	}
}
