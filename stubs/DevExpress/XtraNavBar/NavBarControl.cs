// Stand-in for DevExpress.XtraNavBar: NavBarControl with its groups stacked as caption bars; the active group
// shows its control container below its caption. A click on a caption makes that group active and raises
// GroupExpanded; CalcHitInfo tells captions and groups apart for drag and drop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle
    {
        Default,
        LargeIconsText,
        SmallIconsText,
        ControlContainer
    }

    /// <summary>
    /// An item link of a group; groups here hold controls, not item links.
    /// </summary>
    public class NavBarItemLink
    {
    }

    /// <summary>
    /// The panel holding a control-container group's controls.
    /// </summary>
    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroup : Component
    {
        private string mCaption = string.Empty;
        private NavBarGroupControlContainer mControlContainer;

        public string Caption
        {
            get { return mCaption; }
            set
            {
                mCaption = value ?? string.Empty;
                Changed();
            }
        }

        /// <summary>
        /// GroupStyle is only stored: every group is laid out as a caption bar with its
        /// ControlContainer shown under it while active, unlike DevExpress, where the other styles
        /// show item links with icons.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }

        public NavBarGroupControlContainer ControlContainer
        {
            get { return mControlContainer; }
            set
            {
                mControlContainer = value;
                Changed();
            }
        }

        /// <summary>
        /// SmallImageIndex is only stored; captions here are drawn with text alone and no image.
        /// </summary>
        public int SmallImageIndex { get; set; }

        public object Tag { get; set; }

        public NavBarControl NavBar { get; internal set; }

        private void Changed()
        {
            if (NavBar != null)
            {
                NavBar.OnGroupsChanged();
            }
        }
    }

    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        private readonly List<NavBarGroup> mGroups = new List<NavBarGroup>();
        private readonly NavBarControl mNavBar;

        internal NavBarGroupCollection(NavBarControl NavBar)
        {
            mNavBar = NavBar;
        }

        public int Count
        {
            get { return mGroups.Count; }
        }

        public NavBarGroup this[int Index]
        {
            get { return mGroups[Index]; }
        }

        public NavBarGroup Add(NavBarGroup Group)
        {
            Insert(mGroups.Count, Group);
            return Group;
        }

        public void Insert(int Index, NavBarGroup Group)
        {
            Group.NavBar = mNavBar;
            mGroups.Insert(Math.Max(0, Math.Min(Index, mGroups.Count)), Group);
            mNavBar.OnGroupsChanged();
        }

        public int IndexOf(NavBarGroup Group)
        {
            return mGroups.IndexOf(Group);
        }

        /// <summary>
        /// Moves the group at FromIndex to ToIndex.
        /// </summary>
        public void Move(int FromIndex, int ToIndex)
        {
            if (FromIndex < 0 || FromIndex >= mGroups.Count || ToIndex < 0)
            {
                return;
            }
            NavBarGroup Group = mGroups[FromIndex];
            mGroups.RemoveAt(FromIndex);
            mGroups.Insert(Math.Min(ToIndex, mGroups.Count), Group);
            mNavBar.OnGroupsChanged();
        }

        public void Remove(NavBarGroup Group)
        {
            if (mGroups.Remove(Group))
            {
                mNavBar.OnGroupRemoved(Group);
            }
        }

        public void Clear()
        {
            foreach (NavBarGroup GroupTemp in mGroups.ToList())
            {
                Remove(GroupTemp);
            }
        }

        public IEnumerator<NavBarGroup> GetEnumerator()
        {
            return mGroups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup Group)
        {
            this.Group = Group;
        }

        public NavBarGroup Group { get; private set; }
    }

    public class NavBarHitInfo
    {
        public NavBarGroup Group { get; internal set; }

        public Point HitPoint { get; internal set; }

        /// <summary>
        /// True over a group's caption or its shown container.
        /// </summary>
        public bool InGroup { get; internal set; }

        public bool InGroupCaption { get; internal set; }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        private NavBarGroup mActiveGroup;
        private int mUpdateCount;
        private NavBarGroup mPressedGroup;
        private readonly Dictionary<NavBarGroup, Rectangle> mCaptions = new Dictionary<NavBarGroup, Rectangle>();

        public NavBarControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Groups = new NavBarGroupCollection(this);
            LookAndFeel = new UserLookAndFeel();
        }

        /// <summary>
        /// Docks the inner controls once the control exists (Mono lays out a plain Control's docked children only
        /// when asked).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public event NavBarGroupEventHandler GroupExpanded;

        public NavBarGroupCollection Groups { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>
        /// PaintStyleName and LookAndFeel are only stored and never change how captions are drawn
        /// here, unlike DevExpress, which paints the control by them.
        /// </summary>
        public string PaintStyleName { get; set; }

        private int CaptionHeight
        {
            get { return Font.Height + 10; }
        }

        /// <summary>
        /// The group whose container is shown.
        /// </summary>
        public NavBarGroup ActiveGroup
        {
            get { return mActiveGroup; }
            set
            {
                mActiveGroup = value != null && Groups.IndexOf(value) >= 0 ? value : null;
                OnGroupsChanged();
            }
        }

        public void BeginUpdate()
        {
            mUpdateCount++;
        }

        public void EndUpdate()
        {
            if (mUpdateCount > 0)
            {
                mUpdateCount--;
            }
            OnGroupsChanged();
        }

        internal void OnGroupsChanged()
        {
            if (mUpdateCount > 0)
            {
                return;
            }
            if (mActiveGroup == null || Groups.IndexOf(mActiveGroup) < 0)
            {
                mActiveGroup = Groups.Count > 0 ? Groups[0] : null;
            }
            PerformLayout();
            Invalidate();
        }

        internal void OnGroupRemoved(NavBarGroup Group)
        {
            if (Group.ControlContainer != null && Group.ControlContainer.Parent == this)
            {
                Controls.Remove(Group.ControlContainer);
            }
            Group.NavBar = null;
            if (mActiveGroup == Group)
            {
                mActiveGroup = null;
            }
            OnGroupsChanged();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            mCaptions.Clear();
            int Count = Groups.Count;
            int ActiveIndex = mActiveGroup == null ? -1 : Groups.IndexOf(mActiveGroup);
            int ContainerHeight = Math.Max(0, ClientSize.Height - Count * CaptionHeight);
            int Top = 0;
            for (int i = 0; i < Count; i++)
            {
                NavBarGroup Group = Groups[i];
                mCaptions[Group] = new Rectangle(0, Top, ClientSize.Width, CaptionHeight);
                Top += CaptionHeight;
                NavBarGroupControlContainer Container = Group.ControlContainer;
                if (Container == null)
                {
                    continue;
                }
                if (Container.Parent != this)
                {
                    Controls.Add(Container);
                }
                bool Shown = i == ActiveIndex;
                Container.Visible = Shown;
                if (Shown)
                {
                    Container.Bounds = new Rectangle(0, Top, ClientSize.Width, ContainerHeight);
                    Top += ContainerHeight;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<NavBarGroup, Rectangle> CaptionTemp in mCaptions)
            {
                bool Active = CaptionTemp.Key == mActiveGroup;
                e.Graphics.FillRectangle(Active ? SystemBrushes.ControlLight : SystemBrushes.Control, CaptionTemp.Value);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, CaptionTemp.Value.Left, CaptionTemp.Value.Top, CaptionTemp.Value.Width - 1, CaptionTemp.Value.Height - 1);
                Rectangle TextBounds = new Rectangle(CaptionTemp.Value.Left + 6, CaptionTemp.Value.Top, CaptionTemp.Value.Width - 12, CaptionTemp.Value.Height);
                TextRenderer.DrawText(e.Graphics, CaptionTemp.Key.Caption, new Font(Font, Active ? FontStyle.Bold : FontStyle.Regular), TextBounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        public NavBarHitInfo CalcHitInfo(Point Point)
        {
            NavBarHitInfo Info = new NavBarHitInfo { HitPoint = Point };
            foreach (KeyValuePair<NavBarGroup, Rectangle> CaptionTemp in mCaptions)
            {
                if (CaptionTemp.Value.Contains(Point))
                {
                    Info.Group = CaptionTemp.Key;
                    Info.InGroup = true;
                    Info.InGroupCaption = true;
                    return Info;
                }
            }
            if (mActiveGroup != null && mActiveGroup.ControlContainer != null && mActiveGroup.ControlContainer.Visible && mActiveGroup.ControlContainer.Bounds.Contains(Point))
            {
                Info.Group = mActiveGroup;
                Info.InGroup = true;
            }
            return Info;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs Args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(Args);
            NavBarHitInfo Hit = CalcHitInfo(e.Location);
            mPressedGroup = !Args.Handled && e.Button == MouseButtons.Left && Hit.InGroupCaption ? Hit.Group : null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            DXMouseEventArgs Args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseMove(Args);
            if (Args.Handled)
            {
                mPressedGroup = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            DXMouseEventArgs Args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseUp(Args);
            NavBarHitInfo Hit = CalcHitInfo(e.Location);
            if (!Args.Handled && mPressedGroup != null && Hit.Group == mPressedGroup && Hit.InGroupCaption)
            {
                ActiveGroup = mPressedGroup;
                if (GroupExpanded != null)
                {
                    GroupExpanded(this, new NavBarGroupEventArgs(mPressedGroup));
                }
            }
            mPressedGroup = null;
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }
    }
}
