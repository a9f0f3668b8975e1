// Stand-in for DevExpress.XtraBars.BarManager, Bar, Bars, LinksInfo, LinkPersistInfo, BarOptions and the dock
// controls: each bar is shown as a ToolStrip of its linked items inside the dock control for its DockStyle (the
// top dock control, or its StandaloneBarDockControl).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            SetStyle(ControlStyles.Selectable, false);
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
    }

    public class StandaloneBarDockControl : BarDockControl
    {
    }

    /// <summary>
    /// This stub holds no look-and-feel or paint settings; it only joins the container, whereas the
    /// DevExpress controller carries the appearance settings for the bar managers that use it.
    /// </summary>
    public class BarAndDockingController : Component
    {
        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer Container)
        {
            if (Container != null)
            {
                Container.Add(this);
            }
        }
    }

    public class BarDockControls : DXCollection<BarDockControl>
    {
    }

    /// <summary>
    /// A link of an item on a bar; BeginGroup puts a separator before it.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem Item) : this(Item, false)
        {
        }

        public LinkPersistInfo(BarItem Item, bool BeginGroup)
        {
            this.Item = Item;
            this.BeginGroup = BeginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : DXCollection<LinkPersistInfo>
    {
    }

    /// <summary>
    /// These options are stored but never read in this stub: a bar has no drag grip and no close or
    /// customization commands, and UseWholeRow does not stretch it across its dock row as it does
    /// in DevExpress.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }

        public bool DisableClose { get; set; }

        public bool DisableCustomization { get; set; }

        public bool DrawBorder { get; set; }

        public bool DrawDragBorder { get; set; }

        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new LinksInfo();
            LinksPersistInfo.CollectionChanged += (Sender, e) => Rebuild();
            OptionsBar = new BarOptions();
            DockStyle = BarDockStyle.Top;
            CanDockStyle = BarCanDockStyle.All;
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public Point FloatLocation { get; set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarOptions OptionsBar { get; private set; }

        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public BarManager Manager { get; internal set; }

        /// <summary>
        /// The tool strip showing the bar.
        /// </summary>
        internal ToolStrip ToolStrip { get; set; }

        private void Rebuild()
        {
            if (Manager != null)
            {
                Manager.BuildBars();
            }
        }
    }

    public class Bars : DXCollection<Bar>
    {
        private readonly BarManager mManager;

        internal Bars(BarManager Manager)
        {
            mManager = Manager;
        }

        protected override void OnItemAdded(Bar Item)
        {
            Item.Manager = mManager;
        }
    }

    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private bool mInitializing;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls();
            Bars.CollectionChanged += (Sender, e) => BuildBars();
        }

        public BarManager(IContainer Container) : this()
        {
            if (Container != null)
            {
                Container.Add(this);
            }
        }

        public Bars Bars { get; private set; }

        public BarItems Items { get; private set; }

        public BarDockControls DockControls { get; private set; }

        /// <summary>
        /// The form or control the bars belong to.
        /// </summary>
        public Control Form { get; set; }

        /// <summary>
        /// An ImageList or ImageCollection holding the items' images.
        /// </summary>
        public object Images { get; set; }

        public int MaxItemId { get; set; }

        internal Image GetImage(int Index)
        {
            if (Index < 0)
            {
                return null;
            }
            ImageList List = Images as ImageList;
            if (List != null)
            {
                return Index < List.Images.Count ? List.Images[Index] : null;
            }
            ImageCollection Collection = Images as ImageCollection;
            return Collection != null && Index < Collection.Images.Count ? Collection.Images[Index] : null;
        }

        /// <summary>
        /// Puts each bar's tool strip in its dock control.
        /// </summary>
        internal void BuildBars()
        {
            if (mInitializing)
            {
                return;
            }
            foreach (BarItem ItemTemp in Items)
            {
                ItemTemp.ForgetToolStripItems();
            }
            foreach (Bar BarTemp in Bars)
            {
                Control Target = GetDockControl(BarTemp);
                if (BarTemp.ToolStrip == null)
                {
                    BarTemp.ToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, Text = BarTemp.Text };
                }
                ToolStrip Strip = BarTemp.ToolStrip;
                Strip.Items.Clear();
                foreach (LinkPersistInfo LinkTemp in BarTemp.LinksPersistInfo)
                {
                    if (LinkTemp.BeginGroup && Strip.Items.Count > 0)
                    {
                        Strip.Items.Add(new ToolStripSeparator());
                    }
                    if (LinkTemp.Item.Manager == null)
                    {
                        LinkTemp.Item.Manager = this;
                    }
                    Strip.Items.Add(LinkTemp.Item.CreateToolStripItem(LinkTemp));
                }
                if (Target != null && Strip.Parent != Target)
                {
                    Target.Controls.Add(Strip);
                    if (Target.Height < Strip.PreferredSize.Height && BarTemp.DockStyle != BarDockStyle.Standalone)
                    {
                        Target.Height = Strip.PreferredSize.Height;
                    }
                }
            }
        }

        private Control GetDockControl(Bar Bar)
        {
            if (Bar.DockStyle == BarDockStyle.Standalone)
            {
                return Bar.StandaloneBarDockControl;
            }
            // None, which gives a floating bar in DevExpress, goes to the top dock control here
            // like Top does, and DockCol, DockRow and FloatLocation play no part in where a bar is
            // put.
            DockStyle Wanted = Bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : Bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : Bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            BarDockControl Dock = DockControls.FirstOrDefault(ControlTemp => !(ControlTemp is StandaloneBarDockControl) && ControlTemp.Dock == Wanted);
            if (Dock == null && Form != null)
            {
                Dock = new BarDockControl { Dock = Wanted };
                DockControls.Add(Dock);
                Form.Controls.Add(Dock);
            }
            return Dock;
        }

        public void BeginInit()
        {
            mInitializing = true;
        }

        public void EndInit()
        {
            mInitializing = false;
            BuildBars();
        }
    }
}
