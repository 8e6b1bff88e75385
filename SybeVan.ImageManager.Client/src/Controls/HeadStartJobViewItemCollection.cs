using System;
using System.Collections.ObjectModel;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// The items of a HeadStartJobView; every insert, removal and clear is announced, after the
    /// collection has changed, so the view can add or remove the item controls.
    /// </summary>
    public class HeadStartJobViewItemCollection : Collection<HeadStartJobViewItem>
    {
        public event EventHandler<HeadStartJobViewItemEventArgs> ItemInserted;
        public event EventHandler<HeadStartJobViewItemEventArgs> ItemRemoved;
        public event EventHandler ItemsCleared;

        public void AddRange(HeadStartJobViewItem[] items)
        {
            foreach (HeadStartJobViewItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Whether an item with this key (HeadStartJobViewItem.Key, the job id) is in the collection.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return Find(i => i.Key == key) != null;
        }

        public HeadStartJobViewItem Find(Predicate<HeadStartJobViewItem> match)
        {
            foreach (HeadStartJobViewItem item in Items)
            {
                if (match(item))
                {
                    return item;
                }
            }
            return null;
        }

        public void ForEach(Action<HeadStartJobViewItem> action)
        {
            foreach (HeadStartJobViewItem item in Items)
            {
                action(item);
            }
        }

        protected override void InsertItem(int index, HeadStartJobViewItem item)
        {
            base.InsertItem(index, item);
            if (ItemInserted != null)
            {
                ItemInserted(this, new HeadStartJobViewItemEventArgs(item));
            }
        }

        protected override void RemoveItem(int index)
        {
            HeadStartJobViewItem item = Items[index];
            base.RemoveItem(index);
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new HeadStartJobViewItemEventArgs(item));
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (ItemsCleared != null)
            {
                ItemsCleared(this, EventArgs.Empty);
            }
        }
    }
}
