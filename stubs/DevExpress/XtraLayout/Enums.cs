// Stand-in for the DevExpress.XtraLayout enumerations, Utils.LayoutVisibility and Utils.Padding (left, right,
// top, bottom).
namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }

    public enum TextAlignModeGroup
    {
        UseParentOptions,
        AlignLocal,
        CustomSize
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    public struct Padding
    {
        public Padding(int Left, int Right, int Top, int Bottom)
        {
            this.Left = Left;
            this.Right = Right;
            this.Top = Top;
            this.Bottom = Bottom;
        }

        public int Left;

        public int Right;

        public int Top;

        public int Bottom;
    }
}
