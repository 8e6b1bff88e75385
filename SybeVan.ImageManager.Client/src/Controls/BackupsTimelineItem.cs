/*
 * Places a volume snapshot set on a timeline at the hour and minute of its snapshot time, shows a
 * failure image for damaged sets, and keeps the set for later lookup.
 */
using System.Drawing;

using Res = SybeVan.ImageManager.Client.Properties.Resources;

using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls {
    public class BackupsTimelineItem : TimelineItem {

        private VolumeSnapshotSet m_snapshotSet;

        public BackupsTimelineItem(VolumeSnapshotSet snapshotSet) :
            base((uint)snapshotSet.SnapshotTime.Hour, (uint)snapshotSet.SnapshotTime.Minute) {
            m_snapshotSet = snapshotSet;

            // Undamaged sets keep the base class's default image of null.
            if (m_snapshotSet.IsDamaged) {
                this.Image = Res.Backups_Point_Failure_12x12;
            }
        }

        public VolumeSnapshotSet SnapshotSet { get { return m_snapshotSet; } }
    }
}
