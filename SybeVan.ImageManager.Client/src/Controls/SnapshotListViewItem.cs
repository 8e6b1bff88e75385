using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// One image file of a folder's snapshot list: point in time, then volume, volume size,
    /// filename and file size (the order of FolderDetailsControl's columns).
    /// </summary>
    public class SnapshotListViewItem : UltraListViewItem
    {
        #region Private Members

        private VolumeSnapshot m_snapshot;

        #endregion

        #region Constructors

        public SnapshotListViewItem(VolumeSnapshot snapshot)
            : base(DateTimeFormatter.FormatFull(snapshot.SnapshotTime), new UltraListViewSubItem[]
                {
                    new UltraListViewSubItem(DriveLetterFormatter.Format(snapshot.Volume), null),
                    new UltraListViewSubItem(new ByteSize((double)snapshot.VolumeSizeMB, ByteUnit.MB).ToString(), null),
                    new UltraListViewSubItem(snapshot.Filename, null),
                    new UltraListViewSubItem(new ByteSize(snapshot.FileSizeMB, ByteUnit.MB).ToString(), null)
                })
        {
            m_snapshot = snapshot;
            Appearance.Image = new BackupImageIcon(snapshot).Image;
        }

        #endregion

        #region Public Properties

        public VolumeSnapshot Snapshot
        {
            get { return m_snapshot; }
        }

        #endregion

        public override void Dispose()
        {
            if (Appearance.Image != null)
            {
                ((System.Drawing.Image)Appearance.Image).Dispose();
                Appearance.Image = null;
            }
            base.Dispose();
        }
    }
}
