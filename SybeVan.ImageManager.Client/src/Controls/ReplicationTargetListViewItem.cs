/*
 * Wraps a replication target as a list view row. The constructor takes the row text from the
 * target name, adds path, status and queued-file sub items, keys the row by the target id and
 * picks an icon. The icon depends on the target's enabled and success flags, and is taken from one
 * of three parallel bitmap arrays indexed by the numeric destination type. RefreshContents rereads
 * the name, icon and sub items from the held target. RefreshStatus first asks the target to
 * refresh its status, then updates only the sub items and redraws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A ListViewItem that holds a ReplicationTarget.
    /// </summary>
    public class ReplicationTargetListViewItem : Infragistics.Win.UltraWinListView.UltraListViewItem
    {
        /// <summary>
        /// Returns, in list order, the rows whose target's IsSuccessful is false; an empty list
        /// view gives an empty list. Every item in the view must be a
        /// ReplicationTargetListViewItem, because the foreach casts each item and any other type
        /// throws InvalidCastException.
        /// </summary>
        public static List<ReplicationTargetListViewItem> FindAllFailures(Infragistics.Win.UltraWinListView.UltraListView listview)
        {
            List<ReplicationTargetListViewItem> failureTargets = new List<ReplicationTargetListViewItem>();

            foreach (ReplicationTargetListViewItem item in listview.Items)
            {
                if (!item.Target.IsSuccessful)
                {
                    failureTargets.Add(item);
                }
            }

            return failureTargets;
        }

        #region Private variables.

        /// <summary>
        /// RefreshIcon indexes this array and the two below by (int)Destination.Type. All three
        /// must stay in the same order, with one entry per destination type value; each has six
        /// entries, so a type value of 6 or more is out of range.
        /// </summary>
        private Bitmap[] NORMAL_ICONS = new Bitmap[] {
        Resources.Targets_Generic_32x32,
        Resources.Targets_USBHardDrive_32x32,
        Resources.Targets_NetworkFolder_32x32,
        Resources.ReplicationTarget_SftpServer_32x32,
        Resources.Targets_AmazonS3_32x32,
        Resources.Targets_Windows_Azure_32x32
    };

        private Bitmap[] DISABLED_ICONS = new Bitmap[] {
        Resources.Targets_Generic_Disabled_32x32,
        Resources.Targets_USBHardDrive_Disabled_32x32,
        Resources.Targets_NetworkFolder_Disabled_32x32,
        Resources.ReplicationTarget_SftpServer_Disabled_32x32,
        Resources.Targets_AmazonS3_Disabled_32x32,
        Resources.Targets_Windows_Azure_Disabled_32x32
    };

        private Bitmap[] FAILURE_ICONS = new Bitmap[] {
        Resources.Targets_Generic_Failure_32x32,
        Resources.Targets_USBHardDrive_Failure_32x32,
        Resources.Targets_NetworkFolder_Failure_32x32,
        Resources.ReplicationTarget_SftpServer_Failure_32x32,
        Resources.Targets_AmazonS3_Failure_32x32,
        Resources.Targets_Windows_Azure_Failure_32x32 
    };

        /// <summary>
        /// The target this row displays; set once in the constructor and read by every refresh.
        /// </summary>
        private SybeVan.ImageManager.Interface.ReplicationTarget m_target;

        #endregion

        #region Constructors.

        public ReplicationTargetListViewItem(SybeVan.ImageManager.Interface.ReplicationTarget target) :
            base(target.Name,
            new Infragistics.Win.UltraWinListView.UltraListViewSubItem[]
            { 
                new PathSubItem(target),
                new StatusSubItem(target),
                new FilesSubItem(target)
            }
            )
        {
            // Save the target.
            m_target = target;

            // Use the target ID for the key.
            base.Key = target.Id.ToString();

            // Setup the icon; handle the enabled, failure cases.
            this.RefreshIcon();
        }

        #endregion

        #region Public members.

        public SybeVan.ImageManager.Interface.ReplicationTarget Target
        {
            get
            {
                return m_target;
            }
        }

        /// <summary>
        /// Copies the name, icon and sub item values from m_target without calling
        /// m_target.RefreshStatus, so the status text shows whatever the target already holds.
        /// </summary>
        public void RefreshContents()
        {
            // Read the new target name.
            base.Value = m_target.Name;

            // Regenerate the icon.
            this.RefreshIcon();

            // Refresh the content in each subitem.
            // Don't refresh the target itself as that was probably done by the form itself.
            foreach (IReplicationTargetListViewSubItem subitem in base.SubItems)
            {
                subitem.RefreshContents(m_target);
            }
        }

        /// <summary>
        /// Pulls fresh status into the target, then copies it into the sub items. The row text and
        /// icon are left as they were, so a change in IsSuccessful only reaches the icon through
        /// RefreshContents.
        /// </summary>
        public void RefreshStatus()
        {
            // Refresh the target.
            m_target.RefreshStatus();

            // Refresh the content in each subitem.
            foreach (IReplicationTargetListViewSubItem subitem in base.SubItems)
            {
                subitem.RefreshContents(m_target);
            }

            // Refresh the control.
            if (base.UIElement != null)
            {
                // Redraws the row's on-screen element so the new sub item values appear; a row
                // with no UIElement is not redrawn here.
                base.UIElement.Invalidate(true);
            }
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Disabled is checked first, so a disabled target that also failed shows the disabled
        /// icon. Only an enabled target can show the failure icon. For example, an enabled target
        /// with IsSuccessful false and a type that casts to 2 gets FAILURE_ICONS[2].
        /// </summary>
        private void RefreshIcon()
        {
            // Setup the icon and exit.
            if (!m_target.IsEnabled)
            {
                base.Appearance.Image = DISABLED_ICONS[(int)m_target.Destination.Type];
                return;
            }
            else if (!m_target.IsSuccessful)
            {
                base.Appearance.Image = FAILURE_ICONS[(int)m_target.Destination.Type];
                return;
            }

            base.Appearance.Image = NORMAL_ICONS[(int)m_target.Destination.Type];
        }

        #endregion

        #region Private nested classes.

        /// <summary>
        /// Lets the refresh loops update each sub item through one call. Those loops cast every
        /// entry of SubItems to this interface, so any sub item added in the constructor must
        /// implement it.
        /// </summary>
        private interface IReplicationTargetListViewSubItem
        {
            void RefreshContents(SybeVan.ImageManager.Interface.ReplicationTarget target);
        }

        /// <summary>
        /// Item that displays the path to the target.
        /// </summary>
        private class PathSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IReplicationTargetListViewSubItem
        {
            public PathSubItem(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                this.RefreshContents(target);
            }

            public void RefreshContents(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                // Writes the protected itemValue field directly; each sub item recomputes its
                // value from the target passed in rather than from a stored copy.
                base.itemValue = target.FullPath;
            }
        }

        private class FilesSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IReplicationTargetListViewSubItem
        {
            public FilesSubItem(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                this.RefreshContents(target);
            }

            public void RefreshContents(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                base.itemValue = target.Status.QueuedFiles;
            }
        }

        /// <summary>
        /// Display a display string of the target's status as a subitem.
        /// </summary>
        private class StatusSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IReplicationTargetListViewSubItem
        {
            public StatusSubItem(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                // Populate.
                this.RefreshContents(target);
            }

            public void RefreshContents(SybeVan.ImageManager.Interface.ReplicationTarget target)
            {
                base.itemValue = target.Status.Text;
            }
        }

        #endregion
    }
}
