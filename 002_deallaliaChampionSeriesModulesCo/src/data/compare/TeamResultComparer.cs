/*
 * Orders teams for a result list and records tie information on the teams as it compares them.
 * Under a SYROVAN licence, CompareSYROVAN runs a chain of total, missed shots, spread of
 * individual results, ring counts and worst Teiler. It fetches extended results from DB_Starter
 * and DB_Disciplines on every comparison. Otherwise non-NZQ teams come first, then the total
 * decides, and ties fall to the best leaf for Teiler disciplines, ring counts for rifle contests,
 * or series from the last and then EqualPlace. Fully equal teams get each other's TID in
 * FullEqualTIDs, and the deciding criteria are written into EqualPlaceDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.compare
{
    public class TeamResultComparer : IComparer<Team>
    {
        /// <summary>
        /// Sign applied to the total-result comparison. It starts at 1, and Compare sets it to -1
        /// when the first team's discipline uses Teiler valuation; being a field, the value carries
        /// into later calls on the same instance.
        /// </summary>
        private int invertOrder = 1;

        /// <summary>
        /// When true, NZQ status is disregarded and all teams are ranked by their results alone.
        /// </summary>
        public bool IgnoreNzQ { get; set; } = false;

        #region IComparer Member

        /// <summary>
        /// Sortiert die Mannschaftsergebnisse aus der Listenergebnisbildung.
        /// Die Mannschaft ist zuerst und zwar nach NZQ-Status, Gesamtergebnis gefolgt von Blattelementen sortiert.
        /// </summary>
        /// <param name="x">Mannschaft x</param>
        /// <param name="y">Mannschaft y</param>
        /// <returns>ein Ganzzahlwert, der die Platzierung der zu vergleichenden Parameter angibt.</returns>
        int IComparer<Team>.Compare(Team x, Team y)
        {
            // Teams under a SYROVAN licence use their own tie-break chain and never reach the NZQ
            // check below.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                // This path returns before invertOrder is ever set in Compare.
                return CompareSYROVAN(x, y);
            }

            // Die Mannschaften, NZQ oder nicht
            if (IgnoreNzQ || x.IsNZQ == y.IsNZQ)
            {
                int cResult;
                // The valuation type is taken from x alone, so both teams are expected to belong
                // to the same discipline.
                var valuationType = (ValuationTypes)x.Contest.Discipline.ValuationType;
                if (valuationType == ValuationTypes.TEILER) invertOrder = -1;
                // Compare(y, x) gives descending totals: x at 290 and y at 285 give -1, so x ranks
                // first. With Teiler valuation the sign flips and the lower total ranks first.
                if ((cResult = invertOrder * new System.Collections.Comparer(new System.Globalization.CultureInfo("de")).Compare(y.TotalResult, x.TotalResult)) == 0)
                {
                    if (valuationType == ValuationTypes.TEILER)
                    {
                        return CompareTeamTeiler(x, y);
                    }

                    // Rifle contests whose code, with dots removed, does not start with "77" are
                    // tie-broken by ring counts.
                    if(x.Contest.Discipline.GroupId == DisciplineGroup.GroupID.Gewehr 
                                && !x.Contest.Code.Replace(".", "").StartsWith("77"))
                    {
                        // Für 3-Stellungswaffenmannschaftswettbewerbe nach Ring-Anzahl 
                        // (alle - außer IK2022 - Lgw-Diszipliinen mit stehend-Anteil)
                        return CompareTeamShotvalueCount(x, y);
                    }

                    // Blattwerte von hinten vergleichen
                    var rightTeilerFromlast = x.Series;
                    // Series are compared from the last index backwards at the same position in
                    // both teams, so y must have at least as many series as x.
                    var rightTeilerFromlastY = y.Series;
                    for(int i = rightTeilerFromlast.Count - 1; i >= 0; i--)
                    {
                        // With invertOrder at 1, a lower value for x returns 1: last series x 96
                        // against y 98 puts y ahead.
                        if (rightTeilerFromlast[i] != rightTeilerFromlastY[i])
                        {
                            // wenn x einen besseren Wert als y hat muss invertOrder mit -1 multipliziert werden
                            // da x[i], nach der unteren Regel immer kleiner ist als y[i] 
                            // wird auf Regel umgestellt.
                            if (rightTeilerFromlast[i] < rightTeilerFromlastY[i])
                                return invertOrder;
                            else
                                return invertOrder * -1;
                        }
                    }
                    
                    
                    // wenn mit den Blattwerten der Stapel nicht aufgelöst werden kann, dann wird
                    // überprüft, ob der EqualPlace beider Mannschaften identisch ist
                    if (x.EqualPlace == y.EqualPlace)
                    {
                        // tid dieser Mannschaft und der der anderen Mannschaft in die Liste der Tabellengleichen (vollständig Gleich) aufnehmen
                        x.FullEqualTIDs.Add(y.TID);
                        y.FullEqualTIDs.Add(x.TID);
                        return 0;
                    }
                    else
                    {
                        // wenn der EqualPlace x < y ist, dann soll x in der Sortierung weiter vorne stehen,
                        // ansternfalls soll y vor x erscheinen
                        if (x.EqualPlace < y.EqualPlace) return -1;
                        else return 1;
                    }
                }
                else
                {
                    // wenn die Gesamtergebnisse nicht gleich sind
                    return cResult;
                }
            }
            else {
                // wenn x NZQ ist aber y nicht, dann kommt y in der Tabellenstellung vor x
                if (x.IsNZQ) return 1;
                else return -1;
            }
        }

        /// <summary>
        /// SYROVAN tie-break chain: total result, then missed shots, then the spread between the best
        /// and worst individual result (smaller wins), then ring counts, then the worst Teiler of
        /// the team.
        /// </summary>
        private int CompareSYROVAN(Team x, Team y)
        {
            // Descending by total, using whatever value invertOrder currently holds.
            int cResult = invertOrder * new System.Collections.Comparer(new System.Globalization.CultureInfo("de")).Compare(y.TotalResult, x.TotalResult);

            if (cResult != 0)
            {
                return cResult;
            }

            // Next, fewer missed shots rank first; a result of 0 means the counts match or the
            // data is missing.
            cResult = GetFailedShotCount(x, y);

            if (cResult != 0)
            {
                return cResult;
            }

            // Spread between the best and worst starter result; Max and Min need at least one
            // starter. Example: 95, 97, 99 gives 4 and 96, 96, 97 gives 1, so the second team
            // ranks first. Texts are stored under key 0 only while that key is still free.
            decimal distX = x.Starter.Max(s => s.Result) - x.Starter.Min(s => s.Result);
            decimal distY = y.Starter.Max(s => s.Result) - y.Starter.Min(s => s.Result);

            if (distX < distY)
            {
                if (!x.EqualPlaceDescription.ContainsKey(0)) x.EqualPlaceDescription.Add(0, "Differenz min/max Einzelergebnis: " + distX.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(0)) y.EqualPlaceDescription.Add(0, "Differenz min/max Einzelergebnis: " + distY.ToString());
                
                return -1;
            }
            else if (distX > distY)
            {
                if (!x.EqualPlaceDescription.ContainsKey(0)) x.EqualPlaceDescription.Add(0, "Differenz min/max Einzelergebnis: " + distX.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(0)) y.EqualPlaceDescription.Add(0, "Differenz min/max Einzelergebnis: " + distY.ToString());
                return 1;
            }

            // Returns 0 for SYROVAN as soon as ring-count data is missing or incomplete, so the
            // Teiler step below still runs in that case.
            cResult = CompareTeamShotvalueCount(x, y);//WE greift immer bei ungleichheit
            if (cResult != 0)
            {
                return cResult;
            }

            var resultCriteria = new ResultCriteria();

            // Criterion 700 is preferred over 701. Without either, the teams count as equal but
            // are not marked fully equal.
            List<ResultCriteria> drc = DB_Disciplines.GetDisciplineResultCriterias(x.Contest.DIS_ID, true);

            if (drc.Any(rc => rc.Id == 700))
            {
                resultCriteria.Id = 700;
            }
            else if (drc.Any(rc => rc.Id == 701))
            {
                resultCriteria.Id = 701;
            }
            else
            {
                return 0;
            }

            var res1 = -1;
            // The worst Teiler is the highest parsed value among the first three starters. Entries
            // that do not parse are skipped, and -1 means none parsed. Each team needs at least
            // three starters.
            if (int.TryParse(DB_Starter.GetExtendedResult(x.Starter[0].SID, resultCriteria.Id), out var res))
            {
                res1 = res;
            }
            if (int.TryParse(DB_Starter.GetExtendedResult(x.Starter[1].SID, resultCriteria.Id), out res))
            {
                res1 = res > res1 ? res : res1;
            }
            if (int.TryParse(DB_Starter.GetExtendedResult(x.Starter[2].SID, resultCriteria.Id), out res))
            {
                res1 = res > res1 ? res : res1;
            }

            var res2 = -1;
            if (int.TryParse(DB_Starter.GetExtendedResult(y.Starter[0].SID, resultCriteria.Id), out res))
            {
                res2 = res;
            }
            if (int.TryParse(DB_Starter.GetExtendedResult(y.Starter[1].SID, resultCriteria.Id), out res))
            {
                res2 = res > res2 ? res : res2;
            }
            if (int.TryParse(DB_Starter.GetExtendedResult(y.Starter[2].SID, resultCriteria.Id), out res))
            {
                res2 = res > res2 ? res : res2;
            }

            // If either team has no parsable value, both teams are marked fully equal.
            if (res1 == -1 || res2 == -1)
            {
                x.FullEqualTIDs.Add(y.TID);
                y.FullEqualTIDs.Add(x.TID);
                return 0;
            }
            
            // A lower worst Teiler ranks first: 250 against 310 returns -1. The descriptions go
            // under key 1.
            if (res1 < res2)
            {
                if (!x.EqualPlaceDescription.ContainsKey(1)) x.EqualPlaceDescription.Add(1, "Schlechtester Teiler: " + res1.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(1)) y.EqualPlaceDescription.Add(1, "Schlechtester Teiler: " + res2.ToString());

                return -1;
            }
            else if (res1 > res2)
            {
                if (!x.EqualPlaceDescription.ContainsKey(1)) x.EqualPlaceDescription.Add(1, "Schlechtester Teiler: " + res1.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(1)) y.EqualPlaceDescription.Add(1, "Schlechtester Teiler: " + res2.ToString());
                return 1;
            }
            else
            {
                x.FullEqualTIDs.Add(y.TID);
                y.FullEqualTIDs.Add(x.TID);
                return 0;
            }
            
        }

        /// <summary>
        /// Each team's best Teiler is the smallest leaf over all its starters' series, starting
        /// from 10000, so a team without leaves keeps 10000. Example: 12.5 against 30.1 returns -1
        /// and x ranks first. Equal best values mark the teams fully equal.
        /// </summary>
        private int CompareTeamTeiler(Team x, Team y)
        {
            // beste äußert Blattwert der jeweiligen Mannschaft festhalten
            decimal xbestester = new decimal(10000);
            decimal ybestester = new decimal(10000);
            
            // x bester Blattwert  besser besser Blattwert aus y -> x < y
            foreach (decimal leaf in x.GetAllStarterSeries())
                xbestester = Math.Min(xbestester, leaf);
            // y bester Blattwert  besser besser Blattwert aus x -> y < x
            foreach (decimal leaf in y.GetAllStarterSeries())
                ybestester = Math.Min(ybestester, leaf);

            if (xbestester > ybestester) return 1;
            else if (ybestester > xbestester) return -1;
            
            // sollte hier gelangt werden, dann sind beide auch tabellengleich 
            x.FullEqualTIDs.Add(y.TID);
            y.FullEqualTIDs.Add(x.TID);
            return 0;
           
        }

        #region IsHorno
        
        /// <summary>
        /// Splits a $-separated list of integers and drops blank parts, so "3$5$$2" gives [3, 5,
        /// 2]. A non-numeric part makes int.Parse throw.
        /// </summary>
        private List<int> GetResultsFromExpression(string exp)
        {
            return exp.Split('$').Where(s => !string.IsNullOrWhiteSpace(s)).Select(int.Parse).ToList();
        }

        /// <summary>
        /// Uses criterion 200, else 203, else reports a tie. Each of the first three starters must
        /// yield exactly 11 counts. Index 10 is read as the misses, matching the 0er label in
        /// BuildShotValueString.
        /// </summary>
        private int GetFailedShotCount(Team x, Team y)
        {
            var resultCriteria = new ResultCriteria();

            List<ResultCriteria> drc = DB_Disciplines.GetDisciplineResultCriterias(x.Contest.DIS_ID, true);

            if (drc.Any(rc => rc.Id == 200 ))
            {
                resultCriteria.Id = 200;
            }
            else if (drc.Any(rc => rc.Id == 203))
            {
                resultCriteria.Id = 203;
            }
            else
            {
                return 0;
            }

            var r1 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[0].SID, resultCriteria.Id));
            var r2 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[1].SID, resultCriteria.Id));
            var r3 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[2].SID, resultCriteria.Id));

            if (r1.Count != r2.Count || r2.Count != r3.Count || r3.Count != 11)
            {
                return 0;
            }

            var failedShotCountX = r1[10] + r2[10] + r3[10];

            var r4 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[0].SID, resultCriteria.Id));
            var r5 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[1].SID, resultCriteria.Id));
            var r6 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[2].SID, resultCriteria.Id));

            if (r4.Count != r5.Count || r5.Count != r6.Count || r6.Count != 11)
            {
                return 0;
            }

            var failedShotCountY = r4[10] + r5[10] + r6[10];
            
            // More misses rank later: x with 1+0+2=3 against y with 0+1+0=1 returns 1.
            // Descriptions are keyed by the criterion ID.
            if (failedShotCountX > failedShotCountY)
            {
                if (!x.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) x.EqualPlaceDescription.Add(resultCriteria.Id, "Anzahl Fehlschüsse: " + failedShotCountX.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) y.EqualPlaceDescription.Add(resultCriteria.Id, "Anzahl Fehlschüsse: " + failedShotCountY.ToString());
                return 1;
            }
            else if (failedShotCountX < failedShotCountY)
            {
                if (!x.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) x.EqualPlaceDescription.Add(resultCriteria.Id, "Anzahl Fehlschüsse: " + failedShotCountX.ToString());
                if (!y.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) y.EqualPlaceDescription.Add(resultCriteria.Id, "Anzahl Fehlschüsse: " + failedShotCountY.ToString());
                return -1;
            }
            else
            {
                return 0;
            }
        }

        private int CompareTeamShotvalueCount(Team x, Team y)
        {
            // Under SYROVAN the ring counts come from extended results; otherwise they are built
            // from the series leaves further down.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                var resultCriteria = new ResultCriteria();

                List<ResultCriteria> drc = DB_Disciplines.GetDisciplineResultCriterias(x.Contest.DIS_ID, true);

                if (drc.Any(rc => rc.Id == 200))
                {
                    resultCriteria.Id = 200;
                }
                else if (drc.Any(rc => rc.Id == 203))
                {
                    resultCriteria.Id = 203;
                }
                else
                {
                    return 0;
                }

                var r1 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[0].SID, resultCriteria.Id));
                var r2 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[1].SID, resultCriteria.Id));
                var r3 = GetResultsFromExpression(DB_Starter.GetExtendedResult(x.Starter[2].SID, resultCriteria.Id));

                if (r1.Count != r2.Count || r2.Count != r3.Count || r3.Count != 11)
                {
                    return 0;
                }

                // Sums each ring index across the three starters; index 0 holds the tens, as
                // labelled in BuildShotValueString.
                var pointSumX = new List<int>();
                for (var i = 0; i < r1.Count; i++)
                {
                    var pointsX = r1[i] + r2[i] + r3[i];
                    pointSumX.Add(pointsX);
                }

                var r4 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[0].SID, resultCriteria.Id));
                var r5 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[1].SID, resultCriteria.Id));
                var r6 = GetResultsFromExpression(DB_Starter.GetExtendedResult(y.Starter[2].SID, resultCriteria.Id));
                
                if (r4.Count != r5.Count || r5.Count != r6.Count || r6.Count != 11)
                {
                    return 0;
                }

                var pointSumY = new List<int>();
                for (var i = 0; i < r4.Count; i++)
                {
                    var pointsY = r4[i] + r5[i] + r6[i];
                    pointSumY.Add(pointsY);
                }

                if (pointSumX.Count != pointSumY.Count)
                {
                    return 0;
                }


                // Compared from the tens downwards; the first index where a team has more ranks
                // that team first. A complete match returns 0 without marking the teams fully
                // equal.
                for (var i = 0; i < pointSumX.Count; i++)
                {
                    if (pointSumX[i] > pointSumY[i])
                    {
                        if (!x.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) x.EqualPlaceDescription.Add(resultCriteria.Id, BuildShotValueString(pointSumX));
                        if (!y.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) y.EqualPlaceDescription.Add(resultCriteria.Id, BuildShotValueString(pointSumY));
                        return -1;
                    }
                    else if (pointSumX[i] < pointSumY[i])
                    {
                        if (!x.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) x.EqualPlaceDescription.Add(resultCriteria.Id, BuildShotValueString(pointSumX));
                        if (!y.EqualPlaceDescription.ContainsKey(resultCriteria.Id)) y.EqualPlaceDescription.Add(resultCriteria.Id, BuildShotValueString(pointSumY));
                        return 1;
                    }
                }

                return 0;
            }

            // Counts each leaf in a bucket by its integer part, and values outside 1 to 10 go to
            // bucket 0. Example: 10.4, 9.8 and 10.0 give two in bucket 10 and one in bucket 9.
            int[] xLeaves = new int[11];
            foreach (decimal leaf in x.GetAllStarterSeries())
            {
                int actLeaf = (int)Math.Floor(leaf);
                if (actLeaf >= 1 && actLeaf <= 10)
                    xLeaves[actLeaf]++;
                else xLeaves[0]++;
            }
            int[] yLeaves = new int[11];
            foreach (decimal leaf in y.GetAllStarterSeries())
            {
                int actLeaf = (int)Math.Floor(leaf);
                if (actLeaf >= 1 && actLeaf <= 10)
                    yLeaves[actLeaf]++;
                else yLeaves[0]++;
            }

            // Buckets 10 down to 1 decide, with more hits in the higher bucket ranking first;
            // bucket 0 is never compared.
            for (int i = 10; i > 0; i--)
            {
                if (xLeaves[i] < yLeaves[i]) return 1;
                if (xLeaves[i] > yLeaves[i]) return -1;
            }

            // sollte hier gelangt werden, dann sind beide auch tabellengleich 
            x.FullEqualTIDs.Add(y.TID);
            y.FullEqualTIDs.Add(x.TID);
            return 0;

        }

        /// <summary>
        /// Needs at least 11 entries: index 0 is labelled as tens, down to index 10 as zeros.
        /// </summary>
        private string BuildShotValueString(List<int> resultList)
        {
            return ""
                        + "10er: " + resultList[0].ToString() + ""
                        + ",  9er: " + resultList[1].ToString() + ""
                        + ",  8er: " + resultList[2].ToString() + ""
                        + ",  7er: " + resultList[3].ToString() + ""
                        + ",  6er: " + resultList[4].ToString() + ""
                        + ",  5er: " + resultList[5].ToString() + ""
                        + ",  4er: " + resultList[6].ToString() + ""
                        + ",  3er: " + resultList[7].ToString() + ""
                        + ",  2er: " + resultList[8].ToString() + ""
                        + ",  1er: " + resultList[9].ToString() + ""
                        + ",  0er: " + resultList[10].ToString() + "";
        }

        #endregion
        

        #endregion
    }
}
