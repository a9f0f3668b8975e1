// Stand-in for DevExpress.XtraLayout.BaseLayoutItem, LayoutControlItem, EmptySpaceItem and SimpleLabelItem: the
// cells of a layout. Location and Size place an item inside its group (as the designer saved them); Visibility
// shows or hides the item and its control.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private string mText = string.Empty;
        private bool mTextVisible = true;
        private Locations mTextLocation = Locations.Default;
        private LayoutVisibility mVisibility = LayoutVisibility.Always;
        private Point mLocation;
        private Size mSize;
        private LayoutControl mOwner;

        protected BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += (Sender, e) => Refresh();
            Padding = new Utils.Padding(2, 2, 2, 2);
            TextToControlDistance = 5;
            AllowHotTrack = true;
            TrimClientAreaToControl = true;
        }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public string Text
        {
            get { return mText; }
            set
            {
                mText = value ?? string.Empty;
                Refresh();
            }
        }

        public bool TextVisible
        {
            get { return mTextVisible; }
            set
            {
                mTextVisible = value;
                Refresh();
            }
        }

        public Locations TextLocation
        {
            get { return mTextLocation; }
            set
            {
                mTextLocation = value;
                Refresh();
            }
        }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        /// <summary>
        /// Always shows the item and its control, Never hides them.
        /// </summary>
        public LayoutVisibility Visibility
        {
            get { return mVisibility; }
            set
            {
                mVisibility = value;
                Refresh();
            }
        }

        /// <summary>
        /// Position inside the parent group's content, as laid out at design time.
        /// </summary>
        public Point Location
        {
            get { return mLocation; }
            set
            {
                mLocation = value;
                Refresh();
            }
        }

        public Size Size
        {
            get { return mSize; }
            set
            {
                mSize = value;
                Refresh();
            }
        }

        public int Height
        {
            get { return mSize.Height; }
            set { Size = new Size(mSize.Width, value); }
        }

        public Utils.Padding Padding { get; set; }

        public Utils.Padding Spacing { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public bool AllowHotTrack { get; set; }

        public bool TrimClientAreaToControl { get; set; }

        /// <summary>
        /// The group holding the item, or null for a layout's root and for tab pages.
        /// </summary>
        public LayoutGroup Parent
        {
            get { return LayoutContainer as LayoutGroup; }
        }

        /// <summary>
        /// The group or tabbed group holding the item.
        /// </summary>
        internal BaseLayoutItem LayoutContainer { get; set; }

        /// <summary>
        /// The layout control the item is in.
        /// </summary>
        public LayoutControl Owner
        {
            get { return LayoutContainer != null ? LayoutContainer.Owner : mOwner; }
            internal set { mOwner = value; }
        }

        /// <summary>
        /// Where the item was last placed, in the layout control's coordinates.
        /// </summary>
        public Rectangle Bounds { get; internal set; }

        /// <summary>
        /// True when the item and every group above it are shown; a tab page only while it is the selected one.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                if (mVisibility == LayoutVisibility.Never || mVisibility == LayoutVisibility.OnlyInCustomization)
                {
                    return false;
                }
                TabbedGroup Tabs = LayoutContainer as TabbedGroup;
                if (Tabs != null && Tabs.SelectedTabPage != this)
                {
                    return false;
                }
                return LayoutContainer == null || LayoutContainer.IsVisible;
            }
        }

        /// <summary>
        /// Lays the owner out again after a change.
        /// </summary>
        protected void Refresh()
        {
            LayoutControl Layout = Owner;
            if (Layout != null)
            {
                Layout.Relayout();
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            Refresh();
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control mControl;

        public LayoutControlItem()
        {
        }

        public LayoutControlItem(LayoutControl Layout, Control Control)
        {
            this.Control = Control;
            if (Layout != null)
            {
                Layout.Root.Items.Add(this);
            }
        }

        /// <summary>
        /// The control the item places; it is shown only while the item is.
        /// </summary>
        public Control Control
        {
            get { return mControl; }
            set
            {
                mControl = value;
                Refresh();
            }
        }

        public ContentAlignment ControlAlignment { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        /// <summary>
        /// The last visibility given to the control, so that the layout changes it only when the item's changes.
        /// </summary>
        internal bool? AppliedVisible { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }
    }

    /// <summary>
    /// A text drawn in its cell.
    /// </summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        public TextAlignModeItem TextAlignMode { get; set; }
    }
}
