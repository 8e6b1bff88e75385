using System;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class LogTests
    {
        private readonly ServiceFixture service;

        public LogTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void GetPolicyLogReturnsTheFolderLogFromTheGivenDay()
        {
            ImageManagerPolicy policy = service.AddPolicy(service.NewFolder());
            Assert.True(ServiceFixture.WaitFor(() => service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today).Contains("Watch thread started on " + policy.watchPath), 20));

            string log = service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today.AddDays(-3));
            Assert.Contains("Synchronize 0 database entries", log);
            Assert.Equal("", service.Manager.GetPolicyLog(policy.policyGuid, DateTime.Today.AddDays(1)));
            Assert.Equal("", service.Manager.GetPolicyLog(Guid.NewGuid(), DateTime.Today));
            Assert.Equal("", service.Manager.GetGlobalLog(DateTime.Today));
            service.Manager.DeletePolicy(policy);
        }
    }
}
