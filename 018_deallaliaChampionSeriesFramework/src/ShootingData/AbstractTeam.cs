/*
 * Models a team as a list of Starter2 entries and derives team values from them when read: summed
 * series, total pre-result, completeness, and flags for missing results, NZQ, disqualification,
 * forwarding and renouncement. Series is built once and cached, so Series and SeriesString miss
 * later changes to Starter or to a starter's series. A constructor argument fixes whether NZQ
 * comes from a value set by hand or from the starters. The forwarding and renouncement checks
 * compare each starter with the current licence type.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
    using de.allalia.ChampionSeries.Framework.Objects.Rules;
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;
    using System.Collections.Generic;

    public abstract class AbstractTeam
    {
        /// <summary>
        /// Fixed at construction. When true, IsNZQ returns the value written through TeamNZQ; when
        /// false, IsNZQ checks the starters.
        /// </summary>
        private readonly bool teams_nzq_manual;
        /// <summary>
        /// Written only through the write-only TeamNZQ setter and the copy constructor, and read
        /// only by IsNZQ in manual mode.
        /// </summary>
        private bool teamNZQ;

        #region database properties

        public int TID
        { get; set; }

        public int TeamNo
        { get; set; }

        public AbstractContest Contest
        { get; set; }

        public int MaxSize
        { get; set; }

        public bool TeamNZQ
        {
            set { teamNZQ = value; }
        }

        public Club Club
        { get; set; }

        public int Place
        { get; set; }

        public int EqualPlace
        { get; set; }

        public decimal TotalResult
        { get; set; }

        public SortedList<int, string> EqualPlaceDescription { get; } = new SortedList<int, string>();

        public List<Starter2> Starter { get; set; } = new List<Starter2>();

        public List<int> FullEqualTIDs { get; } = new List<int>();

        public string RecordString { get; set; } = "";

        #endregion database properties

        /// <summary>
        /// Cache behind Series; it stays null until Series is first read.
        /// </summary>
        private List<decimal> series;

        public ValuationTypes ValuationType { get; set; }

        public AbstractTeam(bool teams_nzq_manual)
        {
            this.teams_nzq_manual = teams_nzq_manual;
        }

        public AbstractTeam(AbstractTeam refTeam) : this(refTeam.teams_nzq_manual)
        {
            // Copies the scalar fields and the manual NZQ setting. Club and Contest are shared
            // references, and the FullEqualTIDs entries are copied into this team's own list.
            // Starter, ValuationType, EqualPlaceDescription and the series cache start fresh.
            TID = refTeam.TID;
            TeamNo = refTeam.TeamNo;
            Club = refTeam.Club;
            Contest = refTeam.Contest;
            Place = refTeam.Place;
            EqualPlace = refTeam.EqualPlace;
            MaxSize = refTeam.MaxSize;
            teamNZQ = refTeam.teamNZQ;
            TotalResult = refTeam.TotalResult;
            RecordString = refTeam.RecordString;
            FullEqualTIDs.AddRange(refTeam.FullEqualTIDs);
        }

        public override string ToString()
        {
            // Club must be set before this is called.
            return Club.Label + " " + TeamNo.ToString();
        }

        /// <summary>
        /// Adds the starters' series position by position: the first pass finds the longest series,
        /// and the second adds each value at its index. For example, [89, 84] and [90, 80, 70] give
        /// [179, 164, 70].
        /// </summary>
        public List<decimal> Series
        {
            get
            {
                int maxShotCount = 0;
                if (series == null)
                {
                    foreach (Starter2 sitem in Starter)
                    {
                        if (sitem.Series.Count > maxShotCount)
                        {
                            maxShotCount = sitem.Series.Count;
                        }
                    }
                    series = new List<decimal>();
                    for (int i = 0; i < maxShotCount; i++)
                    {
                        series.Add(0);
                    }
                    foreach (Starter2 sitem in Starter)
                    {
                        for (int i = 0; i < sitem.Series.Count; i++)
                        {
                            series[i] += sitem.Series[i];
                        }
                    }
                    // With no starters, or only empty series, the result is [0]; SeriesString
                    // relies on this when it trims the trailing separator.
                    if (series.Count == 0)
                    {
                        series.Add(0M);
                    }
                }
                return series;
            }
        }

        public string SeriesString
        {
            get
            {
                String result = "";
                foreach (decimal ds in Series)
                {
                    result += ds.ToString() + ", ";
                }
                // Each value gets ", " after it and the last two characters are removed, so [179,
                // 164, 70] becomes "179, 164, 70"; Series is never empty, so the cut always fits.
                return result.Substring(0, result.Length - 2);
            }
        }

        public string TotalResultString
        {
            get
            {
                // ZEHNTELRINGE and TEILER valuations always show one decimal, so 95 becomes
                // "95.0"; other types use the decimal's default text, "95".
                if (ValuationType == ValuationTypes.ZEHNTELRINGE || ValuationType == ValuationTypes.TEILER)
                {
                    return TotalResult.ToString("F1");
                }
                else
                {
                    return TotalResult.ToString();
                }
            }
        }

        public decimal TotalPreresult
        {
            get
            {
                // Recomputed on every read as the sum of the starters' Preresult values; a team
                // without starters gives 0.
                decimal res = 0;
                foreach (Starter2 uitem in Starter)
                {
                    res += uitem.Preresult;
                }
                return res;
            }
        }

        public bool IsComplete
        {
            get
            {
                // Needs an exact match, so both fewer and more starters than MaxSize count as
                // incomplete.
                return Starter.Count == MaxSize;
            }
        }

        /// <summary>
        /// Returns true if every Starter (> 0) is retransmission.
        /// </summary>
        public bool IsStarterRetransmission()
        {
            // Starts true and ANDs in each starter's flag, so an empty Starter list also returns
            // true.
            bool result = true;
            foreach (Starter2 sitem in Starter)
            {
                result &= sitem.Retransmission;
            }
            return result;
        }

        public bool ContainsStarterWithoutResult()
        {
            foreach (Starter2 sitem in Starter)
            {
                // A Result of exactly 0 counts as no result.
                if (sitem.Result == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsStarterNZQ()
        {
            foreach (Starter2 sitem in Starter)
            {
                if (sitem.NZQ)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsNZQ
        {
            get
            {
                // Manual mode ignores the starters entirely; otherwise one starter with NZQ is
                // enough to make the team NZQ, the same test as ContainsStarterNZQ.
                if (teams_nzq_manual)
                {
                    return teamNZQ;
                }
                else
                {
                    foreach (Starter2 sitem in Starter)
                    {
                        if (sitem.NZQ)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }

        public bool ContainsDisqualifiedStarter()
        {
            foreach (Starter2 sitem in Starter)
            {
                if (sitem.Disqualification)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsNonForwardStarter()
        {
            foreach (Starter2 sitem in Starter)
            {
                // The licence type is cast to ForwardLevel, so the comparison depends on the
                // underlying numbers of both enums; a starter counts when its level is numerically
                // below the licence's.
                if (sitem.ForwardTo < ((ForwardLevel)de.allalia.Framework.Licence.LicenceHost.CurrentLicence.LicenceType))
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsRenounceStarter()
        {
            foreach (Starter2 sitem in Starter)
            {
                // Unlike the forwarding check, this needs exact equality with the licence type
                // cast to RenouncementLevel.
                if (sitem.Renouncement == ((RenouncementLevel)de.allalia.Framework.Licence.LicenceHost.CurrentLicence.LicenceType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// All names of the starters are overwritten here by WKP, if anonym status is marked.
        /// </summary>
        public void AnonymizeStarter()
        {
            foreach (Starter2 sitem in Starter)
            {
                if (sitem.Anonym)
                {
                    // Overwrites Name in place, so these objects no longer hold the real name;
                    // Name2 is left unchanged.
                    sitem.Name = sitem.WKPNr;
                }
            }
        }

        public List<decimal> GetAllStarterSeries()
        {
            List<decimal> result = new List<decimal>();
            foreach (Starter2 sitem in Starter)
            {
                // Appends each starter's series in Starter order without adding them up, unlike
                // Series.
                result.AddRange(sitem.Series);
            }
            return result;
        }

        public string GetAllNames(string separator = ",")
        {
            // Returns null for a team without starters. An empty result is replaced rather than
            // extended, so starters at the front with empty names leave no extra separator.
            string result = null;
            foreach (Starter2 sitem in Starter)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = sitem.Name;
                }
                else
                {
                    // With the default separator, two names come out as "A, B".
                    result = result + separator + " " + sitem.Name;
                }
            }
            return result;
        }

        public string GetAllNamesWithResult(bool nameFirst = true, bool printDecimal = false)
        {
            // Builds "name result" pairs joined by "; ", such as "A 95; B 90". Anonymous starters
            // show WKPNr instead of a name, nameFirst picks Name over Name2, and printDecimal
            // forces one decimal; a team without starters gives "".
            string result = "";
            foreach (Starter2 sitem in Starter)
            {
                string resultstr;
                if (printDecimal)
                {
                    resultstr = sitem.Result.ToString("F1");
                }
                else
                {
                    resultstr = sitem.Result.ToString();
                }
                string name = "";
                if (sitem.Anonym)
                {
                    name = sitem.WKPNr;
                }
                else
                {
                    name = nameFirst ? sitem.Name : sitem.Name2;
                }
                if (string.IsNullOrEmpty(result))
                {
                    result = name + " " + resultstr;
                }
                else
                {
                    result = result + "; " + name + " " + resultstr;
                }
            }
            return result;
        }
    }
}
