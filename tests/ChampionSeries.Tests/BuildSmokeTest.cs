/*
 * One xUnit fact that always passes, so the run confirms the test assembly loads and runs.
 */
using Xunit;

namespace ChampionSeries.Tests
{
    public class BuildSmokeTest
    {
        [Fact]
        public void TestAssemblyLoads() => Assert.True(true);
    }
}
