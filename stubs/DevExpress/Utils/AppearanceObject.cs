// Stand-in for DevExpress.Utils.AppearanceObject, AppearanceOptions and TextOptions: the colours, font and text
// options of a control part. Setting a colour or the font switches on its Use flag, and owners apply the values
// when Changed is raised.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only BackColor and Font are kept here; the DevExpress AppearanceObject also has ForeColor,
    /// BorderColor and BackColor2.
    /// </summary>
    public class AppearanceObject
    {
        private Color mBackColor = Color.Empty;
        private Font mFont;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return mBackColor; }
            set
            {
                mBackColor = value;
                Options.UseBackColor = true;
            }
        }

        public Font Font
        {
            get { return mFont ?? Control.DefaultFont; }
            set
            {
                mFont = value;
                Options.UseFont = value != null;
            }
        }

        /// <summary>
        /// Size of Text drawn in this appearance's font; a Width above zero wraps the text at that width.
        /// </summary>
        public SizeF CalcTextSize(Graphics Graphics, string Text, int Width)
        {
            if (Width > 0)
            {
                return Graphics.MeasureString(Text ?? string.Empty, Font, Width);
            }
            return Graphics.MeasureString(Text ?? string.Empty, Font);
        }

        /// <summary>
        /// Text flags for TextRenderer that follow TextOptions.
        /// </summary>
        public TextFormatFlags GetTextFlags()
        {
            TextFormatFlags Flags = TextFormatFlags.VerticalCenter;
            if (Options.UseTextOptions)
            {
                if (TextOptions.HAlignment == HorzAlignment.Center)
                {
                    Flags |= TextFormatFlags.HorizontalCenter;
                }
                else if (TextOptions.HAlignment == HorzAlignment.Far)
                {
                    Flags |= TextFormatFlags.Right;
                }
                if (TextOptions.WordWrap == WordWrap.Wrap)
                {
                    Flags |= TextFormatFlags.WordBreak;
                }
            }
            return Flags;
        }

        internal void RaiseChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The DevExpress AppearanceOptions also has UseForeColor and UseBorderColor, which this stub
    /// leaves out.
    /// </summary>
    public class AppearanceOptions
    {
        private readonly AppearanceObject mOwner;
        private bool mUseBackColor;
        private bool mUseFont;
        private bool mUseTextOptions;

        internal AppearanceOptions(AppearanceObject Owner)
        {
            mOwner = Owner;
        }

        public bool UseBackColor
        {
            get { return mUseBackColor; }
            set { mUseBackColor = value; mOwner.RaiseChanged(); }
        }

        public bool UseFont
        {
            get { return mUseFont; }
            set { mUseFont = value; mOwner.RaiseChanged(); }
        }

        public bool UseTextOptions
        {
            get { return mUseTextOptions; }
            set { mUseTextOptions = value; mOwner.RaiseChanged(); }
        }
    }

    /// <summary>
    /// This stub keeps only HAlignment and WordWrap, while the DevExpress TextOptions also has
    /// VAlignment and Trimming, so GetTextFlags always centres text vertically.
    /// </summary>
    public class TextOptions
    {
        private readonly AppearanceObject mOwner;
        private HorzAlignment mHAlignment;
        private WordWrap mWordWrap;

        internal TextOptions(AppearanceObject Owner)
        {
            mOwner = Owner;
        }

        public HorzAlignment HAlignment
        {
            get { return mHAlignment; }
            set { mHAlignment = value; mOwner.RaiseChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return mWordWrap; }
            set { mWordWrap = value; mOwner.RaiseChanged(); }
        }
    }
}
