/*
 * Builds one list view row per replicated snapshot. The row text is the formatted source snapshot,
 * or the deleted marker when it is gone. A single subitem shows the destination path with an icon
 * drawn from the job type and the target's state. The row's own icon is either the failure image
 * or a backup icon made from the snapshot. Each Dispose releases the image it holds.
 */
using System;
using System.Drawing;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;

using Infragistics.Win.UltraWinListView;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Shows a list item for a single incremental snapshot and the target location to which it has been replicated using HSR.
    /// </summary>
    public class HeadStartTargetListViewItem : UltraListViewItem
    {
        private HeadStartTarget m_target;

        public HeadStartTargetListViewItem(
            HeadStartJob job, 
            HeadStartTarget target)
            : base(
                (target.SourceSnapshot != null) ? DriveLetterFormatter.Format(target.SourceSnapshot) : Strings.HeadStartTargetItem_Deleted,
                new UltraListViewSubItem[]
                {
                    new DestinationSubItem(job, target)
                })
        {
            m_target = target;
            // Rows whose source was deleted get a null Key, so a lookup by snapshot filename never
            // finds them.
            Key = (m_target.SourceSnapshot != null) ? m_target.SourceSnapshot.Filename : null;

            // Only Failure picks the stock failure image; every other state shows the snapshot's
            // backup icon.
            if (m_target.State == HeadStartState.Failure)
            {
                Appearance.Image = Properties.Resources.Backups_Failure_16x16;
            }
            else
            {
                Appearance.Image = new BackupImageIcon(m_target.SourceSnapshot).Image;
            }
        }

        /// <summary>
        /// Clears the image after disposing it so the base disposal sees no image.
        /// </summary>
        public override void Dispose()
        {
            if (Appearance.Image != null)
            {
                ((Image)Appearance.Image).Dispose();
                Appearance.Image = null;
            }

            base.Dispose();
        }

        public HeadStartTarget Target
        {
            get { return m_target; }
        }

        /// <summary>
        /// Shows the target's current state in the icon.
        /// </summary>
        public void RefreshStatus()
        {
            // Updates only the row icon; the destination subitem keeps the state icon chosen when
            // it was built.
            Appearance.Image = (m_target.State == HeadStartState.Failure) ? Properties.Resources.Backups_Failure_16x16 : new BackupImageIcon(m_target.SourceSnapshot).Image;
        }

		public class DestinationSubItem : UltraListViewSubItem
		{
            /// <summary>
            /// Shows DestinationPath as stored, without the native path conversion
            /// HeadStartTargetItem applies to non-rooted paths.
            /// </summary>
            public DestinationSubItem(HeadStartJob job, HeadStartTarget target)
                : base(target.DestinationPath, null)
            {
                Appearance.Image = new HeadStartIcon(job.Type, target.State, HeadStartIconResolution._16x16).Image;
            }

            /// <summary>
            /// Disposes the subitem's own state icon before the base disposal.
            /// </summary>
            public override void Dispose()
            {
                if (Appearance.Image != null)
                {
                    ((Image)Appearance.Image).Dispose();
                    Appearance.Image = null;
                }

                base.Dispose();
            }
        }
    }
}
