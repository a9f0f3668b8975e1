// Stand-in for DevExpress.XtraBars.BarItem, BarButtonItem, BarItems and the ItemClick event: a command shown as a
// button on every bar that links it; a click raises ItemClick. Caption, Enabled, Visibility, image and SuperTip
// changes show at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem Item, LinkPersistInfo Link)
        {
            this.Item = Item;
            this.Link = Link;
        }

        public BarItem Item { get; private set; }

        public LinkPersistInfo Link { get; private set; }
    }

    public abstract class BarItem : Component
    {
        private string mCaption = string.Empty;
        private bool mEnabled = true;
        private int mImageIndex = -1;
        private BarItemVisibility mVisibility = BarItemVisibility.Always;
        private BarItemPaintStyle mPaintStyle = BarItemPaintStyle.Standard;
        private SuperToolTip mSuperTip;
        private readonly List<ToolStripItem> mShownAs = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }

        public int Id { get; set; }

        public BarManager Manager { get; internal set; }

        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value ?? string.Empty; UpdateShown(); }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; UpdateShown(); }
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
            set { mImageIndex = value; UpdateShown(); }
        }

        public BarItemVisibility Visibility
        {
            get { return mVisibility; }
            set { mVisibility = value; UpdateShown(); }
        }

        public BarItemPaintStyle PaintStyle
        {
            get { return mPaintStyle; }
            set { mPaintStyle = value; UpdateShown(); }
        }

        /// <summary>
        /// Shown as the button's tooltip.
        /// </summary>
        public SuperToolTip SuperTip
        {
            get { return mSuperTip; }
            set { mSuperTip = value; UpdateShown(); }
        }

        /// <summary>
        /// Raises ItemClick as a click on the item's button does (nothing while it is disabled).
        /// </summary>
        public void PerformClick()
        {
            OnClick(null);
        }

        internal void OnClick(LinkPersistInfo Link)
        {
            if (mEnabled && ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, Link));
            }
        }

        /// <summary>
        /// Makes the button that shows the item on a bar.
        /// </summary>
        internal ToolStripItem CreateToolStripItem(LinkPersistInfo Link)
        {
            ToolStripButton Button = new ToolStripButton();
            Button.Click += (Sender, e) => OnClick(Link);
            Button.MouseEnter += (Sender, e) =>
            {
                Button.ToolTipText = mSuperTip != null ? mSuperTip.ToString() : mCaption;
            };
            mShownAs.Add(Button);
            Apply(Button);
            return Button;
        }

        internal void ForgetToolStripItems()
        {
            mShownAs.Clear();
        }

        private void UpdateShown()
        {
            foreach (ToolStripItem ItemTemp in mShownAs)
            {
                Apply(ItemTemp);
            }
        }

        private void Apply(ToolStripItem Item)
        {
            Item.Text = mCaption;
            Item.Enabled = mEnabled;
            Item.Visible = mVisibility == BarItemVisibility.Always || mVisibility == BarItemVisibility.OnlyInRuntime;
            // The stub shows the SuperTip only as its ToString text in a plain tooltip, whereas
            // DevExpress draws a SuperToolTip's formatted content in its own window.
            Item.ToolTipText = mSuperTip != null ? mSuperTip.ToString() : mCaption;
            Item.Image = Manager != null ? Manager.GetImage(mImageIndex) : null;
            // With an image, Caption still gives an image-only button in this stub, unlike
            // DevExpress, where the Caption paint style shows the caption alone; here only
            // CaptionGlyph shows both image and text.
            Item.DisplayStyle = Item.Image == null ? ToolStripItemDisplayStyle.Text : mPaintStyle == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItems : DXCollection<BarItem>
    {
        private readonly BarManager mManager;

        internal BarItems(BarManager Manager)
        {
            mManager = Manager;
        }

        protected override void OnItemAdded(BarItem Item)
        {
            Item.Manager = mManager;
        }
    }
}
