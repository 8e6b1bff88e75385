// Stand-in for Infragistics.Win.UltraWinExplorerBar (UltraExplorerBar, its groups and items, their settings and
// collections, the enumerations), written from the client's calls: an owner-drawn bar listing each group's header
// and its visible items (small image and text, hot-tracked, greyed when disabled, tool tips); clicking an enabled
// item raises ItemClick with the item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle
    {
        Default,
        Listbar
    }

    public enum GroupStyle
    {
        Default,
        SmallImagesWithText
    }

    public enum ItemDragStyle
    {
        Default,
        None
    }

    public enum ItemHotTrackStyle
    {
        Default,
        HighlightEntireItem
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        private readonly UltraExplorerBarItem item;

        public ItemEventArgs(UltraExplorerBarItem item)
        {
            this.item = item;
        }

        public UltraExplorerBarItem Item
        {
            get { return item; }
        }
    }

    public class UltraExplorerBar : Control, ISupportInitialize
    {
        private static readonly Color HotBack = Color.FromArgb(229, 243, 251);
        private static readonly Color HotBorder = Color.FromArgb(112, 192, 231);
        private readonly UltraExplorerBarGroupsCollection groups;
        private readonly GroupSettings groupSettings;
        private readonly ItemSettings itemSettings = new ItemSettings();
        private readonly ToolTip toolTip = new ToolTip();
        private UltraExplorerBarItem hotItem;
        private UltraExplorerBarItem pressedItem;
        private int initializing;

        /// <summary>Raised when an enabled item is clicked.</summary>
        public event ItemClickEventHandler ItemClick;

        public UltraExplorerBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            groups = new UltraExplorerBarGroupsCollection(this);
            groupSettings = new GroupSettings(this);
            BackColor = SystemColors.Window;
        }

        public UltraExplorerBarGroupsCollection Groups
        {
            get { return groups; }
        }

        public GroupSettings GroupSettings
        {
            get { return groupSettings; }
        }

        public ItemSettings ItemSettings
        {
            get { return itemSettings; }
        }

        /// <summary>Whether the bar takes the focus when clicked.</summary>
        public DefaultableBoolean AcceptsFocus
        {
            get { return GetStyle(ControlStyles.Selectable) ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { SetStyle(ControlStyles.Selectable, value != DefaultableBoolean.False); }
        }

        /// <summary>Groups are always listed header over items in this replacement; kept for the designers.</summary>
        public UltraExplorerBarStyle Style { get; set; }

        /// <summary>The bar has no context menu of its own in this replacement; kept for the designers.</summary>
        public bool ShowDefaultContextMenu { get; set; }

        public string StyleSetName { get; set; }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            if (initializing > 0)
            {
                initializing--;
            }
            Invalidate();
        }

        protected virtual void OnItemClick(ItemEventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        internal void OnContentChanged()
        {
            if (initializing == 0 && !IsDisposed)
            {
                Invalidate();
            }
        }

        #region Layout and painting

        private int HeaderHeight
        {
            get { return Font.Height + 10; }
        }

        private int ItemHeight
        {
            get { return itemSettings.Height > 0 ? itemSettings.Height : Font.Height + 6; }
        }

        /// <summary>Calls back with each group header and each visible item and where it is drawn.</summary>
        private void Walk(Action<UltraExplorerBarGroup, Rectangle> onHeader, Action<UltraExplorerBarItem, Rectangle> onItem)
        {
            int y = 0;
            Margins margins = groupSettings.ItemAreaOuterMargins;
            foreach (UltraExplorerBarGroup group in groups.List)
            {
                if (onHeader != null)
                {
                    onHeader(group, new Rectangle(0, y, Width, HeaderHeight));
                }
                y += HeaderHeight + margins.Top;
                foreach (UltraExplorerBarItem item in group.Items.List)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    if (onItem != null)
                    {
                        onItem(item, new Rectangle(itemSettings.Indent, y, Width - itemSettings.Indent, ItemHeight));
                    }
                    y += ItemHeight;
                }
                y += margins.Bottom;
            }
        }

        private UltraExplorerBarItem ItemAt(Point point)
        {
            UltraExplorerBarItem found = null;
            Walk(null, delegate(UltraExplorerBarItem item, Rectangle r)
            {
                if (r.Contains(point))
                {
                    found = item;
                }
            });
            return found;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Walk(delegate(UltraExplorerBarGroup group, Rectangle r)
            {
                AppearanceData look = AppearanceData.Resolve(groupSettings.AppearancesSmall.HeaderAppearanceIfAny);
                if (look.IsBackTransparent)
                {
                    look.BackColor = SystemColors.ControlLightLight;
                    look.BackColor2 = SystemColors.Control;
                    look.BackColorAlpha = Alpha.Default;
                    look.BackGradientStyle = GradientStyle.Vertical;
                }
                look.DrawBackground(g, r);
                look.DrawBorder(g, r, SystemColors.ControlDark);
                if (look.FontBold == DefaultableBoolean.Default)
                {
                    look.FontBold = DefaultableBoolean.True;
                }
                look.TextTrimming = TextTrimming.EllipsisCharacter;
                look.DrawImageAndText(g, Rectangle.Inflate(r, -6, 0), group.Text, Font, SystemColors.ControlText, Enabled,
                    false, false, new Size(16, 16), HAlign.Center, VAlign.Middle);
            },
            delegate(UltraExplorerBarItem item, Rectangle r)
            {
                bool enabled = Enabled && item.IsEnabled;
                if (enabled && item == hotItem && itemSettings.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
                {
                    using (SolidBrush brush = new SolidBrush(HotBack))
                    {
                        g.FillRectangle(brush, r);
                    }
                    using (Pen pen = new Pen(HotBorder))
                    {
                        g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                    }
                }
                AppearanceData look = AppearanceData.Resolve(item.Settings.AppearancesSmall.AppearanceIfAny,
                    groupSettings.AppearancesSmall.AppearanceIfAny);
                look.TextTrimming = TextTrimming.EllipsisCharacter;
                look.DrawImageAndText(g, new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height), item.Text, Font,
                    SystemColors.HotTrack, enabled, false, itemSettings.UseMnemonics != DefaultableBoolean.False,
                    new Size(16, 16), HAlign.Left, VAlign.Middle);
            });
        }

        #endregion

        #region Mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UltraExplorerBarItem item = ItemAt(e.Location);
            if (item != hotItem)
            {
                hotItem = item;
                toolTip.SetToolTip(this, item == null ? null : item.ToolTipText);
                Cursor = item != null && item.IsEnabled ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotItem = null;
            pressedItem = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetStyle(ControlStyles.Selectable) && CanFocus)
            {
                Focus();
            }
            pressedItem = e.Button == MouseButtons.Left ? ItemAt(e.Location) : null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UltraExplorerBarItem item = pressedItem;
            pressedItem = null;
            if (item != null && item == ItemAt(e.Location) && Enabled && item.IsEnabled)
            {
                OnItemClick(new ItemEventArgs(item));
            }
        }

        /// <summary>With UseMnemonics, Alt and an item's underlined letter clicks the item.</summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (itemSettings.UseMnemonics == DefaultableBoolean.True && Enabled && Visible)
            {
                foreach (UltraExplorerBarGroup group in groups.List)
                {
                    foreach (UltraExplorerBarItem item in group.Items.List)
                    {
                        if (item.Visible && item.IsEnabled && IsMnemonic(charCode, item.Text))
                        {
                            OnItemClick(new ItemEventArgs(item));
                            return true;
                        }
                    }
                }
            }
            return base.ProcessMnemonic(charCode);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class UltraExplorerBarGroup
    {
        private readonly UltraExplorerBarItemsCollection items;
        private string text;
        internal UltraExplorerBar bar;

        public UltraExplorerBarGroup()
        {
            items = new UltraExplorerBarItemsCollection(this);
        }

        public string Key { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public UltraExplorerBarItemsCollection Items
        {
            get { return items; }
        }

        internal void Changed()
        {
            if (bar != null)
            {
                bar.OnContentChanged();
            }
        }
    }

    public class UltraExplorerBarItem
    {
        private readonly UltraExplorerBarItemSettings settings;
        private string text;
        private bool visible = true;
        internal UltraExplorerBarGroup group;

        public UltraExplorerBarItem()
        {
            settings = new UltraExplorerBarItemSettings(this);
        }

        public UltraExplorerBarItem(string key)
            : this()
        {
            Key = key;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public string ToolTipText { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public UltraExplorerBarItemSettings Settings
        {
            get { return settings; }
        }

        internal bool IsEnabled
        {
            get { return settings.Enabled != DefaultableBoolean.False; }
        }

        internal void Changed()
        {
            if (group != null)
            {
                group.Changed();
            }
        }
    }

    public class UltraExplorerBarItemSettings
    {
        private readonly UltraExplorerBarItem item;
        private readonly AppearancesSmall appearancesSmall;
        private DefaultableBoolean enabled;

        internal UltraExplorerBarItemSettings(UltraExplorerBarItem item)
        {
            this.item = item;
            appearancesSmall = new AppearancesSmall(delegate { item.Changed(); });
        }

        /// <summary>False greys the item out and ignores clicks on it; Default and True leave it enabled.</summary>
        public DefaultableBoolean Enabled
        {
            get { return enabled; }
            set { enabled = value; item.Changed(); }
        }

        public AppearancesSmall AppearancesSmall
        {
            get { return appearancesSmall; }
        }
    }

    /// <summary>The small-image appearances: of items, and of group headers.</summary>
    public class AppearancesSmall
    {
        private readonly AppearanceSlot appearance;
        private readonly AppearanceSlot headerAppearance;

        internal AppearancesSmall(EventHandler changed)
        {
            appearance = new AppearanceSlot(changed);
            headerAppearance = new AppearanceSlot(changed);
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        public Appearance HeaderAppearance
        {
            get { return (Appearance)headerAppearance.Get(); }
            set { headerAppearance.Set(value); }
        }

        internal AppearanceBase AppearanceIfAny
        {
            get { return appearance.Value; }
        }

        internal AppearanceBase HeaderAppearanceIfAny
        {
            get { return headerAppearance.Value; }
        }
    }

    public class GroupSettings
    {
        private readonly AppearancesSmall appearancesSmall;
        private readonly Margins itemAreaOuterMargins = new Margins();

        internal GroupSettings(UltraExplorerBar bar)
        {
            appearancesSmall = new AppearancesSmall(delegate { bar.OnContentChanged(); });
        }

        public AppearancesSmall AppearancesSmall
        {
            get { return appearancesSmall; }
        }

        /// <summary>Space above (Top) and below (Bottom) each group's items.</summary>
        public Margins ItemAreaOuterMargins
        {
            get { return itemAreaOuterMargins; }
        }

        /// <summary>Items always show a small image beside their text in this replacement; kept for the designers.</summary>
        public GroupStyle Style { get; set; }
    }

    public class ItemSettings
    {
        internal ItemSettings()
        {
            UseMnemonics = DefaultableBoolean.False;
        }

        /// <summary>Items are not edited or dragged in this replacement; kept for the designers.</summary>
        public DefaultableBoolean AllowEdit { get; set; }

        public ItemDragStyle AllowDragCopy { get; set; }

        public ItemDragStyle AllowDragMove { get; set; }

        /// <summary>Whether an ampersand in an item's text underlines the next character.</summary>
        public DefaultableBoolean UseMnemonics { get; set; }

        public ItemHotTrackStyle HotTrackStyle { get; set; }

        /// <summary>Each item's height (0: from the font).</summary>
        public int Height { get; set; }

        /// <summary>Room left of each item.</summary>
        public int Indent { get; set; }
    }

    public class UltraExplorerBarGroupsCollection : KeyedList<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
            : base("group", delegate(UltraExplorerBarGroup g) { return g.Key; })
        {
            this.bar = bar;
        }

        public UltraExplorerBarGroup this[int index]
        {
            get { return List[index]; }
        }

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            AddAll(groups, delegate(UltraExplorerBarGroup g) { g.bar = bar; });
            bar.OnContentChanged();
        }
    }

    public class UltraExplorerBarItemsCollection : KeyedList<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
            : base("item", delegate(UltraExplorerBarItem i) { return i.Key; })
        {
            this.group = group;
        }

        public void AddRange(UltraExplorerBarItem[] items)
        {
            AddAll(items, delegate(UltraExplorerBarItem i) { i.group = group; });
            group.Changed();
        }
    }
}
