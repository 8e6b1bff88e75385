using System;
using System.IO;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class FileSpaceUsageTests
    {
        private readonly ServiceFixture service;

        public FileSpaceUsageTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void GetPolicyFileSpaceUsageCountsTheFolderAndMeasuresItsVolume()
        {
            string folder = service.NewFolder();
            ImageManagerPolicy policy = service.AddPolicy(folder);
            // the service's own files (log, index) stop growing once the watch thread waits for its next run
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains(" wait = "), 20));
            File.WriteAllBytes(Path.Combine(folder, "a.txt"), new byte[1000]);
            File.WriteAllBytes(Path.Combine(folder, "b.txt"), new byte[234]);
            FileInfo[] files = new DirectoryInfo(folder).GetFiles();
            long size = 0;
            foreach (FileInfo f in files)
                size += f.Length;

            ulong numFiles, totalSize, free, total;
            service.Manager.GetPolicyFileSpaceUsage(policy.policyGuid, out numFiles, out totalSize, out free, out total);

            Assert.Equal((ulong)files.Length, numFiles);
            Assert.Equal((ulong)size, totalSize);
            // the volume's sizes as df reports them (1K blocks)
            string[] df = ServiceFixture.Run("df", "-k --output=size,avail \"" + folder + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)[1]
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(ulong.Parse(df[0]) * 1024, total);
            Assert.InRange((double)free, ulong.Parse(df[1]) * 1024 - 100e6, ulong.Parse(df[1]) * 1024 + 100e6);
            service.Manager.DeletePolicy(policy);
        }
    }
}
