using System;
using System.IO;
using System.Resources;
using Microsoft.Win32;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class AddPolicyTests
    {
        private readonly ServiceFixture service;

        public AddPolicyTests(ServiceFixture service)
        {
            this.service = service;
        }

        private static string Text(string name)
        {
            return new ResourceManager("SybeVan.ImageManager.Properties.Resources", typeof(ImageManagerState).Assembly).GetString(name);
        }

        [Fact]
        public void AddPolicyWatchesTheFolderAndKeepsItInTheRegistry()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy added = service.AddPolicy(folder);

            Assert.NotEqual(Guid.Empty, added.policyGuid);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey + "\\" + added.policyGuid.ToString("B")))
            {
                Assert.Equal(folder, key.GetValue(DirectoryWatch.pathKey));
                Assert.Equal(5, key.GetValue(ImageManagerSrvc.retainKey));
            }
            // the watch thread catalogues the folder and opens its log there
            Assert.True(ServiceFixture.WaitFor(() => Directory.GetFiles(folder, "ImageManager*.log").Length > 0, 20));
            service.Manager.DeletePolicy(added);
        }

        [Fact]
        public void AddPolicyRefusesAMissingOrAlreadyManagedPath()
        {
            Exception missing = Assert.ThrowsAny<Exception>(() => service.AddPolicy(Path.Combine(service.Root, "missing")));
            Assert.Equal(Text("Path_Not_Found"), missing.Message);

            string folder = service.NewFolder();
            ImageManagerPolicy added = service.AddPolicy(folder);
            Exception managed = Assert.ThrowsAny<Exception>(() => service.AddPolicy(folder));
            Assert.Equal(Text("Path_Already_Managed"), managed.Message);
            Assert.Single(Array.FindAll(service.Manager.GetPolicies(), p => p.watchPath == folder));
            service.Manager.DeletePolicy(added);
        }

        [Fact]
        public void CallsBeforeTheFoldersAreInitializedAreRefused()
        {
            // a service whose ThreadProc has not finished yet (fresh state in a domain of its own)
            AppDomain domain = AppDomain.CreateDomain("initializing", null, new AppDomainSetup { ApplicationBase = ServiceFixture.BinDir });
            try
            {
                domain.DoCallBack(CallBeforeInitialization);
                Assert.Equal(Text("Watch_Paths_Initializing"), domain.GetData("GetPolicies"));
                Assert.Equal(Text("Watch_Paths_Initializing"), domain.GetData("AddPolicy"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void CallBeforeInitialization()
        {
            IImageManager manager = new IImageManagerImpl();
            try { manager.GetPolicies(); } catch (Exception e) { AppDomain.CurrentDomain.SetData("GetPolicies", e.Message); }
            try { manager.AddPolicy(new ImageManagerPolicy { watchPath = "/" }); } catch (Exception e) { AppDomain.CurrentDomain.SetData("AddPolicy", e.Message); }
        }
    }
}
