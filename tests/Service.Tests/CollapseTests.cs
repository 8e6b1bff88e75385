using System;
using System.IO;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class CollapseTests
    {
        private readonly ServiceFixture service;

        public CollapseTests(ServiceFixture service)
        {
            this.service = service;
        }

        // manages the folder with consolidation on; the watch thread starts once the catch-up consolidation (daily,
        // monthly, weekly) has ended
        private ImageManagerPolicy Manage(string folder)
        {
            service.Manager.AddPolicy(new ImageManagerPolicy
            {
                watchPath = folder, dailyCollapseStart = new TimeSpan(3, 30, 0), keepDays = 60, keepDaysCollapseDaily = 90,
                keepDaysCollapseWeekly = 180, verifyDaysBetween = 7, collapse = true
            });
            ImageManagerPolicy policy = service.Find(folder);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("Watch thread started"), 60),
                service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today));
            return policy;
        }

        [Fact]
        public void DaysOfIncrementalsConsolidateIntoDailiesAndTheDailiesIntoMonthlyAndWeeklyFiles()
        {
            // a full 40 days ago; incrementals 38 and 36 days ago (before the first month is over) and 8 days ago
            DateTime day = DateTime.Today;
            string folder = service.NewFolder();
            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", day.AddDays(-40).AddHours(8));
            string i1 = ImageFolder.Incremental(folder, "C_VOL-b001-i001.spi", full, day.AddDays(-38).AddHours(9));
            string i2 = ImageFolder.Incremental(folder, "C_VOL-b001-i002.spi", i1, day.AddDays(-38).AddHours(12));
            string i3 = ImageFolder.Incremental(folder, "C_VOL-b001-i003.spi", i2, day.AddDays(-36).AddHours(9));
            string i4 = ImageFolder.Incremental(folder, "C_VOL-b001-i004.spi", i3, day.AddDays(-8).AddHours(9));
            ImageFolder.Incremental(folder, "C_VOL-b001-i005.spi", i4, day.AddDays(-8).AddHours(12));

            // the folder's past days are consolidated as soon as it is managed
            Guid policy = Manage(folder).policyGuid;

            // each day's incrementals became one -cd file standing for the day's last one; the two dailies before the
            // first month's end became a -cm file, and the daily after it a -cw file that marks its daily for removal
            Assert.Equal(1, ImageFolder.Entry(policy, "C_VOL-b001-i002-cd.spi")["Collapsed"]);
            Assert.Equal(-3, ImageFolder.Entry(policy, "C_VOL-b001-i003-cd.spi")["Collapsed"]);
            Assert.Equal(3, ImageFolder.Entry(policy, "C_VOL-b001-i003-cd-cm.spi")["Collapsed"]);
            Assert.Equal(-3, ImageFolder.Entry(policy, "C_VOL-b001-i005-cd.spi")["Collapsed"]);
            Assert.Equal(2, ImageFolder.Entry(policy, "C_VOL-b001-i005-cd-cw.spi")["Collapsed"]);
            foreach (string name in new[] { "i001", "i002", "i004", "i005" })
                Assert.Equal(-1, ImageFolder.Entry(policy, "C_VOL-b001-" + name + ".spi")["Collapsed"]);
            Assert.True(File.Exists(Path.Combine(folder, "C_VOL-b001-i005-cd-cw.md5")));
            service.Manager.DeletePolicy(service.Find(folder));
        }

        [Fact]
        public void AnImageOfADayAlreadyConsolidatedJoinsThatDaysDailyAtTheNextDailyRunAndTheEarlierDailyGoes()
        {
            // a day's two incrementals become a daily when the folder is managed; a later one of that day comes after
            DateTime day = DateTime.Today;
            string folder = service.NewFolder();
            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", day.AddDays(-5).AddHours(8));
            string i1 = ImageFolder.Incremental(folder, "C_VOL-b001-i001.spi", full, day.AddDays(-3).AddHours(9));
            string i2 = ImageFolder.Incremental(folder, "C_VOL-b001-i002.spi", i1, day.AddDays(-3).AddHours(12));
            ImageManagerPolicy policy = Manage(folder);
            Assert.True(File.Exists(Path.Combine(folder, "C_VOL-b001-i002-cd.md5")));
            ImageFolder.Incremental(folder, "C_VOL-b001-i003.spi", i2, day.AddDays(-3).AddHours(15));
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i003.spi") != null, 30));

            // the daily run, in 2 seconds: the earlier daily and the late image become one daily, and the earlier
            // daily, its checksum file and its catalogue entry go
            DateTime now = DateTime.Now;
            policy.dailyCollapseStart = new TimeSpan(now.Hour, now.Minute, now.Second + 2);
            service.Manager.EditPolicy(policy);
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i003-cd.spi") != null
                                                     && ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i002-cd.spi") == null, 60),
                service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today));
            Assert.False(File.Exists(Path.Combine(folder, "C_VOL-b001-i002-cd.spi")));
            Assert.False(File.Exists(Path.Combine(folder, "C_VOL-b001-i002-cd.md5")));
            Assert.Equal(-1, ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i003.spi")["Collapsed"]);
            service.Manager.DeletePolicy(policy);
        }
    }
}
