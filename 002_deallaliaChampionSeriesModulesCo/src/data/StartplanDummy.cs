/*
 * A start plan row tied to a contest by CON_ID, with run, stand, day and time fields, a pinned
 * flag and info text.
 */
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.DB;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class StartplanDummy
    {
        int _row;
        public int DummyID { get; set; }
        public int CON_ID { get; set; }
        public int Row
        {
            get { return _row; }
            set
            {
                _row = value;
            }
        }
        public StartPlanExtra StartPlanExtra { get; set; }
        public int Run { get; set; }
        public int StartStand { get; set; }
        public string StartDay { get; set; }
        public string StartTime { get; set; }
        public bool Pinned { get; set; }
        public string InfoText { get; set; }
        public override string ToString()
        {
            // Joins the contest id and row with a slash, e.g. CON_ID 12 and Row 3 give "12/3".
            return CON_ID.ToString() + "/" + _row.ToString();
        }
    }
}
