// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager, UltraToolbar, the toolbar collection and
// settings, and UltraToolbarsDockArea, written from the client's calls. The manager (a component) holds the
// toolbars and root tools; each dock area it is given shows the toolbars docked at its edge as a row of tools:
// owner-drawn buttons and captions, and the existing controls the container tools name. Springs share the room left.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly RootToolsCollection tools;
        private readonly ToolbarsCollection toolbars;
        private readonly ToolbarSettings toolbarSettings = new ToolbarSettings();
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private int initializing;

        public UltraToolbarsManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            tools = new RootToolsCollection(this);
            toolbars = new ToolbarsCollection(this);
        }

        public RootToolsCollection Tools
        {
            get { return tools; }
        }

        public ToolbarsCollection Toolbars
        {
            get { return toolbars; }
        }

        public ToolbarSettings ToolbarSettings
        {
            get { return toolbarSettings; }
        }

        /// <summary>The control whose child controls the container tools take by name.</summary>
        public Control DockWithinContainer { get; set; }

        /// <summary>Toolbars are not customized at run time in this replacement; kept for the designers.</summary>
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }

        public bool LockToolbars { get; set; }

        public bool ShowQuickCustomizeButton { get; set; }

        public int DesignerFlags { get; set; }

        public int ShowFullMenusDelay { get; set; }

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
            OnToolChanged();
        }

        internal List<UltraToolbarsDockArea> DockAreas
        {
            get { return dockAreas; }
        }

        /// <summary>Tools, toolbars or props changed: the dock areas rebuild their rows.</summary>
        internal void OnToolChanged()
        {
            if (initializing > 0)
            {
                return;
            }
            foreach (UltraToolbarsDockArea area in dockAreas)
            {
                area.RefreshTools();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dockAreas.Clear();
            }
            base.Dispose(disposing);
        }
    }

    public class UltraToolbar
    {
        private readonly string key;
        private readonly ToolsCollection tools;
        private string text;
        internal UltraToolbarsManager manager;

        public UltraToolbar(string key)
        {
            this.key = key;
            tools = new ToolsCollection(this, null);
        }

        public string Key
        {
            get { return key; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>The tool instances on this toolbar, in order.</summary>
        public ToolsCollection Tools
        {
            get { return tools; }
        }

        /// <summary>The tools defined on this toolbar itself (all of them: toolbars here inherit none).</summary>
        public ToolsCollection NonInheritedTools
        {
            get { return tools; }
        }

        /// <summary>Toolbars are docked one per row in the order added; kept for the designers.</summary>
        public int DockedColumn { get; set; }

        public int DockedRow { get; set; }
    }

    public class ToolbarsCollection : KeyedList<UltraToolbar>
    {
        private readonly UltraToolbarsManager manager;

        internal ToolbarsCollection(UltraToolbarsManager manager)
            : base("toolbar", delegate(UltraToolbar t) { return t.Key; })
        {
            this.manager = manager;
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            AddAll(toolbars, delegate(UltraToolbar t) { t.manager = manager; });
            manager.OnToolChanged();
        }
    }

    public class ToolbarSettings
    {
        internal ToolbarSettings()
        {
        }

        /// <summary>Toolbars stay docked in this replacement; kept for the designers.</summary>
        public DefaultableBoolean AllowFloating { get; set; }

        public DefaultableBoolean AllowHiding { get; set; }

        /// <summary>Toolbars always span their row in this replacement; kept for the designers.</summary>
        public DefaultableBoolean FillEntireRow { get; set; }

        /// <summary>Room kept left of the first tool.</summary>
        public int PaddingLeft { get; set; }

        /// <summary>Room kept right of the last tool.</summary>
        public int PaddingRight { get; set; }
    }

    /// <summary>The strip along one edge of DockWithinContainer that shows the toolbars docked there.</summary>
    public class UltraToolbarsDockArea : Control
    {
        private const int MinRowHeight = 24;
        private UltraToolbarsManager manager;
        private DockedPosition dockedPosition;
        private readonly List<KeyValuePair<ToolBase, Control>> shown = new List<KeyValuePair<ToolBase, Control>>();
        private readonly ToolTip toolTip = new ToolTip();

        public UltraToolbarsDockArea()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Dock = DockStyle.Top;
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                switch (value)
                {
                    case DockedPosition.Top: Dock = DockStyle.Top; break;
                    case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
                    case DockedPosition.Left: Dock = DockStyle.Left; break;
                    case DockedPosition.Right: Dock = DockStyle.Right; break;
                }
                RefreshTools();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                if (manager != null)
                {
                    manager.DockAreas.Remove(this);
                }
                manager = value;
                if (manager != null)
                {
                    manager.DockAreas.Add(this);
                }
                RefreshTools();
            }
        }

        public string StyleSetName { get; set; }

        internal ToolTip ToolTip
        {
            get { return toolTip; }
        }

        /// <summary>The toolbars shown here: all of them at the top (toolbars here always dock at the top).</summary>
        private List<UltraToolbar> Toolbars
        {
            get
            {
                if (manager == null || dockedPosition != DockedPosition.Top)
                {
                    return new List<UltraToolbar>();
                }
                return manager.Toolbars.List;
            }
        }

        /// <summary>Makes a control for every tool instance not yet shown, then lays the rows out again.</summary>
        internal void RefreshTools()
        {
            List<ToolBase> wanted = new List<ToolBase>();
            foreach (UltraToolbar toolbar in Toolbars)
            {
                wanted.AddRange(toolbar.Tools.List);
            }
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                if (!wanted.Contains(shown[i].Key))
                {
                    if (shown[i].Value is ToolControl)
                    {
                        shown[i].Value.Dispose();
                    }
                    shown.RemoveAt(i);
                }
            }
            foreach (ToolBase tool in wanted)
            {
                if (shown.Exists(delegate(KeyValuePair<ToolBase, Control> p) { return p.Key == tool; }))
                {
                    continue;
                }
                Control control = MakeToolControl(tool);
                if (control != null)
                {
                    shown.Add(new KeyValuePair<ToolBase, Control>(tool, control));
                }
            }
            foreach (KeyValuePair<ToolBase, Control> pair in shown)
            {
                if (pair.Value.Parent != this)
                {
                    Controls.Add(pair.Value);
                }
                pair.Value.Invalidate();
            }
            PerformLayout();
            Invalidate();
        }

        private Control MakeToolControl(ToolBase tool)
        {
            ControlContainerTool container = tool as ControlContainerTool;
            if (container == null)
            {
                return new ToolControl(this, tool);
            }
            if (string.IsNullOrEmpty(container.ControlName) || manager.DockWithinContainer == null)
            {
                return null;
            }
            Control[] found = manager.DockWithinContainer.Controls.Find(container.ControlName, true);
            return found.Length == 0 ? null : found[0];
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<UltraToolbar> toolbars = Toolbars;
            if (dockedPosition != DockedPosition.Top && dockedPosition != DockedPosition.Bottom)
            {
                if (Width != 0 && toolbars.Count == 0) Width = 0;
                return;
            }
            int y = 0;
            foreach (UltraToolbar toolbar in toolbars)
            {
                y += LayoutRow(toolbar, y);
            }
            if (Height != y)
            {
                Height = y;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        /// <summary>Places the toolbar's tools in one row at y; returns the row's height.</summary>
        private int LayoutRow(UltraToolbar toolbar, int y)
        {
            List<KeyValuePair<ToolBase, Control>> row = shown.FindAll(delegate(KeyValuePair<ToolBase, Control> p)
            {
                return toolbar.Tools.List.Contains(p.Key);
            });
            row.Sort(delegate(KeyValuePair<ToolBase, Control> a, KeyValuePair<ToolBase, Control> b)
            {
                return toolbar.Tools.List.IndexOf(a.Key).CompareTo(toolbar.Tools.List.IndexOf(b.Key));
            });
            int height = MinRowHeight;
            int fixedWidth = 0;
            int springs = 0;
            List<int> widths = new List<int>();
            foreach (KeyValuePair<ToolBase, Control> pair in row)
            {
                bool visible = pair.Key.IsVisible;
                pair.Value.Visible = visible;
                int width = 0;
                if (visible)
                {
                    ToolControl toolControl = pair.Value as ToolControl;
                    if (toolControl != null)
                    {
                        width = pair.Key.SetWidth > 0 ? pair.Key.SetWidth : toolControl.NaturalWidth;
                    }
                    else
                    {
                        ControlContainerTool container = (ControlContainerTool)pair.Key;
                        width = container.CanSetWidth && pair.Key.SetWidth > 0 ? pair.Key.SetWidth : pair.Value.Width;
                        height = Math.Max(height, pair.Value.Height + 4);
                    }
                    if (pair.Key.SharedProps.Spring)
                    {
                        springs++;
                    }
                    else
                    {
                        fixedWidth += width;
                    }
                }
                widths.Add(visible ? width : -1);
            }
            ToolbarSettings settings = manager.ToolbarSettings;
            int room = Width - settings.PaddingLeft - settings.PaddingRight - fixedWidth;
            int x = settings.PaddingLeft;
            for (int i = 0; i < row.Count; i++)
            {
                KeyValuePair<ToolBase, Control> pair = row[i];
                int width = widths[i];
                if (width < 0)
                {
                    continue;
                }
                if (pair.Key.SharedProps.Spring)
                {
                    width = Math.Max(width, room / springs);
                }
                int controlHeight = pair.Value is ToolControl ? height - 2 : pair.Value.Height;
                pair.Value.SetBounds(x, y + (height - controlHeight) / 2, width, controlHeight);
                x += width;
            }
            return height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolbarsManager = null;
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Draws one button or label tool instance from its props, read when painting; a button raises ToolClick.</summary>
    internal sealed class ToolControl : Control
    {
        private static readonly Color HotBack = Color.FromArgb(229, 243, 251);
        private static readonly Color HotBorder = Color.FromArgb(112, 192, 231);
        private static readonly Color PressedBack = Color.FromArgb(196, 226, 244);
        private readonly UltraToolbarsDockArea area;
        private readonly ToolBase tool;
        private bool hot;
        private bool pressed;

        public ToolControl(UltraToolbarsDockArea area, ToolBase tool)
        {
            this.area = area;
            this.tool = tool;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            TabStop = false;
        }

        private bool IsButton
        {
            get { return tool is ButtonTool; }
        }

        private AppearanceData Look
        {
            get { return AppearanceData.Resolve(tool.SharedProps.AppearancesSmall.AppearanceIfAny); }
        }

        /// <summary>The caption to show, per DisplayStyle: a button with an image shows none by default.</summary>
        private string ShownText(AppearanceData look)
        {
            switch (tool.SharedProps.DisplayStyle)
            {
                case ToolDisplayStyle.TextOnlyAlways:
                    return tool.SharedProps.Caption;
                case ToolDisplayStyle.ImageOnlyOnToolbars:
                    return look.Image == null ? tool.SharedProps.Caption : null;
                default:
                    return IsButton && look.Image != null ? null : tool.SharedProps.Caption;
            }
        }

        private bool ShowsImage
        {
            get { return tool.SharedProps.DisplayStyle != ToolDisplayStyle.TextOnlyAlways; }
        }

        public int NaturalWidth
        {
            get
            {
                AppearanceData look = Look;
                string text = ShownText(look);
                int width = string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(text, look.GetFont(Font)).Width;
                if (ShowsImage && look.Image != null)
                {
                    width += 16 + (width > 0 ? 3 : 0);
                }
                return width + (IsButton ? 8 : 4);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            AppearanceData look = Look;
            bool enabled = tool.SharedProps.Enabled;
            Rectangle r = ClientRectangle;
            if (IsButton && enabled && (hot || pressed))
            {
                using (SolidBrush brush = new SolidBrush(pressed ? PressedBack : HotBack))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
                using (Pen pen = new Pen(HotBorder))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
                }
            }
            else
            {
                look.DrawBackground(e.Graphics, r);
            }
            if (!ShowsImage)
            {
                look.Image = null;
            }
            Rectangle content = IsButton ? Rectangle.Inflate(r, -4, -2) : Rectangle.Inflate(r, -2, -1);
            look.DrawImageAndText(e.Graphics, content, ShownText(look), Font, ForeColor, enabled, false, false,
                new Size(16, 16), IsButton ? HAlign.Center : HAlign.Left, VAlign.Middle);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hot = true;
            area.ToolTip.SetToolTip(this, tool.SharedProps.ToolTipText);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = false;
            pressed = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && IsButton && tool.SharedProps.Enabled)
            {
                pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool click = pressed && ClientRectangle.Contains(e.Location) && tool.SharedProps.Enabled;
            pressed = false;
            Invalidate();
            if (click)
            {
                tool.RaiseToolClick();
            }
        }
    }
}
