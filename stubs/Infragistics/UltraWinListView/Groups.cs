// Stand-in for Infragistics.Win.UltraWinListView.UltraListViewGroup and its collection, written from the
// client's calls: items are shown under the header of the group they are assigned to.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewGroup
    {
        private string key;
        private string text;
        internal UltraListView owner;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (owner != null)
                {
                    owner.OnContentChanged();
                }
            }
        }
    }

    public class UltraListViewGroupsCollection : IEnumerable
    {
        private readonly UltraListView owner;
        private readonly List<UltraListViewGroup> groups = new List<UltraListViewGroup>();

        internal UltraListViewGroupsCollection(UltraListView owner)
        {
            this.owner = owner;
        }

        internal List<UltraListViewGroup> List
        {
            get { return groups; }
        }

        public UltraListViewGroup this[string key]
        {
            get
            {
                UltraListViewGroup group = groups.Find(delegate(UltraListViewGroup g) { return g.Key == key; });
                if (group == null)
                {
                    throw new ArgumentException("No group with the key '" + key + "'.", "key");
                }
                return group;
            }
        }

        public UltraListViewGroup Add(UltraListViewGroup group)
        {
            group.owner = owner;
            groups.Add(group);
            owner.OnContentChanged();
            return group;
        }

        public bool Exists(string key)
        {
            return groups.Exists(delegate(UltraListViewGroup g) { return g.Key == key; });
        }

        /// <summary>Puts the groups (and so their headers) in the comparer's order.</summary>
        public void Sort(IComparer comparer)
        {
            groups.Sort(delegate(UltraListViewGroup x, UltraListViewGroup y) { return comparer.Compare(x, y); });
            owner.OnContentChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return groups.GetEnumerator();
        }
    }
}
