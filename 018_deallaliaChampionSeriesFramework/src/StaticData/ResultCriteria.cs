/*
 * Describes one criterion for ranking or breaking ties between results: a numeric Id that is read
 * as CriteriaType by a plain cast, plus a description, a sort position and a value. The enum gives
 * most criteria a number in the hundreds, grouped by region. Several names are aliases that share
 * one number with another member.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class ResultCriteria
    {
        /// <summary>
        /// Aliases share values: Airbo101 and GroessteAnzahlZensur10undX are both 611. As a result,
        /// ToString on 611 may give any of the names for it, and a switch cannot use two names for
        /// the same number as separate cases.
        /// </summary>
        public enum CriteriaType
        {
            #region "Treff- und Ringzahlwertung"
            R100_HighestLastSeries               = 100,
            R110_PlayOff1to3_OrHighestLastSeries = 110,
            R120_PlayOff1to6_OrHighestLastSeries = 120,
            R150_PlayOff1to3_OrHighest2ndRun     = 150,
            R160_BestLowestShot                  = 160,
            R170_BetterTargetResult              = 170,
            R180_HighestHitCount                 = 180,
            R200_BestShotValues                  = 200,
            R201_BestShotValues_UsingSeries      = 201,
            R203_BestShotValues_LastSeries       = 203,
            R220_HighestInnerTenCount            = 220,
            R230_BestResultTenthRing             = 230,

            R500_LowestBadValueCount             = 500,
            R510_HighestLastShot                 = 510,
            R520_HighestInnerSixCount            = 520,
            R530_DistanceOfWorstShot_Armbrust    = 530,
            R540_PlayOf1to3_OrMissedShot         = 540,
            R550_DistanceOfLastShot              = 550,

            R610_ArcheryIndoor_109               = 610,
            R611_ArcheryIndoor_10X               = 611,
            R620_ArcheryOutdoor_10X              = 620,
            R630_ArcheryField_65                 = 630,

            R640_Archery3DHitZone                = 640,

            /// <summary>
            /// Placed after the 6xx entries, but every member has an explicit number, so where it
            /// is declared does not change any value.
            /// </summary>
            R570_HighestTenCount                 = 570,

            // Namen, unter denen die Bogen-Eingabe (002 ArcheryRunPanel, R6xx_Archery_Count) dieselben
            // Kriterien nennt
            GroessteAnzahlZensur10und9           = R610_ArcheryIndoor_109,
            GroessteAnzahlZensur10undX           = R611_ArcheryIndoor_10X,
            GroessteAnzahlZensur10und9_DMS       = R620_ArcheryOutdoor_10X,
            GroessteAnzahlZensur6und5_Feldbogen  = R630_ArcheryField_65,
            GroessteAnzahlZensur10und9_3D        = R640_Archery3DHitZone,
            AirboRound1110                       = R610_ArcheryIndoor_109,
            Airbo101                             = R611_ArcheryIndoor_10X,
            Bogen121                             = R620_ArcheryOutdoor_10X,
            Series66                             = R630_ArcheryField_65,
            SerieRound21110                      = R640_Archery3DHitZone,
            // Serien- und Braunschweiger Wertung: die Bogen-Eingabe behandelt sie wie "kein
            // Stechkriterium"; CS_RESULT_CRITERIA der Vorlagen führt sie nicht
            Series                               = 1,
            Brunswickscheibe                     = 2,
            #endregion

            #region "Treffwertung"
            R700_DistanceOfWorstShot             = 700,
            R701_DistanceOfWorstShot_LastSeries  = 701,
            // Zentrumsabstand des schlechtesten Schusses, dann des nächstschlechteren usw.
            Zentrumsabstand_schlechtester_Schuss_suksessive = 702,
            #endregion

            #region "Sonstige Wertung"
            R900_AgeOfStarter                    = 900,
            R910_BestTeiler                      = 910,
            #endregion

            #region "Manuelle Wertung"
            R990_ManualSorting                   = 990
            #endregion
        }

        public int Id { get; set; }
        /// <summary>
        /// The cast does not check the value: Id 999, or the default Id 0, yields a CriteriaType
        /// that no member is named for.
        /// </summary>
        public CriteriaType Criteriatype { get { return (CriteriaType) this.Id ; } }
        public string Description { get; set; }
        public int Order { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Leaves Id and Order at 0 and Description and Value at null.
        /// </summary>
        public ResultCriteria()
        {
        }

        /// <summary>
        /// Order becomes 0.
        /// </summary>
        public ResultCriteria(int iId, string sDescription) : this(iId, sDescription, 0) {}
        
        /// <summary>
        /// Description becomes "", not null.
        /// </summary>
        public ResultCriteria(int iId, int iOrder) : this (iId,"", iOrder) {}
        
        public ResultCriteria(int iId, string sDescription, int iOrder)
        {
            this.Id          = iId;
            this.Description = sDescription;
            this.Order       = iOrder;
        }
    }
}
