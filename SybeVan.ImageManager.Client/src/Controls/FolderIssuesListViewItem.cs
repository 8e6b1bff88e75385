/*
 * Builds a list view row for one managed-folder issue. The main text is a message chosen from the
 * issue's warning code and the notification thresholds, and a single sub-item holds the issue's
 * timestamp. The row shows a fixed issue icon and disposes that image when the row is disposed.
 */
using Infragistics.Win.UltraWinListView;
using System.Drawing;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    class FolderIssuesListViewItem : UltraListViewItem
    {
        public FolderIssuesListViewItem(ManagedFolder folder, ManagedFolderIssue issue, NotificationSettings notificationSettings)
            : base(GetText(folder, issue, notificationSettings),
                   new UltraListViewSubItem[] { new IssueTimeSubItem(issue) })
        {
            Appearance.Image = Resources.Activity_Issue_16x16;
        }


        public override void Dispose()
        {
            // The image is disposed and then cleared, so a second Dispose call skips it instead of
            // disposing it again.
            if (Appearance.Image != null)
            {
                ((Image)Appearance.Image).Dispose();
                Appearance.Image = null;
            }

            base.Dispose();
        }


        /// <summary>
        /// Returns a localized message for the specified managed folder issue.
        /// </summary>
        private static string GetText(ManagedFolder folder, ManagedFolderIssue issue, NotificationSettings notificationSettings)
        {
            // The integer code is cast to the Warning enum, and any code without a case below
            // falls to default.
            switch ((ManagedFolderIssue.Warning)issue.Code)
            {
                case ManagedFolderIssue.Warning.VolumeAlmostFull:
                    // The low free space percentage threshold is inserted into the localized
                    // format string.
                    return string.Format(Strings.ManagedFolderWarning_LowFreeSpace, notificationSettings.LowFreeSpacePercentThreshold);

                case ManagedFolderIssue.Warning.Inactivity:
                    // Parent and child folders get different inactivity messages, and both show
                    // the day threshold.
                    if (folder.FolderType == FolderType.StoreParent)
                        return string.Format(Strings.ManagedFolderWarning_ParentInactive, notificationSettings.InactivityDaysThreshold);
                    else
                        return string.Format(Strings.ManagedFolderWarning_ChildInactive, notificationSettings.InactivityDaysThreshold);

                default:
                    // Return unchanged (English) issue description.
                    return issue.Reason;
            }
        }


        public class IssueTimeSubItem : UltraListViewSubItem
        {
            public IssueTimeSubItem(ManagedFolderIssue issue)
            {
                // Sets the protected itemValue field directly from the issue's timestamp.
                itemValue = issue.Timestamp;
            }
        }
    }
}
