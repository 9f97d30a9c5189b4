using SmartLock.Etc_1.License_Manage;
using Xunit;

namespace SmartLock.Tests
{
    public class LicenseManagerTests
    {
        [Fact]
        public void Use_is_refused_when_the_licence_page_cannot_be_had()
        {
            // Passes only where the licence page cannot be fetched; nothing here arranges that.
            Assert.False(new License_Manager().Is_Allow_ProgramUse());
        }

        [Fact]
        public void The_use_period_counted_from_the_release_date_has_ended()
        {
            // Holds only once today is past the period from the release date.
            Assert.True(new License_Manager().Is_Expired_OfUseDuration());
        }
    }
}
