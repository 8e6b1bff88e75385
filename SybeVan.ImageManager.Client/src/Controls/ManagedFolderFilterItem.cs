/*
 * Dropdown filter entry whose data value is a predicate over managed folder tree nodes, shown with
 * an icon and text. The item disposes the icon when it is disposed.
 */
using System;
using Infragistics.Win;
using SybeVan.ImageManager.Interface;
using System.Drawing;

namespace SybeVan.ImageManager.Client.Controls
{
	internal class ManagedFolderFilterItem : ValueListItem
	{
		public ManagedFolderFilterItem(Image icon, string text, Predicate<ManagedFolderTree.FolderNode> match)
			: base(match, text)
		{
			Appearance.Image = icon;
		}
		protected ManagedFolderFilterItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public override void Dispose()
		{
			// Dispose the image since it is not managed elsewhere.
			if (Appearance.Image != null)
			{
				((Image)Appearance.Image).Dispose();
				Appearance.Image = null;
			}

			base.Dispose();
		}

		public Predicate<ManagedFolderTree.FolderNode> Match
		{
			get
			{
				// Returns the predicate given to the constructor, which the base class stores as
				// DataValue.
				return (Predicate<ManagedFolderTree.FolderNode>)DataValue;
			}
		}
	}
}
