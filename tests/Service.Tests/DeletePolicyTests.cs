using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class DeletePolicyTests
    {
        private readonly ServiceFixture service;

        public DeletePolicyTests(ServiceFixture service)
        {
            this.service = service;
        }

        private static RegistryKey PolicyKey(Guid guid)
        {
            return Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey + "\\" + guid.ToString("B"));
        }

        [Fact]
        public void DeletePolicyStopsWatchingAndForgetsTheFolder()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Length > 0, 20));

            service.Manager.DeletePolicy(policy);
            Assert.Null(service.Find(folder));
            Assert.Null(PolicyKey(policy.policyGuid));
            // it can be managed again
            service.Manager.DeletePolicy(service.AddPolicy(folder));
        }

        [Fact]
        public void APolicyWhoseFirstSyncFailedCanBeDeleted()
        {
            // as at service start (ThreadProc) for a registered folder that is gone: the watch is kept, its sync fails
            string folder = Path.Combine(service.Root, "gone");
            Guid guid = Guid.NewGuid();
            DirectoryWatch dw;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ImageManagerSrvc.WatchesKey + "\\" + guid.ToString("B")))
            {
                key.SetValue(DirectoryWatch.pathKey, folder);
                dw = new DirectoryWatch(key, false);
            }
            lock (ImageManagerState.DirWatches.SyncRoot)
            {
                ImageManagerState.DirWatches.Add(guid, dw);
            }
            Assert.ThrowsAny<Exception>(() => dw.SyncFiles(false));

            service.Manager.DeletePolicy(new ImageManagerPolicy { policyGuid = guid });
            Assert.Null(Array.Find(service.Manager.GetPolicies(), p => p.policyGuid == guid));
            Assert.Null(PolicyKey(guid));
        }
    }
}
