/*
 * Checks AbstractTeam's aggregates through a minimal subclass: completeness against MaxSize,
 * per-series sums, total preresult, name lists and the NZQ flag. The helper S builds starters
 * whose Preresult is the result minus 10 and whose WKPNr is "W-" plus the name.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using Xunit;

namespace ChampionSeries.Tests.Objects
{
    public class AbstractTeamTests
    {
        private class TestTeam : AbstractTeam
        {
            public TestTeam(bool nzqManual) : base(nzqManual) { }
        }

        private static Starter2 S(string name, decimal result, params decimal[] series)
        {
            return new Starter2 { Name = name, WKPNr = "W-" + name, Result = result, Preresult = result - 10, Series = new List<decimal>(series) };
        }

        [Fact]
        public void TwoTeams_CountSumsAndOrder()
        {
            var full = new TestTeam(false) { MaxSize = 3 };
            full.Starter.AddRange(new[] { S("A", 170, 90, 80), S("B", 215, 85, 70, 60), S("C", 95, 95) });
            var partial = new TestTeam(false) { MaxSize = 3 };
            partial.Starter.AddRange(new[] { S("D", 0, 0), S("E", 99, 99) });
            partial.Starter[1].Anonym = true;

            Assert.True(full.IsComplete);
            Assert.False(partial.IsComplete);
            // Series are summed position by position: 90+85+95 = 270, 80+70 = 150, and 60 comes
            // from B alone, the only starter with a third series.
            Assert.Equal(new List<decimal> { 270, 150, 60 }, full.Series);
            Assert.Equal("270, 150, 60", full.SeriesString);
            // The preresults are 160 + 205 + 85 = 450.
            Assert.Equal(450m, full.TotalPreresult);
            Assert.False(full.ContainsStarterWithoutResult());
            // D's result of 0 counts as a starter without a result.
            Assert.True(partial.ContainsStarterWithoutResult());
            Assert.Equal("A, B, C", full.GetAllNames());
            // The anonymous starter E is listed by WKPNr "W-E" instead of by name.
            Assert.Equal("D 0; W-E 99", partial.GetAllNamesWithResult());
            Assert.Equal(new List<decimal> { 0, 99 }, partial.GetAllStarterSeries());
        }

        [Theory]
        [InlineData(false, false, true)]
        [InlineData(true, false, false)]
        [InlineData(true, true, true)]
        public void IsNZQ_ManualFlagOrStarters(bool manual, bool teamFlag, bool expected)
        {
            // With the manual flag set, TeamNZQ alone decides (cases two and three); without it,
            // starter B's NZQ makes the team NZQ.
            var team = new TestTeam(manual) { TeamNZQ = teamFlag };
            team.Starter.AddRange(new[] { S("A", 90, 90), S("B", 80, 80) });
            team.Starter[1].NZQ = true;
            Assert.Equal(expected, team.IsNZQ);
        }
    }
}
