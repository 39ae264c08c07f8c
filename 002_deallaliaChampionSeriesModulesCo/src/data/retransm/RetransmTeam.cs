/*
 * Plain holder for one team of a retransmission: identifiers, club and district data, the result,
 * its starters and an error message. ClubNrInt and Discipline are computed on each read from
 * ClubNr and Contest.
 */
using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.retransm
{
    public class RetransmTeam
    {
        private int _mnr;
        private String _contest;
        private String _club_nr;
        private String _bezirksCode;
        private String _club;
        private int _number;
        private Decimal _result;
        private List<RetransmStarter> _starter;
        private String _sErrorMessage;

        public int TID
        {
            get { return _mnr; }
            set { _mnr = value; }
        }

        public String Contest
        {
            get { return _contest; }
            set { _contest = value; }
        }

        public String ClubNr
        {
            get { return _club_nr; }
            set { _club_nr = value; }
        }

        /// <summary>
        /// Calls int.Parse on every read, so it throws for a null or non-numeric ClubNr.
        /// </summary>
        public int ClubNrInt
        {
            get { return int.Parse(_club_nr); }
        }

        public String Bezirk
        {
            get { return _bezirksCode; }
            set { _bezirksCode = value; }
        }

        public String Club
        {
            get { return _club; }
            set { _club = value; }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public Decimal Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public List<RetransmStarter> Starter
        {
            get { return _starter; }
            set { _starter = value; }
        }

        /// <summary>
        /// First four characters of Contest, for example "ABCDEFG" gives "ABCD"; a null or shorter
        /// code throws.
        /// </summary>
        public String Discipline
        {
            get { return _contest.Substring(0, 4); }
        }

        public String ErrorMessage
        {
            get  { return _sErrorMessage; }
            set { _sErrorMessage = value; }
        }

        /// <summary>
        /// Starter begins as an empty list so starters can be added straight away; the setter can
        /// still replace it.
        /// </summary>
        public RetransmTeam()
        {
            _starter = new List<RetransmStarter>();
        }
    }
}
