/*
 * Fills in the extended result criteria of a starter's discipline from that starter's imported
 * shots. CalculateResultCriterias loads the criteria list for the contest's discipline and sets
 * the string Value of each criterion it knows from starter.Shots. It then returns that same list.
 * Criteria whose Id no case handles keep whatever value the loaded list carries. Ring counts are
 * joined with "$", and any case that picks a single shot yields an empty string when there are no
 * shots.
 */
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport
{
    class CalcResultCriterias
    {
        public static List<ResultCriteria> CalculateResultCriterias(ResultImportStarter starter)
        {
            var shots = starter.Shots;
            // The list loaded here is the one that is filled in and returned, so its order and
            // contents decide which criteria the dialog stores.
            var criterias = DB_Disciplines.GetDisciplineResultCriterias(starter.Contest.DIS_ID, true);

            // The loop runs from last to first. Cases 203 and 701 read only the last 10 shots;
            // starter.Shots and the other criteria keep all shots in their order.
            for (int i = (criterias.Count - 1); i >= 0; i--)
            {
                var criteria = criterias[i];
                switch (criteria.Id)
                {
                    case 160:   // Letzter Teiler
                        // Orders by Value ascending, so this takes the lowest-valued shot, not the
                        // shot fired last.
                        criteria.Value = shots.OrderBy(shot => shot.Value).FirstOrDefault()?.Value.ToString() ?? "";
                        break;
                    case 200:
                        var ringList = new int[11];
                        var ringString = "";
                        // Anzahl der Ringe
                        foreach (var shot in shots)
                        {
                            // Shots under 1 are not counted, so slot 0 always stays 0. A value
                            // such as 9.7 is truncated by the int cast and counted under 9.
                            if (shot.Value >= 1)
                                ringList[(int)shot.Value] += 1;
                        }
                        // Ringstring erzeugen
                        foreach (var rings in ringList)
                        {
                            // Prepending reverses the order, so the string runs from slot 10 down
                            // to slot 0; for shots 10, 10, 9 it becomes "2$1$0$0$0$0$0$0$0$0$0$".
                            ringString = rings + "$" + ringString;
                        }
                        // Drops the trailing "$" left by the last prepend; ringList always has 11
                        // entries, so the string is never empty here.
                        criteria.Value = ringString.Substring(0, ringString.Length - 1);
                        break;
                    case 203:
                        var ringList2 = new int[11];
                        var ringString2 = "";
                        // Anzahl der Ringe
                        var lastShots = Enumerable.Reverse(shots).Take(10).ToList();
                        foreach (var shot in lastShots)
                        {
                            if (shot.Value >= 1)
                                ringList2[(int)shot.Value] += 1;
                        }
                        // Ringstring erzeugen
                        foreach (var rings in ringList2)
                        {
                            ringString2 = rings + "$" + ringString2;
                        }
                        criteria.Value = ringString2.Substring(0, ringString2.Length - 1);
                        break;
                    case 220:   // Alle Innenzehntel
                        var count = 0;
                        foreach (var shot in shots)
                        {
                            if (shot.Innenzehner) count++;
                        }
                        criteria.Value = count.ToString();
                        break;
                    case 230:   // Ringsumme
                        decimal sum = 0;
                        foreach (var shot in shots)
                        {
                            sum += shot.Value;
                        }
                        // Adds the full decimal values, so tenths are kept rather than truncated
                        // as in the ring counts.
                        criteria.Value = sum.ToString();
                        break;
                    case 530:   // Letzter Zehntel
                        // Takes the Teiler of the shot that comes last in list order.
                        criteria.Value = shots.LastOrDefault()?.Teiler.ToString() ?? "";
                        break;
                    case 570:     // Anzahl Teiler unter 1.0
                        var count2 = 0;
                        foreach (var shot in shots)
                        {
                            // Counts shots whose Value is 10 or more.
                            if (shot.Value >= 10) count2++;
                        }
                        criteria.Value = count2.ToString();
                        break;
                    case 700:   // 1. Letzter Zehntel
                        // Takes the largest Teiler over all shots.
                        criteria.Value = shots.OrderByDescending(shot => shot.Teiler).FirstOrDefault()?.Teiler.ToString() ?? "";
                        break;
                    case 701:   // 2. Letzter Zehntel
                        var lastShots2 = Enumerable.Reverse(shots).Take(10).ToList();
                        // Takes the same maximum as case 700, but only among the last 10 shots.
                        criteria.Value = lastShots2.OrderByDescending(shot => shot.Teiler).FirstOrDefault()?.Teiler.ToString() ?? "";
                        break;
                }
            }
            return criterias;
        }
    }
}
