/*
 * Holds one starter read from a retransmission, with personal, club, contest and result data plus
 * messages for the user. CompareToExistingMember looks the row up in the member database by WKP
 * number and records the outcome as an ImportPerson whose state is existing, changed or new.
 * Assigning Contest stores a new Contest built from the given value, not the instance passed in.
 */
using System;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.Libraries.Utils;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.retransm
{
    public class RetransmStarter
    {
        private Contest contest;

        public int SID { get; set; }

        public ForwardLevel ForwardTo { get; set; }

        public bool Forward { get; set; }

        public bool NzQ { get; set; }

        public string NzQ_Reason { get; set; }

        public bool Disqualified { get; set; }

        public string WKPNr { get; set; }

        public string BezirkCode { get; set; }

        public AbstractContest Contest
        {
            get { return contest; }
            set
            {
                contest = new Contest(value);
            }
        }

        public string Name { get; set; }

        public string Firstname { get; set; }

        public string Fullname
        {
            get { return Name + ", " + Firstname; }
        }

        /// <summary>
        /// Marked obsolete with the error flag set, so any code that uses it fails to compile.
        /// </summary>
        [Obsolete("Contest benutzen!", true)]
        public string Class { get; set; }

        public string ClubNr { get; set; }

        public string Club { get; set; }

        public decimal Result { get; set; }

        public decimal Finalresult { get; set; }

        public string Birth { get; set; }

        public string TxtRow { get; set; }

        public string ErrorMessage { get; set; }

        public string ProtokollMessage { get; set; }

        public ImportPerson ImportPerson { get; set; }

        public RetransmStarter()
        {

        }

        public override string ToString()
        {
            return WKPNr;
        }

        /// <summary>
        /// Builds a fresh ImportPerson from the row and replaces any previous one; ClubNr must be
        /// numeric, since int.Parse throws otherwise. Returns true only when the found member's
        /// first name, last name and birthday text all compare equal under culture-sensitive
        /// CompareTo; in that case sex and all class codes are taken from that member. ErrorMessage
        /// is set only on the two false paths and left untouched on success.
        /// </summary>
        public bool CompareToExistingMember()
        {
            ImportPerson startermember = new ImportPerson()
            {
                Lastname = Name,
                Firstname = Firstname,
                Birthdate = StringUtil.ToDateTime(Birth)
            };
            startermember.DefaultMembership.WKP = WKPNr;
            startermember.DefaultMembership.VID = int.Parse(ClubNr);

            // The lookup uses the WKP number alone. An empty Lastname on the result means no
            // member was found, and Lastname is read without a null check, so the call is expected
            // to return an object.
            startermember.SourcePerson = (Framework.Objects.StaticData.Import.ImportPerson)DB_Members.GetAssociatedImportMember(startermember.DefaultMembership.WKP);

            ImportPerson = startermember;

            ImportPerson.RetransmissionState = Framework.Objects.ObjectConstants.RetransmissionState.NOTHING;

            // Example: a row whose WKP and names match a member but whose birthday text differs
            // ends as CHANGED and returns false.
            if (startermember.SourcePerson.Lastname.Length > 0)
            {
                if (ImportPerson.Firstname.CompareTo(ImportPerson.SourcePerson.Firstname) == 0
                    && ImportPerson.Lastname.CompareTo(ImportPerson.SourcePerson.Lastname) == 0
                    && ImportPerson.BirthdayAsString.CompareTo(ImportPerson.SourcePerson.BirthdayAsString) == 0)
                {
                    ImportPerson.State = Framework.Objects.ObjectConstants.ObjectState.EXISTING;
                    ImportPerson.Sex = ImportPerson.SourcePerson.Sex;
                    ImportPerson.ClassCodeByBirth = ImportPerson.SourcePerson.ClassCodeByBirth;
                    ImportPerson.ClassCodeDeclaredStandard = ImportPerson.SourcePerson.ClassCodeDeclaredStandard;
                    ImportPerson.ClassCodeDeclaredBenchrest = ImportPerson.SourcePerson.ClassCodeDeclaredBenchrest;
                    ImportPerson.ClassCodeDeclaredArchery = ImportPerson.SourcePerson.ClassCodeDeclaredArchery;
                    ImportPerson.ClassCodeDisabledGun = ImportPerson.SourcePerson.ClassCodeDisabledGun;
                    ImportPerson.ClassCodeDisabledPistol = ImportPerson.SourcePerson.ClassCodeDisabledPistol;
                    return true;
                }

                // Mitglied gefunden aber Daten nicht übereinstimmend
                ImportPerson.State = Framework.Objects.ObjectConstants.ObjectState.CHANGED;
                ErrorMessage = "Geändertes Mitglied";
                return false;
            }

            // Mitglied nicht gefunden
            ImportPerson.State = Framework.Objects.ObjectConstants.ObjectState.NEW;
            ErrorMessage = "Neues Mitglied";
            return false;
        }

        public String GetWertungsClass()
        {
            return null;
        }
    }
}
