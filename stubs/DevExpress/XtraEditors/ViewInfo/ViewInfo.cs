// Stand-in for DevExpress.XtraEditors.ViewInfo: the view-info types named when an editor is registered, and the
// check-edit view info that places a hand-drawn check box.
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{

    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem Item)
        {
            this.Item = Item;
        }

        public RepositoryItem Item { get; private set; }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem Item) : base(Item)
        {
        }
    }

    public class LookUpEditViewInfo : TextEditViewInfo
    {
        public LookUpEditViewInfo(RepositoryItem Item) : base(Item)
        {
        }
    }

    public class RadioGroupViewInfo : BaseEditViewInfo
    {
        public RadioGroupViewInfo(RepositoryItem Item) : base(Item)
        {
        }
    }

    /// <summary>
    /// Where a check box goes and whether it is checked; CalcViewInfo places the box in Bounds.
    /// </summary>
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem Item) : base(Item)
        {
        }

        public Rectangle CheckBounds { get; private set; }

        public bool IsChecked
        {
            get { return EditValue is bool && (bool)EditValue; }
        }

        public void CalcViewInfo(Graphics Graphics)
        {
            int Side = System.Math.Min(13, System.Math.Min(Bounds.Width, Bounds.Height));
            CheckBounds = new Rectangle(Bounds.Left, Bounds.Top + (Bounds.Height - Side) / 2, Side, Side);
        }
    }
}
