using System;
using System.IO;
using ImagingStandIn;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class VerifyTests
    {
        private readonly ServiceFixture service;

        public VerifyTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void AGoodImageVerifiesFromItsMd5FileAndADamagedOneIsMarkedFailedInTheBadLog()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("Watch thread started"), 20));

            // a sound full with its .md5 file; an incremental damaged after it was written, checked by the engine
            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", DateTime.Now.AddHours(-2));
            ImageMaker.Md5File(full);
            string damaged = Path.Combine(folder, "C_VOL-b001-i001.spi");
            string tmp = ImageFolder.Incremental(service.NewFolder(), "C_VOL-b001-i001.spi", full, DateTime.Now.AddHours(-1));
            byte[] bytes = File.ReadAllBytes(tmp);
            bytes[bytes.Length - 1] ^= 0xFF;
            File.WriteAllBytes(tmp, bytes);
            File.Move(tmp, damaged);

            // the watcher may hand on the two images in either order: wait for both verifications
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf")?["VerifyStatus"] is short
                                                     && ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i001.spi")?["VerifyStatus"] is short, 60),
                service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today));
            Assert.Equal(1, Convert.ToInt32(ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf")["VerifyStatus"]));
            Assert.Equal(StandInImage.FileMd5(full), ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf")["MD5"]);
            Assert.Equal(-1, Convert.ToInt32(ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i001.spi")["VerifyStatus"]));
            string log = service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today);
            Assert.Contains("MD5 verify succeeded: C_VOL-b001.spf", log);
            Assert.Contains("Sbrun verify failed: C_VOL-b001-i001.spi", log);
            Assert.Contains("imagemgr 501 C_VOL-b001-i001.spi", File.ReadAllText(Path.Combine(folder, "C_VOL-b001.bad.log")));
            service.Manager.DeletePolicy(policy);
        }

        [Fact]
        public void ASetWithoutItsFullImageDoesNotEndTheWatchAtTheDailyReverify()
        {
            // an incremental whose full image lies elsewhere, in a folder managed with consolidation off (so it is
            // verified at once); the daily run then re-verifies each set (Verify.CheckLastVerify)
            string folder = service.NewFolder();
            string full = ImageFolder.Full(service.NewFolder(), "D_VOL-b001.spf", DateTime.Today.AddDays(-3));
            ImageFolder.Incremental(folder, "D_VOL-b001-i001.spi", full, DateTime.Today.AddDays(-2));
            DateTime now = DateTime.Now;
            service.Manager.AddPolicy(new ImageManagerPolicy
            {
                watchPath = folder, dailyCollapseStart = new TimeSpan(now.Hour, now.Minute, now.Second + 2), keepDays = 5,
                keepDaysCollapseDaily = 20, keepDaysCollapseWeekly = 60, verifyDaysBetween = 7, verify = true
            });
            Guid policy = service.Find(folder).policyGuid;
            // the engine cannot follow its chain: it is marked failed
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy, "D_VOL-b001-i001.spi")?["VerifyStatus"] is short, 30),
                service.Manager.GetPolicyLog(policy, DateTime.Today));
            Assert.Equal(-1, Convert.ToInt32(ImageFolder.Entry(policy, "D_VOL-b001-i001.spi")["VerifyStatus"]));
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy, DateTime.Today).Contains("Verify files"), 30));

            // the watch goes on: an image that appears now is still catalogued
            ImageFolder.Full(folder, "C_VOL-b001.spf", now);
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy, "C_VOL-b001.spf") != null, 20),
                service.Manager.GetPolicyLog(policy, DateTime.Today));
            service.Manager.DeletePolicy(service.Find(folder));
        }
    }
}
