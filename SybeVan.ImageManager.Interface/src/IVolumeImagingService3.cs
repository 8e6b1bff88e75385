/*
 * Adds snapshot-chain queries: the shortest path to a snapshot, its redundant images, removing
 * images off that path through a ref error list, and a latest-connected check.
 */
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
	public interface IVolumeImagingService3 : IVolumeImagingService2, IVolumeImagingService, IFolderService
	{
		List<VolumeSnapshot> GetShortestPath(VolumeSnapshot snapshot);
		List<VolumeSnapshot> GetRedundantImages(VolumeSnapshot snapshot);
		List<VolumeSnapshot> RemoveImagesNotInTheShortestPath(VolumeSnapshot snapshot, ref List<string> errorList);
		bool IsLatestConnectedImage(VolumeSnapshot snapshot);
	}
}
