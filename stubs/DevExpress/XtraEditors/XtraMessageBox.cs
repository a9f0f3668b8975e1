// Stand-in for DevExpress.XtraEditors.XtraMessageBox: a real modal message box, made as a form of its own
// (XtraMessageBoxForm) so that a test can find the open box in Application.OpenForms and answer it with
// PerformClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string Text)
        {
            return Show(Text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string Text, string Caption)
        {
            return Show(Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons)
        {
            return Show(Text, Caption, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return Show(Text, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            using (XtraMessageBoxForm Form = new XtraMessageBoxForm(Text, Caption, Buttons, Icon, DefaultButton))
            {
                return Form.ShowDialog(Form.ActiveOwner);
            }
        }
    }

    /// <summary>
    /// The box XtraMessageBox shows: the message, an icon and one button per answer.
    /// </summary>
    public class XtraMessageBoxForm : Form
    {
        private readonly List<Button> mButtons = new List<Button>();

        public XtraMessageBoxForm(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            this.Text = Caption ?? string.Empty;
            MessageText = Text ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            TableLayoutPanel Layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
            Image IconImage = GetIcon(Icon);
            if (IconImage != null)
            {
                Layout.Controls.Add(new PictureBox { Image = IconImage, Size = IconImage.Size, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
            }
            Layout.Controls.Add(new Label { Text = MessageText, AutoSize = true, MaximumSize = new Size(480, 0) }, 1, 0);
            FlowLayoutPanel ButtonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, Margin = new Padding(0, 12, 0, 0) };
            Layout.Controls.Add(ButtonPanel, 0, 1);
            Layout.SetColumnSpan(ButtonPanel, 2);
            Controls.Add(Layout);

            foreach (DialogResult ResultTemp in GetResults(Buttons))
            {
                // Each caption is the answer's enum name, so a Yes button reads "Yes"; DevExpress
                // takes its button captions from its localizer instead.
                Button ButtonTemp = new Button { Text = ResultTemp.ToString(), DialogResult = ResultTemp };
                mButtons.Add(ButtonTemp);
            }
            for (int i = mButtons.Count - 1; i >= 0; i--)
            {
                ButtonPanel.Controls.Add(mButtons[i]);
            }
            int DefaultIndex = Math.Min(mButtons.Count - 1, (int)DefaultButton / 0x100);
            AcceptButton = mButtons[DefaultIndex];
            ActiveControl = mButtons[DefaultIndex];
            if (mButtons.Exists(ButtonTemp => ButtonTemp.DialogResult == DialogResult.Cancel))
            {
                CancelButton = mButtons.Find(ButtonTemp => ButtonTemp.DialogResult == DialogResult.Cancel);
            }
            else if (mButtons.Count == 1)
            {
                CancelButton = mButtons[0];
            }
        }

        public string MessageText { get; private set; }

        /// <summary>
        /// The answers the box offers, in the order of its buttons.
        /// </summary>
        public IList<DialogResult> Answers
        {
            get { return mButtons.ConvertAll(ButtonTemp => ButtonTemp.DialogResult); }
        }

        /// <summary>
        /// Answers the box as a click on that button does.
        /// </summary>
        public void PerformClick(DialogResult Answer)
        {
            Button Target = mButtons.Find(ButtonTemp => ButtonTemp.DialogResult == Answer);
            if (Target == null)
            {
                throw new ArgumentException("The message box has no " + Answer + " button.");
            }
            Target.PerformClick();
        }

        internal IWin32Window ActiveOwner
        {
            get
            {
                Form Active = Form.ActiveForm;
                return Active != null && Active != this && Active.Visible ? Active : null;
            }
        }

        private static IEnumerable<DialogResult> GetResults(MessageBoxButtons Buttons)
        {
            switch (Buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        private static Image GetIcon(MessageBoxIcon Icon)
        {
            switch (Icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();
                default:
                    return null;
            }
        }
    }
}
