// Stand-in for the Infragistics.Win.UltraWinListView enumerations, event arguments and delegates, written
// from the client's calls. Default (0) members mean "not set here".
using System;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle
    {
        Details,
        List
    }

    public enum SelectionType
    {
        /// <summary>Extended selection: Ctrl and Shift add to the selection.</summary>
        Default,
        None,
        Single
    }

    public enum Sorting
    {
        None,
        Ascending,
        Descending
    }

    public enum CheckBoxStyle
    {
        Default,
        CheckBox
    }

    public enum AutoFitColumns
    {
        Default,
        /// <summary>The columns are stretched or shrunk together to fill the width of the control.</summary>
        ResizeAllColumns
    }

    /// <summary>What a double click on a column header's right edge sizes the column to.</summary>
    [Flags]
    public enum ColumnAutoSizeMode
    {
        Header = 1,
        VisibleItems = 2,
        VisibleItemsAndHeader = Header | VisibleItems,
        AllItems = 4,
        DataContent = 8,
        FillWidth = 16
    }

    [Flags]
    public enum UltraListViewStates
    {
        NeedsVerticalScrollbar = 1
    }

    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

    public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        private readonly UltraListViewSelectedItemsCollection selectedItems;

        public ItemSelectionChangedEventArgs(UltraListView listView)
        {
            this.selectedItems = listView.SelectedItems;
        }

        public UltraListViewSelectedItemsCollection SelectedItems
        {
            get { return selectedItems; }
        }
    }

    public class ItemDoubleClickEventArgs : EventArgs
    {
        private readonly UltraListViewItem item;

        public ItemDoubleClickEventArgs(UltraListViewItem item)
        {
            this.item = item;
        }

        public UltraListViewItem Item
        {
            get { return item; }
        }
    }

    public class ItemCheckStateChangedEventArgs : EventArgs
    {
        private readonly UltraListViewItem item;

        public ItemCheckStateChangedEventArgs(UltraListViewItem item)
        {
            this.item = item;
        }

        public UltraListViewItem Item
        {
            get { return item; }
        }
    }

    public class ColumnResizedEventArgs : EventArgs
    {
        private readonly UltraListViewColumnBase column;

        public ColumnResizedEventArgs(UltraListViewColumnBase column)
        {
            this.column = column;
        }

        public UltraListViewColumnBase Column
        {
            get { return column; }
        }
    }
}
