// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel: a control's skin settings. Skins are kept by name and change
// nothing on screen.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel mDefault = new UserLookAndFeel();
        private string mSkinName = "DevExpress Style";

        public static UserLookAndFeel Default
        {
            get { return mDefault; }
        }

        public string SkinName
        {
            get { return mSkinName; }
            set { mSkinName = value; }
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string SkinName)
        {
            this.SkinName = SkinName;
        }
    }
}
