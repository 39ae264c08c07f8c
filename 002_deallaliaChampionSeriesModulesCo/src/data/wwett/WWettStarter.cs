/*
 * Carries one starter row of a results transfer together with the member data needed to match it
 * against the stored members. CompareToExistingMember builds an ImportPerson from the row's name,
 * birth date, WKP number and club number, looks up the stored member by WKP number and marks the
 * person as existing, changed or new. getWertungsClass reads sex, birth date and class codes from
 * ImportPerson, so it works only after that call or after ImportPerson was set directly.
 */
using System;

using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using de.allalia.ChampionSeries.Modules.Configurator.db;

using de.allalia.Libraries.Utils;


namespace de.allalia.ChampionSeries.Modules.Configurator.data.wwett
{
	public class WWettStarter
	{
        #region DB-Properties [Starter, Member]
        int _sid;
        public int SID
        {
            get{ return _sid; }
            set{ _sid = value; }
        }

        de.allalia.ChampionSeries.Framework.Objects.ShootingData.ForwardLevel _forwardTo;
        public de.allalia.ChampionSeries.Framework.Objects.ShootingData.ForwardLevel ForwardTo
        {
            get { return _forwardTo; }
            set { _forwardTo = value; }
        }

        /// <summary>
        /// False marks a starter as not forwarded, which the export writes as "N".
        /// </summary>
        bool _forward;
        public bool Forward
        {
            get{ return _forward; }
            set{ _forward = value; }
        }

        bool _nzQ;
        public bool nzQ
        {
            get { return _nzQ; }
            set { _nzQ = value; }
        }

        string _nzqReason;
        public string NZQ_Reason
        {
            get { return _nzqReason; }
            set { _nzqReason = value; }
        }

        bool _disqualified;
        public bool Disqualified
        {
            get { return _disqualified; }
            set { _disqualified = value; }
        }

        string _wkpnr;
        public string WKPNr
        {
            get{ return _wkpnr; }
            set{ _wkpnr = value; }
        }

        string _bezirksCode;
        public string Bezirk
        {
            get { return _bezirksCode; }
            set { _bezirksCode = value; }
        }

        string _contest;
        public string Contest
        {
            get{ return _contest; }
            set{ _contest = value; }
        }
        /// <summary>
        /// First four characters of Contest, e.g. "ABCD.01" gives "ABCD"; throws when Contest is
        /// null or shorter than four characters.
        /// </summary>
        public string DisciplineID
        {
            get { return _contest.Substring(0, 4); }
        }
        
        string _name;
        public string Name
        {
            get{ return _name; }
            set{ _name = value; }
        }

        string _firstname;
        public string Firstname
        {
            get{ return _firstname; }
            set{ _firstname = value; }
        }
        /// <summary>
        /// Joins last and first name with a comma and a space, e.g. Name "Doe" and Firstname "Jane"
        /// give "Doe, Jane"; a null part adds empty text.
        /// </summary>
        public string Fullname
        {
            get{ return _name + ", " + _firstname; }
        }

        string _sClass;
        public string Class
        {
            get { return _sClass; }
            set { _sClass = value; }
        }

        string _club_nr;
        public string ClubNr
        {
            get { return _club_nr; }
            set { _club_nr = value; }
        }

        string _club;
        public string Club
        {
            get{ return _club; }
            set{ _club = value; }
        }

        decimal _result;
        public decimal Result
        {
            get{ return _result; }
            set{ _result = value; }
        }

        decimal _finalResult;
        public decimal Finalresult
        {
            get { return _finalResult; }
            set { _finalResult = value; }
        }

        string _birth;
        public string Birth
        {
            get{ return _birth; }
            set{ _birth = value; }
        }
        #endregion

        string _sTxtRow;
        public string TxtRow
        {
            get{ return _sTxtRow; }
            set{ _sTxtRow = value; }
        }

        /// <summary>
        /// Set by CompareToExistingMember to a short label for changed or new members; a matching
        /// member leaves any earlier message in place.
        /// </summary>
        string _sErrorMessage;
        public string ErrorMessage
        {
            get{ return _sErrorMessage; }
            set{ _sErrorMessage = value; }
        }

        string _sProtokollMessage;
        public string ProtokollMessage
        {
            get { return _sProtokollMessage; }
            set { _sProtokollMessage = value; }
        }

        ImportPerson _importPerson;
        public ImportPerson ImportPerson
        {
            get { return _importPerson; }
            set { _importPerson = value; }
        }

        public WWettStarter()
        {
            
        }
        
        public override string ToString()
        {
            return _wkpnr;
        }

        public bool CompareToExistingMember()
        {
            // A fresh ImportPerson is built on every call and replaces the previous one, so
            // earlier state, including copied class codes, is dropped.
            ImportPerson person = new ImportPerson();
            person.Lastname = Name;
            person.Firstname = Firstname;
            person.Birthdate = StringUtil.ToDateTime(this.Birth);
            person.DefaultMembership.WKP = this.WKPNr;
            // int.Parse throws on a null, empty or non-numeric club number, so ClubNr must hold
            // digits before this call.
            person.DefaultMembership.VID = int.Parse(this.ClubNr);
            // The stored member is found by WKP number alone; name and birth date are compared
            // afterwards to tell a match from a changed record.
            person.SourcePerson = (de.allalia.ChampionSeries.Framework.Objects.StaticData.Import.ImportPerson)DB_Members.GetAssociatedImportMember(person.DefaultMembership.WKP); // Get the associated member
            this.ImportPerson = person;
            this.ImportPerson.RetransmissionState = unchecked(RetransmissionState.NOTHING);
            // Member is exists if there is the same lastname
            if (person.SourcePerson.Lastname.Length > 0)
            {
                // Check if someone has changed Firstname, Surname or Birthdate in the wwettdata. Then it can be a different person
                if (this.ImportPerson.Firstname.CompareTo(this.ImportPerson.SourcePerson.Firstname) == 0
                    && this.ImportPerson.Lastname.CompareTo(this.ImportPerson.SourcePerson.Lastname) == 0
                        && this.ImportPerson.BirthdayAsString.CompareTo(this.ImportPerson.SourcePerson.BirthdayAsString) == 0)
                {
                    // All three values equal under the current culture's case-sensitive comparison
                    // count as the same person; sex and class codes are then copied from the
                    // stored member, since this method sets none of them from the row.
                    this.ImportPerson.State = ObjectState.EXISTING;
                    this.ImportPerson.Sex = this.ImportPerson.SourcePerson.Sex;

                    // Update of classes is not allowed
                    this.ImportPerson.ClassCodeByBirth = this.ImportPerson.SourcePerson.ClassCodeByBirth;
                    this.ImportPerson.ClassCodeDeclaredStandard = this.ImportPerson.SourcePerson.ClassCodeDeclaredStandard;
                    this.ImportPerson.ClassCodeDeclaredBenchrest = this.ImportPerson.SourcePerson.ClassCodeDeclaredBenchrest;
                    this.ImportPerson.ClassCodeDeclaredArchery = this.ImportPerson.SourcePerson.ClassCodeDeclaredArchery;
                    this.ImportPerson.ClassCodeDisabledGun = this.ImportPerson.SourcePerson.ClassCodeDisabledGun;
                    this.ImportPerson.ClassCodeDisabledPistol = this.ImportPerson.SourcePerson.ClassCodeDisabledPistol;
                    return true;
                }
                else
                {
                    // Same WKP number but a different name or birth date: the person is flagged as
                    // changed, no class codes are copied and the call reports no match.
                    this.ImportPerson.State = ObjectState.CHANGED;
                    this.ErrorMessage = "Geändertes Mitglied";
                    return false;
                }
            }
            else
            {
                // An empty stored last name counts as no stored member for this WKP number.
                this.ImportPerson.State = ObjectState.NEW;
                this.ErrorMessage = "Neues Mitglied";
                return false;
            }
        }


        ///<summary>Wertungsklasse, die etwaige Behinderung(en) berücksichtigt</summary>
        public int getWertungsClass()
        {
            // A disability class wins only when it is above 0 and the discipline's class
            // configuration allows it for single starts; a disability class that isn't allowed
            // falls through to the declared or age-based class.
            if (this.ImportPerson.GetClassDisabled(this.DisciplineID) > 0
                && Configurator.controls.DisciplineControl.GetClassConfig(Configurator.controls.DisciplineControl.Get(this.DisciplineID).DIS_ID).IsSingleAllowed(Configurator.controls.ClassSetControl.Classes[this.ImportPerson.GetClassDisabled(this.DisciplineID)]))
            {
                return this.ImportPerson.GetClassDisabled(this.DisciplineID);
            }
            else
            {
                // A declared class of 0 means none was declared for this discipline's class set,
                // so the class comes from GetClassByAge with the person's birth date and sex.
                if (ImportPerson.GetClassDeclared(Configurator.controls.DisciplineControl.Get(this.DisciplineID).GetClassSet().Label) == 0)
                {
                    return Configurator.controls.DisciplineControl.Get(this.DisciplineID).GetClassSet().GetClassByAge(this.ImportPerson.Birthdate, this.ImportPerson.Sex).CLA_ID;
                }
                else
                {
                    // The declared class is returned as is, without the single-start check used
                    // for disability classes.
                    return ImportPerson.GetClassDeclared(Configurator.controls.DisciplineControl.Get(this.DisciplineID).GetClassSet().Label);
                }
            }
        }
	}
}
