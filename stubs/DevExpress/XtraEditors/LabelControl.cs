// Stand-in for DevExpress.XtraEditors.BaseStyleControl, LabelControl, HyperlinkLabelControl and SimpleButton: a
// label painted in its Appearance (AutoSizeMode Vertical grows it to its wrapped text), a link label, and a button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (Sender, e) => OnAppearanceChanged();
        }

        public AppearanceObject Appearance { get; private set; }

        protected virtual void OnAppearanceChanged()
        {
            if (Appearance.Options.UseFont)
            {
                Font = Appearance.Font;
            }
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            Invalidate();
        }
    }

    public class LabelControl : BaseStyleControl
    {
        private LabelAutoSizeMode mAutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
        }

        protected override Size DefaultSize
        {
            get { return new Size(75, 13); }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return mAutoSizeMode; }
            set
            {
                mAutoSizeMode = value;
                FitToText();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitToText();
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (mAutoSizeMode == LabelAutoSizeMode.Vertical)
            {
                FitToText();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitToText();
        }

        /// <summary>
        /// Only Vertical resizes the label in this stub; in DevExpress a LabelControl in the
        /// Default or Horizontal mode also grows to fit its text.
        /// </summary>
        private void FitToText()
        {
            if (mAutoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
            {
                return;
            }
            Size Needed = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
            if (Height != Needed.Height && Needed.Height > 0)
            {
                Height = Needed.Height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextFormatFlags Flags = Appearance.GetTextFlags() & ~TextFormatFlags.VerticalCenter;
            if (mAutoSizeMode == LabelAutoSizeMode.Vertical)
            {
                Flags |= TextFormatFlags.WordBreak;
            }
            TextRenderer.DrawText(e.Graphics, Text, GetTextFont(), ClientRectangle, GetTextColor(), Flags);
        }

        protected virtual Font GetTextFont()
        {
            return Font;
        }

        protected virtual Color GetTextColor()
        {
            return Enabled ? ForeColor : SystemColors.GrayText;
        }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            Cursor = Cursors.Hand;
        }

        protected override Font GetTextFont()
        {
            return new Font(Font, FontStyle.Underline);
        }

        protected override Color GetTextColor()
        {
            return Enabled ? Color.Blue : SystemColors.GrayText;
        }
    }

    public class SimpleButton : Button, ISupportInitialize
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (Sender, e) =>
            {
                if (Appearance.Options.UseFont)
                {
                    Font = Appearance.Font;
                }
                if (Appearance.Options.UseBackColor)
                {
                    BackColor = Appearance.BackColor;
                }
            };
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// The controller is only stored in this stub; DevExpress applies a style controller's
        /// appearance to the button.
        /// </summary>
        public IStyleController StyleController { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
