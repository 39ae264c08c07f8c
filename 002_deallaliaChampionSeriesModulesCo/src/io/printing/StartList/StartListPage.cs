/*
 * Holds one page of a start list: its starts, its page number and page count, and a contest start
 * plan. The plan is fetched from DB_Contest by the id given to the constructor, the first time
 * Contest is read, using the current run flag. It is fetched again when Is2ndRun is set to a
 * different value.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Collections.Generic;
namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList
{
    public class StartListPage
    {
        private ContestStartplan _contest;
        public List<Start2> Starts
        {
            get; set;
        }
        public int PageCount
        {
            get; set;
        }
        public int Page
        {
            get; set;
        }
        private int CON_ID
        {
            get; set;
        }
        public ContestStartplan Contest
        {
            get
            {
                if (_contest == null)
                    Contest = DB_Contest.GetContestStartplan(CON_ID, _is2ndRun);
                return _contest;
            }
            set
            {
                _contest = value;
            }
        }
        private bool _is2ndRun;
        public bool Is2ndRun
        {
            get
            {
                return _is2ndRun;
            }
            set
            {
                // Reading Contest here first triggers the lazy load for the old flag. The reload
                // then takes CON_ID from that plan and uses the new flag, and only after that is
                // _is2ndRun updated.
                if (value != _is2ndRun || Contest == null)
                    Contest = DB_Contest.GetContestStartplan(((BaseContest)Contest).CON_ID, value);
                _is2ndRun = value;
            }
        }

        public StartListPage(int con_id)
        {
            CON_ID = con_id;
        }
    }
}
