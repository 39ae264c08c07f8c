/*
 * Flat record of a person's ID, names, club, WKP and class name, holding data without behaviour.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class Member
    {
        public int PID { get; set; }
        public string Name { get; set; }
        public string Firstname { get; set; }
        public Club Club { get; set; }
        public string WKP { get; set; }
        public string ClassName { get; set; }
    }
}
