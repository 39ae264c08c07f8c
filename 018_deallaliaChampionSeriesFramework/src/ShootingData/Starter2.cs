/*
 * Holds one starter's entry in a contest: identity, club, results, series, placing, and status
 * flags for planning, NZQ, forwarding and renouncement. The class code, the renouncement label and
 * the series total are derived when read, and writing the total replaces Series with a single
 * value. The constructor sets defaults, including empty series lists and Forward set to true.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
    using de.allalia.ChampionSeries.Framework.Objects.Rules;
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;
    using System.Collections.Generic;

    public class Starter2
    {
        public int SID { get; set; }

        public int PID { get; set; }

        public AbstractContest Contest { get; set; }

        public string ClasscodeString
        {
            get
            {
                // Null when either the contest or its class is missing, through the
                // null-conditional chain.
                return Contest?.Class?.Code;
            }
        }

        public int TeamNum { get; set; }

        public Club Club { get; set; }

        public Start2 Start { get; set; }

        public string ClassCodeBirth { get; set; }

        public string WKPNr { get; set; }

        public string Name { get; set; }

        public string Name2 { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public DateTime Birthdate { get; set; }

        public ObjectConstants.DB.Sex Sex { get; set; }

        public bool Anonym { get; set; }

        public decimal Preresult { get; set; }

        public decimal Result { get; set; }

        public decimal FinalResult { get; set; }

        public decimal FullResult { get; set; }

        public SortedList<int, string> EqualPlaceDescription { get; } = new SortedList<int, string>();

        public List<int> FullEqualSIDs = new List<int>();

        public List<ResultCriteria> ResultCriterias { get; } = new List<ResultCriteria>();

        public string SeriesString { get; set; } // z.B. 89, 84, 76, 99

        public List<decimal> Series { get; set; } // z.B. 89, 84, 76, 99

        public List<decimal> FinalSeries { get; set; } // z.B. 89, 84, 76, 99

        public int Place { get; set; }

        public int Equalplace { get; set; }

        public int FinalEqualplace { get; set; }

        public bool EqualPlaceManually { get; set; }

        public bool PlayOffCandidate { get; set; }

        public bool IsAlternativeStart { get; set; }

        public string RecordString { get; set; } = "";

        public int ChangedSID { get; set; }

        public bool ManualPlanning { get; set; }

        public string PlanningReason { get; set; }

        public bool NZQ { get; set; }

        public bool NZQ2 { get; set; }

        public string NZQ_Reason { get; set; }

        public string NZQ_ReasonID { get; set; }

        public bool Abort { get; set; }

        public bool RuleBreak { get; set; }

        public bool Disqualification { get; set; }

        public bool Forward { get; set; }

        public ForwardLevel ForwardTo { get; set; }

        public bool Retransmission { get; set; }

        public bool PrintForward { get; set; }

        /// <summary>
        /// Starts at NONE, so RenounceLabel shows "-" until a level is set.
        /// </summary>
        public RenouncementLevel Renouncement { get; set; } = RenouncementLevel.NONE;

        public string RenounceLabel
        {
            get
            {
                return de.allalia.ChampionSeries.Framework.Objects.ShootingData.Renouncement.Translate(Renouncement);
            }
        }

        public bool KMStart { get; set; }

        public Starter2()
        {
            // Series and FinalSeries start as empty lists, so CalcedResult, GetLastSeries and
            // AbstractTeam's series sums work before any data is loaded; Forward starts as true.
            SID = 0;
            WKPNr = "";
            Preresult = 0;
            Result = 0;
            Forward = true;
            NZQ = false;
            ManualPlanning = false;
            PlanningReason = "";
            Series = new List<decimal>();
            FinalSeries = new List<decimal>();
        }

        public List<string> GetLastSeries(int maxCount)
        {
            // Keeps only the last maxCount values and marks the cut with a leading "...", so the
            // list can be one longer than maxCount. For example, 89, 84, 76, 99 with maxCount 2
            // gives "...", "76", "99"; with at most maxCount values nothing changes.
            List<string> sList = Series.ConvertAll(x => x.ToString());
            if (sList.Count > maxCount)
            {
                sList.RemoveRange(0, sList.Count - maxCount);
                sList.Insert(0, "...");
            }
            return sList;
        }

        public decimal CalcedResult
        {
            get
            {
                // Reading adds up Series, so 89, 84, 76, 99 gives 348. Writing replaces Series
                // with a one-element list holding the value, so the next read returns exactly that
                // value and the individual series are gone.
                decimal res = 0;
                foreach (decimal ditem in Series)
                {
                    res += ditem;
                }
                return res;
            }
            set
            {
                Series = new List<decimal> { value };
            }
        }

        public string BirthdateAsString
        {
            get
            {
                // The format is fixed as day.month.year, with dots as literal separators; a
                // default DateTime prints as 01.01.0001.
                return Birthdate.ToString("dd.MM.yyyy");
            }
        }

        public override string ToString()
        {
            return WKPNr;
        }
    }
}
