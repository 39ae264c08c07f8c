/*
 * Holds one contest's data for a result list: the contest name, a list type taken from the
 * constants below, and team and starter lists that callers assign through the properties.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList
{
    public class ResultListContest
    {
        public const int NONE = -1;
        public const int SINGLE_LIST = 0;
        public const int TEAM_LIST = 1;

        /// <summary>
        /// Starts at 0, which equals SINGLE_LIST, until it is set.
        /// </summary>
        int _list_type;
        string _sContest;
        List<Team> _teamList;
        List<Starter2> _starterList;

        public int List_Type
        {
            get { return _list_type; }
            set { _list_type = value; }
        }

        public string Contest
        {
            get { return _sContest; }
            set { _sContest = value; }
        }

        public List<Team> TeamList
        {
            get { return _teamList; }
            set { _teamList = value; }
        }
        public List<Starter2> StarterList
        {
            get { return _starterList; }
            set { _starterList = value; }
        }

        public ResultListContest() 
        { 

        }

        /// <summary>
        /// Drops the references to both lists and sets the type back to SINGLE_LIST rather than
        /// NONE; the contest name is kept.
        /// </summary>
        public void Dispose()
        {
            _teamList = null;
            _starterList = null;
            _list_type = SINGLE_LIST;
        }

    }
}
