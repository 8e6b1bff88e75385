// Stand-in for the Infragistics.Win.UltraWinListView columns (UltraListViewColumnBase, UltraListViewMainColumn,
// UltraListViewSubItemColumn and the sub-item column collection), written from the client's calls.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
    public abstract class UltraListViewColumnBase
    {
        private string key;
        private string text;
        private int width = 100;
        private Sorting sorting;
        private Type dataType;
        private int visiblePosition = -1;
        private AppearanceBase headerAppearance;
        private IComparer sortComparer;
        private DefaultableBoolean allowSizing;
        internal UltraListView owner;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Changed(); }
        }

        /// <summary>The direction the list is sorted by this column; setting it sorts the list.</summary>
        public Sorting Sorting
        {
            get { return sorting; }
            set
            {
                sorting = value;
                if (owner != null)
                {
                    owner.OnColumnSortingChanged(this);
                }
            }
        }

        /// <summary>Compares two UltraListViewItems for this column; without one the cell values are compared.</summary>
        public IComparer SortComparer
        {
            get { return sortComparer; }
            set { sortComparer = value; Changed(); }
        }

        public Type DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>Position among the columns in the details view; -1 keeps the order the columns were added in.</summary>
        public int VisiblePositionInDetailsView
        {
            get { return visiblePosition; }
            set { visiblePosition = value; Changed(); }
        }

        /// <summary>The header's look; read when painting, so a change shows at once.</summary>
        public AppearanceBase HeaderAppearance
        {
            get { return headerAppearance; }
            set
            {
                if (owner != null)
                {
                    owner.WatchAppearance(headerAppearance, value);
                }
                headerAppearance = value;
                Changed();
            }
        }

        public DefaultableBoolean AllowSizing
        {
            get { return allowSizing; }
            set { allowSizing = value; }
        }

        /// <summary>The value an item shows in this column.</summary>
        internal abstract object GetValue(UltraListViewItem item);

        private void Changed()
        {
            if (owner != null)
            {
                owner.OnContentChanged();
            }
        }
    }

    public class UltraListViewMainColumn : UltraListViewColumnBase
    {
        internal UltraListViewMainColumn()
        {
        }

        internal override object GetValue(UltraListViewItem item)
        {
            return item.Value;
        }
    }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        internal int index = -1;

        public UltraListViewSubItemColumn(string key)
        {
            this.Key = key;
        }

        internal override object GetValue(UltraListViewItem item)
        {
            UltraListViewSubItem subItem = index < 0 ? null : item.SubItems.Get(index);
            return subItem == null ? null : subItem.Value;
        }
    }

    public class UltraListViewSubItemColumnsCollection : KeyedList<UltraListViewSubItemColumn>
    {
        private readonly UltraListView owner;

        internal UltraListViewSubItemColumnsCollection(UltraListView owner)
            : base("column", delegate(UltraListViewSubItemColumn c) { return c.Key; })
        {
            this.owner = owner;
        }

        /// <summary>Adds the columns; a sub-item array given to an item is matched to these columns by position.</summary>
        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            foreach (UltraListViewSubItemColumn column in columns)
            {
                column.index = List.Count;
                column.owner = owner;
                owner.WatchAppearance(null, column.HeaderAppearance);
                List.Add(column);
                if (column.Sorting != Sorting.None)
                {
                    owner.OnColumnSortingChanged(column);
                }
            }
            owner.OnContentChanged();
        }
    }
}
