/*
 * Bundles a sort comparer, a display text, an icon and a SortType into one Infragistics value list
 * item, so a list of sort choices can hand the chosen comparer to the folder tree. The comparer is
 * stored as the item's DataValue and read back through Comparer. Each nested comparer takes two
 * tree node cells, finds the FolderNode behind each, and orders by one folder property. A cell
 * whose node is not a FolderNode compares equal to any other cell. The item owns its icon and
 * disposes it along with itself.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace SybeVan.ImageManager.Client.Controls
{
    public class ManagedFolderSortItem : ValueListItem
    {
        /// <summary>
        /// Set only by the public constructor; the serialization constructor leaves it at its
        /// default value.
        /// </summary>
        private readonly SortType m_sortType;

        /// <summary>
        /// The base call stores the comparer as DataValue and the text as the display text. The
        /// item takes over the icon and disposes it in Dispose, so the icon should not be an image
        /// that other code still uses.
        /// </summary>
        public ManagedFolderSortItem(Image icon, string text, IComparer comparer, SortType sortType)
            : base(comparer, text)
        {
            this.Appearance.Image = icon;
            this.m_sortType = sortType;
        }

        protected ManagedFolderSortItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The icon is released before the base disposes. Setting Appearance.Image to null stops a
        /// second Dispose call from disposing the same image again.
        /// </summary>
        public override void Dispose()
        {
            if (null != this.Appearance.Image)
            {
                ((Image)this.Appearance.Image).Dispose();
                this.Appearance.Image = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Casts DataValue back to the comparer that the public constructor stored there.
        /// </summary>
        public IComparer Comparer { get { return (IComparer)this.DataValue; } }

        public SortType SortType { get { return m_sortType; } }

        public class FailureComparer : IComparer
        {
            /// <summary>
            /// Picks the ordering used between two folders that are both failing or both not
            /// failing.
            /// </summary>
            public enum Criteria
            {
                Path,
                Priority,
            }

            private Criteria m_criteria;

            public FailureComparer(Criteria criteria)
            {
                this.m_criteria = criteria;
            }

            /// <summary>
            /// Failing folders sort first. If x is failing and y is not, the result is -1, so x
            /// comes before y in an ascending sort. Folders with the same failure state are then
            /// ordered by Path string order or by Priority. A null argument throws when its Node is
            /// read, and an argument that is not a cell fails the cast.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
                UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
                ManagedFolderTree.FolderNode xFolderNode = xCell.Node as ManagedFolderTree.FolderNode;
                ManagedFolderTree.FolderNode yFolderNode = yCell.Node as ManagedFolderTree.FolderNode;
                if (xFolderNode == null || yFolderNode == null)
                    return 0;
                else if (xFolderNode.IsFailing && !yFolderNode.IsFailing)
                    return -1;
                else if (!xFolderNode.IsFailing && yFolderNode.IsFailing)
                    return 1;
                else if (m_criteria == Criteria.Path)
                    return xFolderNode.Folder.Path.CompareTo(yFolderNode.Folder.Path);
                else
                    return xFolderNode.Folder.Priority.CompareTo(yFolderNode.Folder.Priority);
            }
        }

        public class NameComparer : IComparer
        {
            /// <summary>
            /// Orders folders by Folder.Path using string CompareTo, which is culture-sensitive.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
                UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
                ManagedFolderTree.FolderNode xFolderNode = xCell.Node as ManagedFolderTree.FolderNode;
                ManagedFolderTree.FolderNode yFolderNode = yCell.Node as ManagedFolderTree.FolderNode;
                if (xFolderNode == null || yFolderNode == null)
                    return 0;
                else
                    return xFolderNode.Folder.Path.CompareTo(yFolderNode.Folder.Path);
            }
        }

        public class PriorityComparer : IComparer
        {
            /// <summary>
            /// Ascending by Priority, so lower values sort first.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
                UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
                ManagedFolderTree.FolderNode xFolderNode = xCell.Node as ManagedFolderTree.FolderNode;
                ManagedFolderTree.FolderNode yFolderNode = yCell.Node as ManagedFolderTree.FolderNode;
                if (xFolderNode == null || yFolderNode == null)
                    return 0;
                else
                    return xFolderNode.Folder.Priority.CompareTo(yFolderNode.Folder.Priority);
            }
        }

        public class FileCountComparer : IComparer
        {
            /// <summary>
            /// Ascending by ImageFileCount. A node that is not a folder node ties with every other
            /// node, so its final position depends on the sort algorithm.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
                UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
                ManagedFolderTree.FolderNode xFolderNode = xCell.Node as ManagedFolderTree.FolderNode;
                ManagedFolderTree.FolderNode yFolderNode = yCell.Node as ManagedFolderTree.FolderNode;
                if (xFolderNode == null || yFolderNode == null)
                    return 0;
                else
                    return xFolderNode.Folder.ImageFileCount.CompareTo(yFolderNode.Folder.ImageFileCount);
            }
        }
		
        public class FolderSizeComparer : IComparer
        {
            /// <summary>
            /// Ascending by FolderUsedSpaceMB, using the same cell-to-folder lookup as the other
            /// comparers.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
                UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
                ManagedFolderTree.FolderNode xFolderNode = xCell.Node as ManagedFolderTree.FolderNode;
                ManagedFolderTree.FolderNode yFolderNode = yCell.Node as ManagedFolderTree.FolderNode;
                if (xFolderNode == null || yFolderNode == null)
                    return 0;
                else
                    return xFolderNode.Folder.FolderUsedSpaceMB.CompareTo(yFolderNode.Folder.FolderUsedSpaceMB);
            }
        }
		
    }
}
