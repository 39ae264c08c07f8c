/*
 * Holds one start-plan entry as plain get/set properties for GUI code to bind or display. No
 * property validates or derives anything, so every value is whatever the caller assigned last. The
 * text form combines WID and Row only, and a second internal type takes a string in its
 * constructor and keeps no state.
 */
using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    /// <summary>
    /// Used as data wrapper in GUI-Classes
    /// </summary>
    public class StratplanDummy
    {
        PublicConstants.DB.StartPlanExtra startPlanExtra;
        public PublicConstants.DB.StartPlanExtra StartPlanExtra
        {
            get { return this.startPlanExtra; }
            set { this.startPlanExtra = value; }
        }

        int _did;
        public int DID
        {
            get { return _did; }
            set { _did = value; }
        }

        int _wid;
        public int WID
        {
            get { return _wid; }
            set { _wid = value; }
        }

        int _row;
        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        int _run;
        public int Run
        {
            get { return _run; }
            set { _run = value; }
        }

        int _startstand;
        public int Startstand
        {
            get { return _startstand; }
            set { _startstand = value; }
        }

        string _startday;
        public string StartDay
        {
            get { return _startday; }
            set { _startday = value; }
        }

        string _starttime;
        public string Starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        bool _pinned;
        public bool Pinned
        {
            get { return _pinned; }
            set { _pinned = value; }
        }

        string infoText;
        public string InfoText
        {
            get { return infoText; }
            set { infoText = value; }
        }

        

        /// <summary>
        /// Shows the entry as WID and Row separated by a slash, e.g. WID 3 and Row 12 give "3/12";
        /// other fields such as Pinned or InfoText don't appear, so two entries with equal WID and
        /// Row look the same in a list.
        /// </summary>
        public override string ToString()
        {
            return _wid.ToString() + "/" + _row.ToString();
        }
    }

    internal class EqualRuleSet
    {
        public EqualRuleSet(String did)
        {
        }
    }
}
