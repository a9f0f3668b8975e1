// Stand-in for DevExpress.XtraEditors.Controls.EditorButton and EditorButtonCollection: the buttons at the right
// of a button edit, told apart by Kind.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines Kind)
        {
            this.Kind = Kind;
        }

        public ButtonPredefines Kind { get; set; }

        /// <summary>
        /// The caption drawn on the button for its kind; arrow kinds draw an arrow instead.
        /// </summary>
        public string GetCaption()
        {
            switch (Kind)
            {
                case ButtonPredefines.Delete:
                    return "x";
                case ButtonPredefines.Plus:
                    return "+";
                case ButtonPredefines.Ellipsis:
                case ButtonPredefines.Glyph:
                    return "...";
                default:
                    return string.Empty;
            }
        }
    }

    public class EditorButtonCollection : DXCollection<EditorButton>
    {
    }
}
