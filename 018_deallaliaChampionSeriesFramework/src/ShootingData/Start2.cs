/*
 * Holds one start entry: the contest, row, team, pre-result, person and club data, and date, time,
 * stand and Durchgang values for a first and a second start. Beyond plain properties it only has
 * string helpers.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
    using de.allalia.ChampionSeries.Framework.Objects.Rules;
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;

    public class Start2
    {
        public int SID { get; set; }

        public AbstractContest Contest { get; set; }

        public int Row { get; set; }

        public int TeamID { get; set; }

        public int TeamNo { get; set; }

        public decimal Preresult { get; set; }

        public bool Pinned { get; set; }

        public string Name { get; set; }

        public string WKP { get; set; }

        public string PID { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Sex { get; set; }

        public DateTime BirthDate { get; set; }

        public Club Club { get; set; }

        public DateTime StartDate { get; set; }

        public string Time { get; set; }

        public string Location { get; set; }

        public string Stand { get; set; }

        public int Durchgang { get; set; }

        public string Time2 { get; set; }

        public string Stand2 { get; set; }

        public DateTime StartDate2 { get; set; }

        public int Durchgang2 { get; set; }

        public Start2()
        { }

        public override string ToString()
        {
            // An unset part prints as empty, because null concatenates as an empty string.
            return SID + " " + Name;
        }

        public string GetFullname()
        {
            // Always inserts one space, even when a part is null, so a null first name and "X"
            // give " X".
            return Firstname + " " + Lastname;
        }
    }
}
