// Stand-in for DevExpress.XtraEditors.XtraForm, XtraUserControl and XtraScrollableControl: a Form, a UserControl
// with a look and feel, and a scrolling panel.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        /// <summary>
        /// The form's background image (kept by the designer under this name).
        /// </summary>
        public Image BackgroundImageStore
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public ImageLayout BackgroundImageLayoutStore
        {
            get { return BackgroundImageLayout; }
            set { BackgroundImageLayout = value; }
        }
    }

    public class XtraUserControl : UserControl
    {
        private readonly UserLookAndFeel mLookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel
        {
            get { return mLookAndFeel; }
        }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (Sender, e) =>
            {
                // In this stub, only the appearance's back colour reaches the panel, and only
                // while UseBackColor is set; DevExpress also applies the appearance's other
                // settings, such as its fore colour.
                if (Appearance.Options.UseBackColor)
                {
                    BackColor = Appearance.BackColor;
                }
            };
        }

        public bool AlwaysScrollActiveControlIntoView { get; set; }

        public AppearanceObject Appearance { get; private set; }

        protected override Point ScrollToControl(Control ActiveControl)
        {
            return AlwaysScrollActiveControlIntoView ? base.ScrollToControl(ActiveControl) : DisplayRectangle.Location;
        }
    }
}
