using Xunit;

namespace ZalleDor.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void PhoneModesAreCategorisedAsPhone()
        {
            Assert.Equal("PH", RigInterface.PH_CWorDig("LSB"));
        }
    }
}
