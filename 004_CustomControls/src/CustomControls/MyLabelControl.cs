/*
 * Label whose Text may contain <u>...</u> spans. It measures each span's horizontal pixel range,
 * shows a hand cursor while the pointer is over one, and shows that span's text in a message box
 * on a left click. Ranges count X only, starting from the control's left edge.
 */
using System.Collections.Generic;
using System.Windows.Forms;

public struct Link
{
    public int Left;
    public int Right;
    public string Text;

    public Link(int left, int right, string text)
    {
        Left = left;
        Right = right;
        Text = text;
    }
}

namespace CustomControls
{
    public class MyLabelControl : DevExpress.XtraEditors.LabelControl
    {
        private List<Link> linkSizes = new List<Link>();

        public MyLabelControl()
        {
            Setup();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Setup();
        }


        /// <summary>
        /// This runs from the constructor and again whenever Text changes, so the current Text
        /// is always the one measured.
        /// </summary>
        private void Setup()
        {
            // Example: "See <u>help</u> now" splits into "See " and "help</u> now". The first
            // piece only moves left on by the width of "See ". The second records a link from that
            // width to that width plus the width of "help", then moves left on by the width of
            // "help now".
            int left = 0;
            linkSizes.Clear();
            using (System.Drawing.Graphics graphic = CreateGraphics())
            {
                foreach (string s in Text.Split(new string[] { "<u>" }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    // A piece without "</u>" is plain text and only moves the offset on; text that
                    // does not begin with "<u>" makes its first piece plain text.
                    int i = s.IndexOf("</u>");
                    if (i < 0)
                    {
                        left = (int)Appearance.CalcTextSize(graphic, s, 0).Width + left;
                        continue;
                    }
                    string str = s.Substring(0, i);
                    linkSizes.Add(new Link(left, (int)Appearance.CalcTextSize(graphic, str, 0).Width + left, str));

                    left = (int)Appearance.CalcTextSize(graphic, s.Remove(i, "</u>".Length), 0).Width + left;
                }

            }

            // Removing each handler before adding it leaves exactly one subscription per handler,
            // however often Setup runs.
            MouseLeave -= MyLabelControl_MouseLeave;
            MouseDown -= MyLabelControl_MouseDown;
            MouseMove -= MyLabelControl_MouseMove;
            MouseLeave += MyLabelControl_MouseLeave;
            MouseDown += MyLabelControl_MouseDown;
            MouseMove += MyLabelControl_MouseMove;
        }


        void MyLabelControl_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void MyLabelControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                foreach (Link Link in linkSizes)
                {
                    // The comparisons are strict, so the edge pixels of a range do not count; each
                    // range containing X shows its own box.
                    if (e.X > Link.Left && e.X < Link.Right)
                    {
                        MessageBox.Show(Link.Text);
                    }
                }
            }
        }

        private void MyLabelControl_MouseMove(object sender, MouseEventArgs e)
        {
            float x = PointToClient(Cursor.Position).X;
            foreach (Link Link in linkSizes)
            {
                if (x > Link.Left && x < Link.Right)
                {
                    Cursor = Cursors.Hand;
                    return;
                }
            }
            Cursor = Cursors.Default;
        }
    }

}
