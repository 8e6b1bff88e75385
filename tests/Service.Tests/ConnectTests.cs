using System;
using System.IO;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class ConnectTests
    {
        private readonly ServiceFixture service;

        public ConnectTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void RightPasswordGivesAManagerAndWrongPasswordGivesNull()
        {
            Assert.True(service.Factory.TestConnection());
            IImageManager manager = service.Factory.CreateIImageManager(service.Password);
            Assert.NotNull(manager);
            Assert.True(manager.TestConnection());
            Assert.Null(service.Factory.CreateIImageManager(service.Password + "x"));
            Assert.Null(service.Factory.CreateIImageManager(""));
        }

        [Fact]
        public void WithoutAPasswordSettingAnyCallerIsAccepted()
        {
            // a service whose config lacks "Image Manager Password" (the factory run in a domain with such a config)
            string config = Path.Combine(service.Root, "nopassword.config");
            File.WriteAllText(config, "<configuration><appSettings /></configuration>");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = ServiceFixture.BinDir, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("nopassword", null, setup);
            try
            {
                domain.DoCallBack(CreateWithAnyPassword);
                Assert.Equal(true, domain.GetData("created"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void CreateWithAnyPassword()
        {
            AppDomain.CurrentDomain.SetData("created", new IImageManagerFactoryImpl().CreateIImageManager("anything") != null);
        }
    }
}
