// Stand-in for DevExpress.XtraEditors.Drawing: the painter types named when an editor is registered, and the
// check-edit painter that draws a check box by hand (a tree list's check-all box).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }

    public class TextEditPainter : BaseEditPainter
    {
    }

    public class ButtonEditPainter : TextEditPainter
    {
    }

    public class RadioGroupPainter : BaseEditPainter
    {
    }

    /// <summary>
    /// Draws a check box for a CheckEditViewInfo: checked when its EditValue is true.
    /// </summary>
    public class CheckEditPainter : BaseEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs Info)
        {
            CheckEditViewInfo ViewInfo = (CheckEditViewInfo)Info.ViewInfo;
            ButtonState State = ViewInfo.IsChecked ? ButtonState.Checked : ButtonState.Normal;
            ControlPaint.DrawCheckBox(Info.Cache.Graphics, ViewInfo.CheckBounds, State | ButtonState.Flat);
        }
    }

    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo ViewInfo, GraphicsCache Cache, Rectangle Bounds)
        {
            this.ViewInfo = ViewInfo;
            this.Cache = Cache;
            this.Bounds = Bounds;
        }

        public BaseEditViewInfo ViewInfo { get; private set; }

        public GraphicsCache Cache { get; private set; }

        public Rectangle Bounds { get; private set; }
    }
}
