// Stand-in for DevExpress.XtraEditors.PanelControl, GroupControl and SplitterControl: containers with a border
// (and a caption for a group) around their child controls, and a splitter.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : BaseStyleControl
    {
        private BorderStyles mBorderStyle = BorderStyles.Default;

        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.ContainerControl, true);
        }

        protected override Size DefaultSize
        {
            get { return new Size(200, 100); }
        }

        public BorderStyles BorderStyle
        {
            get { return mBorderStyle; }
            set
            {
                mBorderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Always 2 pixels unless the style is NoBorder, whereas in DevExpress the border's width
        /// follows the border style and the skin.
        /// </summary>
        protected virtual int BorderWidth
        {
            get { return mBorderStyle == BorderStyles.NoBorder ? 0 : 2; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle Client = ClientRectangle;
                Client.Inflate(-BorderWidth, -BorderWidth);
                return Client;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderWidth > 0)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }
    }

    public class GroupControl : PanelControl
    {
        private bool mShowCaption = true;

        public bool ShowCaption
        {
            get { return mShowCaption; }
            set
            {
                mShowCaption = value;
                PerformLayout();
                Invalidate();
            }
        }

        private int CaptionHeight
        {
            get { return mShowCaption ? Font.Height + 6 : 0; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle Inner = base.DisplayRectangle;
                return new Rectangle(Inner.Left, Inner.Top + CaptionHeight, Inner.Width, Inner.Height - CaptionHeight);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mShowCaption)
            {
                Rectangle Caption = new Rectangle(BorderWidth, BorderWidth, Width - 2 * BorderWidth, CaptionHeight);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, Caption);
                TextRenderer.DrawText(e.Graphics, Text, Font, Caption, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }

    public class SplitterControl : Splitter
    {
    }
}
