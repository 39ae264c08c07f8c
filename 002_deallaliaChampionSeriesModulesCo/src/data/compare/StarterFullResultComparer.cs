/*
 * Ranks Starter2 entries for a result list, where a negative return puts x ahead of y. Compare
 * sorts disqualified and NZQ-flagged starters apart from valid ones, then orders by FullResult,
 * with a lower Teiler value winning under TEILER valuation. For ties it falls back to name, then
 * final placing, then the discipline's ordered tie-break criteria. Those criteria are read through
 * the DB_* helpers and direct CS_RULES/CS_DISCIPLINES queries and are decided by the '$'-separated
 * string helpers MultiOrder, ShotValueOrder, SingleOrderInt and SingleOrderDouble. Comparing also
 * writes into the starters' EqualPlaceDescription, FullEqualSIDs and EqualPlaceManually, so a sort
 * both reorders and annotates the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.compare
{
    /// <summary>
    /// Comparer handed to a sort of Starter2 objects. It holds no fields, but each comparison can
    /// run several database queries and may change the two starters passed in, so it is not a pure
    /// function of its arguments.
    /// </summary>
    public class StarterFullResultComparer: IComparer<Starter2>
    {
        #region IComparer<Starter2> Members

        /// <summary>
        /// Works in stages: equal SID, then disqualification, then NZQ, then full result, then the
        /// tie chain. Each stage returns as soon as it can decide, so later stages only ever see
        /// pairs that agree on every earlier stage.
        /// </summary>
        int IComparer<Starter2>.Compare(Starter2 x, Starter2 y)
        {
            // Checked first so that comparing a starter with itself returns before any tie-break
            // text or FullEqualSIDs entry can be written.
            if (x.SID == y.SID)
                    return 0;
            // participants without shot(s)
            // have to be ordered at the end
            // disqualified participants have to be also ordered at the end
            if (x.Disqualification || y.Disqualification)
            {
                // When both are disqualified, they are ordered among themselves by FullResult
                // alone, highest first, whatever the discipline's valuation type.
                if (x.Disqualification && y.Disqualification)
                {
                    // Passing y before x makes the order descending. For example, x=95.0 and
                    // y=90.0 gives Compare(90,95) = -1, so x ranks first. For decimals the German
                    // culture has no effect; it only matters for string comparison.
                    return new Comparer(new CultureInfo("de")).Compare(y.FullResult, x.FullResult);
                }

                // Exactly one of the two is disqualified from here on.
                if (x.Disqualification)
                {
                    // The disqualified x goes ahead only of a valid y that has no result yet
                    // (FullResult 0). Otherwise it goes after y.
                    if (y.FullResult == 0.0M)
                        return -1; // x hasn't shot
                    else
                        return 1; // x has shot but disqualified
                }
                else
                {
                    // This mirrors the x case. A disqualified y goes ahead of x only when x's
                    // FullResult is 0.
                    if (x.FullResult == 0.0M)
                        return 1; // y hasn't shot
                    else
                        return -1; // y has shot but disqualified
                }
            }
            else if (x.NZQ == y.NZQ)
            {

                // This branch covers both valid starters and two NZQ starters. The valuation type
                // of x's discipline applies to both, since the pair is assumed to share a contest.
                ValuationTypes valType = DB_Disciplines.GetValuationType(x.Contest.DIS_ID);
                int iResult;
                // Under TEILER a smaller value is better, so the descending comparison is negated.
                // A result of 0 is mapped to decimal.MaxValue so that starters without a result
                // sort last. For example, x=35, y=120 gives -Compare(120,35) = -1, so x is ahead;
                // x=0, y=50 gives -Compare(50,Max) = 1, so y is ahead.
                if (valType == ValuationTypes.TEILER)
                  iResult = -new Comparer(new CultureInfo("de")).Compare(y.FullResult == 0.0M ? decimal.MaxValue : y.FullResult, x.FullResult == 0.0M ? decimal.MaxValue : x.FullResult);
                else
                  iResult = new Comparer(new CultureInfo("de")).Compare(y.FullResult, x.FullResult);

                // A non-zero iResult decides directly. A zero result means equal full results and
                // enters the tie handling.
                if (iResult == 0)
                {

                    // A zero here means both have no result, because equal values are being
                    // compared. Such starters are listed alphabetically by name using German
                    // culture string comparison.
                    if (x.FullResult == 0.0M)
                    {
                        iResult = new Comparer(new CultureInfo("de")).Compare(x.Name, y.Name);
                        return iResult;
                    }
                    else if (x.FinalResult != 0.0M && y.FinalResult != 0.0M)
                    {
                        // When both have a final result, the smaller FinalEqualplace comes first.
                        // This branch never returns 0: equal FinalEqualplace values give 1 in
                        // either argument order.
                        if (x.FinalEqualplace >= y.FinalEqualplace)
                            return 1;
                        else
                            return -1;
                    }
                    else 
                    {
                        // aaaalllllles zur Stechberechnung hier

                        // bei HP muss ich zunächst die letzte Serie checken, hier wird das letzte Ergebnis als geprüft
                        if (valType == ValuationTypes.TEILER)
                        {
                            int iShots, iSeries;
                            // The half flag of the contest's rules decides whether the hp_ or vp_
                            // shot and series counts of the discipline are used. GetInt falls back
                            // to -1 when nothing is found.
                            if (DBAccess.Connection.GetBoolean("SELECT half FROM CS_RULES WHERE con_id = " + x.Contest.CON_ID.ToString()))
                            {
                                iShots = DBAccess.Connection.GetInt("SELECT hp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                iSeries = DBAccess.Connection.GetInt("SELECT hp_series from CS_DISCIPLINES WHERE dis_id=" + x.Contest.DIS_ID.ToString(), -1);
                            }
                            else
                            {
                                iShots = DBAccess.Connection.GetInt("SELECT vp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                iSeries = DBAccess.Connection.GetInt("SELECT vp_series FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                            }

                            // Teiler ties are decided only by the criterion-100 extended results,
                            // compared from the last group backwards, with the lower value
                            // winning. This path never records FullEqualSIDs or descriptions.
                            return MultiOrder(DB_Starter.GetExtendedResult(x.SID, 100), DB_Starter.GetExtendedResult(y.SID, 100), true, false, iShots, iSeries);
                        }
                        else
                        {
                            //bestimme alle nötigen Ausstiegsordnungen für die Disziplin
                            string sResult1, sResult2;
                            // Criteria are tried in the order the discipline returns them. The
                            // first one that separates the pair returns; one that ties or cannot
                            // be evaluated passes control to the next.
                            foreach (ResultCriteria rc in DB_Disciplines.GetDisciplineResultCriterias(x.Contest.DIS_ID, true))
                            {
                                // Criterion 900 is not read from the stored extended results. It
                                // uses the member's age in days, which the R900 case then compares
                                // as an integer.
                                if (rc.Id == 900) // Alter
                                {
                                    sResult1 = DB_Members.GetAgeInDays(x.PID).ToString();
                                    sResult2 = DB_Members.GetAgeInDays(y.PID).ToString();
                                }
                                else
                                {
                                    // Extended results are per-starter strings. Depending on the
                                    // criterion they hold a single number or '$'-separated values,
                                    // and they can be empty.
                                    sResult1 = DB_Starter.GetExtendedResult(x.SID, rc.Id);
                                    sResult2 = DB_Starter.GetExtendedResult(y.SID, rc.Id);
                                }
                                // Play-off criteria 110/120 have no stored value for starters
                                // outside the play-off. When neither starter is a candidate, both
                                // fall back to the criterion-100 values. When only one is a
                                // candidate, the empty value stays and the criterion is skipped.
                                if (sResult1.Length == 0 || sResult2.Length == 0)
                                {
                                    if ((rc.Id == 110 || rc.Id == 120)) // Stechergebnis
                                    {
                                        if (!x.PlayOffCandidate && !y.PlayOffCandidate)
                                        {
                                            sResult1 = DB_Starter.GetExtendedResult(x.SID, 100);
                                            sResult2 = DB_Starter.GetExtendedResult(y.SID, 100);
                                            // This rewrites the Id on the criterion object itself.
                                            // The switch below still dispatches on Criteriatype,
                                            // so the 110/120 case runs with criterion-100 strings.
                                            rc.Id = 100;
                                        }
                                    }
                                }

                                // A criterion is evaluated only when both strings are present. If
                                // either is empty, the loop moves on without a decision.
                                if (sResult1.Length != 0 && sResult2.Length != 0)
                                {

                                    // Each case compares the two strings and, when they differ,
                                    // stores a readable reason under the criterion number in both
                                    // starters' EqualPlaceDescription before returning. The
                                    // ContainsKey guards keep the first stored text when the same
                                    // pair or starter is compared again during a sort.
                                    switch (rc.Criteriatype)
                                    {
                                        case ResultCriteria.CriteriaType.R100_HighestLastSeries:
                                            int iShots = 0;
                                            int iSeries = 0;
                                            // The shot and series counts are looked up again here
                                            // rather than shared with the Teiler path. They decide
                                            // how MultiOrder groups the shot values into series.
                                            if (DBAccess.Connection.GetBoolean("SELECT half FROM CS_RULES WHERE con_id=" + x.Contest.CON_ID.ToString()))
                                            {
                                                iShots = DBAccess.Connection.GetInt("SELECT hp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                                iSeries = DBAccess.Connection.GetInt("SELECT hp_series FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);

                                            }
                                            else
                                            {
                                                iShots = DBAccess.Connection.GetInt("SELECT vp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                                iSeries = DBAccess.Connection.GetInt("SELECT vp_series FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                            }
                                            // This compares from the last series backwards, with
                                            // the higher sum winning. The first differing series
                                            // decides; if all are equal, the next criterion is
                                            // tried.
                                            iResult = MultiOrder(sResult1, sResult2, true, true, iShots, iSeries);
                                            if (iResult != 0)
                                                return iResult;
                                            break;

                                        case ResultCriteria.CriteriaType.R110_PlayOff1to3_OrHighestLastSeries:
                                            // Both must be play-off candidates for the play-off
                                            // score to count. If either is not, the pair is
                                            // decided by the highest-last-series rule instead.
                                            if ((x.PlayOffCandidate == true) && (y.PlayOffCandidate == true))
                                            {
                                                // The play-off score is parsed as an integer, and
                                                // the higher score wins. An unparsable value yields
                                                // 0, so the loop continues with the next criterion.
                                                iResult = SingleOrderInt(sResult1, sResult2, true);
                                                if (iResult != 0)
                                                {
                                                    if (!x.EqualPlaceDescription.ContainsKey(110))
                                                        x.EqualPlaceDescription.Add(110, "Stechergebnis: " + sResult1);

                                                    if (!y.EqualPlaceDescription.ContainsKey(110))
                                                        y.EqualPlaceDescription.Add(110, "Stechergebnis: " + sResult2);
                                                    return iResult;
                                                }
                                            }
                                            else
                                            {
                                                // This reloads the criterion-100 values, because
                                                // sResult1/2 still hold play-off strings, and reuses
                                                // the R100 case through goto. A tie there also
                                                // breaks out of the switch to the next criterion.
                                                sResult1 = DB_Starter.GetExtendedResult(x.SID, 100);
                                                sResult2 = DB_Starter.GetExtendedResult(y.SID, 100);
                                                goto case ResultCriteria.CriteriaType.R100_HighestLastSeries;
                                            }
                                            break;

                                        // This has the same logic as R110, under key 120.
                                        case ResultCriteria.CriteriaType.R120_PlayOff1to6_OrHighestLastSeries:
                                            if ((x.PlayOffCandidate == true) && (y.PlayOffCandidate == true))
                                            {
                                                iResult = SingleOrderInt(sResult1, sResult2, true);
                                                if (iResult != 0)
                                                {
                                                    if (!x.EqualPlaceDescription.ContainsKey(120))
                                                        x.EqualPlaceDescription.Add(120, "Stechergebnis: " + sResult1);

                                                    if (!y.EqualPlaceDescription.ContainsKey(120))
                                                        y.EqualPlaceDescription.Add(120, "Stechergebnis: " + sResult2);
                                                    return iResult;
                                                }
                                            }
                                            else
                                            {
                                                sResult1 = DB_Starter.GetExtendedResult(x.SID, 100);
                                                sResult2 = DB_Starter.GetExtendedResult(y.SID, 100);
                                                // The goto jumps into the R100 case, which re-reads
                                                // the shot and series counts.
                                                goto case ResultCriteria.CriteriaType.R100_HighestLastSeries;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R160_BestLowestShot:
                                            // This is an integer comparison with the higher value
                                            // ranking first, so the starter whose lowest shot is
                                            // better wins.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(160))
                                                    x.EqualPlaceDescription.Add(160, "Niedrigster Schusswert: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(160))
                                                    y.EqualPlaceDescription.Add(160, "Niedrigster Schusswert: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R170_BetterTargetResult:
                                            // The higher target result wins. On a tie, nothing is
                                            // recorded and the next criterion decides.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(170))
                                                    x.EqualPlaceDescription.Add(170, "Scheibenergebnis: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(170))
                                                    y.EqualPlaceDescription.Add(170, "Scheibenergebnis: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R180_HighestHitCount:
                                            // The higher hit count wins.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(180))
                                                    x.EqualPlaceDescription.Add(180, "Trefferanzahl: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(180))
                                                    y.EqualPlaceDescription.Add(180, "Trefferanzahl: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R200_BestShotValues:
                                            // With shots = series = 11 the quotient is 1, so
                                            // MultiOrder keeps one value per token. It compares
                                            // the tokens front to back, and the higher count wins.
                                            // For example, "5$3$..." beats "4$6$..." on the first
                                            // token.
                                            iResult = MultiOrder(sResult1, sResult2, false, true, 11, 11);  // Kopie aus 610 Code
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(200))
                                                {
                                                    // The description expects the tokens in order from
                                                    // tens down to ones, needing at least ten of them.
                                                    // An eleventh token, when present, is shown as the
                                                    // zero count.
                                                    string[] sTokens = sResult1.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    sText += (sTokens.Length > 10 ? ",  0er: " + sTokens[10] : "");
                                                    x.EqualPlaceDescription.Add(200, sText);
                                                }
                                                if (!y.EqualPlaceDescription.ContainsKey(200))
                                                {
                                                    string[] sTokens = sResult2.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    sText += (sTokens.Length > 10 ? ",  0er: " + sTokens[10] : "");
                                                    y.EqualPlaceDescription.Add(200, sText);
                                                }
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R203_BestShotValues_LastSeries:
                                            // This is the same comparison and text as R200,
                                            // applied to the last-series string and stored under
                                            // key 203.
                                            iResult = MultiOrder(sResult1, sResult2, false, true, 11, 11);  // Kopie aus dem 610 Code
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(203))
                                                {
                                                    string[] sTokens = sResult1.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    sText += (sTokens.Length > 10 ? ",  0er: " + sTokens[10] : "");
                                                    x.EqualPlaceDescription.Add(203, sText);
                                                }
                                                if (!y.EqualPlaceDescription.ContainsKey(203))
                                                {
                                                    string[] sTokens = sResult2.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    sText += (sTokens.Length > 10 ? ",  0er: " + sTokens[10] : "");
                                                    y.EqualPlaceDescription.Add(203, sText);
                                                }
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R201_BestShotValues_UsingSeries:
                                            int iS = 0;
                                            int iE = 0;
                                            //Starter hat halbe Disziplin?
                                            if (DBAccess.Connection.GetBoolean("SELECT half FROM CS_RULES WHERE con_id=" + x.Contest.CON_ID.ToString()))
                                            {
                                                iS = DBAccess.Connection.GetInt("SELECT hp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                                iE = DBAccess.Connection.GetInt("SELECT hp_series FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);

                                            }
                                            else
                                            {
                                                iS = DBAccess.Connection.GetInt("SELECT vp_shots FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                                iE = DBAccess.Connection.GetInt("SELECT vp_series FROM CS_DISCIPLINES WHERE dis_id=" + (x.Contest).DIS_ID.ToString(), -1);
                                            }
                                            // No description is recorded for this criterion. Only
                                            // the ordering result is returned.
                                            iResult = ShotValueOrder(sResult1, sResult2, iS, iE);
                                            if (iResult != 0)
                                            {
                                                return iResult;
                                            }
                                            break;
                                            
                                        case ResultCriteria.CriteriaType.R220_HighestInnerTenCount:
                                            // The higher count of inner tens wins.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(220))
                                                    x.EqualPlaceDescription.Add(220, "Anzahl Innenzehner: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(220))
                                                    y.EqualPlaceDescription.Add(220, "Anzahl Innenzehner: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R230_BestResultTenthRing:
                                            // The value is parsed as a decimal, so tenth-ring
                                            // results such as "104.3" keep their fraction. The
                                            // higher value wins.
                                            iResult = SingleOrderDouble(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(230))
                                                    x.EqualPlaceDescription.Add(230, "Zehntelwertung: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(230))
                                                    y.EqualPlaceDescription.Add(230, "Zehntelwertung: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R500_LowestBadValueCount:
                                            // With shots and series 0, the step stays 1. Tokens
                                            // are compared from the last one backwards, and the
                                            // smaller value wins. For example, if x ends "...$2$0"
                                            // and y ends "...$1$1", the last token gives 0 < 1, so
                                            // x ranks first.
                                            iResult = MultiOrder(sResult1, sResult2, true, false, 0, 0);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(500))
                                                {
                                                    // This lists the first ten tokens as counts from
                                                    // tens down to ones. Unlike R200, no zero-count
                                                    // token is shown.
                                                    string[] sTokens = sResult1.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    x.EqualPlaceDescription.Add(500, sText);
                                                }
                                                if (!y.EqualPlaceDescription.ContainsKey(500))
                                                {
                                                    string[] sTokens = sResult2.Split(new char[] { '$' });
                                                    string sText = "";
                                                    sText += "10er: " + sTokens[0];
                                                    sText += ",  9er: " + sTokens[1];
                                                    sText += ",  8er: " + sTokens[2];
                                                    sText += ",  7er: " + sTokens[3];
                                                    sText += ",  6er: " + sTokens[4];
                                                    sText += ",  5er: " + sTokens[5];
                                                    sText += ",  4er: " + sTokens[6];
                                                    sText += ",  3er: " + sTokens[7];
                                                    sText += ",  2er: " + sTokens[8];
                                                    sText += ",  1er: " + sTokens[9];
                                                    y.EqualPlaceDescription.Add(500, sText);
                                                }
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R510_HighestLastShot:
                                            // This is a decimal comparison where the higher value
                                            // wins. The stored description text follows the
                                            // wording used under key 510.
                                            iResult = SingleOrderDouble(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(510))
                                                    x.EqualPlaceDescription.Add(510, "Niedrigster Schusswert beginnend mit letzten Schuss: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(510))
                                                    y.EqualPlaceDescription.Add(510, "Niedrigster Schusswert beginnend mit letzten Schuss: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R520_HighestInnerSixCount:
                                            // The higher inner-six count wins.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(520))
                                                    x.EqualPlaceDescription.Add(520, "Innensechser: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(520))
                                                    y.EqualPlaceDescription.Add(520, "Innensechser: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R530_DistanceOfWorstShot_Armbrust:
                                            // Here the smaller integer wins, since a smaller
                                            // centre distance is better.
                                            iResult = SingleOrderInt(sResult1, sResult2, false);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(530))
                                                    x.EqualPlaceDescription.Add(530, "Zentrumsabstand letzter Schuss: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(530))
                                                    y.EqualPlaceDescription.Add(530, "Zentrumsabstand letzter Schuss: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R570_HighestTenCount:
                                            // The higher count of tens wins.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(570))
                                                    x.EqualPlaceDescription.Add(570, "Anzahl Zehner: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(570))
                                                    y.EqualPlaceDescription.Add(570, "Anzahl Zehner: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R610_ArcheryIndoor_109:
                                        case ResultCriteria.CriteriaType.R611_ArcheryIndoor_10X:
                                        case ResultCriteria.CriteriaType.R630_ArcheryField_65:
                                        case ResultCriteria.CriteriaType.R640_Archery3DHitZone:
                                        case ResultCriteria.CriteriaType.R620_ArcheryOutdoor_10X:
                                            //vorzunehmende Anpassungen der Wertigkeiten nach Zehntelsystem
                                            string s1 = string.Empty;
                                            // s1 and s2 only label the two compared values in the
                                            // description. The ordering itself does not depend on
                                            // them.
                                            string s2 = string.Empty;
                                            switch (rc.Criteriatype)
                                            {
                                                case ResultCriteria.CriteriaType.R610_ArcheryIndoor_109:
                                                    s1 = "10er";
                                                    s2 = " 9er";
                                                    break;
                                                case ResultCriteria.CriteriaType.R611_ArcheryIndoor_10X:
                                                case ResultCriteria.CriteriaType.R620_ArcheryOutdoor_10X:
                                                    s1 = "10er";
                                                    s2 = "   X";
                                                    break;
                                                case ResultCriteria.CriteriaType.R630_ArcheryField_65:
                                                    s1 = "6er";
                                                    s2 = "5er";
                                                    break;
                                                case ResultCriteria.CriteriaType.R640_Archery3DHitZone:
                                                    s1 = "11er";
                                                    s2 = "10er";
                                                    break;
                                            }


                                            // This combines up to two '&'-separated parts of an
                                            // archery result, each of the form "value$count". It
                                            // sums the first tokens into T and the second tokens
                                            // into XX, counting a non-numeric token as 0. For
                                            // example, "9$2&8$1" becomes "17$3", and an empty or
                                            // blank string becomes "0$0".
                                            Func<string, string> Übertrage = (extResult) =>
                                            {
                                                int T = 0;
                                                int XX = 0;
                                                if (!string.IsNullOrEmpty(extResult?.Trim()))
                                                {
                                                    // Any parts beyond the second are ignored.
                                                    string[] apz = extResult.Split('&');
                                                    if (apz.Length >= 1)
                                                    {
                                                        string[] tokens = apz[0].Split('$');
                                                        if (tokens.Length >= 1)
                                                            T += int.TryParse(tokens[0], out var t) ? t : 0;
                                                        if (tokens.Length >= 2)
                                                            XX += int.TryParse(tokens[1], out var xx) ? xx : 0;
                                                    }
                                                    if (apz.Length >= 2)
                                                    {
                                                        string[] tokens = apz[1].Split('$');
                                                        if (tokens.Length >= 1)
                                                            T += int.TryParse(tokens[0], out var t) ? t : 0;
                                                        if (tokens.Length >= 2)
                                                            XX += int.TryParse(tokens[1], out var xx) ? xx : 0;
                                                    }
                                                }
                                                // The output always has exactly two '$'-separated
                                                // tokens. This guarantees that MultiOrder does not
                                                // return 0 because a '$' is missing.
                                                return T.ToString() + "$" + XX.ToString();
                                            };
                                            var sResult1_ÜbertragenXX = Übertrage(sResult1);
                                            var sResult2_ÜbertragenXX = Übertrage(sResult2);

                                            //nun vergleichen


                                            iShots = 11; // bei hintere Hälfte zählt auch X
                                            // A series count of 0 keeps MultiOrder's step at 1.
                                            // The two values are compared front to back, with the
                                            // higher value winning: totals first, then the second
                                            // count. For example, "17$3" against "17$5" returns 1,
                                            // so y ranks first.
                                            iSeries = 0;

                                            iResult = MultiOrder(sResult1_ÜbertragenXX, sResult2_ÜbertragenXX, false, true, iShots, iSeries);  // Kopie aus 610 Code
                                            if (iResult != 0)
                                            {
                                                // The description key is the numeric value of the
                                                // criteria type, so each archery variant keeps its
                                                // own entry.
                                                if (!x.EqualPlaceDescription.ContainsKey((int)rc.Criteriatype))
                                                {
                                                    string[] sTokens = sResult1_ÜbertragenXX.Split(new char[] { '$' });
                                                    string sText;

                                                    // This produces text such as "10er: 17,  9er: 3" for
                                                    // the R610 labels.
                                                    sText = s1 + ": " + sTokens[0] + ", " + s2 + ": " + sTokens[1];

                                                    x.EqualPlaceDescription.Add((int)rc.Criteriatype, sText);
                                                }
                                                if (!y.EqualPlaceDescription.ContainsKey((int)rc.Criteriatype))
                                                {
                                                    string[] sTokens = sResult2_ÜbertragenXX.Split(new char[] { '$' });
                                                    string sText;

                                                    sText = s1 + ": " + sTokens[0] + ", " + s2 + ": " + sTokens[1];

                                                    y.EqualPlaceDescription.Add((int)rc.Criteriatype, sText);
                                                }
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R700_DistanceOfWorstShot:
                                        case ResultCriteria.CriteriaType.Zentrumsabstand_schlechtester_Schuss_suksessive:
                                            // Both centre-distance types compare decimals, where
                                            // the smaller distance wins. Both store their text
                                            // under key 700.
                                            iResult = SingleOrderDouble(sResult1, sResult2, false);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(700))
                                                    x.EqualPlaceDescription.Add(700, "Zentrumsabstand schlechtester Schuss: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(700))
                                                    y.EqualPlaceDescription.Add(700, "Zentrumsabstand schlechtester Schuss: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R701_DistanceOfWorstShot_LastSeries:
                                            // This has the same rule as R700, for the last series,
                                            // stored under key 701.
                                            iResult = SingleOrderDouble(sResult1, sResult2, false);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(701))
                                                    x.EqualPlaceDescription.Add(701, "Zentrumsabstand schlechtester Schuss: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(701))
                                                    y.EqualPlaceDescription.Add(701, "Zentrumsabstand schlechtester Schuss: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R900_AgeOfStarter:
                                            // The value is the age in days from criterion 900, so
                                            // the higher count (the older starter) ranks first.
                                            // The stored text names the criterion but not the
                                            // values.
                                            iResult = SingleOrderInt(sResult1, sResult2, true);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(900))
                                                    x.EqualPlaceDescription.Add(900, "Alter des/der Starters/Starterin");

                                                if (!y.EqualPlaceDescription.ContainsKey(900))
                                                    y.EqualPlaceDescription.Add(900, "Alter des/der Starters/Starterin");
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R910_BestTeiler:
                                            // The lower Teiler value ranks first.
                                            iResult = SingleOrderInt(sResult1, sResult2, false);
                                            if (iResult != 0)
                                            {
                                                if (!x.EqualPlaceDescription.ContainsKey(910))
                                                    x.EqualPlaceDescription.Add(910, "Bester Teiler: " + sResult1);

                                                if (!y.EqualPlaceDescription.ContainsKey(910))
                                                    y.EqualPlaceDescription.Add(910, "Bester Teiler: " + sResult2);
                                                return iResult;
                                            }
                                            break;

                                        case ResultCriteria.CriteriaType.R990_ManualSorting:
                                            // The lower manual sort number comes first. Instead of
                                            // a description, both starters are flagged as manually
                                            // placed.
                                            iResult = SingleOrderInt(sResult1, sResult2, false);
                                            if (iResult != 0)
                                            {
                                                x.EqualPlaceManually = true;
                                                y.EqualPlaceManually = true;
                                                return iResult;
                                            }
                                            break;


                                    }
                                }
                            }

                            // This is reached only when no criterion separated the pair. Each
                            // starter records the other's SID as fully equal, and 0 is returned.
                            x.FullEqualSIDs.Add(y.SID);
                            y.FullEqualSIDs.Add(x.SID);
                        }
                        return 0;

                    }
                }
                else
                    return iResult;
            }
            else if (x.NZQ) // x hat nicht gültig gewertet
            {
                // Only x is NZQ here. It goes ahead only of a valid y without a result, and behind
                // one that has shot.
                if (y.FullResult == 0.0M)
                    return -1; // x hat noch nicht geschossen
                else
                    return 1;  // x hat geschossen aber NZQ
            }
            else // y hat nicht gültig gewertet
            {
                // Only y is NZQ. The rule mirrors the x case, keyed on x's FullResult.
                if (x.FullResult == 0.0M)
                    return 1;  // y hat noch nicht geschossen
                else
                    return -1; // y hat geschossen aber NZQ
            }
        }

        /// <summary>
        /// This compares two '$'-separated shot lists as histograms of ring values and returns -1
        /// when x has more shots in the highest ring where the counts differ. It returns 0 when a
        /// list is a single value or when shots and series differ.
        /// </summary>
        private int ShotValueOrder(string sResultX, string sResultY, int shots, int series)
        {
            if (!sResultX.Contains("$") || !sResultY.Contains("$")) return 0; //wenn nicht alle Schusswerte eingegeben sind ...nicht vergleichbar.

            // Comparison happens only when the shot and series counts match. All other
            // configurations count as equal and leave the decision to the next criterion.
            if (shots != series) return 0;

            string[] sTokens = sResultX.Split(new char[] { '$' });

            // There are twelve buckets, indexed by ring value 0 to 11.
            int[] valuesX = new int[12];
            for (int i = 0; i < sTokens.Length; i++)
            {
                // A token greater than 10 is not counted under its own value. Instead it is
                // counted under the value held at index 11 of the same list, so this path expects
                // at least twelve tokens.
                if (int.Parse(sTokens[i]) > 10)
                {
                    valuesX[int.Parse(sTokens[11])]++;
                }
                else
                {
                    valuesX[int.Parse(sTokens[i])]++;
                }
            }

            sTokens = sResultY.Split(new char[] { '$' });
            int[] valuesY = new int[12];
            for (int i = 0; i < sTokens.Length; i++)
            {
                if (int.Parse(sTokens[i]) > 10)
                {
                    valuesY[int.Parse(sTokens[11])]++;
                }
                else
                {
                    valuesY[int.Parse(sTokens[i])]++;
                }
            }

            // The scan starts at the highest bucket, and the first bucket with unequal counts
            // decides. For example, x "10$10$9" against y "10$9$9" differs at bucket 10 (2 against
            // 1), so -1 is returned.
            for (int i = 11; i >= 0; i--)
            {
                if (valuesX[i] > valuesY[i])
                    return -1;
                else if (valuesX[i] < valuesY[i])
                    return 1;
            }
            return 0;

        }

        /// <summary>
        /// ermittelt die Wertung und Sortierrichtung je nach Kriterium
        /// </summary>
        /// <param name="sResultX">String X Ergebnis</param>
        /// <param name="sResultY">String Y Ergebnis</param>
        /// <param name="bBackward">Richtung</param>
        /// <param name="bHigherResultWins">true=der bessere Schuss gewinnt</param>
        /// <param name="shots">Anzahl der Schüsse</param>
        /// <param name="series">Anzahl der Serien für eine Halbscheibe</param>
        /// <returns>-1 wenn X vorne liegt, 1 wenn Y vorne liegt, 0 für gleich</returns>
        public static int MultiOrder(string sResultX, string sResultY, bool bBackward, bool bHigherResultWins, int shots, int series)
        {


            // A value without '$' is a single number, not a list. Such pairs are treated as equal
            // here.
            if ((!sResultX.Contains("$")) || (!sResultY.Contains("$")))
            {
                return 0;
            }

            string[] sTokens = sResultX.Split(new char[] { '$' });
            int step = 1;
            // The series are grouped only when all of these hold: both counts are non-zero, shots
            // divides evenly by series, the quotient is neither 1 nor 10, and the token count
            // differs from but is a multiple of shots/10. For example, shots=60, series=2, 12
            // tokens gives 60/2=30 and 12%6=0, so step=2. Shots=60, series=6 gives a quotient of
            // 10 and keeps step 1.
            if (shots != 0 && series != 0 && shots % series == 0 && shots / series != 1 && shots / series != 10 && (sTokens.Length != (shots / 10)) && (sTokens.Length % (shots / 10) == 0))
            {
                step = sTokens.Length / (shots / 10);    // Das vermutlich einzige nötige für Luftgewehr 
            }

            // The step is derived from x's token count only and then reused for y.
            decimal[] valuesX = new decimal[sTokens.Length / step];
            for (int i = 0; i < sTokens.Length; i++)
            {
                // Consecutive tokens are summed into groups of step size. With step 2, "9$8$10$7"
                // becomes {17, 17}. Tokens are parsed as decimals using the current culture.
                valuesX[i / step] += decimal.Parse(sTokens[i]);
            }

            sTokens = sResultY.Split(new char[] { '$' });
            decimal[] valuesY = new decimal[sTokens.Length / step];
            for (int i = 0; i < sTokens.Length; i++)
            {
                valuesY[i / step] += decimal.Parse(sTokens[i]);
            }

            // Group arrays of different lengths are not compared at all. The pair counts as equal
            // and the caller's next criterion decides.
            if (valuesX.Length == valuesY.Length)  // Seltsame Duplikate in der Datenbank stören hier.   Ggf tritt auch ein Fehler beim überblicken beim vorangehenden split auf
            {
                // Backward scans from the last group to the first, so later series outweigh
                // earlier ones. Forward scans from the first group.
                if (bBackward)
                {
                    for (int i = valuesX.Length - 1; i >= 0; i--)
                    {
                        // bHigherResultWins only flips the sign. For example, with groups 95
                        // against 93, the result is -1 when higher wins and 1 when lower wins.
                        if (valuesX[i] > valuesY[i])
                        {
                            if (bHigherResultWins) return -1;
                            else return 1;
                        }
                        else if (valuesX[i] < valuesY[i])
                        {
                            if (bHigherResultWins) return 1;
                            else return -1;
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < valuesX.Length; i++)
                    {
                        if (valuesX[i] > valuesY[i])
                        {
                            if (bHigherResultWins) return -1;
                            else return 1;
                        }
                        else if (valuesX[i] < valuesY[i])
                        {
                            if (bHigherResultWins) return 1;
                            else return -1;
                        }
                    }
                }
                // This means every group matched.
                return 0;
            }
            else
            {
                // hier wird nicht richtig gesortiert.  Fehler in der Datenbank mit der Länge der Reihen und oder falsche Reihenausgabe
                return 0;
            }

        }

        /// <summary>
        /// This parses both strings as integers and compares them. A value that cannot be parsed
        /// makes the pair equal instead of throwing.
        /// </summary>
        private int SingleOrderInt(string sResultX, string sResultY, bool bHigherResultWins)
        {
            int iResultX;
            if (!int.TryParse(sResultX, out iResultX))
                return 0;

            int iResultY;
            if (!int.TryParse(sResultY, out iResultY))
                return 0;

            // When higher wins, x=8 and y=6 give -1. When lower wins, the same values give 1.
            if (bHigherResultWins)
            {
                if (iResultX > iResultY)
                    return -1;
                else if (iResultX < iResultY)
                    return 1;
            }
            else
            {
                if (iResultX < iResultY)
                    return -1;
                else if (iResultX > iResultY)
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Like SingleOrderInt, but it parses decimals with the current culture, so fractional
        /// values compare exactly.
        /// </summary>
        private int SingleOrderDouble(string sResultX, string sResultY, bool bHigherResultWins)
        {
            // Unlike SingleOrderInt, there is no TryParse here, so a non-numeric string throws a
            // FormatException from decimal.Parse instead of returning 0.
            decimal dResultX = decimal.Parse(sResultX);
            decimal dResultY = decimal.Parse(sResultY);
            if (bHigherResultWins)
            {
                if (dResultX > dResultY)
                    return -1;
                else if (dResultX < dResultY)
                    return 1;
            }
            else
            {
                if (dResultX < dResultY)
                    return -1;
                else if (dResultX > dResultY)
                    return 1;
            }

            return 0;
        }

        #endregion

    }
}
