// Stand-in for Infragistics.Win.UltraWinListView.UltraListView, written from the client's calls: an owner-drawn
// list on a WinForms Control. Details view (column headers, main column with check box and image, sub-item
// columns, group headers) or a one-column list; selection, check state, sorting by header click or by a column's
// Sorting (with its SortComparer), column sizing by dragging or double-clicking a header edge, hot tracking, a
// vertical scroll bar, and the events and protected hooks the client's code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListView : Control, ISupportInitialize
    {
        private const int CheckBoxSize = 13;
        private const int ImageSize = 16;
        private const int SizingMargin = 4;
        private static readonly Color HotColor = Color.FromArgb(229, 243, 251);

        private readonly UltraListViewItemsCollection items;
        private readonly UltraListViewMainColumn mainColumn;
        private readonly UltraListViewSubItemColumnsCollection subItemColumns;
        private readonly UltraListViewGroupsCollection groups;
        private readonly UltraListViewSelectedItemsCollection selectedItems;
        private readonly UltraListViewCheckedItemsCollection checkedItems;
        private readonly UltraListViewItemSettings itemSettings;
        private readonly UltraListViewDetailsViewSettings viewSettingsDetails = new UltraListViewDetailsViewSettings();
        private readonly UltraListViewListViewSettings viewSettingsList = new UltraListViewListViewSettings();
        private readonly Margins groupHeaderMargins = new Margins();
        private readonly AppearanceSlot appearance;
        private readonly AppearanceSlot groupAppearance;
        private readonly Dictionary<UltraListViewColumnBase, UltraListViewColumnHeaderUIElement> headerElements =
            new Dictionary<UltraListViewColumnBase, UltraListViewColumnHeaderUIElement>();
        private readonly VScrollBar scrollBar = new VScrollBar();
        private UltraListViewStyle view;
        private UIElementBorderStyle borderStyle;
        private UltraListViewColumnBase sortColumn;
        private UltraListViewColumnBase autoSizedColumn;
        private bool hotTrackColumnHeaders;
        private bool scrolling;
        private int initializing;
        private UltraListViewItem hotItem;
        private UltraListViewItem activeItem;
        private UltraListViewItem anchorItem;
        private UIElement hotElement;
        private UltraListViewColumnBase pressedColumn;
        private UltraListViewColumnBase sizingColumn;
        private int sizingStartX;
        private int sizingStartWidth;

        public event ItemSelectionChangedEventHandler ItemSelectionChanged;

        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public event ItemCheckStateChangedEventHandler ItemCheckStateChanged;

        public UltraListView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            items = new UltraListViewItemsCollection(this);
            mainColumn = new UltraListViewMainColumn();
            mainColumn.owner = this;
            subItemColumns = new UltraListViewSubItemColumnsCollection(this);
            groups = new UltraListViewGroupsCollection(this);
            selectedItems = new UltraListViewSelectedItemsCollection(this);
            checkedItems = new UltraListViewCheckedItemsCollection(this);
            appearance = new AppearanceSlot(delegate { Invalidate(); });
            groupAppearance = new AppearanceSlot(delegate { Invalidate(); });
            itemSettings = new UltraListViewItemSettings(this);
            scrollBar.Visible = false;
            scrollBar.SmallChange = RowHeight;
            scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scrollBar);
        }

        #region Properties

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>The look of the group headers (image, colours).</summary>
        public Appearance GroupAppearance
        {
            get { return (Appearance)groupAppearance.Get(); }
            set { groupAppearance.Set(value); }
        }

        /// <summary>Space above (Top) and below (Bottom) each group header.</summary>
        public Margins GroupHeaderMargins
        {
            get { return groupHeaderMargins; }
        }

        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnContentChanged(); }
        }

        /// <summary>Operating-system themes do not apply to this drawing; kept for the designers.</summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>Asked before the focus rectangle of the active item is drawn.</summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        public UltraListViewStyle View
        {
            get { return view; }
            set { view = value; OnContentChanged(); }
        }

        public UltraListViewItemsCollection Items
        {
            get { return items; }
        }

        public UltraListViewMainColumn MainColumn
        {
            get { return mainColumn; }
        }

        public UltraListViewSubItemColumnsCollection SubItemColumns
        {
            get { return subItemColumns; }
        }

        public UltraListViewGroupsCollection Groups
        {
            get { return groups; }
        }

        public UltraListViewSelectedItemsCollection SelectedItems
        {
            get { return selectedItems; }
        }

        public UltraListViewCheckedItemsCollection CheckedItems
        {
            get { return checkedItems; }
        }

        public UltraListViewItemSettings ItemSettings
        {
            get { return itemSettings; }
        }

        public UltraListViewDetailsViewSettings ViewSettingsDetails
        {
            get { return viewSettingsDetails; }
        }

        public UltraListViewListViewSettings ViewSettingsList
        {
            get { return viewSettingsList; }
        }

        /// <summary>The column kept as wide as the room the other columns leave.</summary>
        public UltraListViewColumnBase AutoSizedColumn
        {
            get { return autoSizedColumn; }
            set { autoSizedColumn = value; OnContentChanged(); }
        }

        /// <summary>Whether the column header under the mouse is highlighted.</summary>
        public bool HotTrackColumnHeaders
        {
            get { return hotTrackColumnHeaders; }
            set { hotTrackColumnHeaders = value; }
        }

        public UltraListViewStates CurrentState
        {
            get
            {
                UltraListViewStates state = 0;
                if (ContentHeight() > RowsArea.Height)
                {
                    state |= UltraListViewStates.NeedsVerticalScrollbar;
                }
                return state;
            }
        }

        #endregion

        #region Public methods

        /// <summary>The item shown at the point (client coordinates), or null.</summary>
        public UltraListViewItem ItemFromPoint(Point point)
        {
            Row row = RowAt(point);
            return row == null ? null : row.Item;
        }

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
            OnContentChanged();
        }

        #endregion

        #region Protected hooks

        /// <summary>Called when the mouse moves onto a column header or an item.</summary>
        protected virtual void OnMouseEnterElement(UIElementEventArgs e)
        {
        }

        /// <summary>Called when the mouse leaves a column header or an item.</summary>
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
        {
        }

        /// <summary>Called after the user resized a column.</summary>
        protected virtual void OnColumnResized(ColumnResizedEventArgs e)
        {
        }

        protected virtual void OnItemSelectionChanged(ItemSelectionChangedEventArgs e)
        {
            if (ItemSelectionChanged != null)
            {
                ItemSelectionChanged(this, e);
            }
        }

        protected virtual void OnItemDoubleClick(ItemDoubleClickEventArgs e)
        {
            if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, e);
            }
        }

        protected virtual void OnItemCheckStateChanged(ItemCheckStateChangedEventArgs e)
        {
            if (ItemCheckStateChanged != null)
            {
                ItemCheckStateChanged(this, e);
            }
        }

        #endregion

        #region Notifications from the parts

        internal void OnContentChanged()
        {
            if (initializing > 0 || IsDisposed)
            {
                return;
            }
            UpdateLayout();
            Invalidate();
        }

        internal void OnSelectionChanged()
        {
            Invalidate();
            OnItemSelectionChanged(new ItemSelectionChangedEventArgs(this));
        }

        internal void RaiseItemCheckStateChanged(UltraListViewItem item)
        {
            Invalidate();
            OnItemCheckStateChanged(new ItemCheckStateChangedEventArgs(item));
        }

        /// <summary>A column's Sorting was set: the list is sorted by that column from now on.</summary>
        internal void OnColumnSortingChanged(UltraListViewColumnBase column)
        {
            if (column.Sorting != Sorting.None)
            {
                sortColumn = column;
            }
            else if (sortColumn == column)
            {
                sortColumn = null;
            }
            OnContentChanged();
        }

        internal void WatchAppearance(AppearanceBase oldAppearance, AppearanceBase newAppearance)
        {
            if (oldAppearance != null)
            {
                oldAppearance.Changed -= OnWatchedAppearanceChanged;
            }
            if (newAppearance != null)
            {
                newAppearance.Changed += OnWatchedAppearanceChanged;
            }
        }

        private void OnWatchedAppearanceChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>An item left the list: it is no longer selected, active or hot (no selection event).</summary>
        internal void ForgetItem(UltraListViewItem item)
        {
            selectedItems.List.Remove(item);
            if (activeItem == item) activeItem = null;
            if (anchorItem == item) anchorItem = null;
            if (hotItem == item) hotItem = null;
            if (hotElement != null && hotElement == item.UIElementIfAny) hotElement = null;
        }

        internal void ActivateItem(UltraListViewItem item)
        {
            activeItem = item;
            anchorItem = item;
            EnsureVisible(item);
            Invalidate();
        }

        #endregion

        #region Layout

        private sealed class Row
        {
            public UltraListViewItem Item;
            public UltraListViewGroup Group;
            public int Top;
            public int Height;
        }

        private sealed class Cell
        {
            public UltraListViewColumnBase Column;
            public int Left;
            public int Width;
        }

        private int RowHeight
        {
            get { return Math.Max(Font.Height + 4, ImageSize + 4); }
        }

        private int HeaderHeight
        {
            get { return view == UltraListViewStyle.Details ? Font.Height + 8 : 0; }
        }

        private int GroupHeaderHeight
        {
            get { return groupHeaderMargins.Top + Font.Height + 8 + groupHeaderMargins.Bottom; }
        }

        /// <summary>The client area inside the border.</summary>
        private Rectangle InnerArea
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (borderStyle != UIElementBorderStyle.None)
                {
                    r.Inflate(-1, -1);
                }
                return r;
            }
        }

        /// <summary>Where the rows are drawn: below the header, left of the scroll bar when it shows.</summary>
        private Rectangle RowsArea
        {
            get
            {
                Rectangle r = InnerArea;
                r = new Rectangle(r.X, r.Y + HeaderHeight, r.Width, Math.Max(0, r.Height - HeaderHeight));
                if (scrolling)
                {
                    r.Width -= scrollBar.Width;
                }
                return r;
            }
        }

        private bool ShowsGroups
        {
            get { return groups.List.Count > 0; }
        }

        /// <summary>The items in display order: sorted by the sort column, ties kept in list order.</summary>
        private List<UltraListViewItem> SortedItems()
        {
            List<UltraListViewItem> list = new List<UltraListViewItem>(items.List);
            UltraListViewColumnBase column = sortColumn;
            if (column == null || column.Sorting == Sorting.None || column.owner != this)
            {
                return list;
            }
            Dictionary<UltraListViewItem, int> order = new Dictionary<UltraListViewItem, int>();
            for (int i = 0; i < list.Count; i++)
            {
                order[list[i]] = i;
            }
            int sign = column.Sorting == Sorting.Descending ? -1 : 1;
            list.Sort(delegate(UltraListViewItem x, UltraListViewItem y)
            {
                if (x == y)
                {
                    return 0;
                }
                int result = column.SortComparer != null
                    ? column.SortComparer.Compare(x, y)
                    : CompareValues(column.GetValue(x), column.GetValue(y));
                return result != 0 ? sign * result : order[x].CompareTo(order[y]);
            });
            return list;
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                return ((IComparable)x).CompareTo(y);
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>The rows (group headers and items) with their positions relative to the top of the rows.</summary>
        private List<Row> BuildRows()
        {
            List<Row> rows = new List<Row>();
            List<UltraListViewItem> sorted = SortedItems();
            int y = 0;
            int rowHeight = RowHeight;
            if (!ShowsGroups)
            {
                foreach (UltraListViewItem item in sorted)
                {
                    rows.Add(new Row { Item = item, Top = y, Height = rowHeight });
                    y += rowHeight;
                }
                return rows;
            }
            foreach (UltraListViewItem item in sorted)
            {
                if (item.Group == null || !groups.List.Contains(item.Group))
                {
                    rows.Add(new Row { Item = item, Top = y, Height = rowHeight });
                    y += rowHeight;
                }
            }
            foreach (UltraListViewGroup group in groups.List)
            {
                List<UltraListViewItem> members = sorted.FindAll(delegate(UltraListViewItem i) { return i.Group == group; });
                if (members.Count == 0)
                {
                    continue;
                }
                rows.Add(new Row { Group = group, Top = y, Height = GroupHeaderHeight });
                y += GroupHeaderHeight;
                foreach (UltraListViewItem item in members)
                {
                    rows.Add(new Row { Item = item, Top = y, Height = rowHeight });
                    y += rowHeight;
                }
            }
            return rows;
        }

        private int ContentHeight()
        {
            List<Row> rows = BuildRows();
            return rows.Count == 0 ? 0 : rows[rows.Count - 1].Top + rows[rows.Count - 1].Height;
        }

        /// <summary>The columns in the order shown (by VisiblePositionInDetailsView, else the order added).</summary>
        private List<UltraListViewColumnBase> DisplayColumns()
        {
            List<UltraListViewColumnBase> columns = new List<UltraListViewColumnBase>();
            columns.Add(mainColumn);
            foreach (UltraListViewSubItemColumn column in subItemColumns.List)
            {
                columns.Add(column);
            }
            List<UltraListViewColumnBase> defaultOrder = new List<UltraListViewColumnBase>(columns);
            columns.Sort(delegate(UltraListViewColumnBase x, UltraListViewColumnBase y)
            {
                int px = x.VisiblePositionInDetailsView >= 0 ? x.VisiblePositionInDetailsView : defaultOrder.IndexOf(x);
                int py = y.VisiblePositionInDetailsView >= 0 ? y.VisiblePositionInDetailsView : defaultOrder.IndexOf(y);
                return px != py ? px.CompareTo(py) : defaultOrder.IndexOf(x).CompareTo(defaultOrder.IndexOf(y));
            });
            return columns;
        }

        /// <summary>Where each column is drawn (content coordinates), fitted to the width when AutoFitColumns says so.</summary>
        private List<Cell> Cells()
        {
            List<Cell> cells = new List<Cell>();
            Rectangle area = RowsArea;
            if (view == UltraListViewStyle.List)
            {
                cells.Add(new Cell { Column = mainColumn, Left = area.X, Width = area.Width });
                return cells;
            }
            List<UltraListViewColumnBase> columns = DisplayColumns();
            int total = 0;
            foreach (UltraListViewColumnBase column in columns)
            {
                total += column.Width;
            }
            bool fit = viewSettingsDetails.AutoFitColumns == AutoFitColumns.ResizeAllColumns && total > 0;
            int x = area.X;
            int used = 0;
            for (int i = 0; i < columns.Count; i++)
            {
                int width = columns[i].Width;
                if (fit)
                {
                    width = i == columns.Count - 1 ? area.Width - used : columns[i].Width * area.Width / total;
                }
                cells.Add(new Cell { Column = columns[i], Left = x, Width = width });
                x += width;
                used += width;
            }
            return cells;
        }

        /// <summary>Shows the scroll bar when the rows need it and widens the auto-sized column into the room left.</summary>
        private void UpdateLayout()
        {
            Rectangle inner = InnerArea;
            int content = ContentHeight();
            int visible = Math.Max(0, inner.Height - HeaderHeight);
            bool needed = content > visible && visible > 0;
            scrolling = needed;
            scrollBar.Visible = needed;
            if (needed)
            {
                scrollBar.Bounds = new Rectangle(inner.Right - scrollBar.Width, inner.Y, scrollBar.Width, inner.Height);
                scrollBar.Maximum = content;
                scrollBar.LargeChange = Math.Max(1, visible);
                scrollBar.SmallChange = RowHeight;
                if (scrollBar.Value > content - visible)
                {
                    scrollBar.Value = Math.Max(0, content - visible);
                }
            }
            else
            {
                scrollBar.Value = 0;
            }
            if (autoSizedColumn != null && autoSizedColumn.owner == this && view == UltraListViewStyle.Details && !DesignMode)
            {
                int remaining = RowsArea.Width;
                foreach (UltraListViewColumnBase column in DisplayColumns())
                {
                    if (column != autoSizedColumn)
                    {
                        remaining -= column.Width;
                    }
                }
                remaining = Math.Max(20, remaining);
                if (autoSizedColumn.Width != remaining)
                {
                    initializing++;
                    autoSizedColumn.Width = remaining;
                    initializing--;
                }
            }
        }

        private int ScrollOffset
        {
            get { return scrolling ? scrollBar.Value : 0; }
        }

        private Row RowAt(Point point)
        {
            Rectangle area = RowsArea;
            if (!area.Contains(point))
            {
                return null;
            }
            int y = point.Y - area.Y + ScrollOffset;
            foreach (Row row in BuildRows())
            {
                if (y >= row.Top && y < row.Top + row.Height)
                {
                    return row.Item != null ? row : null;
                }
            }
            return null;
        }

        private Cell HeaderCellAt(Point point, out bool onEdge)
        {
            onEdge = false;
            Rectangle inner = InnerArea;
            if (view != UltraListViewStyle.Details || point.Y < inner.Y || point.Y >= inner.Y + HeaderHeight)
            {
                return null;
            }
            foreach (Cell cell in Cells())
            {
                if (Math.Abs(point.X - (cell.Left + cell.Width)) <= SizingMargin && CanSize(cell.Column))
                {
                    onEdge = true;
                    return cell;
                }
            }
            foreach (Cell cell in Cells())
            {
                if (point.X >= cell.Left && point.X < cell.Left + cell.Width)
                {
                    return cell;
                }
            }
            return null;
        }

        private bool CanSize(UltraListViewColumnBase column)
        {
            return viewSettingsDetails.AllowColumnSizing && column.AllowSizing != DefaultableBoolean.False
                && viewSettingsDetails.AutoFitColumns != AutoFitColumns.ResizeAllColumns;
        }

        private void EnsureVisible(UltraListViewItem item)
        {
            if (!scrolling)
            {
                return;
            }
            Row row = BuildRows().Find(delegate(Row r) { return r.Item == item; });
            if (row == null)
            {
                return;
            }
            int visible = RowsArea.Height;
            int value = scrollBar.Value;
            if (row.Top < value)
            {
                value = row.Top;
            }
            else if (row.Top + row.Height > value + visible)
            {
                value = row.Top + row.Height - visible;
            }
            scrollBar.Value = Math.Max(0, Math.Min(value, scrollBar.Maximum - scrollBar.LargeChange + 1));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initializing == 0)
            {
                UpdateLayout();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            OnContentChanged();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            AppearanceData back = AppearanceData.Resolve(appearance.Value);
            if (back.IsBackTransparent)
            {
                back.BackColor = SystemColors.Window;
                back.BackColorAlpha = Alpha.Default;
            }
            back.DrawBackground(g, ClientRectangle);
            Rectangle area = RowsArea;
            List<Cell> cells = Cells();
            Region clip = g.Clip;
            g.SetClip(area);
            foreach (Row row in BuildRows())
            {
                Rectangle r = new Rectangle(area.X, area.Y + row.Top - ScrollOffset, area.Width, row.Height);
                if (row.Item != null && row.Item.UIElement != null)
                {
                    row.Item.UIElement.Rect = r;
                }
                if (r.Bottom < area.Y || r.Y > area.Bottom)
                {
                    continue;
                }
                if (row.Group != null)
                {
                    PaintGroupHeader(g, row.Group, r, back);
                }
                else
                {
                    PaintItem(g, row.Item, r, cells, back);
                }
            }
            g.Clip = clip;
            if (view == UltraListViewStyle.Details)
            {
                PaintHeaders(g, cells);
            }
            if (borderStyle != UIElementBorderStyle.None)
            {
                back.DrawBorder(g, ClientRectangle, SystemColors.ControlDark);
            }
        }

        private void PaintHeaders(Graphics g, List<Cell> cells)
        {
            Rectangle inner = InnerArea;
            Rectangle band = new Rectangle(inner.X, inner.Y, inner.Width, HeaderHeight);
            AppearanceData plain = new AppearanceData();
            plain.BackColor = SystemColors.Window;
            plain.BackColor2 = SystemColors.Control;
            plain.BackGradientStyle = GradientStyle.Vertical;
            plain.DrawBackground(g, band);
            foreach (Cell cell in cells)
            {
                Rectangle r = new Rectangle(cell.Left, inner.Y, cell.Width, HeaderHeight);
                UltraListViewColumnHeaderUIElement element = HeaderElement(cell.Column);
                element.Rect = r;
                AppearanceData data = AppearanceData.Resolve(cell.Column.HeaderAppearance);
                if (data.IsBackTransparent)
                {
                    data.BackColor = hotTrackColumnHeaders && hotElement == element ? HotColor : SystemColors.Window;
                    data.BackColorAlpha = Alpha.Default;
                    if (data.BackColor2.IsEmpty)
                    {
                        data.BackColor2 = SystemColors.Control;
                        data.BackGradientStyle = GradientStyle.Vertical;
                    }
                }
                else if (data.BackGradientStyle == GradientStyle.Default)
                {
                    data.BackGradientStyle = GradientStyle.Vertical;
                }
                data.DrawBackground(g, r);
                using (Pen pen = new Pen(data.BorderColor.IsEmpty ? SystemColors.ControlDark : data.BorderColor))
                {
                    g.DrawLine(pen, r.Right - 1, r.Y + 2, r.Right - 1, r.Bottom - 3);
                }
                Rectangle textRect = new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height);
                if (viewSettingsDetails.ColumnsShowSortIndicators && cell.Column.Sorting != Sorting.None && cell.Column == sortColumn)
                {
                    PaintSortIndicator(g, new Rectangle(r.Right - 14, r.Y, 10, r.Height), cell.Column.Sorting);
                    textRect.Width -= 12;
                }
                data.TextTrimming = TextTrimming.EllipsisCharacter;
                data.DrawImageAndText(g, textRect, cell.Column.Text, Font, SystemColors.ControlText, Enabled, false, false,
                    new Size(ImageSize, ImageSize), HAlign.Left, VAlign.Middle);
            }
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                g.DrawLine(pen, band.X, band.Bottom - 1, band.Right, band.Bottom - 1);
            }
        }

        private static void PaintSortIndicator(Graphics g, Rectangle r, Sorting sorting)
        {
            int cx = r.X + r.Width / 2;
            int cy = r.Y + r.Height / 2;
            Point[] triangle = sorting == Sorting.Ascending
                ? new Point[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) }
                : new Point[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
            g.FillPolygon(SystemBrushes.ControlDark, triangle);
        }

        private void PaintGroupHeader(Graphics g, UltraListViewGroup group, Rectangle r, AppearanceData back)
        {
            Rectangle header = new Rectangle(r.X + 4, r.Y + groupHeaderMargins.Top, r.Width - 8,
                r.Height - groupHeaderMargins.Top - groupHeaderMargins.Bottom);
            AppearanceData data = AppearanceData.Resolve(groupAppearance.Value);
            data.DrawBackground(g, header);
            if (data.FontBold == DefaultableBoolean.Default)
            {
                data.FontBold = DefaultableBoolean.True;
            }
            data.TextTrimming = TextTrimming.EllipsisCharacter;
            data.DrawImageAndText(g, header, group.Text, Font, SystemColors.HotTrack, Enabled, false, false,
                new Size(ImageSize, ImageSize), HAlign.Left, VAlign.Middle);
            using (Pen pen = new Pen(SystemColors.ActiveCaption))
            {
                g.DrawLine(pen, header.X, header.Bottom - 1, header.Right, header.Bottom - 1);
            }
        }

        private void PaintItem(Graphics g, UltraListViewItem item, Rectangle r, List<Cell> cells, AppearanceData back)
        {
            bool enabled = Enabled && item.Enabled;
            bool selected = selectedItems.Contains(item) && itemSettings.SelectionType != SelectionType.None
                && (!itemSettings.HideSelection || Focused);
            bool hot = itemSettings.HotTracking && item == hotItem && enabled;
            Rectangle highlight = r;
            if (view == UltraListViewStyle.Details && cells.Count > 0)
            {
                Cell main = cells.Find(delegate(Cell c) { return c.Column == mainColumn; });
                highlight = viewSettingsDetails.FullRowSelect
                    ? new Rectangle(cells[0].Left, r.Y, Math.Max(r.Width, cells[cells.Count - 1].Left + cells[cells.Count - 1].Width - cells[0].Left), r.Height)
                    : new Rectangle(main.Left, r.Y, main.Width, r.Height);
            }
            AppearanceData own = AppearanceData.Resolve(item.AppearanceIfAny, itemSettings.AppearanceIfAny);
            own.DrawBackground(g, highlight);
            if (selected || hot)
            {
                Color color = selected ? (Focused ? SystemColors.Highlight : SystemColors.ControlLight) : HotColor;
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, highlight);
                }
            }
            // Text colours come from the appearances, not from a parent's ForeColor the control would inherit.
            Color fore = selected && Focused ? SystemColors.HighlightText
                : !own.ForeColor.IsEmpty ? own.ForeColor
                : !back.ForeColor.IsEmpty ? back.ForeColor : SystemColors.WindowText;
            foreach (Cell cell in cells)
            {
                Rectangle cellRect = new Rectangle(cell.Left + 2, r.Y, cell.Width - 4, r.Height);
                AppearanceData data;
                object value;
                if (cell.Column == mainColumn)
                {
                    data = own;
                    value = item.Value;
                    if (viewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox && view == UltraListViewStyle.Details)
                    {
                        Rectangle box = new Rectangle(cellRect.X, r.Y + (r.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
                        ButtonState state = item.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                        ControlPaint.DrawCheckBox(g, box, state | ButtonState.Flat | (enabled ? 0 : ButtonState.Inactive));
                        cellRect = new Rectangle(cellRect.X + CheckBoxSize + 3, cellRect.Y, cellRect.Width - CheckBoxSize - 3, cellRect.Height);
                    }
                }
                else
                {
                    UltraListViewSubItem subItem = item.SubItems.Get(((UltraListViewSubItemColumn)cell.Column).index);
                    data = AppearanceData.Resolve(subItem.AppearanceIfAny);
                    value = subItem.Value;
                }
                data.ForeColor = fore;
                data.TextTrimming = TextTrimming.EllipsisCharacter;
                data.BackColorAlpha = Alpha.Transparent;
                data.DrawImageAndText(g, cellRect, value == null ? null : value.ToString(), Font, fore, enabled, false, false,
                    new Size(ImageSize, ImageSize), HAlign.Left, VAlign.Middle);
            }
            if (item == activeItem && Focused && itemSettings.SelectionType != SelectionType.None
                && (DrawFilter == null || !DrawFilter.DrawFocusRect(item.UIElement, g)))
            {
                ControlPaint.DrawFocusRectangle(g, highlight);
            }
        }

        private UltraListViewColumnHeaderUIElement HeaderElement(UltraListViewColumnBase column)
        {
            UltraListViewColumnHeaderUIElement element;
            if (!headerElements.TryGetValue(column, out element))
            {
                element = new UltraListViewColumnHeaderUIElement(this, column);
                headerElements[column] = element;
            }
            return element;
        }

        #endregion

        #region Mouse and keyboard

        private UIElement ElementAt(Point point)
        {
            bool onEdge;
            Cell cell = HeaderCellAt(point, out onEdge);
            if (cell != null)
            {
                return HeaderElement(cell.Column);
            }
            Row row = RowAt(point);
            return row == null ? null : row.Item.UIElement;
        }

        private void SetHotElement(UIElement element)
        {
            if (element == hotElement)
            {
                return;
            }
            UIElement old = hotElement;
            hotElement = element;
            if (old != null)
            {
                OnMouseLeaveElement(new UIElementEventArgs(old));
            }
            if (element != null)
            {
                OnMouseEnterElement(new UIElementEventArgs(element));
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (sizingColumn != null)
            {
                sizingColumn.Width = Math.Max(SizingMargin * 2, sizingStartWidth + e.X - sizingStartX);
                return;
            }
            bool onEdge;
            HeaderCellAt(e.Location, out onEdge);
            Cursor = onEdge ? Cursors.VSplit : Cursors.Default;
            Row row = RowAt(e.Location);
            UltraListViewItem item = row == null ? null : row.Item;
            if (item != hotItem)
            {
                hotItem = item;
                Invalidate();
            }
            SetHotElement(ElementAt(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotItem = null;
            Cursor = Cursors.Default;
            SetHotElement(null);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (CanFocus)
            {
                Focus();
            }
            bool onEdge;
            Cell cell = HeaderCellAt(e.Location, out onEdge);
            if (cell != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (onEdge)
                    {
                        sizingColumn = cell.Column;
                        sizingStartX = e.X;
                        sizingStartWidth = cell.Column.Width;
                    }
                    else
                    {
                        pressedColumn = cell.Column;
                    }
                }
                return;
            }
            Row row = RowAt(e.Location);
            if (row == null || !row.Item.Enabled)
            {
                return;
            }
            UltraListViewItem item = row.Item;
            if (e.Button == MouseButtons.Left && viewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox
                && view == UltraListViewStyle.Details && OnCheckBox(e.Location))
            {
                item.CheckState = item.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                ActivateItem(item);
                return;
            }
            if (e.Button == MouseButtons.Right && selectedItems.Contains(item))
            {
                ActivateItem(item);
                return;
            }
            SelectByUser(item, (ModifierKeys & Keys.Control) != 0, (ModifierKeys & Keys.Shift) != 0);
        }

        private bool OnCheckBox(Point point)
        {
            foreach (Cell cell in Cells())
            {
                if (cell.Column == mainColumn)
                {
                    return point.X >= cell.Left && point.X < cell.Left + CheckBoxSize + 5;
                }
            }
            return false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (sizingColumn != null)
            {
                UltraListViewColumnBase column = sizingColumn;
                sizingColumn = null;
                OnColumnResized(new ColumnResizedEventArgs(column));
                return;
            }
            if (pressedColumn != null)
            {
                UltraListViewColumnBase column = pressedColumn;
                pressedColumn = null;
                bool onEdge;
                Cell cell = HeaderCellAt(e.Location, out onEdge);
                if (cell != null && cell.Column == column && !onEdge && viewSettingsDetails.AllowColumnSorting)
                {
                    UltraListViewColumnBase previous = sortColumn;
                    column.Sorting = column.Sorting == Sorting.Ascending && previous == column ? Sorting.Descending : Sorting.Ascending;
                    if (previous != null && previous != column)
                    {
                        previous.Sorting = Sorting.None;
                        sortColumn = column;
                    }
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            bool onEdge;
            Cell cell = HeaderCellAt(e.Location, out onEdge);
            if (cell != null)
            {
                if (onEdge)
                {
                    AutoSizeColumn(cell.Column);
                    OnColumnResized(new ColumnResizedEventArgs(cell.Column));
                }
                return;
            }
            Row row = RowAt(e.Location);
            if (row != null && row.Item.Enabled && e.Button == MouseButtons.Left && !OnCheckBoxOf(e.Location))
            {
                OnItemDoubleClick(new ItemDoubleClickEventArgs(row.Item));
            }
        }

        private bool OnCheckBoxOf(Point point)
        {
            return viewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox && view == UltraListViewStyle.Details && OnCheckBox(point);
        }

        /// <summary>Sizes a column to its header text and/or cell texts, as ColumnAutoSizeMode says.</summary>
        private void AutoSizeColumn(UltraListViewColumnBase column)
        {
            ColumnAutoSizeMode mode = viewSettingsDetails.ColumnAutoSizeMode;
            if ((mode & ColumnAutoSizeMode.FillWidth) != 0)
            {
                int remaining = RowsArea.Width;
                foreach (UltraListViewColumnBase other in DisplayColumns())
                {
                    if (other != column)
                    {
                        remaining -= other.Width;
                    }
                }
                column.Width = Math.Max(SizingMargin * 2, remaining);
                return;
            }
            int width = 0;
            if ((mode & ColumnAutoSizeMode.Header) != 0 || mode == 0)
            {
                width = TextRenderer.MeasureText(column.Text ?? string.Empty, Font).Width + 12;
            }
            if ((mode & (ColumnAutoSizeMode.VisibleItems | ColumnAutoSizeMode.AllItems | ColumnAutoSizeMode.DataContent)) != 0)
            {
                Rectangle area = RowsArea;
                foreach (Row row in BuildRows())
                {
                    if (row.Item == null)
                    {
                        continue;
                    }
                    if ((mode & ColumnAutoSizeMode.VisibleItems) != 0 && (mode & (ColumnAutoSizeMode.AllItems | ColumnAutoSizeMode.DataContent)) == 0
                        && (row.Top + row.Height < ScrollOffset || row.Top > ScrollOffset + area.Height))
                    {
                        continue;
                    }
                    object value = column.GetValue(row.Item);
                    int cellWidth = TextRenderer.MeasureText(value == null ? string.Empty : value.ToString(), Font).Width + 8;
                    if (column == mainColumn)
                    {
                        cellWidth += ImageSize + 3 + (viewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox ? CheckBoxSize + 3 : 0);
                    }
                    width = Math.Max(width, cellWidth);
                }
            }
            column.Width = Math.Max(SizingMargin * 2, width);
        }

        /// <summary>Selects as a click does: Ctrl toggles and Shift extends under extended selection.</summary>
        private void SelectByUser(UltraListViewItem item, bool control, bool shift)
        {
            SelectionType type = itemSettings.SelectionType;
            activeItem = item;
            if (type == SelectionType.None)
            {
                Invalidate();
                return;
            }
            List<UltraListViewItem> selection = selectedItems.List;
            List<UltraListViewItem> before = new List<UltraListViewItem>(selection);
            if (type == SelectionType.Single || (!control && !shift) || anchorItem == null && shift)
            {
                selection.Clear();
                selection.Add(item);
                anchorItem = item;
            }
            else if (control)
            {
                if (!selection.Remove(item))
                {
                    selection.Add(item);
                }
                anchorItem = item;
            }
            else
            {
                List<UltraListViewItem> order = BuildRows().FindAll(delegate(Row r) { return r.Item != null; })
                    .ConvertAll(delegate(Row r) { return r.Item; });
                int a = order.IndexOf(anchorItem);
                int b = order.IndexOf(item);
                selection.Clear();
                for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
                {
                    if (i >= 0 && order[i].Enabled)
                    {
                        selection.Add(order[i]);
                    }
                }
            }
            EnsureVisible(item);
            bool changed = before.Count != selection.Count || !before.TrueForAll(delegate(UltraListViewItem i) { return selection.Contains(i); });
            if (changed)
            {
                OnSelectionChanged();
            }
            else
            {
                Invalidate();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            List<UltraListViewItem> order = BuildRows().FindAll(delegate(Row r) { return r.Item != null && r.Item.Enabled; })
                .ConvertAll(delegate(Row r) { return r.Item; });
            if (order.Count == 0)
            {
                return;
            }
            int index = activeItem == null ? -1 : order.IndexOf(activeItem);
            int page = Math.Max(1, RowsArea.Height / RowHeight);
            int target;
            switch (e.KeyCode)
            {
                case Keys.Up: target = index - 1; break;
                case Keys.Down: target = index + 1; break;
                case Keys.Home: target = 0; break;
                case Keys.End: target = order.Count - 1; break;
                case Keys.PageUp: target = index - page; break;
                case Keys.PageDown: target = index + page; break;
                case Keys.Space:
                    if (activeItem != null && viewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox)
                    {
                        activeItem.CheckState = activeItem.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                        e.Handled = true;
                    }
                    return;
                default:
                    return;
            }
            target = Math.Max(0, Math.Min(order.Count - 1, target));
            SelectByUser(order[target], e.Control, e.Shift);
            e.Handled = true;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scrolling)
            {
                int value = scrollBar.Value - Math.Sign(e.Delta) * 3 * RowHeight;
                scrollBar.Value = Math.Max(0, Math.Min(value, scrollBar.Maximum - scrollBar.LargeChange + 1));
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        /// <summary>Disposes the items (and so their sub-items) with the control.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                List<UltraListViewItem> list = new List<UltraListViewItem>(items.List);
                items.List.Clear();
                foreach (UltraListViewItem item in list)
                {
                    item.Dispose();
                }
                appearance.Release();
                groupAppearance.Release();
            }
            base.Dispose(disposing);
        }
    }

    public class UltraListViewItemSettings
    {
        private readonly AppearanceSlot appearance;

        internal UltraListViewItemSettings(UltraListView owner)
        {
            appearance = new AppearanceSlot(delegate { owner.Invalidate(); });
            HideSelection = true;
        }

        /// <summary>The look every item starts from (e.g. a default image).</summary>
        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        internal AppearanceBase AppearanceIfAny
        {
            get { return appearance.Value; }
        }

        /// <summary>Items are not edited in place in this replacement; kept for the designers.</summary>
        public DefaultableBoolean AllowEdit { get; set; }

        public SelectionType SelectionType { get; set; }

        /// <summary>Whether the selection is hidden while the control does not have the focus.</summary>
        public bool HideSelection { get; set; }

        /// <summary>Whether the item under the mouse is highlighted.</summary>
        public bool HotTracking { get; set; }
    }

    public class UltraListViewDetailsViewSettings
    {
        internal UltraListViewDetailsViewSettings()
        {
            AllowColumnSizing = true;
            AllowColumnSorting = true;
            ColumnAutoSizeMode = ColumnAutoSizeMode.VisibleItemsAndHeader;
        }

        public AutoFitColumns AutoFitColumns { get; set; }

        public CheckBoxStyle CheckBoxStyle { get; set; }

        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }

        /// <summary>Columns are not moved by dragging in this replacement; kept for the designers.</summary>
        public bool AllowColumnMoving { get; set; }

        public bool AllowColumnSizing { get; set; }

        public bool AllowColumnSorting { get; set; }

        public bool ColumnsShowSortIndicators { get; set; }

        public bool FullRowSelect { get; set; }
    }

    public class UltraListViewListViewSettings
    {
        internal UltraListViewListViewSettings()
        {
        }

        /// <summary>Items are listed in one column in this replacement; kept for the designers.</summary>
        public bool MultiColumn { get; set; }
    }

    /// <summary>The header of a column on screen; ListView hot-tracks headers through it.</summary>
    public class UltraListViewColumnHeaderUIElement : UIElement
    {
        private readonly UltraListViewColumnBase column;

        internal UltraListViewColumnHeaderUIElement(Control control, UltraListViewColumnBase column)
            : base(control, Rectangle.Empty)
        {
            this.column = column;
        }

        public UltraListViewColumnBase Column
        {
            get { return column; }
        }
    }

    /// <summary>An item's row on screen; Invalidate repaints it.</summary>
    public class UltraListViewItemUIElement : UIElement
    {
        private readonly UltraListViewItem item;

        internal UltraListViewItemUIElement(UltraListViewItem item)
            : base(item.owner, Rectangle.Empty)
        {
            this.item = item;
        }

        internal UltraListViewItem Item
        {
            get { return item; }
        }
    }
}
