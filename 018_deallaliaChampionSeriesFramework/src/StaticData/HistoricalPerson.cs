/*
 * Extends Person with a Hashtable of historical data that the class only stores and returns.
 */
using System.Collections;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class HistoricalPerson : Person
    {
        private Hashtable historicalData;
        public Hashtable HistoricalData { 
            get { return historicalData; } 
            set { historicalData = value; } 
        }
    }
}
