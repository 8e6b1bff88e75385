using System;
using System.IO;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class RetentionTests
    {
        private readonly ServiceFixture service;

        public RetentionTests(ServiceFixture service)
        {
            this.service = service;
        }

        // a full, two incrementals 10 days ago and two 3 days ago, managed with one keep-day
        private Guid Manage(string folder, bool delete)
        {
            DateTime day = DateTime.Today;
            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", day.AddDays(-12).AddHours(8));
            string i1 = ImageFolder.Incremental(folder, "C_VOL-b001-i001.spi", full, day.AddDays(-10).AddHours(9));
            string i2 = ImageFolder.Incremental(folder, "C_VOL-b001-i002.spi", i1, day.AddDays(-10).AddHours(12));
            string i3 = ImageFolder.Incremental(folder, "C_VOL-b001-i003.spi", i2, day.AddDays(-3).AddHours(9));
            ImageFolder.Incremental(folder, "C_VOL-b001-i004.spi", i3, day.AddDays(-3).AddHours(12));
            service.Manager.AddPolicy(new ImageManagerPolicy
            {
                watchPath = folder, dailyCollapseStart = new TimeSpan(3, 30, 0), keepDays = 1, keepDaysCollapseDaily = 30,
                keepDaysCollapseWeekly = 90, verifyDaysBetween = 7, collapse = true, deleteFilesPolicy = delete
            });
            return service.Find(folder).policyGuid;
        }

        [Fact]
        public void ConsolidatedIncrementalsPastKeepDaysAreMovedOrDeleted()
        {
            string moving = service.NewFolder(), deleting = service.NewFolder();
            Guid move = Manage(moving, false), delete = Manage(deleting, true);
            // each file is moved or deleted first and then taken out of the catalogue: wait for both
            Func<string, bool> gone = name => ImageFolder.Entry(move, name) == null && ImageFolder.Entry(delete, name) == null;
            Assert.True(ServiceFixture.WaitFor(() => File.Exists(Path.Combine(moving, "Incrementals", "C_VOL-b001-i002.spi"))
                                                     && !File.Exists(Path.Combine(deleting, "C_VOL-b001-i002.spi"))
                                                     && gone("C_VOL-b001-i001.spi") && gone("C_VOL-b001-i002.spi"), 60),
                service.Manager.GetPolicyLog(move, DateTime.Today) + service.Manager.GetPolicyLog(delete, DateTime.Today));

            // the 10-day-old incrementals (in C_VOL-b001-i002-cd.spi now) leave the folder and the catalogue,
            // the 3-day-old ones are kept
            foreach (string name in new[] { "C_VOL-b001-i001.spi", "C_VOL-b001-i002.spi" })
            {
                Assert.True(File.Exists(Path.Combine(moving, "Incrementals", name)));
                Assert.False(File.Exists(Path.Combine(moving, name)));
                Assert.False(File.Exists(Path.Combine(deleting, name)));
                Assert.False(File.Exists(Path.Combine(deleting, "Incrementals", name)));
                Assert.Null(ImageFolder.Entry(move, name));
                Assert.Null(ImageFolder.Entry(delete, name));
            }
            foreach (string folder in new[] { moving, deleting })
                foreach (string name in new[] { "C_VOL-b001-i002-cd.spi", "C_VOL-b001-i003.spi", "C_VOL-b001-i004.spi" })
                    Assert.True(File.Exists(Path.Combine(folder, name)));
            service.Manager.DeletePolicy(service.Find(moving));
            service.Manager.DeletePolicy(service.Find(deleting));
        }
    }
}
