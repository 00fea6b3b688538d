using Xunit;

namespace RenbeRio.Tests
{
    public class BuildTests
    {
        [Fact]
        public void SolutionLoads()
        {
            Assert.NotNull(typeof(BuildTests).Assembly);
        }
    }
}
