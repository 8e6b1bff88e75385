// Stand-in for the Infragistics.Win.UltraWinListView items (UltraListViewItem, UltraListViewSubItem and their
// collections, the selected and checked item collections), written from the client's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItem
    {
        private object value;
        private string key;
        private readonly AppearanceSlot appearance;
        private CheckState checkState;
        private bool enabled = true;
        private UltraListViewGroup group;
        private readonly UltraListViewSubItemsCollection subItems;
        private UltraListViewItemUIElement uiElement;
        internal UltraListView owner;

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems)
        {
            this.value = value;
            this.subItems = new UltraListViewSubItemsCollection(this, subItems);
            appearance = new AppearanceSlot(delegate { Invalidate(); });
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>The item's own look (image, colours); read when painting.</summary>
        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
        }

        internal AppearanceBase AppearanceIfAny
        {
            get { return appearance.Value; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState != value)
                {
                    checkState = value;
                    if (owner != null)
                    {
                        owner.RaiseItemCheckStateChanged(this);
                    }
                }
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Invalidate(); }
        }

        public UltraListViewGroup Group
        {
            get { return group; }
            set { group = value; Invalidate(); }
        }

        public int Index
        {
            get { return owner == null ? -1 : owner.Items.IndexOf(this); }
        }

        public UltraListViewSubItemsCollection SubItems
        {
            get { return subItems; }
        }

        /// <summary>The item's place on screen while it is in a list view, else null.</summary>
        public UltraListViewItemUIElement UIElement
        {
            get
            {
                if (owner == null)
                {
                    return null;
                }
                if (uiElement == null || uiElement.Control != owner)
                {
                    uiElement = new UltraListViewItemUIElement(this);
                }
                return uiElement;
            }
        }

        internal UltraListViewItemUIElement UIElementIfAny
        {
            get { return uiElement; }
        }

        /// <summary>Makes this the list view's active item and scrolls it into view.</summary>
        public void Activate()
        {
            if (owner != null)
            {
                owner.ActivateItem(this);
            }
        }

        /// <summary>Releases the item and its sub-items; the list view disposes its items when it is disposed.</summary>
        public virtual void Dispose()
        {
            foreach (UltraListViewSubItem subItem in subItems)
            {
                subItem.Dispose();
            }
            owner = null;
        }

        internal void Invalidate()
        {
            if (owner != null)
            {
                owner.OnContentChanged();
            }
        }
    }

    public class UltraListViewSubItem
    {
        /// <summary>The value the sub-item shows; sub-item classes set it directly.</summary>
        protected object itemValue;
        private readonly AppearanceSlot appearance;
        internal UltraListViewItem item;

        public UltraListViewSubItem()
        {
            appearance = new AppearanceSlot(delegate { Invalidate(); });
        }

        public UltraListViewSubItem(object value, Appearance appearance)
            : this()
        {
            this.itemValue = value;
            if (appearance != null)
            {
                this.appearance.Set(appearance);
            }
        }

        public object Value
        {
            get { return itemValue; }
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
        }

        internal AppearanceBase AppearanceIfAny
        {
            get { return appearance.Value; }
        }

        public virtual void Dispose()
        {
            item = null;
        }

        private void Invalidate()
        {
            if (item != null)
            {
                item.Invalidate();
            }
        }
    }

    public class UltraListViewSubItemsCollection : IEnumerable
    {
        private readonly UltraListViewItem item;
        private readonly List<UltraListViewSubItem> subItems = new List<UltraListViewSubItem>();

        internal UltraListViewSubItemsCollection(UltraListViewItem item, UltraListViewSubItem[] subItems)
        {
            this.item = item;
            if (subItems != null)
            {
                foreach (UltraListViewSubItem subItem in subItems)
                {
                    subItem.item = item;
                    this.subItems.Add(subItem);
                }
            }
        }

        /// <summary>The sub-item shown in the given column (matched by the column's position).</summary>
        public UltraListViewSubItem this[UltraListViewSubItemColumn column]
        {
            get
            {
                UltraListViewSubItem subItem = Get(column.index);
                if (subItem == null)
                {
                    throw new ArgumentException("The column does not belong to this item's list view.", "column");
                }
                return subItem;
            }
        }

        /// <summary>The sub-item at a column position; an empty one is made for a column the item was given none for.</summary>
        internal UltraListViewSubItem Get(int index)
        {
            if (index < 0)
            {
                return null;
            }
            while (subItems.Count <= index)
            {
                UltraListViewSubItem empty = new UltraListViewSubItem();
                empty.item = item;
                subItems.Add(empty);
            }
            return subItems[index];
        }

        public IEnumerator GetEnumerator()
        {
            return subItems.GetEnumerator();
        }
    }

    public class UltraListViewItemsCollection : IEnumerable
    {
        private readonly UltraListView owner;
        private readonly List<UltraListViewItem> items = new List<UltraListViewItem>();

        internal UltraListViewItemsCollection(UltraListView owner)
        {
            this.owner = owner;
        }

        internal List<UltraListViewItem> List
        {
            get { return items; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public UltraListViewItem this[int index]
        {
            get { return items[index]; }
        }

        public UltraListViewItem Add(UltraListViewItem item)
        {
            Attach(item);
            owner.OnContentChanged();
            return item;
        }

        public void AddRange(UltraListViewItem[] items)
        {
            foreach (UltraListViewItem item in items)
            {
                Attach(item);
            }
            owner.OnContentChanged();
        }

        public void Remove(UltraListViewItem item)
        {
            if (items.Remove(item))
            {
                Detach(item);
                owner.OnContentChanged();
            }
        }

        /// <summary>Removes every item; the selection goes with them (without a selection event, as the client expects).</summary>
        public void Clear()
        {
            foreach (UltraListViewItem item in items)
            {
                Detach(item);
            }
            items.Clear();
            owner.OnContentChanged();
        }

        public bool Contains(UltraListViewItem item)
        {
            return items.Contains(item);
        }

        public bool Exists(string key)
        {
            return IndexOf(key) >= 0;
        }

        public int IndexOf(string key)
        {
            if (key == null)
            {
                return -1;
            }
            return items.FindIndex(delegate(UltraListViewItem item) { return item.Key == key; });
        }

        internal int IndexOf(UltraListViewItem item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private void Attach(UltraListViewItem item)
        {
            if (item.owner != null && item.owner != owner)
            {
                throw new ArgumentException("The item already belongs to another list view.", "item");
            }
            item.owner = owner;
            items.Add(item);
        }

        private void Detach(UltraListViewItem item)
        {
            owner.ForgetItem(item);
            item.owner = null;
        }
    }

    public class UltraListViewSelectedItemsCollection : IEnumerable
    {
        private readonly UltraListView owner;
        private readonly List<UltraListViewItem> items = new List<UltraListViewItem>();

        internal UltraListViewSelectedItemsCollection(UltraListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>The first selected item, or null.</summary>
        public UltraListViewItem First
        {
            get { return items.Count == 0 ? null : items[0]; }
        }

        /// <summary>Selects the item (the only one under single selection) and raises ItemSelectionChanged.</summary>
        public void Add(UltraListViewItem item)
        {
            if (items.Contains(item) && (owner.ItemSettings.SelectionType != SelectionType.Single || items.Count == 1))
            {
                return;
            }
            if (owner.ItemSettings.SelectionType == SelectionType.Single)
            {
                items.Clear();
            }
            items.Add(item);
            owner.OnSelectionChanged();
        }

        public void Clear()
        {
            if (items.Count > 0)
            {
                items.Clear();
                owner.OnSelectionChanged();
            }
        }

        internal bool Contains(UltraListViewItem item)
        {
            return items.Contains(item);
        }

        internal List<UltraListViewItem> List
        {
            get { return items; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The items whose CheckState is Checked, in list order.</summary>
    public class UltraListViewCheckedItemsCollection : IEnumerable
    {
        private readonly UltraListView owner;

        internal UltraListViewCheckedItemsCollection(UltraListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return Checked().Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Checked().GetEnumerator();
        }

        private List<UltraListViewItem> Checked()
        {
            return owner.Items.List.FindAll(delegate(UltraListViewItem item) { return item.CheckState == CheckState.Checked; });
        }
    }
}
