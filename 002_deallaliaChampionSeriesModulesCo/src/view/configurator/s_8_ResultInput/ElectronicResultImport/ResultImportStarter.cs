/*
 * Holds one starter's imported data as shown in the import grid and written on commit. The
 * constructor copies identity fields from a Start2 and loads the contest's series count and the
 * discipline's valuation type from the database. It unchecks rows whose name is the
 * missing-start-number placeholder. It then computes the total and per-series values from the
 * shots, and SeriesStringForDB is the form the dialog passes to the database.
 */
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport
{
    public class ResultImportStarter
    {
        public bool Commit { get; set; }
        public AbstractContest Contest { get; set; }
        public decimal Result { get; set; }
        public decimal[] TempSeriesArray { get; } = new decimal[50];
        public List<decimal> Series { get; set; }
        public int SID { get; set; }
        public string Name { get; set; }
        public string WKPNr { get; set; }
        public string Club { get; set; }
        public int SeriesCount { get; set; }

        private string _commitSeries = "";
        
        /// <summary>
        /// Defaults lazily to the full range, e.g. SeriesCount 4 gives "1-4"; setting an empty
        /// string makes the next read rebuild the default.
        /// </summary>
        public string CommitSeries {
            get
            {
                if (_commitSeries.Length == 0)
                {
                    _commitSeries = "1-" + SeriesCount;
                }
                return _commitSeries;
            }
            set { _commitSeries = value; }
        }
        public ValuationTypes ValType { get; set; }

        public List<XShot> Shots { get; set; } = null;
        
        /// <summary>
        /// All fields are set before CalculateResults, which needs Shots, SeriesCount and ValType.
        /// </summary>
        public ResultImportStarter(Start2 start, List<XShot> shots)
        {
            SID = start.SID;
            SeriesCount = DB_Disciplines.GetSeriesCount(start.Contest.CON_ID);
            ValType = DB_Disciplines.GetValuationType(start.Contest.DIS_ID);
            Club = start.Club.Label;
            Name = start.Name;
            WKPNr = start.WKP;
            Contest = start.Contest;
            Shots = shots;

            if (Name.CompareTo("Startnummer nicht vorhanden!") == 0)
            {
                Commit = false;
            }
            else
            {
                Commit = true;
            }
            
            CalculateResults();
        }

        /// <summary>
        /// Ergebnis ermitteln (Gesamt und Einzeln)
        /// </summary>
        private void CalculateResults()
        {
            // No shots or no series gives a zero result and an empty series list, and it also
            // keeps the division below from running with a zero divisor.
            if (Shots == null || Shots.Count == 0 || SeriesCount <= 0)
            {
                Result = 0;
                Series = new List<decimal>();
                return;
            }

            // FINAL -> Letzter Zehntel 
            if (ValType == ValuationTypes.TEILER)
            {
                // Result starts at the first shot's Teiler, so the minimum below has a real
                // starting value; Series then holds just this one entry.
                Result = Shots[0].Teiler;
                Series = new List<decimal> { Result };
            }
            else
            {
                Result = 0;
                // Creates one zeroed entry per series, so Series[i] += works for each i.
                Series = new List<decimal>(new decimal[SeriesCount]);
            }
            
            // Integer division: 25 shots over 2 series gives 12 per series, so shots 0 to 23 are
            // summed and the 25th is left out.
            var shotsPerSeries = Shots.Count / SeriesCount;
            for (var i = 0; i < SeriesCount; i++)
            {
                for (var j = (i * shotsPerSeries); j < (i * shotsPerSeries + shotsPerSeries); j++)
                {
                    switch (ValType)
                    {
                        case ValuationTypes.RINGE:
                            // The int cast truncates each shot, e.g. 9.8 counts as 9 for both the
                            // total and the series.
                            Result += (int) Shots[j].Value;
                            Series[i] += (int) Shots[j].Value;
                            break;
                        case ValuationTypes.ZEHNTELRINGE:
                            Result += Shots[j].Value;
                            Series[i] += Shots[j].Value;
                            break;
                        case ValuationTypes.TEILER:
                            // FINAL
                            // Result = Min(Result; Shot[i])
                            Result = Result <= Shots[j].Teiler ? Result : Shots[j].Teiler;
                            // Only Series[0] is written, matching the single-entry list set up for
                            // TEILER; Result ends as the smallest Teiler of the shots covered,
                            // e.g. 35.2 and 18.7 give 18.7.
                            Series[0] = Result;
                            break;
                        default:
                            // Other valuation types add the full values, as ZEHNTELRINGE does.
                            Result += Shots[j].Value;
                            Series[i] += Shots[j].Value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// String mit Serienwerten trennen durch "  " (für Anzeige)
        /// </summary>
        public string SeriesString => string.Join("  ", Series);

        /// <summary>
        /// String mit Serienwerten trennen durch "$" (für DB)
        /// </summary>
        public string SeriesStringForDB => string.Join("$", Series);
    }
}
