/*
 * Checks how ForwardLevels turns forward levels into labels and back under the association of the
 * current licence. Each case installs a test licence first, because the same level gets different
 * labels: LVM reads "LVM" under RSB but "BM" under SYROVAN.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using Xunit;

namespace ChampionSeries.Tests.Objects
{
    public class ForwardLevelsTests
    {
        /// <summary>
        /// Round trip: Translate gives the label, and TryParse of that same label must give back
        /// the original level. Under RSB, CURRENT shows as "-".
        /// </summary>
        [Theory]
        [InlineData("RSB", ForwardLevel.CURRENT, "-")]
        [InlineData("RSB", ForwardLevel.LVM, "LVM")]
        [InlineData("SYROVAN", ForwardLevel.KM, "BZM")]
        [InlineData("SYROVAN", ForwardLevel.BM, "DZM")]
        [InlineData("SYROVAN", ForwardLevel.LVM, "BM")]
        public void Translate_AndBack(string association, ForwardLevel level, string label)
        {
            // The licence is set before any call so that both Translate and TryParse run under
            // that association.
            TestLicence.Use(association);
            Assert.Equal(label, ForwardLevels.Translate(level));
            Assert.True(ForwardLevels.TryParse(label, out ForwardLevel parsed));
            Assert.Equal(level, parsed);
        }

        /// <summary>
        /// Under SYROVAN, short and long spellings parse, and so does lower-case "d". Under RSB,
        /// "km" and an unknown code both fail and leave CURRENT in the out value.
        /// </summary>
        [Theory]
        [InlineData("SYROVAN", "BV", true, ForwardLevel.KM)]
        [InlineData("SYROVAN", "d", true, ForwardLevel.BM)]
        [InlineData("SYROVAN", "Bund", true, ForwardLevel.LVM)]
        [InlineData("RSB", "km", false, ForwardLevel.CURRENT)]
        [InlineData("RSB", "XY", false, ForwardLevel.CURRENT)]
        public void TryParse_ShortCodesAndCase(string association, string label, bool ok, ForwardLevel expected)
        {
            TestLicence.Use(association);
            Assert.Equal(ok, ForwardLevels.TryParse(label, out ForwardLevel parsed));
            Assert.Equal(expected, parsed);
        }
    }
}
