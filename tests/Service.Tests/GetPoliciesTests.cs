using System;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class GetPoliciesTests
    {
        private readonly ServiceFixture service;

        public GetPoliciesTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void GetPoliciesListsEachManagedFolderWithItsValues()
        {
            string first = service.NewFolder(), second = service.NewFolder();
            ImageManagerPolicy policy = new ImageManagerPolicy
            {
                watchPath = first, dailyCollapseStart = new TimeSpan(22, 15, 0), deleteFilesPolicy = true, keepDays = 3,
                keepDaysCollapseDaily = 11, keepDaysCollapseWeekly = 40, keepCollapseFiles = true, collapse = false,
                verify = true, verifyDaysBetween = 6
            };
            service.Manager.AddPolicy(policy);
            ImageManagerPolicy other = service.AddPolicy(second);

            ImageManagerPolicy listed = service.Find(first);
            Assert.NotEqual(other.policyGuid, listed.policyGuid);
            Assert.Equal(new TimeSpan(22, 15, 0), listed.dailyCollapseStart);
            Assert.True(listed.deleteFilesPolicy);
            Assert.Equal(new[] { 3, 11, 40, 6 }, new[] { listed.keepDays, listed.keepDaysCollapseDaily, listed.keepDaysCollapseWeekly, listed.verifyDaysBetween });
            Assert.True(listed.keepCollapseFiles);
            Assert.False(listed.collapse);
            Assert.True(listed.verify);

            service.Manager.DeletePolicy(listed);
            service.Manager.DeletePolicy(other);
        }
    }
}
