using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Left and Right are pixel offsets of one underlined segment, measured from the text start.
/// </summary>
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


        /// <summary>
        /// This runs from the constructor, so only the Text present at that moment is measured;
        /// text set later is not.
        /// </summary>
        private void Setup()
        {
            int left = 0;
            using (System.Drawing.Graphics graphic = CreateGraphics())
            {
                foreach (string s in Text.Split(new string[] { "<u>" }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    // Every piece after a split on "<u>" must contain "</u>", or IndexOf returns
                    // -1 and Substring throws; text that does not begin with "<u>" makes its first
                    // piece plain text.
                    int i = s.IndexOf("</u>");
                    string str = s.Substring(0, i);
                    linkSizes.Add(new Link(left, (int)Appearance.CalcTextSize(graphic, str, 0).Width + left, str));

                    // The next segment begins after this whole piece's width, including the plain
                    // text that follows the closing tag.
                    left = (int)Appearance.CalcTextSize(graphic, s.Remove(i, "</u>".Length), 0).Width + left;
                }

            }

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
                    // Only the horizontal position is tested, and the edges are excluded, so a
                    // click exactly on Left or Right misses.
                    if (e.X > Link.Left && e.X < Link.Right)
                    {
                        MessageBox.Show(Link.Text);
                    }
                }
            }
        }

        private void MyLabelControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor position is read again rather than taken from the event arguments, though
            // both give client coordinates.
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
