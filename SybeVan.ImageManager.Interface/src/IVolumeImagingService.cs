/*
 * Declares a volume imaging contract on top of IFolderService: the latest backup time, date-based
 * success and snapshot-set queries, listing a set's snapshots, and removing a snapshot.
 */
using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
	public interface IVolumeImagingService : IFolderService
	{
		DateTime LatestBackupTime { get; }

		bool IsSuccessfulOn(DateTime date);

		List<VolumeSnapshotSet> FindAllSnapshotSetsOn(DateTime date);

		List<VolumeSnapshot> FindAllSnapshots(VolumeSnapshotSet set);

		void Remove(VolumeSnapshot snapshot);
	}
}
