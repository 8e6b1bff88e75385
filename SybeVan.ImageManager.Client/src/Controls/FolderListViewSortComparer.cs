/*
 * Orders folder list items for the list view column being sorted. Items of equal priority compare
 * by that column's value. Otherwise priority alone decides, with a priority of ushort.MaxValue
 * handled apart from all others, and the column's sort direction flips the result.
 */
using System;
using System.Collections;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Sorts <see cref="FolderListViewItem"/>s used in a <see cref="FolderListView"/>.
    /// </summary>
    public class FolderListViewSortComparer : IComparer
    {
        /// <summary>
        /// The column being sorted.
        /// </summary>
        private Infragistics.Win.UltraWinListView.UltraListViewColumnBase m_column;

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        public FolderListViewSortComparer(Infragistics.Win.UltraWinListView.UltraListViewColumnBase column)
        {
            this.m_column = column;
        }

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        public int Compare(object x, object y)
        {
            FolderListViewItem listItem1 = (FolderListViewItem)x;
            FolderListViewItem listItem2 = (FolderListViewItem)y;

            // The same reference compares equal without reading the folders or column values.
            if (listItem1 == listItem2)
            {
                return 0;
            }

            // Always keep folders with the maximum priority value last in the list
            ushort item1Priority = listItem1.Folder.Priority;
            ushort item2Priority = listItem2.Folder.Priority;

            // Column values only break ties between equal priorities, so two folders with
            // different priorities never compare by the sorted column.
            if (item1Priority == item2Priority)
            {
                return this.CompareColumnValues(listItem1, listItem2);
            }
            else if (item1Priority < ushort.MaxValue && item2Priority == ushort.MaxValue)
            {
                // Under None or Ascending, a folder below ushort.MaxValue compares as smaller than
                // one at ushort.MaxValue; Descending returns the opposite sign.
                if (this.m_column.Sorting == Infragistics.Win.UltraWinListView.Sorting.None || this.m_column.Sorting == Infragistics.Win.UltraWinListView.Sorting.Ascending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (item1Priority == ushort.MaxValue && item2Priority < ushort.MaxValue)
            {
                if (this.m_column.Sorting == Infragistics.Win.UltraWinListView.Sorting.None || this.m_column.Sorting == Infragistics.Win.UltraWinListView.Sorting.Ascending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both priorities are below ushort.MaxValue here. For example, item priorities 3
                // and 7 give -1 unless the column sorts Descending, which gives 1.
                if (this.m_column.Sorting != Infragistics.Win.UltraWinListView.Sorting.Descending)
                {
                    return item1Priority.CompareTo(item2Priority);
                }
                else
                {
                    return item2Priority.CompareTo(item1Priority);
                }
            }
        }

        /// <summary>
        /// Compares the values of the specified items on the current column.
        /// </summary>
        private int CompareColumnValues(FolderListViewItem item1, FolderListViewItem item2)
        {
            // The first value is cast to IComparable, so both values must be non-null and of types
            // that value can compare against, or this throws.
            return ((IComparable)this.GetColumnValue(item1)).CompareTo(this.GetColumnValue(item2));
        }

        /// <summary>
        /// Gets the column value for the specified item.
        /// </summary>
        private object GetColumnValue(Infragistics.Win.UltraWinListView.UltraListViewItem item)
        {
            // The main column holds the item's own Value. Any other column is treated as a subitem
            // column and looked up in SubItems.
            if (this.m_column is Infragistics.Win.UltraWinListView.UltraListViewMainColumn)
            {
                return item.Value;
            }
            else
            {
                return item.SubItems[(Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn)this.m_column].Value;
            }
        }
    }
}
