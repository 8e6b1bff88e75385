/*
 * Carries one FolderDetailsSelectedItem to event handlers; it is set by the constructor and can be
 * replaced through the public setter.
 */
using System;

namespace SybeVan.ImageManager.Client.Controls
{
	public class FolderDetailsToolbarEventArgs : EventArgs
	{
		public FolderDetailsToolbarEventArgs(FolderDetailsSelectedItem selectedItem)
		{
			SelectedItem = selectedItem;   
		}


		public FolderDetailsSelectedItem SelectedItem { get; set; }
	}
}
