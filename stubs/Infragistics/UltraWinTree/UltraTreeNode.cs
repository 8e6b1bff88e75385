// Stand-in for the Infragistics.Win.UltraWinTree node types (UltraTreeNode, TreeNodesCollection, Override,
// UltraTreeNodeCell, ShowExpansionIndicator, SortType), written from the client's calls. The client has no tree
// control from this namespace; its nodes use these as a node hierarchy: keys, texts, parents, child collections
// (kept in text order when their Override sorts ascending), expansion and per-node display settings.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public enum ShowExpansionIndicator
    {
        Default,
        Never,
        CheckOnDisplay,
        CheckOnExpand
    }

    public enum SortType
    {
        Default,
        None,
        Ascending
    }

    public class UltraTreeNode
    {
        private readonly TreeNodesCollection nodes;
        private readonly Override nodeOverride = new Override();
        internal UltraTreeNode parent;

        public UltraTreeNode(string key, string text)
        {
            nodes = new TreeNodesCollection(this);
            Key = key;
            Text = text;
        }

        public string Key { get; set; }

        public string Text { get; set; }

        public bool Expanded { get; set; }

        /// <summary>The node whose Nodes hold this one, or null.</summary>
        public UltraTreeNode Parent
        {
            get { return parent; }
        }

        public TreeNodesCollection Nodes
        {
            get { return nodes; }
        }

        /// <summary>This node's own display settings (image, expanded image, expansion indicator, spacing).</summary>
        public Override Override
        {
            get { return nodeOverride; }
        }

        /// <summary>Disposes the child nodes; node classes release their own resources and call this.</summary>
        public virtual void Dispose()
        {
            foreach (UltraTreeNode node in nodes.List.ToArray())
            {
                node.Dispose();
            }
        }
    }

    public class TreeNodesCollection : IEnumerable
    {
        private readonly UltraTreeNode owner;
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly Override nodesOverride = new Override();

        internal TreeNodesCollection(UltraTreeNode owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return nodes[index]; }
        }

        /// <summary>Settings for the nodes of this collection; Sort = Ascending keeps them in text order.</summary>
        public Override Override
        {
            get { return nodesOverride; }
        }

        /// <summary>Adds the node at the end, or at its text's place when the collection sorts ascending.</summary>
        public UltraTreeNode Add(UltraTreeNode node)
        {
            int index = nodes.Count;
            if (nodesOverride.Sort == SortType.Ascending)
            {
                index = nodes.FindIndex(delegate(UltraTreeNode n)
                {
                    return string.Compare(n.Text, node.Text, StringComparison.CurrentCulture) > 0;
                });
                if (index < 0)
                {
                    index = nodes.Count;
                }
            }
            Insert(index, node);
            return node;
        }

        public void Insert(int index, UltraTreeNode node)
        {
            node.parent = owner;
            nodes.Insert(index, node);
        }

        internal List<UltraTreeNode> List
        {
            get { return nodes; }
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class Override
    {
        private Appearance nodeAppearance;

        internal Override()
        {
        }

        public Appearance NodeAppearance
        {
            get { return nodeAppearance ?? (nodeAppearance = new Appearance()); }
        }

        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }

        public SortType Sort { get; set; }
    }

    /// <summary>A node's cell, as handed to sort comparers.</summary>
    public class UltraTreeNodeCell
    {
        private readonly UltraTreeNode node;

        public UltraTreeNodeCell(UltraTreeNode node)
        {
            this.node = node;
        }

        public UltraTreeNode Node
        {
            get { return node; }
        }
    }
}
