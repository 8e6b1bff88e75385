/*
 * Shows one VolumeSnapshot as a list row with the formatted volume as main text, followed by
 * filename, type and size sub-items. The filename cell carries its own icon for the snapshot's
 * state, while the row icon is always the plain volume image. The snapshot is kept so it can be
 * read back through Snapshot.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartImagesListViewItem : UltraListViewItem
    {
        #region Private Members

        private VolumeSnapshot m_snapshot;

        #endregion

        #region Constructors

        public HeadStartImagesListViewItem(VolumeSnapshot snapshot)
            : base(DriveLetterFormatter.Format(snapshot.Volume), new UltraListViewSubItem[]
                {
                    new FilenameSubItem(snapshot),
                    new TypeSubItem(snapshot),
                    new FileSizeSubItem(snapshot)
                })
        {
            m_snapshot = snapshot;
            Appearance.Image = Properties.Resources.Volume_16x16;
        }

        #endregion

        #region Public Properties

        public VolumeSnapshot Snapshot
        {
            get { return m_snapshot; }
        }

        #endregion

        #region Sub Item Classes

        private class TypeSubItem : UltraListViewSubItem
        {
            public TypeSubItem(VolumeSnapshot snapshot)
                : base(snapshot.VolumeType.ToString().ToUpper(), null)
            {
            }
        }

        private class FilenameSubItem : UltraListViewSubItem
        {
            public FilenameSubItem(VolumeSnapshot snapshot)
                : base(snapshot.Filename, null)
            {
                // Damage takes precedence over encryption, so a snapshot that is both damaged and
                // encrypted shows the failure icon. Only undamaged encrypted snapshots get the
                // encrypted icon, and all the rest get the plain backup icon.
                if (snapshot.IsDamaged)
                {
                    Appearance.Image = Properties.Resources.Backups_Failure_16x16;
                }
                else if (snapshot.IsEncrypted)
                {
                    Appearance.Image = Properties.Resources.Backups_Encrypted_16x16;
                }
                else
                {
                    Appearance.Image = Properties.Resources.Backups_16x16;
                }
            }
        }

        private class FileSizeSubItem : UltraListViewSubItem
        {
            /// <summary>
            /// The size text is MegabyteRange.Format applied to FileSizeMB.
            /// </summary>
            public FileSizeSubItem(VolumeSnapshot snapshot)
                : base(MegabyteRange.Format(snapshot.FileSizeMB), null)
            {
            }
        }

        #endregion
    }
}
