/*
 * Shows one VolumeSnapshot as a list row: the main text is the formatted volume, followed by a
 * type sub-item and a sub-item holding the filename with its size. The icon switches to the
 * failure image for damaged snapshots, and the snapshot is kept so it can be read back through
 * Snapshot.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class BackupVolumeListViewItem : UltraListViewItem
    {
        #region Private Members

        private VolumeSnapshot m_snapshot;

        #endregion

        #region Constructors

        public BackupVolumeListViewItem(VolumeSnapshot snapshot)
            : base(DriveLetterFormatter.Format(snapshot.Volume), new UltraListViewSubItem[]
                {
                    new TypeSubItem(snapshot),
                    new FilenameSubItem(snapshot)
                })
        {
            m_snapshot = snapshot;
            Appearance.Image = m_snapshot.IsDamaged ? 
                Properties.Resources.Volume_Failure_16x16 : Properties.Resources.Volume_16x16;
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
            /// <summary>
            /// The text is the VolumeType enum value's name converted to upper case.
            /// </summary>
            public TypeSubItem(VolumeSnapshot snapshot)
                : base(snapshot.VolumeType.ToString().ToUpper(), null)
            {
            }
        }

        private class FilenameSubItem : UltraListViewSubItem
        {
            /// <summary>
            /// Produces text of the form "name (size)", where the size part is MegabyteRange.Format
            /// applied to FileSizeMB.
            /// </summary>
            public FilenameSubItem(VolumeSnapshot snapshot)
                : base(String.Format("{0} ({1})", snapshot.Filename, MegabyteRange.Format(snapshot.FileSizeMB)), null)
            {
            }
        }
        
        #endregion
    }
}
