/*
 * Maps a managed folder's type, state and running-activity flag to an icon resource name ending in
 * a resolution suffix, and loads that image on demand. The name is fixed at construction and also
 * returned by ToString. GetImage looks it up on each call and traces an error when it is missing.
 */
using System.Drawing;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
	public class ManagedFolderIcon
	{
		public ManagedFolderIcon(ManagedFolderTree.FolderNode folderNode, ManagedFolderIconResolution resolution)
		{
			ResourceId = GetResourceId(folderNode.Folder, folderNode.HasRunningActivities, resolution);
		}

		public static string GetResourceId(ManagedFolder folder, bool hasRunningActivities, ManagedFolderIconResolution resolution)
		{
			// Store parent folders use the Folder_Store prefix, and all other types use Folder
			// with the same suffix rules.
			if (folder.FolderType == FolderType.StoreParent)
			{
				switch (folder.State)
				{
				// Syncing and offline ignore running activities. Failure and warning switch to
				// running variants while activities run.
				case FolderState.Syncing:
					return string.Format("Folder_Store_Syncing{0}", resolution);
				case FolderState.Offline:
					return string.Format("Folder_Store_Offline{0}", resolution);
				case FolderState.Failure:
					// For example, a failing store with running activities yields
					// Folder_Store_RunningFailure followed by the resolution's text.
					return string.Format("Folder_Store{0}", hasRunningActivities ? string.Format("_RunningFailure{0}", resolution) : string.Format("_Failure{0}", resolution));
				case FolderState.Warning:
					return string.Format("Folder_Store{0}", hasRunningActivities ? string.Format("_Running{0}", resolution) : string.Format("_Warning{0}", resolution));
				default:
					return string.Format("Folder_Store{0}", hasRunningActivities ? string.Format("_Running{0}", resolution) : string.Format("{0}", resolution));
				}
			}
			else
			{
				switch (folder.State)
				{
				case FolderState.Syncing:
					return string.Format("Folder_Syncing{0}", resolution);
				case FolderState.Offline:
					return string.Format("Folder_Offline{0}", resolution);
				case FolderState.Failure:
					return string.Format("Folder{0}", hasRunningActivities ? string.Format("_RunningFailure{0}", resolution) : string.Format("_Failure{0}", resolution));
				case FolderState.Warning:
					return string.Format("Folder{0}", hasRunningActivities ? string.Format("_Running{0}", resolution) : string.Format("_Warning{0}", resolution));
				default:
					return string.Format("Folder{0}", hasRunningActivities ? string.Format("_Running{0}", resolution) : string.Format("{0}", resolution));
				}
			}
		}

		public Image GetImage()
		{
			// Returns null when the resource is absent.
			Image image = (Image) Properties.Resources.ResourceManager.GetObject(ResourceId);
			if (image == null)
			{
				Tracer.Instance.WriteLine("ERROR: Cannot find folder icon: {0}", ResourceId);
			}

			return image;
		}

		public string ResourceId { get; private set; }

		public override string ToString()
		{
			return ResourceId;
		}
	}
}
