using System;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;
using Xunit;

namespace Client.Tests
{
    /// <summary>The image names the icon classes build from states and types all name real resources.</summary>
    public class ResourceNamesTests
    {
        static Activity NewActivity(ActivityType type, ActivityState state, bool failing, int subtype)
        {
            Activity activity = (type == ActivityType.Replication) ? new ReplicationActivity { LocationType = (LocationType)subtype }
                : (type == ActivityType.HeadStart) ? new HeadStartActivity { JobType = (HeadStartJobType)subtype }
                : new Activity();
            activity.ActivityType = type;
            activity.State = state;
            activity.IsFailing = failing;
            return activity;
        }

        [Fact]
        public void ActivityAndHeadStartIconsResolveForEveryTypeAndState()
        {
            foreach (ActivityType type in Enum.GetValues(typeof(ActivityType)))
                foreach (ActivityState state in Enum.GetValues(typeof(ActivityState)))
                    foreach (bool failing in new[] { false, true })
                        foreach (int subtype in Enum.GetValues(type == ActivityType.HeadStart ? typeof(HeadStartJobType) : typeof(LocationType)))
                        {
                            ActivityIcon icon = new ActivityIcon(NewActivity(type, state, failing, subtype), ActivityIconResolution._16x16);
                            Assert.True(icon.Image != null, icon.ResourceId);
                            if (type == ActivityType.HeadStart)
                            {
                                icon = new ActivityIcon(NewActivity(type, state, failing, subtype), ActivityIconResolution._48x48);
                                Assert.True(icon.Image != null, icon.ResourceId);
                            }
                        }

            foreach (HeadStartJobType jobType in Enum.GetValues(typeof(HeadStartJobType)))
                foreach (HeadStartState state in Enum.GetValues(typeof(HeadStartState)))
                {
                    HeadStartIcon icon = new HeadStartIcon(jobType, state, HeadStartIconResolution._16x16);
                    Assert.True(icon.Image != null, icon.ResourceId);
                }
        }

        [Fact]
        public void FolderAndImageIconsResolveForEveryState()
        {
            foreach (FolderType type in Enum.GetValues(typeof(FolderType)))
                foreach (FolderState state in Enum.GetValues(typeof(FolderState)))
                    foreach (bool running in new[] { false, true })
                        foreach (ManagedFolderIconResolution resolution in new[] { ManagedFolderIconResolution._16x16, ManagedFolderIconResolution._48x48 })
                        {
                            string id = ManagedFolderIcon.GetResourceId(new ManagedFolder { FolderType = type, State = state }, running, resolution);
                            Assert.True(Resources.ResourceManager.GetObject(id) != null, id);
                        }

            foreach (VolumeSnapshot snapshot in new[] { null, new VolumeSnapshot { IsDamaged = true }, new VolumeSnapshot { IsEncrypted = true }, new VolumeSnapshot() })
            {
                BackupImageIcon icon = new BackupImageIcon(snapshot);
                Assert.True(icon.Image != null, icon.ResourceId);
            }
        }
    }
}
