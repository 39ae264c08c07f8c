/*
 * Gives tests a licence context without a licence file. It fills the application properties the
 * licence framework reads, creates a licence host if none exists and then replaces the host's
 * current licence with a club licence of the chosen association.
 */
using System.Drawing;
using System.IO;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Properties;

namespace ChampionSeries.Tests.Objects
{
    /// <summary>
    /// Puts an unsigned, number-less licence of the given association into the licence host, as
    /// the domain rules read it after the start-up checks. It licenses no member.
    /// </summary>
    internal static class TestLicence
    {
        /// <summary>
        /// Prefix of every property key set below.
        /// </summary>
        private const string P = "de.allalia.ChampionSeries.";

        public static void Use(string association)
        {
            // The instance is discarded; only constructing it matters before the static Get and
            // Set calls below.
            new ApplicationProperties();
            foreach (var kv in new[] { ("Application.Name", (object)"ChampionShot"), ("Application.URL", "localhost"),
                ("Application.Logo", new Bitmap(16, 16)), ("Framework.Licence.Modulus", ""),
                ("Framework.Licence.Exponent", ""), ("Framework.Licence.VerifyMode", "CHAMPIONSHOT"),
                ("Framework.Security.Licence.Path", Path.GetTempPath()), ("Framework.Security.Licence.FileExtension", "lic"),
                ("Framework.Security.Licence.UsedLicence", Path.Combine(Path.GetTempPath(), "cs_none.lic")),
                ("Framework.Security.Licence.DemoLicence", Path.Combine(Path.GetTempPath(), "cs_none_demo.lic")) })
            {
                // Only missing keys are set, so values already present are kept and a second call
                // changes no property.
                if (ApplicationProperties.Get(P + kv.Item1) == null) ApplicationProperties.Set(P + kv.Item1, kv.Item2);
            }
            // The host is created once per process; later calls only swap its licence.
            if (LicenceHost.Instance == null) LicenceHost.CreateInstance(null);
            // Every call overwrites the current licence, so the association passed last holds for
            // every test that follows.
            LicenceHost.CurrentLicence = new LicenceFile { Association = association, LicenceType = LicenceType.CLUB };
        }
    }
}
