/*
 * Adds List-style helpers (iterate, search, test all, convert) over Infragistics tree node
 * collections, a sorted insert for activity nodes, and a lookup of the folder node that a tree
 * node belongs to. InsertSorted casts every existing node to ActivityNode, so it expects a
 * collection holding only activity nodes.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
	public static class ManagedFolderTreeExtensions
	{
		public static void ForEach(this TreeNodesCollection collection, Action<UltraTreeNode> action)
		{
			foreach (UltraTreeNode node in collection)
				action(node);
		}

		public static bool Exists(this TreeNodesCollection collection, Predicate<UltraTreeNode> match)
		{
			foreach (UltraTreeNode node in collection)
				if (match(node))
					return true;

			return false;
		}

		public static bool TrueForAll(this TreeNodesCollection collection, Predicate<UltraTreeNode> match)
		{
			foreach (UltraTreeNode node in collection)
				if (!match(node))
					return false;

			return true;
		}

		public static List<TOutput> ConvertAll<TOutput>(this TreeNodesCollection collection, Converter<UltraTreeNode, TOutput> converter)
		{
			var list = new List<TOutput>();

			foreach (UltraTreeNode node in collection)
				list.Add(converter(node));

			return list;
		}

		public static void InsertSorted(this TreeNodesCollection collection, ManagedFolderTree.ActivityNode node)
		{
			int i;
			// Scans backwards for the last node that sorts at or before the new one: by
			// ActivityType, then LocationType or JobType for those two types, then Name in the
			// current culture.
			for (i = collection.Count - 1; i >= 0; i--)
			{
				var activity = ((ManagedFolderTree.ActivityNode)collection[i]).Activity;
				if (node.Activity.ActivityType < activity.ActivityType) continue;
				if (node.Activity.ActivityType > activity.ActivityType) break;
				int comparison = 0;
				if (node.Activity.ActivityType == ActivityType.Replication)
					comparison = ((ReplicationActivity)node.Activity).LocationType.CompareTo(((ReplicationActivity)activity).LocationType);
				else if (node.Activity.ActivityType == ActivityType.HeadStart)
					comparison = ((HeadStartActivity)node.Activity).JobType.CompareTo(((HeadStartActivity)activity).JobType);
				if (comparison == -1) continue;
				if (comparison == 1) break;
				// If the names are also equal, the loop keeps scanning, so the new node lands
				// before existing equal nodes.
				comparison = string.Compare(node.Activity.Name, activity.Name, StringComparison.CurrentCulture);
				if (comparison == -1) continue;
				if (comparison == 1) break;
			}

			// Inserts just after the stopping node; a scan that ran past the start leaves i at -1,
			// which becomes 0.
			++i;
			if (i >= collection.Count)
				collection.Add(node);
			else
				collection.Insert(i, node);
		}

		public static ManagedFolderTree.FolderNode GetRelatedFolderNode(this UltraTreeNode node)
		{
			if (node == null)
				return null;

			// Looks only one level up; a grandchild of a folder node yields null.
			return node as ManagedFolderTree.FolderNode ?? node.Parent as ManagedFolderTree.FolderNode;
		}
	}
}
