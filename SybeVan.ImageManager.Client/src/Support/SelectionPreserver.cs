/*
 * Keeps a list's selection across a refresh: each constructor records the selected item's key and
 * position, runs the action, then reselects the item with that key or, if it is gone, the item at
 * the old position clamped to the last.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Controls;

namespace SybeVan.ImageManager.Client.Support {
    public class SelectionPreserver {
        public SelectionPreserver(UltraListView listView, MethodInvoker action) {
            // With no selection, the key is empty and position 0 is used.
            String key = listView.SelectedItems.First != null ? listView.SelectedItems.First.Key : String.Empty;
            int index = listView.SelectedItems.First != null ? listView.SelectedItems.First.Index : 0;
            action.Invoke();

            if (listView.Items.Count > 0) {
                int toSelect = index;
                if (listView.Items.Exists(key)) {
                    toSelect = listView.Items.IndexOf(key);
                } else {
                    // An old position past the end, e.g. index 5 with 3 items, falls back to index
                    // 2.
                    if (index > listView.Items.Count - 1) {
                        toSelect = listView.Items.Count - 1;
                    }                    
                }

                listView.SelectedItems.Add(listView.Items[toSelect]);
                listView.SelectedItems.First.Activate();
            }
        }

        public SelectionPreserver(HeadStartJobView jobView, MethodInvoker action) {
            String key = jobView.SelectedItem != null ? jobView.SelectedItem.Key : String.Empty;
            int index = jobView.SelectedItem != null ? jobView.SelectedIndex : 0;
            action.Invoke();

            if (jobView.Items.Count > 0) {
                HeadStartJobViewItem item = jobView.Items.Find(i => i.Key == key);
                // Same rule as the list view: match by key, else clamp the old index.
                jobView.SelectedItem = item ?? jobView.Items[Math.Min(index, jobView.Items.Count - 1)];
            }
        }
    }
}
