/*
 * A named statistics view setting: flags for showing starts and teams and for hiding entries
 * without a start, plus a filter type and its list of filter values.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db.Settings;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class StatisticSetting
    {
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        bool viewStarts;

        public bool ViewStarts
        {
            get { return viewStarts; }
            set { viewStarts = value; }
        }

        bool viewTeams;

        public bool ViewTeams
        {
            get { return viewTeams; }
            set { viewTeams = value; }
        }

        bool hideWithoutStart;

        public bool HideWithoutStart
        {
            get { return hideWithoutStart; }
            set { hideWithoutStart = value; }
        }

        private CS_Statistics.FilterType filterType;

        public CS_Statistics.FilterType FilterType
        {
            get { return filterType; }
            set { filterType = value; }
        }

        /// <summary>
        /// Has no initializer, so Filter stays null until it is assigned.
        /// </summary>
        private List<string> filter;

        public List<string> Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The text form of a setting is its Description.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
