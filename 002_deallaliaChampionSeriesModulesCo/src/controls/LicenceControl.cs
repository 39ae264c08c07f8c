/*
 * Maps the current licence type to the lowest retransmission level it accepts and reports whether
 * a requested level reaches that threshold.
 */
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    class LicenceControl
    {
        /// <summary>
        /// Thresholds are 1 for Lecture, DEMO and SYROVAN_Demo, 2 for Basic, 3 for Spectator and
        /// ASSOCIATION, and 4 for Pro and Program. Info, the Advanced types and ContingentTypeI
        /// never pass, and any unlisted type also yields false. Example: Basic with level 1 returns
        /// false, with level 2 true.
        /// </summary>
        public static bool CheckRetransmission(int iRetransmissionlevel)
        {
            LicenceType lt = LicenceHost.CurrentLicence.LicenceType;
            switch (lt)
            {
                case LicenceType.Lecture:
                case LicenceType.DEMO:
                case LicenceType.SYROVAN_Demo:
                    if (iRetransmissionlevel > 0)
                        return true;
                    break;
                case LicenceType.Info:
                    break;
                case LicenceType.Basic:
                    if (iRetransmissionlevel >= 2)
                        return true;
                    break;
                case LicenceType.Spectator:
                case LicenceType.ASSOCIATION:
                    if (iRetransmissionlevel >= 3)
                        return true;
                    break;
                case LicenceType.Pro:
                    if (iRetransmissionlevel >= 4)
                        return true;
                    break;
                case LicenceType.Program:
                    if (iRetransmissionlevel >= 4)
                        return true;
                    break;

                    //Sonderfälle werden nicht unterstützt
                case LicenceType.AdvancedGuild:
                case LicenceType.AdvancedCenter:
                case LicenceType.AdvancedAssociation:
                case LicenceType.ContingentTypeI:
                    break;
            }
            return false;
        }
    }
}
