/*
 * Orders medal table entries best first. More gold wins, then more silver, then more bronze. An
 * entry with more medals compares as smaller, so an ascending sort puts the leader at index 0.
 * Equal counts on all three return 0.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Collections.Generic;

internal class SingleMedalTableComparer : IComparer<MedalTableEntry>
{
    public int Compare(MedalTableEntry x, MedalTableEntry y)
    {
        // Silver is checked only when gold ties, and bronze only when silver also ties. For
        // example, x (2 gold, 1 silver) against y (2 gold, 3 silver) returns 1, so y sorts ahead
        // of x.
        if (x.Gold == y.Gold)
        {
            if (x.Silver == y.Silver)
            {
                if (x.Bronze == y.Bronze)
                {
                    return 0;
                }
                else
                {
                    if (x.Bronze > y.Bronze)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            else
            {
                if (x.Silver > y.Silver)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        else
        {
            if (x.Gold > y.Gold)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
}
