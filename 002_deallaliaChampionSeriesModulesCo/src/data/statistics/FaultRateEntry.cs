/*
 * Holds one statistics row: a label, a total count and a present count, from which the missing
 * count and its percentage are derived on each read.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data.statistics
{
    class FaultRateEntry
    {
        private string _label;
        private int _totalCount;
        private int _presentCount;

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// Negative values are stored as 0; the constructor writes the field directly and so does
        /// not apply this clamp.
        /// </summary>
        public int PresentCount
        {
            get { return _presentCount; }
            set
            {
                if (value < 0)
                {
                    _presentCount = 0;
                }
                else
                {
                    _presentCount = value;
                }
            }
        }

        /// <summary>
        /// Total minus present: 20 total and 17 present give 3.
        /// </summary>
        public int FaultCount
        {
            get { return _totalCount - _presentCount; }
        }

        /// <summary>
        /// Percentage of FaultCount over TotalCount with two decimals: 3 * 100.0 / 20 gives
        /// "15.00". The division is done in double, so a TotalCount of 0 yields NaN or infinity
        /// text rather than an exception.
        /// </summary>
        public string FaultRate
        {
            get
            {
                return ((FaultCount * 100.0) / _totalCount).ToString("F");
            }
        }

        public FaultRateEntry(string discipline, int totalCount, int presentCount = 0)
        {
            _label = discipline;
            _totalCount = totalCount;
            _presentCount = presentCount;
        }
    }
}
