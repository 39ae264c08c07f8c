/*
 * Pairs a WID key with two decimal limits, one single and one team, set together by the
 * constructor and changeable later through the properties.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData {
    public class Limit {
        private string _wid;
        private decimal _singleLimit;
        private decimal _teamLimit;

        // Properties

        public string WID {
            get { return _wid; }
            set { _wid = value; }
        }

        public decimal SingleLimit {
            get { return _singleLimit; }
            set { _singleLimit = value; }
        }

        public decimal TeamLimit {
            get { return _teamLimit; }
            set { _teamLimit = value; }
        }

        /// <summary>
        /// No checks run, so a null WID or a negative limit is kept as given.
        /// </summary>
        public Limit(string sWID, decimal dSingleLimit, decimal dTeamLimit) {
            _wid = sWID;
            _singleLimit = dSingleLimit;
            _teamLimit = dTeamLimit;
        }


    }
}
