using System;
using System.IO;
using ImagingStandIn;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class WatchTests
    {
        private readonly ServiceFixture service;

        public WatchTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ImagesAppearingInAManagedFolderAreCataloguedAndADeletedOneRemoved()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("Watch thread started"), 20));

            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", DateTime.Now.AddHours(-2));
            ImageFolder.Incremental(folder, "C_VOL-b001-i001.spi", full, DateTime.Now.AddHours(-1));
            ImageMaker.KeyFile(Path.Combine(folder, "C_VOL.spk"), StandInImage.Read(full).FileSetGuid, "secret");
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Catalogue(policy.policyGuid).Rows.Count == 2, 30));
            Assert.Equal(0, ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i001.spi")["Collapsed"]);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains(Path.Combine(folder, "C_VOL.spk") + " added"), 20));

            File.Delete(Path.Combine(folder, "C_VOL-b001-i001.spi"));
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("C_VOL-b001-i001.spi removed from database"), 30));
            Assert.Null(ImageFolder.Entry(policy.policyGuid, "C_VOL-b001-i001.spi"));
            Assert.NotNull(ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf"));
            service.Manager.DeletePolicy(policy);
        }

        [Fact]
        public void AnImageRenamedInAManagedFolderIsCataloguedUnderItsNewName()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("Watch thread started"), 20));
            string full = ImageFolder.Full(folder, "C_VOL-b001.spf", DateTime.Now.AddHours(-1));
            Assert.True(ServiceFixture.WaitFor(() => ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf") != null, 30));

            // a rename(2), as mv or a file share makes it (Mono's File.Move links and unlinks instead: see the README)
            ServiceFixture.Run("/bin/mv", "\"" + full + "\" \"" + Path.Combine(folder, "C_VOL-b002.spf") + "\"");
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("C_VOL-b001.spf renamed to C_VOL-b002.spf"), 30));
            Assert.NotNull(ImageFolder.Entry(policy.policyGuid, "C_VOL-b002.spf"));
            Assert.Null(ImageFolder.Entry(policy.policyGuid, "C_VOL-b001.spf"));
            service.Manager.DeletePolicy(policy);
        }
    }
}
