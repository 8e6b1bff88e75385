using System;
using Microsoft.Win32;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class EditPolicyTests
    {
        private readonly ServiceFixture service;

        public EditPolicyTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void EditPolicyChangesTheRunningWatchAndTheRegistry()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            policy.keepDays = 12;
            policy.deleteFilesPolicy = true;
            policy.dailyCollapseStart = new TimeSpan(1, 5, 0);
            policy.verify = true;
            service.Manager.EditPolicy(policy);

            ImageManagerPolicy listed = service.Find(folder);
            Assert.Equal(12, listed.keepDays);
            Assert.True(listed.deleteFilesPolicy);
            Assert.Equal(new TimeSpan(1, 5, 0), listed.dailyCollapseStart);
            Assert.True(listed.verify);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey + "\\" + policy.policyGuid.ToString("B")))
            {
                Assert.Equal(12, key.GetValue(ImageManagerSrvc.retainKey));
                Assert.Equal(1, key.GetValue(ImageManagerSrvc.actionKey));
            }
            service.Manager.DeletePolicy(listed);
        }
    }
}
