/*
 * Orders starters for a preliminary full-result list. Disqualified starters sort below the rest,
 * then NZQ starters, and within the same status a higher FullResult ranks first. A starter with a
 * FullResult of zero sorts below a disqualified or NZQ starter.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Settings;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.compare
{
    public class StarterPreFullResultComparer : IComparer<Starter2>
    {
        #region IComparer Member

        int IComparer<Starter2>.Compare(Starter2 x, Starter2 y)
        {
            // Disqualifikation oder NZQ immer auf die letzten Plätze sortieren
            if (x.Disqualification || y.Disqualification)
            {
                // wenn beide Disqualifiziert wurden
                if (x.Disqualification && y.Disqualification)
                {
                    // Compare(y, x) yields descending order: with x at 95 and y at 98 it returns a
                    // positive value, so x follows y. The German culture only affects string
                    // comparison.
                    return new System.Collections.Comparer(new System.Globalization.CultureInfo("de")).Compare(y.FullResult, x.FullResult);
                }
                    
                // Exactly one starter is disqualified here. The disqualified one goes after the
                // other, unless the other's FullResult is 0, in which case the disqualified one
                // goes first.
                if (x.Disqualification)
                {
                    if (y.FullResult == 0)
                        return -1;
                    else
                        return 1;
                }
                else
                {
                    if (x.FullResult == 0)
                        return 1;
                    else
                        return -1;
                }
            }

            // wenn beide Schützen den gleichen NZQ-Status haben, dann deren Zählweite vergleichen
            if (x.NZQ == y.NZQ)
                return new System.Collections.Comparer(new System.Globalization.CultureInfo("de")).Compare(y.FullResult, x.FullResult);
            else
                if (x.NZQ)
                {
                    // Same rule for NZQ: an NZQ starter x follows y unless y has a FullResult of
                    // zero.
                    if (y.FullResult == 0)
                        return -1;
                    else
                        return 1;
                }
                else
                {
                    if (x.FullResult == 0)
                        return 1;
                    else
                        return -1;
                }
        }

        #endregion
    }
}
