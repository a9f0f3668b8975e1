// Stand-in for DevExpress.XtraLayout.LayoutGroup, LayoutControlGroup, TabbedGroup and TabbedControlGroup and their
// item collections: groups hold items (drawn with a border and caption when GroupBordersVisible); a tabbed group
// shows one of its page groups at a time under a row of tabs.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutGroupItemCollection : DXCollection<BaseLayoutItem>
    {
        private readonly BaseLayoutItem mOwner;

        internal LayoutGroupItemCollection(BaseLayoutItem Owner)
        {
            mOwner = Owner;
        }

        protected override void OnItemAdded(BaseLayoutItem Item)
        {
            Item.LayoutContainer = mOwner;
        }

        protected override void OnItemRemoved(BaseLayoutItem Item)
        {
            if (Item.LayoutContainer == mOwner)
            {
                Item.LayoutContainer = null;
            }
        }
    }

    public class TabbedGroupsCollection : LayoutGroupItemCollection
    {
        internal TabbedGroupsCollection(BaseLayoutItem Owner) : base(Owner)
        {
        }
    }

    public class OptionsItemText
    {
        /// <summary>
        /// Stored only: the stub aligns item captions by each item's own TextSize and
        /// TextToControlDistance, while in DevExpress this mode decides how caption widths are
        /// aligned across the group's items.
        /// </summary>
        public TextAlignModeGroup TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        private bool mEnabled = true;
        private bool mGroupBordersVisible = true;

        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            Items.CollectionChanged += (Sender, e) => Refresh();
            OptionsItemText = new OptionsItemText();
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public OptionsItemText OptionsItemText { get; private set; }

        public bool GroupBordersVisible
        {
            get { return mGroupBordersVisible; }
            set
            {
                mGroupBordersVisible = value;
                Refresh();
            }
        }

        /// <summary>
        /// Stored only: GetMargins gives a borderless nested group no indent whatever this holds,
        /// while in DevExpress it decides whether a group without borders indents its items.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        /// <summary>
        /// Disabling a group disables the controls of every item inside it; enabling it enables them again.
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                mEnabled = value;
                foreach (Control ControlTemp in GetControls())
                {
                    ControlTemp.Enabled = value;
                }
            }
        }

        /// <summary>
        /// The controls of the items in this group and the groups inside it.
        /// </summary>
        internal IEnumerable<Control> GetControls()
        {
            foreach (BaseLayoutItem ItemTemp in Items)
            {
                LayoutControlItem ControlItem = ItemTemp as LayoutControlItem;
                if (ControlItem != null && ControlItem.Control != null)
                {
                    yield return ControlItem.Control;
                }
                IEnumerable<LayoutGroup> Inner = ItemTemp is LayoutGroup ? new[] { (LayoutGroup)ItemTemp } : ItemTemp is TabbedGroup ? (IEnumerable<LayoutGroup>)((TabbedGroup)ItemTemp).GetPages() : new LayoutGroup[0];
                foreach (LayoutGroup GroupTemp in Inner)
                {
                    foreach (Control ControlTemp in GroupTemp.GetControls())
                    {
                        yield return ControlTemp;
                    }
                }
            }
        }

        /// <summary>
        /// Whether a border and caption are drawn around the group.
        /// </summary>
        internal bool DrawsBorder
        {
            get { return mGroupBordersVisible && !(LayoutContainer is TabbedGroup); }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    public class TabbedGroup : BaseLayoutItem
    {
        private LayoutGroup mSelectedPage;
        private int mSelectedIndex;

        public TabbedGroup()
        {
            TabPages = new TabbedGroupsCollection(this);
            TabPages.CollectionChanged += (Sender, e) => Refresh();
            ShowTabHeader = DefaultBoolean.Default;
        }

        public TabbedGroupsCollection TabPages { get; private set; }

        public DefaultBoolean ShowTabHeader { get; set; }

        public int SelectedTabPageIndex
        {
            get { return GetPages().IndexOf(SelectedTabPage); }
            set
            {
                List<LayoutGroup> Pages = GetPages();
                mSelectedIndex = value;
                mSelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null;
                Refresh();
            }
        }

        /// <summary>
        /// The page shown; a page chosen before the pages were added is found once they are. While the chosen page
        /// is hidden, the first page not hidden is shown.
        /// </summary>
        public LayoutGroup SelectedTabPage
        {
            get
            {
                List<LayoutGroup> Pages = GetPages();
                LayoutGroup Chosen;
                if (mSelectedPage != null && Pages.Contains(mSelectedPage))
                {
                    Chosen = mSelectedPage;
                }
                else if (mSelectedIndex >= 0 && mSelectedIndex < Pages.Count)
                {
                    Chosen = Pages[mSelectedIndex];
                }
                else
                {
                    Chosen = Pages.Count > 0 ? Pages[0] : null;
                }
                if (Chosen != null && Chosen.Visibility == LayoutVisibility.Never)
                {
                    Chosen = Pages.Find(PageTemp => PageTemp.Visibility != LayoutVisibility.Never) ?? Chosen;
                }
                return Chosen;
            }
            set
            {
                mSelectedPage = value;
                Refresh();
            }
        }

        internal List<LayoutGroup> GetPages()
        {
            List<LayoutGroup> Pages = new List<LayoutGroup>();
            foreach (BaseLayoutItem ItemTemp in TabPages)
            {
                LayoutGroup Page = ItemTemp as LayoutGroup;
                if (Page != null)
                {
                    Pages.Add(Page);
                }
            }
            return Pages;
        }
    }

    public class TabbedControlGroup : TabbedGroup
    {
    }
}
