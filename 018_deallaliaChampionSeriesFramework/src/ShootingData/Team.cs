using System;
using System.Collections.Generic;
using System.Collections;

namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData {
    /// <summary>
    /// Class for storing a Team
    /// </summary>
    public class Team {

        /// <summary>in der alten Version werden die NZQ-Daten für die einelnen Residenten gespeichert, in der neuen nur für die Mannschaft dieser Wert auf true gesetzt</summary>
        private readonly bool TEAMS_NZQ_MANUAL;

        /// <summary>Team ID</summary>
        private int _mnr;
        /// <summary>Dienstnummer</summary>
        private int _team_no;
        /// <summary>Vereins-ID</summary>
        private int _vid;
        /// <summary>
        /// Text form of the club ID, held separately from VID; nothing here keeps the two in step.
        /// </summary>
        private string _vidString;
        /// <summary>Vereinsname</summary>
        private string _club_name;

        /// <summary>Klassen-ID</summary>
        private int _class;
        /// <summary>Wettkampfnummer</summary>
        private string _wk;

        /// <summary>Platz in der Platzierungs-Liste</summary>
        private int _place;
        /// <summary>Gleichplatz</summary>
        private int _equalplace;

        /// <summary>Starter-ID 1</summary>
        private int _snr1;
        /// <summary>Wettkampfprogramm-ID 1</summary>
        private string _wkp1;
        /// <summary>Klassen-ID 1</summary>
        private int _class1;
        /// <summary>Nachname 1</summary>
        private string _name1;
        /// <summary>Vorname 1</summary>
        private string _name1_fn;
        /// <summary>Vorergebnis 1</summary>
        private decimal _preresult1;
        /// <summary>Tiefschuss-Serie 1</summary>
        private string _series1;
        /// <summary>Ergebnis 1</summary>
        private decimal _result1;
        /// <summary>in NZQ 1</summary>
        private bool _nzq1;
        /// <summary>hat sich qualifiziert, 1</summary>
        private bool _retransmit1;
        /// <summary>Geburtsdatum 1</summary>
        private DateTime _birth1;
        /// <summary>Geschlecht 1, m=0, w=1</summary>
        private int _sex1;

        /// <summary>Starter-ID 2</summary>
        private int _snr2;
        /// <summary>Wettkampfprogramm-ID 2</summary>
        private string _wkp2;
        /// <summary>Klassen-ID 2</summary>
        private int _class2;
        /// <summary>Nachname 2</summary>
        private string _name2;
        /// <summary>Vorname 2</summary>
        private string _name2_fn;
        /// <summary>Vorergebnis 2</summary>
        private decimal _preresult2;
        /// <summary>Tiefschuss-Serie 2</summary>
        private string _series2;
        /// <summary>Ergebnis 2</summary>
        private decimal _result2;
        /// <summary>in NZQ 2</summary>
        private bool _nzq2;
        /// <summary>hat sich qualifiziert, 2</summary>
        private bool _retransmit2;
        /// <summary>Geburtsdatum 2</summary>
        private DateTime _birth2;
        /// <summary>Geschlecht 2, m=0, w=1</summary>
        private int _sex2;

        /// <summary>Starter-ID 3</summary>
        private int _snr3;
        /// <summary>Wettkampfprogramm-ID 3</summary>
        private string _wkp3;
        /// <summary>Klassen-ID 3</summary>
        private int _class3;
        /// <summary>Nachname 3</summary>
        private string _name3;
        /// <summary>Vorname 3</summary>
        private string _name3_fn;
        /// <summary>Vorergebnis 3</summary>
        private decimal _preresult3;
        /// <summary>Tiefschuss-Serie 3</summary>
        private string _series3;
        /// <summary>Ergebnis 3</summary>
        private decimal _result3;
        /// <summary>in NZQ 3</summary>
        private bool _nzq3;
        /// <summary>hat sich qualifiziert, 3</summary>
        private bool _retransmit3;
        /// <summary>Geburtsdatum 3</summary>
        private DateTime _birth3;
        /// <summary>Geschlecht 3, m=0, w=1</summary>
        private int _sex3;

        /// <summary>TID aller Mannschaften, die diese bei der Gesamtreihenfolge ausgestochen auf Platz 1 sind</summary>
        public List<int> FullEqualTIDs = new List<int>();

        /// <summary>
        /// Read only by isNZQ, and only when TEAMS_NZQ_MANUAL is true; it can be set but not read
        /// from outside.
        /// </summary>
        private bool _nzq;
        /// <summary>ob das Team in der nzq ist. muss TEAMS_NZQ_MANUAL auf True gesetzt werden, dann muss dieser Wert von Hand gesetzt werden)</summary>
        public bool NZQ { set { _nzq = value; } }

        /// <summary>
        /// The flag is fixed at construction and chooses for the whole object's life whether isNZQ
        /// reads the manual NZQ value or the members' flags.
        /// </summary>
        public Team(bool TEAMS_NZQ_MANUAL) {
            this.TEAMS_NZQ_MANUAL = TEAMS_NZQ_MANUAL;
        }

        #region properties

        /// <summary>
        /// Gets or sets the value of Team ID
        /// </summary>
        public int TID {
            get { return _mnr; }
            set { _mnr = value; }
        }

        /// <summary>
        /// Gets or sets the value of Dienstnummer
        /// </summary>
        public int TeamNo {
            get { return _team_no; }
            set { _team_no = value; }
        }

        /// <summary>
        /// Gets or sets the value of Vereins-ID
        /// </summary>
        public int VID {
            get { return _vid; }
            set { _vid = value; }
        }

        /// <summary>
        /// Set independently of VID; neither property updates the other.
        /// </summary>
        public string VIDString {
            get { return _vidString; }
            set { _vidString = value; }
        }
        /// <summary>
        /// Gets or sets the value of Vereinsname
        /// </summary>
        public string ClubName {
            get { return _club_name; }
            set { _club_name = value; }
        }
        /// <summary>
        /// Gets or sets the value of Klassen-ID
        /// </summary>
        public int Class {
            get { return _class; }
            set { _class = value; }
        }

        /// <summary>
        /// Gets or sets the value of Wettkampfnummer
        /// </summary>
        public string WK {
            get { return _wk; }
            set { _wk = value; }
        }

        /// <summary>
        /// Gets or sets the value of Platz in der Platzierungs-Liste
        /// </summary>
        public int Place {
            get { return _place; }
            set { _place = value; }
        }
        /// <summary>
        /// Gets or sets the value of Gleichplatz
        /// </summary>
        public int EqualPlace {
            get { return _equalplace; }
            set { _equalplace = value; }
        }

        /// <summary>
        /// Gets or sets the value of Starter-ID 1
        /// </summary>
        public int SNr1 {
            get { return _snr1; }
            set { _snr1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Wettkampfprogramm-ID 1
        /// </summary>
        public string Wkp1 {
            get { return _wkp1; }
            set { _wkp1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Klassen-ID 1
        /// </summary>
        public int Class1 {
            get { return _class1; }
            set { _class1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Nachname 1
        /// </summary>
        public string Name1 {
            get { return _name1; }
            set { _name1 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Vorname 1
        /// </summary>
        public string Name1_fn {
            get { return _name1_fn; }
            set { _name1_fn = value; }
        }
        /// <summary>
        /// Gets or sets the value of Vorergebnis 1
        /// </summary>
        public decimal preresult1 {
            get { return _preresult1; }
            set { _preresult1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Tiefschuss-Serie 1
        /// </summary>
        public string Series1 {
            get { return _series1; }
            set { _series1 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Ergebnis 1
        /// </summary>
        public decimal result1 {
            get { return _result1; }
            set { _result1 = value; }
        }
        /// <summary>
        /// Gets or sets the value of in NZQ 1
        /// </summary>
        public bool nzq1 {
            get { return _nzq1; }
            set { _nzq1 = value; }
        }
        /// <summary>
        /// Gets or sets the value of hat sich qualifiziert, 1
        /// </summary>
        public bool Retransmit1 {
            get { return _retransmit1; }
            set { _retransmit1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Geburtsdatum 1
        /// </summary>
        public DateTime Birth1 {
            get { return _birth1; }
            set { _birth1 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Geschlecht 1, m=0, w=1
        /// </summary>
        public int Sex1 {
            get { return _sex1; }
            set { _sex1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Starter-ID 2
        /// </summary>
        public int SNr2 {
            get { return _snr2; }
            set { _snr2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Wettkampfprogramm-ID 2
        /// </summary>
        public string wkp2 {
            get { return _wkp2; }
            set { _wkp2 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Klassen-ID 2
        /// </summary>
        public int Class2 {
            get { return _class2; }
            set { _class2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Nachname 2
        /// </summary>
        public string Name2 {
            get { return _name2; }
            set { _name2 = value; }
        }
        /// <summary>
        /// The getString and setString key for this is "name2_fn".
        /// </summary>
        public string name2_fn {
            get { return _name2_fn; }
            set { _name2_fn = value; }
        }
        /// <summary>
        /// Gets or sets the value of Vorergebnis 2
        /// </summary>
        public decimal preresult2 {
            get { return _preresult2; }
            set { _preresult2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Tiefschuss-Serie 2
        /// </summary>
        public string Series2 {
            get { return _series2; }
            set { _series2 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Ergebnis 2
        /// </summary>
        public decimal Result2 {
            get { return _result2; }
            set { _result2 = value; }
        }
        /// <summary>
        /// Gets or sets the value of in NZQ 2
        /// </summary>
        public bool nzq2 {
            get { return _nzq2; }
            set { _nzq2 = value; }
        }
        /// <summary>
        /// Gets or sets the value of hat sich qualifiziert, 2
        /// </summary>
        public bool Retransmit2 {
            get { return _retransmit2; }
            set { _retransmit2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Geburtsdatum 2
        /// </summary>
        public DateTime Birth2 {
            get { return _birth2; }
            set { _birth2 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Geschlecht 2, m=0, w=1
        /// </summary>
        public int Sex2 {
            get { return _sex2; }
            set { _sex2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Starter-ID 3
        /// </summary>
        public int SNr3 {
            get { return _snr3; }
            set { _snr3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Wettkampfprogramm-ID 3
        /// </summary>
        public string wkp3 {
            get { return _wkp3; }
            set { _wkp3 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Klassen-ID 3
        /// </summary>
        public int Class3 {
            get { return _class3; }
            set { _class3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Nachname 3
        /// </summary>
        public string Name3 {
            get { return _name3; }
            set { _name3 = value; }
        }
        /// <summary>
        /// The getString and setString key for this is "name3_fn".
        /// </summary>
        public string name3_fn {
            get { return _name3_fn; }
            set { _name3_fn = value; }
        }
        /// <summary>
        /// Gets or sets the value of Vorergebnis 3
        /// </summary>
        public decimal preresult3 {
            get { return _preresult3; }
            set { _preresult3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Tiefschuss-Serie 3
        /// </summary>
        public string series3 {
            get { return _series3; }
            set { _series3 = value; }
        }
        /// <summary>
        /// Gets or sets the value of Ergebnis 3
        /// </summary>
        public decimal result3 {
            get { return _result3; }
            set { _result3 = value; }
        }
        /// <summary>
        /// Gets or sets the value of in NZQ 3
        /// </summary>
        public bool nzq3 {
            get { return _nzq3; }
            set { _nzq3 = value; }
        }
        /// <summary>
        /// Gets or sets the value of hat sich qualifiziert, 3
        /// </summary>
        public bool Retransmit3 {
            get { return _retransmit3; }
            set { _retransmit3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Geburtsdatum 3
        /// </summary>
        public DateTime Birth3 {
            get { return _birth3; }
            set { _birth3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of Geschlecht 3, m=0, w=1
        /// </summary>
        public int Sex3 {
            get { return _sex3; }
            set { _sex3 = value; }
        }

        /// <summary>
        /// Sums the three members' series position by position into one team total per series, as
        /// boxed decimals.
        /// </summary>
        public ArrayList Series {
            get {
                ArrayList ret = new ArrayList();
                decimal shot1tmp, shot2tmp, shot3tmp;
                shot1tmp = shot2tmp = shot3tmp = 0;
                int seriesCount = 0;
                // Series strings hold "$"-separated values; each member's string is split the same
                // way so index i means the same series for all three.
                string[] series1Parts = Series1.Split(new char[] { '$' });
                string[] series2Parts = Series2.Split(new char[] { '$' });
                string[] series3Parts = series3.Split(new char[] { '$' });

                // The longest member string sets the series count, so a member with fewer series
                // counts as 0 for the missing positions.
                seriesCount = Math.Max(series1Parts.Length, series2Parts.Length);
                seriesCount = Math.Max(seriesCount, series3Parts.Length);
                for (int i = 0; i < seriesCount; i++) {
                    // A part that fails to parse leaves the value at 0, since TryParse sets its
                    // out value to 0 on failure. Parsing uses the current culture.
                    if (series1Parts.Length > i)
                        decimal.TryParse(series1Parts[i], out shot1tmp);
                    else
                        shot1tmp = 0;
                    if (series2Parts.Length > i)
                        decimal.TryParse(series2Parts[i], out shot2tmp);
                    else
                        shot2tmp = 0;
                    if (series3Parts.Length > i)
                        decimal.TryParse(series3Parts[i], out shot3tmp);
                    else
                        shot3tmp = 0;

                    // For example, "10$9" and "8$7" and "9" give the series 27 and 16.
                    ret.Add(shot1tmp + shot2tmp + shot3tmp);
                }
                // Split always returns at least one part, so this guard only matters if that
                // changes; it keeps SeriesString from cutting a negative length.
                if (ret.Count == 0) ret.Add(0);
                return ret;
            }
        }

        /// <summary>
        /// Serien, mit einem Komma getrennt  - für die Ausgabe ausgewählter Ergebnisse
        /// </summary>
        public string SeriesString {
            get {
                ArrayList series = Series;
                string ret = "";
                foreach (object tmp in series) {
                    ret += tmp + ", ";
                }
                // Removes the trailing ", " added after the last series; Series never returns an
                // empty list, so the cut is always in range.
                return ret.Substring(0, ret.Length - 2);
            }
        }

        /// <summary>
        /// Gets the Qualified Flag
        /// </summary>
        public bool Retransmit {
            get {
                // The team counts as qualified only when all three members have qualified.
                return (_retransmit1 && _retransmit2 && _retransmit3);
            }
        }

        /// <summary>
        /// Gets the Total Result
        /// </summary>
        public decimal TotalResult {
            get {
                // The sum of the three members' results is the main ranking key in
                // TeamResultComparer.
                return result1 + Result2 + result3;
            }
        }

        /// <summary>
        /// The sum of the three members' pre-results; it plays no part in the ranking here.
        /// </summary>
        public decimal TotalPreresult {
            get {
                return preresult1 + preresult2 + preresult3;
            }
        }

        /// <summary>
        /// With TEAMS_NZQ_MANUAL set, only the value written through NZQ counts; otherwise the team
        /// is in NZQ as soon as any single member is.
        /// </summary>
        public bool isNZQ {
            get {
                if (TEAMS_NZQ_MANUAL)
                    return _nzq;
                else
                    return nzq1 || nzq2 || nzq3;
            }
        }

        /// <summary>
        /// Returns the Output-format of this Variable (>=f1) - used by Export
        /// </summary>
        public virtual string getString(string _param) {
            // Keys are matched case-sensitively; an unknown key returns an empty string rather
            // than failing.
            switch (_param) {
                case "wkp1":
                    return Wkp1;
                case "name1":
                    return Name1;
                case "name1_fn":
                    return Name1_fn;
                case "series1":
                    return Series1;

                case "wkp2":
                    return wkp2;
                case "name2":
                    return Name2;
                case "name2_fn":
                    return name2_fn;
                case "series2":
                    return Series2;

                case "wkp3":
                    return wkp3;
                case "name3":
                    return Name3;
                case "name3_fn":
                    return name3_fn;
                case "series3":
                    return series3;
            }
            return "";
        }

        /// <summary>
        /// Sets a Team Object
        /// </summary>
        /// <param name="_param"></param>
        /// <param name="_value"></param>
        public virtual void setString(string _param, string _value) {
            // Unlike getString, an unknown key throws here, so callers must pass only the keys
            // listed below.
            switch (_param) {
                case "wkp1":
                    Wkp1 = _value;
                    break;
                case "name1":
                    Name1 = _value;
                    break;
                case "name1_fn":
                    Name1_fn = _value;
                    break;
                case "series1":
                    Series1 = _value;
                    break;

                case "wkp2":
                    wkp2 = _value;
                    break;
                case "name2":
                    Name2 = _value;
                    break;
                case "name2_fn":
                    name2_fn = _value;
                    break;
                case "series2":
                    Series2 = _value;
                    break;

                case "wkp3":
                    wkp3 = _value;
                    break;
                case "name3":
                    Name3 = _value;
                    break;
                case "name3_fn":
                    name3_fn = _value;
                    break;
                case "series3":
                    series3 = _value;
                    break;
                default:
                    throw new Exception("TEAM_VALUE NOT FOUND!");
            }
        }

        /// <summary>
        /// Gets the Output-format of this Variable (/i1) - used by Export
        /// </summary>
        public virtual int getInt(string _param) {
            // "SNr" and "sid" keys are aliases for the same starter ID; unknown keys return 0.
            switch (_param) {
                case "SNr1":
                case "sid1":
                    return SNr1;
                case "sex1":
                    return Sex1;
                case "SNr2":
                case "sid2":
                    return SNr2;
                case "sex2":
                    return Sex2;
                case "SNr3":
                case "sid3":
                    return SNr3;
                case "sex3":
                    return Sex3;
            }
            return 0;
        }

        /// <summary>
        /// Sets a Team Object
        /// </summary>
        /// <param name="_param"></param>
        /// <param name="_value"></param>
        public virtual void setInt(string _param, int _value) {
            // preresult and result keys take whole numbers here and are widened to decimal;
            // unknown keys are ignored without an error, unlike setString and setDateTime.
            switch (_param) {
                case "SNr1":
                case "sid1":
                    SNr1 = _value;
                    break;
                case "SNr2":
                case "sid2":
                    SNr2 = _value;
                    break;
                case "SNr3":
                case "sid3":
                    SNr3 = _value;
                    break;

                case "preresult1":
                    preresult1 = _value;
                    break;
                case "result1":
                    result1 = _value;
                    break;
                case "sex1":
                    Sex1 = _value;
                    break;
                case "preresult2":
                    preresult2 = _value;
                    break;
                case "result2":
                    Result2 = _value;
                    break;
                case "sex2":
                    Sex2 = _value;
                    break;
                case "preresult3":
                    preresult3 = _value;
                    break;
                case "result3":
                    result3 = _value;
                    break;
                case "sex3":
                    Sex3 = _value;
                    break;
            }
        }

        /// <summary>
        /// gets the Output-format of this Variable (/d1) - used by Export
        /// </summary>
        public virtual DateTime getDateTime(string _param) {
            switch (_param) {
                case "birth1":
                    return Birth1;
                case "birth2":
                    return Birth2;
                case "birth3":
                    return Birth3;
            }
            // An unknown key returns the current time, so it cannot be told apart from a real date
            // by its value.
            return DateTime.Now;
        }

        /// <summary>
        /// Sets a Team Object
        /// </summary>
        /// <param name="_param"></param>
        /// <param name="_value"></param>
        public virtual void setDateTime(string _param, DateTime _value) {
            // An unknown key throws, matching setString.
            switch (_param) {
                case "birth1":
                    Birth1 = _value;
                    break;
                case "birth2":
                    Birth2 = _value;
                    break;
                case "birth3":
                    Birth3 = _value;
                    break;
                default:
                    throw new Exception("TEAM_VALUE NOT FOUND!");
            }
        }

        /// <summary>
        /// Gets the Output-format of this Variable (/m1) - used by Export
        /// </summary>
        public virtual decimal getDecimal(string _param) {
            // An unknown key returns zero, which looks the same as a real zero result.
            switch (_param) {
                case "preresult1":
                    return preresult1;
                case "result1":
                    return result1;
                case "preresult2":
                    return preresult2;
                case "result2":
                    return Result2;
                case "preresult3":
                    return preresult3;
                case "result3":
                    return result3;
            }
            return decimal.Zero;
        }
        #endregion

        /// <summary>
        /// Serienergebnis-String
        /// </summary>
        private string _recordString = "";
        /// <summary>Serienergebnis-String</summary>
        public string RecordString { get { return _recordString; } set { _recordString = value; } }

    }

    /// <summary>
    /// Compares two Team Objects
    /// </summary>
    public class TeamResultComparer : IComparer<Team> {


        /// <summary>
        /// When true, the NZQ state is not used in the comparison and all teams are ranked by score
        /// and tie-breaks alone.
        /// </summary>
        public bool IgnoreNzQ { get; set; }


        #region IComparer<Team> Member

        /// <summary>
        /// Compares 2 Teams
        /// </summary>
        /// <param name="x">Team 1</param>
        /// <param name="y">Team 2</param>
        /// <returns>1, if x > y; 0, if x == y, -1, if x < y</returns>
        int IComparer<Team>.Compare(Team x, Team y) {
            // Teams are ranked against each other on score only when both share the same NZQ state
            // or IgnoreNzQ is set; otherwise the NZQ state alone decides.
            if (IgnoreNzQ || x.isNZQ == y.isNZQ) {
                // Higher TotalResult sorts first because y is compared against x, so the sorted
                // list runs from best to worst team.
                int retVal = new System.Collections.Comparer(new System.Globalization.CultureInfo("de", false)).Compare(y.TotalResult, x.TotalResult);
                if (retVal == 0) {//Gleicher ERgebnis
                                  //Tiefschuss?
                    if ((x.WK.Replace(".", "").StartsWith("7") && !x.WK.Replace(".", "").StartsWith("77"))) {
                        return compareTeamShotvalueCount(x, y);
                    } else {//nein, Kleinkaliber
                        ArrayList ShotList1 = x.Series, ShotList2 = y.Series;
                        // The series are compared from the last one back to the first, so the
                        // later series decides a tie; the longer list sets how many are compared,
                        // and a missing series counts as 0.
                        while (ShotList1.Count < ShotList2.Count) ShotList1.Add(0m);
                        while (ShotList2.Count < ShotList1.Count) ShotList2.Add(0m);
                        for (int j = ShotList1.Count - 1; j >= 0; j--) {
                            // Series entries are boxed decimals from Series, so each must be
                            // unboxed as decimal before comparing.
                            if ((decimal)ShotList1[j] != (decimal)ShotList2[j]) {
                                // A lower series total for x ranks x after y, in line with the
                                // descending total order.
                                if ((decimal)ShotList1[j] < (decimal)ShotList2[j])
                                    return 1;
                                else
                                    return -1;
                            }
                        }
                        // When every series is equal, EqualPlace decides; a lower EqualPlace ranks
                        // first.
                        if (x.EqualPlace == y.EqualPlace) {
                            // A full tie records each team's TID on the other, and this happens on
                            // every such comparison, so the list can hold the same TID more than
                            // once when a sort compares the same pair again.
                            x.FullEqualTIDs.Add(y.TID);
                            y.FullEqualTIDs.Add(x.TID);
                            return 0;
                        } else {
                            if (x.EqualPlace < y.EqualPlace) {
                                return -1;
                            } else {
                                return +1;
                            }
                        }
                    }
                } else {
                    return retVal;
                }
            } else {
                // A team in NZQ sorts after a team that is not, whatever the scores.
                if (x.isNZQ)
                    return 1;
                else
                    return -1;
            }
        }


        /// <summary>
        /// Ranks two tied teams by how many shots of each value from 10 down to 1 they hold; more
        /// higher-valued shots rank first.
        /// </summary>
        private int compareTeamShotvalueCount(Team x, Team y) {
            //X
            string[] Series = (x.Series1 + "$" + x.Series2 + "$" + x.series3).Split(new char[] { '$' });
            int[] shotvalueCount = new int[11];
            int value = 0;
            foreach (string str in Series) {
                // Entries that are not whole numbers, such as "9.5" or empty parts, are skipped
                // entirely and counted nowhere.
                if (int.TryParse(str, out value)) {
                    switch (value) {
                        case 10:
                            shotvalueCount[10]++;
                            break;
                        case 9:
                            shotvalueCount[9]++;
                            break;
                        case 8:
                            shotvalueCount[8]++;
                            break;
                        case 7:
                            shotvalueCount[7]++;
                            break;
                        case 6:
                            shotvalueCount[6]++;
                            break;
                        case 5:
                            shotvalueCount[5]++;
                            break;
                        case 4:
                            shotvalueCount[4]++;
                            break;
                        case 3:
                            shotvalueCount[3]++;
                            break;
                        case 2:
                            shotvalueCount[2]++;
                            break;
                        case 1:
                            shotvalueCount[1]++;
                            break;
                        // Any whole number outside 1 to 10, such as 0, 11 or a negative value,
                        // lands in slot 0, which the later comparison never reads.
                        default:
                            shotvalueCount[0]++;
                            break;
                    }
                }
            }
            //Y
            string[] Series2 = (y.Series1 + "$" + y.Series2 + "$" + y.series3).Split(new char[] { '$' });
            int[] shotvalueCount2 = new int[11];
            value = 0;
            foreach (string str in Series2) {
                if (int.TryParse(str, out value)) {
                    switch (value) {
                        case 10:
                            shotvalueCount2[10]++;
                            break;
                        case 9:
                            shotvalueCount2[9]++;
                            break;
                        case 8:
                            shotvalueCount2[8]++;
                            break;
                        case 7:
                            shotvalueCount2[7]++;
                            break;
                        case 6:
                            shotvalueCount2[6]++;
                            break;
                        case 5:
                            shotvalueCount2[5]++;
                            break;
                        case 4:
                            shotvalueCount2[4]++;
                            break;
                        case 3:
                            shotvalueCount2[3]++;
                            break;
                        case 2:
                            shotvalueCount2[2]++;
                            break;
                        case 1:
                            shotvalueCount2[1]++;
                            break;
                        default:
                            shotvalueCount2[0]++;
                            break;
                    }
                }
            }
            // Counts are compared from 10 downward; the first differing count decides. For
            // example, five 10s beat four 10s even if the other team has more 9s.
            for (int i = 10; i > 0; i--) {
                if (shotvalueCount[i] < shotvalueCount2[i])
                    return 1;
                if (shotvalueCount[i] > shotvalueCount2[i])
                    return -1;
            }
            // Equal counts at every value mark both teams as fully tied on each other's list, the
            // same way as the series tie-break.
            x.FullEqualTIDs.Add(y.TID);
            y.FullEqualTIDs.Add(x.TID);
            return 0;
        }

        #endregion
    }
}
