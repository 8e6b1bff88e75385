using System;
using System.IO;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class SubdirectoriesTests
    {
        private readonly ServiceFixture service;

        public SubdirectoriesTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void GetSubdirectoriesListsAFolderOrTheDrives()
        {
            string folder = service.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "one"));
            Directory.CreateDirectory(Path.Combine(folder, "two"));
            File.WriteAllText(Path.Combine(folder, "file.txt"), "");

            string[] dirs = service.Manager.GetSubdirectories(folder);
            Array.Sort(dirs);
            Assert.Equal(new[] { Path.Combine(folder, "one"), Path.Combine(folder, "two") }, dirs);
            Assert.Contains("/", service.Manager.GetSubdirectories(null));
        }
    }
}
