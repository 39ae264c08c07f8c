/*
 * Carries an id and label pair for a location capacity; GetLocations returns the list built by
 * DB_Locations without further filtering.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class LocationCapacity
    {
        public LocationCapacity() { }

        public string LocationCapacityID { get; set; }
        public string LocationCapacityLabel { get; set; }

        public static List<LocationCapacity> GetLocations()
        {
            return DB_Locations.GetLocationCapacities();
        }
    }
}
