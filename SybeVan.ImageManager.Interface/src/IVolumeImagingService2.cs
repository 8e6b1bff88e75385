/*
 * Adds snapshot-set lookup over a date range, and by Guid with a single-volume flag.
 */
using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
	public interface IVolumeImagingService2 : IVolumeImagingService, IFolderService
	{
		List<VolumeSnapshotSet> FindAllSnapshotSetsInRange(DateTime startDate, DateTime endDate);
		VolumeSnapshotSet FindSnapshotSet(Guid id, bool isSingleVolumeSet);
	}
}
