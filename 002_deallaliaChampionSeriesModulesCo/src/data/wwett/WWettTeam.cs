/*
 * Holds one team entry of a results transfer: contest, club data, team number, team result and up
 * to three starters in a list the constructor creates empty. The name properties and
 * IsTeamComplete read that list by position, so its order decides which starter counts as first,
 * second and third.
 */
using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.wwett
{
    public class WWettTeam
    {
        #region Properties
        int _mnr;
        public int TID
        {
            get { return _mnr; }
            set { _mnr = value; }
        }

        string _contest;
        public string Contest
        {
            get { return _contest; }
            set { _contest = value; }
        }


        string _club_nr;
        public string ClubNr
        {
            get { return _club_nr; }
            set { _club_nr = value; }
        }
        /// <summary>
        /// Parses on every read, so a null or non-numeric ClubNr throws; "007" yields 7.
        /// </summary>
        public int ClubNrInt
        {
            get { return int.Parse(this._club_nr); }
        }

        string _bezirksCode;
        public string Bezirk
        {
            get { return _bezirksCode; }
            set { _bezirksCode = value; }
        }

        string _club;
        public string Club
        {
            get { return _club; }
            set { _club = value; }
        }

        int _number;
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        decimal _result;
        public decimal Result
        {
            get { return _result; }
            set { _result = value; }
        }

        List<WWettStarter> _starter;
        public List<WWettStarter> Starter
        {
            get { return _starter; }
            set { _starter = value; }
        }


        /// <summary>
        /// First four characters of Contest; throws when Contest is null or shorter than four
        /// characters.
        /// </summary>
        public String Discipline
        {
            get { return this._contest.Substring(0, 4); }
        }


        /// <summary>
        /// Returns "---" when the first slot is missing or null, so lists show a placeholder for
        /// short teams; the two properties below do the same for slots two and three.
        /// </summary>
        public string StarterName1
        {
            get
            {
                if (this.Starter.Count >= 1 && this.Starter[0] != null)
                    return Starter[0].Fullname;
                else
                    return "---";
            }
        }
        public string StarterName2
        {
            get
            {
                if (this.Starter.Count >= 2 && this.Starter[1] != null)
                    return Starter[1].Fullname;
                else
                    return "---";
            }
        }
        public string StarterName3
        {
            get
            {
                if (this.Starter.Count >= 3 && this.Starter[2] != null)
                    return Starter[2].Fullname;
                else
                    return "---";
            }
        }

        #endregion

        string _sErrorMessage;
        public string ErrorMessage
        {
            get { return _sErrorMessage; }
            set { _sErrorMessage = value; }
        }

        public WWettTeam()
        {
            this._starter = new List<WWettStarter>();
        }

        /// <summary>
        /// Complete means exactly three non-null starters, each with an ImportPerson, which
        /// CompareToExistingMember sets; a team of two, or of three where one starter was never
        /// matched, returns false.
        /// </summary>
        public bool IsTeamComplete()
        {
            if (this.Starter.Count != 3)
                return false;
            if (this.Starter[0] == null || this.Starter[1] == null || this.Starter[2] == null)
                return false;
            if(this.Starter[0].ImportPerson == null || this.Starter[1].ImportPerson == null || this.Starter[2].ImportPerson == null)
                return false;
            return true;
        }
    }
}
