// Stand-in for DevExpress.XtraLayout.LayoutControl: places the controls of its items inside the boxes the
// designer saved (groups inset by their saved margins, widths scaled to the control's width, items on a group's
// bottom edge taking the extra height), shows and hides them with their items' Visibility, draws group borders,
// captions, item texts and tab headers, and switches tab pages on a click.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }

        public bool UseParentAutoScaleFactor { get; set; }
    }

    public class LayoutControl : Control, IStyleController, ISupportInitialize
    {
        private const int TabHeaderHeight = 22;
        private LayoutControlGroup mRoot;
        private int mUpdateCount;
        private bool mInitializing;
        private bool mUseLocalBindingContext;
        private readonly List<TabHeader> mTabHeaders = new List<TabHeader>();
        private readonly Dictionary<BaseLayoutItem, Rectangle> mTextBounds = new Dictionary<BaseLayoutItem, Rectangle>();

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ContainerControl, true);
            LookAndFeel = new UserLookAndFeel();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsView = new OptionsView();
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup Root
        {
            get { return mRoot; }
            set
            {
                if (mRoot != null)
                {
                    mRoot.Owner = null;
                }
                mRoot = value;
                if (mRoot != null)
                {
                    mRoot.Owner = this;
                }
                Relayout();
            }
        }

        /// <summary>
        /// The stub never reads LookAndFeel: OnPaint draws borders, captions and tab headers with
        /// system colours, whereas the DevExpress LayoutControl paints with the skin its
        /// LookAndFeel selects.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; private set; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public OptionsView OptionsView { get; private set; }

        /// <summary>
        /// True gives the layout's controls a binding context of their own.
        /// </summary>
        public bool UseLocalBindingContext
        {
            get { return mUseLocalBindingContext; }
            set
            {
                mUseLocalBindingContext = value;
                BindingContext = value ? new BindingContext() : null;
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
            Relayout();
        }

        /// <summary>
        /// Applies a saved layout: every element naming an item (a "Name" property or attribute) sets that item's
        /// Visibility, Location, Size, Text and TextVisible where it gives them.
        /// </summary>
        public void RestoreLayoutFromStream(Stream Stream)
        {
            XDocument Document = XDocument.Load(Stream);
            BeginUpdate();
            try
            {
                foreach (XElement ElementTemp in Document.Descendants())
                {
                    Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    if (ElementTemp.Name.LocalName != "property")
                    {
                        foreach (XAttribute AttributeTemp in ElementTemp.Attributes())
                        {
                            Values[AttributeTemp.Name.LocalName] = AttributeTemp.Value;
                        }
                    }
                    foreach (XElement ChildTemp in ElementTemp.Elements())
                    {
                        XAttribute NameAttribute = ChildTemp.Attribute("name");
                        if (!ChildTemp.HasElements)
                        {
                            Values[NameAttribute != null ? NameAttribute.Value : ChildTemp.Name.LocalName] = ChildTemp.Value;
                        }
                    }
                    string ItemName;
                    BaseLayoutItem Item;
                    if (!Values.TryGetValue("Name", out ItemName) || (Item = FindItem(ItemName)) == null)
                    {
                        continue;
                    }
                    ApplySaved(Item, Values);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static void ApplySaved(BaseLayoutItem Item, Dictionary<string, string> Values)
        {
            string Value;
            if (Values.TryGetValue("Visibility", out Value))
            {
                Item.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), Value, true);
            }
            int[] Numbers;
            if (Values.TryGetValue("Location", out Value) && (Numbers = ReadNumbers(Value, "X", "Y")) != null)
            {
                Item.Location = new Point(Numbers[0], Numbers[1]);
            }
            if (Values.TryGetValue("Size", out Value) && (Numbers = ReadNumbers(Value, "Width", "Height")) != null)
            {
                Item.Size = new Size(Numbers[0], Numbers[1]);
            }
            if (Values.TryGetValue("Text", out Value))
            {
                Item.Text = Value;
            }
            if (Values.TryGetValue("TextVisible", out Value))
            {
                Item.TextVisible = bool.Parse(Value);
            }
        }

        /// <summary>
        /// Two numbers written as "X=1 Y=2" (with any markers around them) or "1, 2".
        /// </summary>
        private static int[] ReadNumbers(string Text, string First, string Second)
        {
            Match FirstMatch = Regex.Match(Text, First + @"=(-?\d+)");
            Match SecondMatch = Regex.Match(Text, Second + @"=(-?\d+)");
            if (FirstMatch.Success && SecondMatch.Success)
            {
                return new[] { int.Parse(FirstMatch.Groups[1].Value), int.Parse(SecondMatch.Groups[1].Value) };
            }
            MatchCollection Plain = Regex.Matches(Text, @"-?\d+");
            return Plain.Count == 2 ? new[] { int.Parse(Plain[0].Value), int.Parse(Plain[1].Value) } : null;
        }

        private BaseLayoutItem FindItem(string Name)
        {
            return AllItems(mRoot).FirstOrDefault(ItemTemp => ItemTemp.Name == Name);
        }

        private static IEnumerable<BaseLayoutItem> AllItems(BaseLayoutItem Item)
        {
            if (Item == null)
            {
                yield break;
            }
            yield return Item;
            IEnumerable<BaseLayoutItem> Children = Item is LayoutGroup ? ((LayoutGroup)Item).Items : Item is TabbedGroup ? ((TabbedGroup)Item).TabPages : Enumerable.Empty<BaseLayoutItem>();
            foreach (BaseLayoutItem ChildTemp in Children.ToList())
            {
                foreach (BaseLayoutItem InnerTemp in AllItems(ChildTemp))
                {
                    yield return InnerTemp;
                }
            }
        }

        /// <summary>
        /// Lays the items out again unless an update or initialisation is under way.
        /// </summary>
        internal void Relayout()
        {
            if (mUpdateCount > 0 || mInitializing)
            {
                return;
            }
            PerformLayout();
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Relayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (mUpdateCount > 0 || mInitializing || mRoot == null)
            {
                return;
            }
            mTabHeaders.Clear();
            mTextBounds.Clear();
            ArrangeItem(mRoot, ClientRectangle);
        }

        private void ArrangeItem(BaseLayoutItem Item, Rectangle Bounds)
        {
            Item.Bounds = Bounds;
            if (Item is LayoutGroup)
            {
                ArrangeGroup((LayoutGroup)Item, Bounds);
            }
            else if (Item is TabbedGroup)
            {
                ArrangeTabs((TabbedGroup)Item, Bounds);
            }
            else
            {
                Rectangle Inner = Deflate(Bounds, Item.Padding);
                LayoutControlItem ControlItem = Item as LayoutControlItem;
                if (ControlItem != null)
                {
                    PlaceControl(ControlItem, Inner);
                }
                else if (Item is SimpleLabelItem)
                {
                    mTextBounds[Item] = Inner;
                }
            }
        }

        /// <summary>
        /// Here only widths follow the control's size, and heights stay as saved except for items
        /// on the group's bottom edge; the DevExpress LayoutControl resizes items along both axes
        /// within their size constraints.
        /// </summary>
        private void ArrangeGroup(LayoutGroup Group, Rectangle Bounds)
        {
            List<BaseLayoutItem> Items = Group.Items.ToList();
            Padding Margins = GetMargins(Group, Items);
            Rectangle Content = Deflate(Bounds, Margins);
            int DesignRight = Items.Count == 0 ? 0 : Items.Max(ItemTemp => ItemTemp.Location.X + ItemTemp.Size.Width);
            int DesignBottom = Items.Count == 0 ? 0 : Items.Max(ItemTemp => ItemTemp.Location.Y + ItemTemp.Size.Height);
            int DesignWidth = Group.Size.IsEmpty ? DesignRight : Group.Size.Width - Margins.Left - Margins.Right;
            int DesignHeight = Group.Size.IsEmpty ? DesignBottom : Group.Size.Height - Margins.Top - Margins.Bottom;
            double ScaleX = DesignWidth > 0 ? (double)Content.Width / DesignWidth : 1.0;
            int ExtraHeight = Content.Height - DesignHeight;
            int StackTop = Content.Top;
            foreach (BaseLayoutItem ItemTemp in Items)
            {
                Rectangle Cell;
                if (ItemTemp.Size.IsEmpty)
                {
                    // An item made in code without a saved box is stacked under the previous one at full width.
                    int Height = GetStackedHeight(ItemTemp);
                    Cell = new Rectangle(Content.Left, StackTop, Content.Width, Height);
                    if (ItemTemp.IsVisible)
                    {
                        StackTop += Height;
                    }
                }
                else
                {
                    int Left = Content.Left + (int)Math.Round(ItemTemp.Location.X * ScaleX);
                    int Right = Content.Left + (int)Math.Round((ItemTemp.Location.X + ItemTemp.Size.Width) * ScaleX);
                    int Height = ItemTemp.Size.Height;
                    if (ItemTemp.Location.Y + ItemTemp.Size.Height >= DesignBottom)
                    {
                        Height = Math.Max(0, Height + ExtraHeight);
                    }
                    Cell = new Rectangle(Left, Content.Top + ItemTemp.Location.Y, Right - Left, Height);
                    StackTop = Math.Max(StackTop, Cell.Bottom);
                }
                ArrangeItem(ItemTemp, Cell);
            }
        }

        private int GetStackedHeight(BaseLayoutItem Item)
        {
            LayoutGroup Group = Item as LayoutGroup;
            if (Group != null)
            {
                // A group made in code is as tall as its margins and the items it shows.
                List<BaseLayoutItem> Items = Group.Items.ToList();
                Padding Margins = GetMargins(Group, Items);
                List<BaseLayoutItem> Shown = Items.Where(ItemTemp => ItemTemp.Visibility != LayoutVisibility.Never).ToList();
                int Content = Shown.Any(ItemTemp => !ItemTemp.Size.IsEmpty) ? Shown.Max(ItemTemp => ItemTemp.Location.Y + ItemTemp.Size.Height) : Shown.Sum(ItemTemp => GetStackedHeight(ItemTemp));
                return Margins.Top + Margins.Bottom + Content;
            }
            TabbedGroup Tabs = Item as TabbedGroup;
            if (Tabs != null)
            {
                // Tabs made in code are as tall as their tallest page that is not hidden.
                List<LayoutGroup> Pages = Tabs.GetPages().Where(PageTemp => PageTemp.Visibility != LayoutVisibility.Never).ToList();
                return (Tabs.ShowTabHeader != DefaultBoolean.False ? TabHeaderHeight : 0) + 4 + (Pages.Count == 0 ? 0 : Pages.Max(PageTemp => GetStackedHeight(PageTemp)));
            }
            LayoutControlItem ControlItem = Item as LayoutControlItem;
            int ControlHeight = ControlItem != null && ControlItem.Control != null ? ControlItem.Control.Height : Font.Height + 6;
            if (ControlItem != null && ControlItem.TextVisible && ControlItem.TextLocation == Locations.Top)
            {
                ControlHeight += Font.Height + ControlItem.TextToControlDistance;
            }
            return ControlHeight + Item.Padding.Top + Item.Padding.Bottom;
        }

        /// <summary>
        /// The space between a group's edge and its items: read from the saved sizes (the room around the items,
        /// the same at the sides and bottom, the rest at the top for the caption), or a default for new groups.
        /// </summary>
        private Padding GetMargins(LayoutGroup Group, List<BaseLayoutItem> Items)
        {
            int Default = Group.DrawsBorder ? 8 : (Group.LayoutContainer == null ? 10 : 0);
            int DefaultTop = Group.DrawsBorder && Group.TextVisible ? Font.Height + 12 : Default;
            Padding Defaults = new Padding(Default, Default, DefaultTop, Default);
            if (Group.Size.IsEmpty || Items.Count == 0 || Items.Any(ItemTemp => ItemTemp.Size.IsEmpty))
            {
                return Defaults;
            }
            int SlackX = Group.Size.Width - Items.Max(ItemTemp => ItemTemp.Location.X + ItemTemp.Size.Width);
            int SlackY = Group.Size.Height - Items.Max(ItemTemp => ItemTemp.Location.Y + ItemTemp.Size.Height);
            if (SlackX < 0 || SlackY < 0)
            {
                return Defaults;
            }
            int Side = SlackX / 2;
            int Bottom = Math.Min(Side, SlackY);
            return new Padding(Side, SlackX - Side, SlackY - Bottom, Bottom);
        }

        private void ArrangeTabs(TabbedGroup Tabs, Rectangle Bounds)
        {
            bool ShowHeader = Tabs.ShowTabHeader != DefaultBoolean.False;
            Rectangle Content = new Rectangle(Bounds.Left + 2, Bounds.Top + (ShowHeader ? TabHeaderHeight : 0) + 2, Math.Max(0, Bounds.Width - 4), Math.Max(0, Bounds.Height - (ShowHeader ? TabHeaderHeight : 0) - 4));
            int Left = Bounds.Left;
            foreach (LayoutGroup PageTemp in Tabs.GetPages())
            {
                if (ShowHeader && PageTemp.Visibility != LayoutVisibility.Never)
                {
                    int Width = TextRenderer.MeasureText(PageTemp.Text ?? string.Empty, Font).Width + 16;
                    mTabHeaders.Add(new TabHeader { Bounds = new Rectangle(Left, Bounds.Top, Width, TabHeaderHeight), Tabs = Tabs, Page = PageTemp });
                    Left += Width;
                }
                ArrangeItem(PageTemp, Content);
            }
        }

        private void PlaceControl(LayoutControlItem Item, Rectangle Inner)
        {
            Rectangle ControlBounds = Inner;
            if (Item.TextVisible && !string.IsNullOrEmpty(Item.Text))
            {
                Font TextFont = GetCaptionFont(Item);
                if (Item.TextLocation == Locations.Top)
                {
                    int TextHeight = Item.TextSize.Height > 0 ? Item.TextSize.Height : TextFont.Height;
                    mTextBounds[Item] = new Rectangle(Inner.Left, Inner.Top, Inner.Width, TextHeight);
                    ControlBounds = new Rectangle(Inner.Left, Inner.Top + TextHeight + Item.TextToControlDistance, Inner.Width, Inner.Height - TextHeight - Item.TextToControlDistance);
                }
                else
                {
                    int TextWidth = Item.TextSize.Width > 0 ? Item.TextSize.Width : TextRenderer.MeasureText(Item.Text, TextFont).Width;
                    mTextBounds[Item] = new Rectangle(Inner.Left, Inner.Top, TextWidth, Inner.Height);
                    ControlBounds = new Rectangle(Inner.Left + TextWidth + Item.TextToControlDistance, Inner.Top, Inner.Width - TextWidth - Item.TextToControlDistance, Inner.Height);
                }
            }
            Control Control = Item.Control;
            if (Control == null)
            {
                return;
            }
            if (Control.Parent != this)
            {
                Controls.Add(Control);
            }
            Control.Bounds = FitControl(Item, Control, ControlBounds);
            Rectangle TextBounds;
            if (Item.TextLocation != Locations.Top && mTextBounds.TryGetValue(Item, out TextBounds))
            {
                // A caption beside the control lines up with it.
                mTextBounds[Item] = new Rectangle(TextBounds.Left, Control.Top, TextBounds.Width, Control.Height);
            }
            bool Visible = Item.IsVisible;
            if (Item.AppliedVisible != Visible)
            {
                Item.AppliedVisible = Visible;
                Control.Visible = Visible;
            }
        }

        /// <summary>
        /// The control's box in its cell: a one-line editor keeps its natural height, custom size constraints
        /// cap the size, and ControlAlignment places what is left (at the top left by default).
        /// </summary>
        private static Rectangle FitControl(LayoutControlItem Item, Control Control, Rectangle Cell)
        {
            int Width = Math.Max(0, Cell.Width);
            int Height = Math.Max(0, Cell.Height);
            BaseEdit Edit = Control as BaseEdit;
            if (Edit != null && Edit.LayoutHeight > 0)
            {
                Height = Math.Min(Height, Edit.LayoutHeight);
            }
            if (Item.SizeConstraintsType == SizeConstraintsType.Custom)
            {
                if (Item.MaxSize.Width > 0)
                {
                    Width = Math.Min(Width, Item.MaxSize.Width - Item.Padding.Left - Item.Padding.Right);
                }
                if (Item.MaxSize.Height > 0)
                {
                    Height = Math.Min(Height, Item.MaxSize.Height - Item.Padding.Top - Item.Padding.Bottom);
                }
            }
            int Left = Cell.Left;
            int Top = Cell.Top;
            switch (Item.ControlAlignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    Top += (Cell.Height - Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    Top += Cell.Height - Height;
                    break;
            }
            switch (Item.ControlAlignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    Left += (Cell.Width - Width) / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    Left += Cell.Width - Width;
                    break;
            }
            return new Rectangle(Left, Top, Math.Max(0, Width), Math.Max(0, Height));
        }

        private Font GetCaptionFont(BaseLayoutItem Item)
        {
            return Item.AppearanceItemCaption.Options.UseFont ? Item.AppearanceItemCaption.Font : Font;
        }

        private static Rectangle Deflate(Rectangle Bounds, Padding Padding)
        {
            return new Rectangle(Bounds.Left + Padding.Left, Bounds.Top + Padding.Top, Math.Max(0, Bounds.Width - Padding.Left - Padding.Right), Math.Max(0, Bounds.Height - Padding.Top - Padding.Bottom));
        }

        /// <summary>
        /// Painting ignores LookAndFeel and uses system brushes and pens, so the look differs from
        /// the skinned DevExpress control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mRoot != null)
            {
                PaintItem(e.Graphics, mRoot);
            }
            foreach (TabHeader HeaderTemp in mTabHeaders)
            {
                if (!HeaderTemp.Tabs.IsVisible)
                {
                    continue;
                }
                bool Selected = HeaderTemp.Tabs.SelectedTabPage == HeaderTemp.Page;
                e.Graphics.FillRectangle(Selected ? SystemBrushes.Window : SystemBrushes.Control, HeaderTemp.Bounds);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, HeaderTemp.Bounds.Left, HeaderTemp.Bounds.Top, HeaderTemp.Bounds.Width - 1, HeaderTemp.Bounds.Height - 1);
                TextRenderer.DrawText(e.Graphics, HeaderTemp.Page.Text, Font, HeaderTemp.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void PaintItem(Graphics Graphics, BaseLayoutItem Item)
        {
            if (!Item.IsVisible)
            {
                return;
            }
            LayoutGroup Group = Item as LayoutGroup;
            TabbedGroup Tabs = Item as TabbedGroup;
            if (Group != null)
            {
                if (Group.DrawsBorder)
                {
                    Rectangle Border = Group.Bounds;
                    Graphics.DrawRectangle(SystemPens.ControlDark, Border.Left, Border.Top, Border.Width - 1, Border.Height - 1);
                    if (Group.TextVisible)
                    {
                        Rectangle Caption = new Rectangle(Border.Left + 1, Border.Top + 1, Border.Width - 2, Font.Height + 6);
                        Graphics.FillRectangle(SystemBrushes.ControlLight, Caption);
                        TextRenderer.DrawText(Graphics, Group.Text, GetCaptionFont(Group), Caption, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    }
                }
                foreach (BaseLayoutItem ChildTemp in Group.Items)
                {
                    PaintItem(Graphics, ChildTemp);
                }
            }
            else if (Tabs != null)
            {
                bool ShowHeader = Tabs.ShowTabHeader != DefaultBoolean.False;
                Rectangle Frame = new Rectangle(Tabs.Bounds.Left, Tabs.Bounds.Top + (ShowHeader ? TabHeaderHeight : 0), Tabs.Bounds.Width - 1, Tabs.Bounds.Height - (ShowHeader ? TabHeaderHeight : 0) - 1);
                Graphics.DrawRectangle(SystemPens.ControlDark, Frame);
                foreach (LayoutGroup PageTemp in Tabs.GetPages())
                {
                    PaintItem(Graphics, PageTemp);
                }
            }
            else
            {
                Rectangle TextBounds;
                if (mTextBounds.TryGetValue(Item, out TextBounds))
                {
                    TextFormatFlags Flags = Item.AppearanceItemCaption.GetTextFlags() | TextFormatFlags.EndEllipsis;
                    if ((Flags & TextFormatFlags.WordBreak) == 0)
                    {
                        Flags |= TextFormatFlags.SingleLine;
                    }
                    TextRenderer.DrawText(Graphics, Item.Text, GetCaptionFont(Item), TextBounds, ForeColor, Flags);
                }
            }
        }

        /// <summary>
        /// Only tab header clicks are handled here; the DevExpress LayoutControl also offers its
        /// customization menu on a right click, which this stub lacks.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (TabHeader HeaderTemp in mTabHeaders)
            {
                if (HeaderTemp.Tabs.IsVisible && HeaderTemp.Bounds.Contains(e.Location))
                {
                    HeaderTemp.Tabs.SelectedTabPage = HeaderTemp.Page;
                    return;
                }
            }
        }

        public void BeginInit()
        {
            mInitializing = true;
        }

        public void EndInit()
        {
            mInitializing = false;
            Relayout();
        }

        private class TabHeader
        {
            public Rectangle Bounds;
            public TabbedGroup Tabs;
            public LayoutGroup Page;
        }
    }
}
