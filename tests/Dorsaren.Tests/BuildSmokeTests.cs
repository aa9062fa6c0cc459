using Xunit;

namespace Dorsaren.Tests
{
    public class BuildSmokeTests
    {
        [Fact]
        public void AddinAssemblyLoads()
        {
            Assert.Equal("Dorsaren", System.Reflection.Assembly.Load("Dorsaren").GetName().Name);
        }
    }
}
