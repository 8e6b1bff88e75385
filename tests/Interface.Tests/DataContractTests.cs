using System;
using System.Collections.Generic;
using SybeVan.ImageManager.Interface;
using Xunit;

namespace SybeVan.ImageManager.Interface.Tests
{
    public class DataContractTests
    {
        [Fact]
        public void FolderLocationAndReplicationTargetSurvive()
        {
            ManagedFolder folder = new ManagedFolder { Id = Guid.NewGuid(), Path = "/srv/images", Description = "d", Priority = 3 };
            ManagedFolder folderCopy = Serialize.DataContractRoundTrip(folder);
            Assert.Equal(new object[] { folder.Id, "/srv/images", "d", (ushort)3 },
                new object[] { folderCopy.Id, folderCopy.Path, folderCopy.Description, folderCopy.Priority });

            Location location = new Location { Id = Guid.NewGuid(), Type = LocationType.Ftp, Name = "ftp", Path = "/in" };
            location["Port"] = 21;
            ReplicationTarget target = new ReplicationTarget { Id = Guid.NewGuid(), Name = "offsite", Destination = location, DestinationDirectory = "sub" };
            ReplicationTarget targetCopy = Serialize.DataContractRoundTrip(target);
            Assert.Equal("offsite", targetCopy.Name);
            Assert.Equal("/in/sub", targetCopy.FullPath);
            Assert.Equal(LocationType.Ftp, targetCopy.Destination.Type);
            Assert.Equal(21, targetCopy.Destination.FindProperty("port", 0));
            Assert.True(targetCopy.IsEnabled);
        }

        [Fact]
        public void LocationAndTargetWrittenWithoutPropertyListsStillRead()
        {
            ReplicationTarget target = Serialize.DataContractRoundTrip(
                new ReplicationTarget { Name = "offsite", Destination = new Location { Name = "ftp" } }, "Properties");
            Assert.Equal(0, target.PropertyCount);
            Assert.Equal(0, target.Destination.PropertyCount);
        }

        [Fact]
        public void PoliciesAndSettingsSurvive()
        {
            VerificationPolicy verification = Serialize.DataContractRoundTrip(
                new VerificationPolicy { VerifyNewImages = false, ReverifyInterval = 3, ChkdskVerifyLevel = AdvancedVerifyLevel.Weekly });
            Assert.False(verification.VerifyNewImages);
            Assert.True(verification.ReverifyExistingImages);
            Assert.Equal(3, verification.ReverifyInterval);
            Assert.Equal(5, verification.VirtualBootScreenshotDelayMinutes);
            Assert.Equal(AdvancedVerifyLevel.Weekly, verification.ChkdskVerifyLevel);

            RetentionPolicy retention = Serialize.DataContractRoundTrip(new RetentionPolicy { DaysToRetainIntraDailyImages = 9 });
            Assert.Equal((ushort)9, retention.DaysToRetainIntraDailyImages);
            Assert.True(retention.MonthlyRetentionIsSupported);
            Assert.Equal((short)12, retention.MonthsToRetainConsolidatedMonthlyImages);

            AgentSettings settings = Serialize.DataContractRoundTrip(new AgentSettings { AgentRetentionPolicy = new RetentionPolicy() });
            Assert.True(settings.AgentRetentionPolicyIsSupported);
            Assert.False(Serialize.DataContractRoundTrip(new AgentSettings()).AgentRetentionPolicyIsSupported);

            NotificationSettings notification = Serialize.DataContractRoundTrip(new NotificationSettings { InactivityDaysThreshold = 2 });
            Assert.Equal(2, notification.InactivityDaysThreshold);
            Assert.NotNull(notification.EmailSettings);
            Assert.Equal(25, notification.SmtpSettings.Port);
        }

        [Fact]
        public void SnapshotSetsHeadStartJobsAndActivitiesSurvive()
        {
            Guid fileId = Guid.NewGuid();
            VolumeSnapshotSet single = Serialize.DataContractRoundTrip(new VolumeSnapshotSet { FileId = fileId, ComputerName = "pc" });
            Assert.Equal(fileId, single.Id);

            HeadStartJob job = new HeadStartJob
            {
                Name = "standby", Type = HeadStartJobType.Vmdk,
                Destination = HeadStartDestination.Create(HeadStartJobType.Vmdk, @"C_VOL-b001.spf"),
                Targets = new List<HeadStartTarget> { new HeadStartTarget { Id = Guid.NewGuid(), DestinationPath = "/vm", DestinationFilename = "c.vhd" } }
            };
            HeadStartJob jobCopy = Serialize.DataContractRoundTrip(job);
            Assert.Equal("standby", jobCopy.Name);
            Assert.True(jobCopy.IsEnabled);
            Assert.IsType<HeadStartFileDestination>(jobCopy.Destination);
            Assert.Equal("C_VOL-b001.vmdk", jobCopy.Destination.Location);
            Assert.Equal("c.vhd", jobCopy.Targets[0].DestinationFilename);
            Assert.Equal(string.Empty, jobCopy.Targets[0].Status.Text);

            FolderInfoReport report = new FolderInfoReport
            {
                Activities = new List<Activity>
                {
                    new ReplicationActivity { Name = "r", ActivityType = ActivityType.Replication, LocationType = LocationType.Network },
                    new HeadStartActivity { Name = "h", ActivityType = ActivityType.HeadStart, JobType = HeadStartJobType.Vmdk, IsFailing = true }
                },
                ConsolidationFailures = new List<ConsolidationFailure> { new ConsolidationFailure { Volume = 'c', Filename = "C_VOL-b001-i002.spi", Reason = "r" } }
            };
            FolderInfoReport reportCopy = Serialize.DataContractRoundTrip(report);
            Assert.Equal(LocationType.Network, ((ReplicationActivity)reportCopy.Activities[0]).LocationType);
            Assert.Equal(HeadStartJobType.Vmdk, ((HeadStartActivity)reportCopy.Activities[1]).JobType);
            Assert.True(reportCopy.Activities[1].IsFailing);
            Assert.Equal('C', reportCopy.ConsolidationFailures[0].Volume);
        }
    }
}
