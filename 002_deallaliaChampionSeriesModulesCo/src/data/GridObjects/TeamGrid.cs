/*
 * Holds one team's data as plain text fields, each read and written through a private field with
 * no checks. The ID, result and criteria value are all strings, so any numeric meaning is up to
 * the code that fills or reads them.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects
{
    class TeamGrid
    {
        #region Properties
        private string _tid;
        public string TID
        {
            get { return _tid; }
            set { _tid = value; }
        }

        private string _teamName;
        public string TeamName
        {
            get { return _teamName; }
            set { _teamName = value; }
        }

        private string _teamResult;
        public string TeamResult
        {
            get { return _teamResult; }
            set { _teamResult = value; }
        }

        private string _teamMembers;
        public string TeamMembers
        {
            get { return _teamMembers; }
            set { _teamMembers = value; }
        }

        private string _teamCriteria;
        /// <summary>
        /// Binding or lookup by name uses TeamResultCriteria, not the field name _teamCriteria.
        /// </summary>
        public string TeamResultCriteria
        {
            get { return _teamCriteria; }
            set { _teamCriteria = value; }
        }

        private string _teamCriteriaValue;
        public string TeamResultCriteriaValue
        {
            get { return _teamCriteriaValue; }
            set { _teamCriteriaValue = value; }
        }
        #endregion
        
    }
}
