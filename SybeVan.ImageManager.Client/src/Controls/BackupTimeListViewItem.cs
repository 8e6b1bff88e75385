/*
 * Shows one VolumeSnapshotSet as a list row whose text is the set's formatted snapshot time. The
 * icon marks whether the set is damaged, and the set is kept so it can be read back through
 * SnapshotSet.
 */
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    public class BackupTimeListViewItem : UltraListViewItem
    {
        #region Private Members

        private VolumeSnapshotSet m_snapshotSet;

        #endregion

        #region Constructors

        public BackupTimeListViewItem(VolumeSnapshotSet snapshotSet)
            : base(DateTimeFormatter.FormatTime(snapshotSet.SnapshotTime), new UltraListViewSubItem[] { })
        {
            m_snapshotSet = snapshotSet;
            // Damaged sets get the failure icon and all others the backup point icon.
            Appearance.Image = m_snapshotSet.IsDamaged ? Resources.Backups_Failure_16x16 : Resources.Backups_Point_16x16;
        }

        #endregion

        #region Public Properties

        public VolumeSnapshotSet SnapshotSet
        {
            get { return m_snapshotSet; }
        }

        #endregion

    }
}
