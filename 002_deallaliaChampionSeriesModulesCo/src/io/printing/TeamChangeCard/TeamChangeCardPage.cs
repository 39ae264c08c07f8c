/*
 * Holds the data for one team change card: the team, the series count of its contest (0 for
 * single-team cards) and a PrintForwardSignature flag. The dialog fills it and passes it to the
 * printer.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard
{
    public class TeamChangeCardPage
    {
        #region Fields
        private Team _team;
        private int _series;

        private bool _printForwardSignature;
        #endregion

        #region Properties
        public Team Team
        {
            get { return _team; }
            set { _team = value; }
        }

        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        public bool PrintForwardSignature
        {
            get { return _printForwardSignature; }
            set { _printForwardSignature = value; }
        }
        #endregion
    }
}
