// Stand-in for Infragistics.Win.UltraWinListView.UltraListViewGroup and its collection, written from the
// client's calls: items are shown under the header of the group they are assigned to.
using System.Collections;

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

    public class UltraListViewGroupsCollection : KeyedList<UltraListViewGroup>
    {
        private readonly UltraListView owner;

        internal UltraListViewGroupsCollection(UltraListView owner)
            : base("group", delegate(UltraListViewGroup g) { return g.Key; })
        {
            this.owner = owner;
        }

        public UltraListViewGroup Add(UltraListViewGroup group)
        {
            group.owner = owner;
            List.Add(group);
            owner.OnContentChanged();
            return group;
        }

        public bool Exists(string key)
        {
            return Find(key) != null;
        }

        /// <summary>Puts the groups (and so their headers) in the comparer's order.</summary>
        public void Sort(IComparer comparer)
        {
            List.Sort(delegate(UltraListViewGroup x, UltraListViewGroup y) { return comparer.Compare(x, y); });
            owner.OnContentChanged();
        }
    }
}
