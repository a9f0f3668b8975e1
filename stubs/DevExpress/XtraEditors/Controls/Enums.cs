// Stand-in for the DevExpress.XtraEditors.Controls enumerations (BorderStyles, ButtonPredefines, TextEditStyles,
// PopupCloseMode).
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// DevExpress also defines Flat, Style3D and other border styles absent here.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple
    }

    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        DropDown,
        Delete,
        Plus,
        Glyph,
        SpinUp,
        SpinDown
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum PopupCloseMode
    {
        Normal,
        Cancel
    }
}
