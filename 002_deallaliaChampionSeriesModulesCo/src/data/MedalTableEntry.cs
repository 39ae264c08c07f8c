/*
 * Tallies gold, silver and bronze counts for one club, each starting at zero, and formats them as
 * a single text line.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class MedalTableEntry
    {
        private int _gold;
        private int _silver;
        private int _bronze;

        public int Gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        public int Silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        public int Bronze
        {
            get { return _bronze; }
            set { _bronze = value; }
        }

        public int MedalCount
        {
            // Computed on each read and never stored.
            get { return _bronze + _silver + _gold; }
        }

        public string Clubname { get; private set; }

        public string PrintWord()
        {
            // Club name, a tab, then the three counts and their total, e.g. gold 2, silver 1,
            // bronze 0 gives "name\t2, 1, 0, 3".
            return (this.Clubname + "\t" + this.Gold.ToString() + ", " + this.Silver.ToString() + ", " + this.Bronze.ToString() + ", " + this.MedalCount.ToString());
        }

        public MedalTableEntry(string clubname)
        {
            this.Clubname = clubname;
            this.Gold = 0;
            this.Silver = 0;
            this.Bronze = 0;
        }
    }
}
