/*
 * Represents a person read during an import, paired through SourcePerson with the record it is
 * compared against. ClassChangesMade and EqualsCSMember compare the two, and IgnoreChanges copies
 * the source values back over the imported ones. All three read SourcePerson, so it must be set
 * before any of them is called. State and RetransmissionState carry the outcome of the comparison
 * and the choice made for it.
 */
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using System;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData.Import
{
    public class ImportPerson : Person
    {
        public ObjectConstants.ObjectState State { get; set; }
        public ObjectConstants.RetransmissionState RetransmissionState { get; set; }
        /// <summary>
        /// Starts at -1 and is set only from outside this class.
        /// </summary>
        public int TransformPID { get; set; } = -1;
        public ImportPerson() : base(){}

        public ImportPerson SourcePerson { get; set; }

        /// <summary>
        /// Compares only the birthdate and the five declared and disabled class codes. Names, sex
        /// and ClassCodeByBirth are not checked, so a changed name alone returns false. String !=
        /// compares by value.
        /// </summary>
        public Boolean ClassChangesMade()
        {
            return this.Birthdate != this.SourcePerson.Birthdate ||
                this.ClassCodeDeclaredArchery != this.SourcePerson.ClassCodeDeclaredArchery ||
                this.ClassCodeDeclaredBenchrest != this.SourcePerson.ClassCodeDeclaredBenchrest ||
                this.ClassCodeDeclaredStandard != this.SourcePerson.ClassCodeDeclaredStandard ||
                this.ClassCodeDisabledGun != this.SourcePerson.ClassCodeDisabledGun ||
                this.ClassCodeDisabledPistol != this.SourcePerson.ClassCodeDisabledPistol;
        }

        /// <summary>
        /// Copies thirteen values from SourcePerson: names, birthdate, sex, all six class codes,
        /// InjuredText, Anonym and ChangedByUser. PID, Memberships, State and RetransmissionState
        /// stay as imported.
        /// </summary>
        public void IgnoreChanges() {
            this.Anonym = this.SourcePerson.Anonym;
            this.Birthdate = this.SourcePerson.Birthdate;
            this.ChangedByUser = this.SourcePerson.ChangedByUser;
            this.ClassCodeByBirth = this.SourcePerson.ClassCodeByBirth;
            this.ClassCodeDeclaredArchery = this.SourcePerson.ClassCodeDeclaredArchery;
            this.ClassCodeDeclaredBenchrest = this.SourcePerson.ClassCodeDeclaredBenchrest;
            this.ClassCodeDeclaredStandard = this.SourcePerson.ClassCodeDeclaredStandard;
            this.ClassCodeDisabledGun = this.SourcePerson.ClassCodeDisabledGun;
            this.ClassCodeDisabledPistol = this.SourcePerson.ClassCodeDisabledPistol;
            this.Firstname = this.SourcePerson.Firstname ;
            this.InjuredText = this.SourcePerson.InjuredText;
            this.Lastname  = this.SourcePerson.Lastname;
            this.Sex  = this.SourcePerson.Sex;
            
        }

        /// <summary>
        /// True only when names, birthdate, sex, the five declared and disabled codes, InjuredText
        /// and Anonym all match. ClassCodeByBirth, ChangedByUser and memberships are ignored.
        /// InjuredText's getter turns null into "", so a null text on one side equals an empty text
        /// on the other. Lastname and Firstname must not be null on this instance.
        /// </summary>
        public Boolean EqualsCSMember()
        {
                
            if (	this.Lastname.Equals(this.SourcePerson.Lastname)
		            && this.Firstname.Equals(this.SourcePerson.Firstname)
		            && this.Birthdate.Equals(this.SourcePerson.Birthdate)
                    && this.Sex == this.SourcePerson.Sex

                    && this.ClassCodeDeclaredArchery == this.SourcePerson.ClassCodeDeclaredArchery
                    && this.ClassCodeDeclaredBenchrest == this.SourcePerson.ClassCodeDeclaredBenchrest
                    && this.ClassCodeDeclaredStandard == this.SourcePerson.ClassCodeDeclaredStandard
                    && this.ClassCodeDisabledGun == this.SourcePerson.ClassCodeDisabledGun
                    && this.ClassCodeDisabledPistol == this.SourcePerson.ClassCodeDisabledPistol

                    && this.InjuredText.Equals(this.SourcePerson.InjuredText)
                    && this.Anonym == this.SourcePerson.Anonym
                )

	            {
		            return true;
	            }

            return false;
        }


        /// <summary>
        /// Gives Fullname plus the WKP of the home membership in brackets, such as "Lastname,
        /// Firstname (WKP)"; without a home membership it gives Fullname alone.
        /// </summary>
        public string ImportString
        {
            get
            {
                string returnString = Fullname;
                if (this.DefaultMembership != null)
                {
                    returnString += " (" + this.DefaultMembership.WKP + ")";
                }

                return returnString;
            }
        }
    }
}
