/*
 * Holds a person's personal data, six class codes, injury text, anonymity flag and memberships. It
 * derives display and database strings from them, picks a class code by class set or discipline
 * group, and writes the person as an XML element. DefaultMembership is not stored: it is worked
 * out from Memberships on each read. The parameterless constructor sets defaults. The ImportPerson
 * constructor copies every field and copies each membership through Membership's copy constructor,
 * so changes to the new person's memberships do not reach the import object.
 */
using System;
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Linq;
using System.Security;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class Person
    {
        /// <summary>
        /// "No class" is a null string, so IsValidClassCode and ToStadaXML treat only null as
        /// missing, and NO_CLASS_LBL is the matching display text.
        /// </summary>
        public const string NO_CLASS = null;
        public const string NO_CLASS_LBL = "-";

        public int PID { get; set; }
        public DateTime Birthdate { get; set; }
        /// <summary>
        /// Birthdate 5 March 1990 gives "05.03.1990", and BirthdayAsDBString below gives
        /// "1990-03-05"; the dots and hyphens are literal characters in these formats.
        /// </summary>
        public string BirthdayAsString 
        {
            get
            {
                return this.Birthdate.ToString("dd.MM.yyyy");
            }
        }

        public string BirthdayAsDBString 
        {
            get
            {
                return this.Birthdate.ToString("yyyy-MM-dd");
            }
        }

        public ObjectConstants.DB.Sex Sex { get; set; }
        /// <summary>
        /// Returns German labels, and the starting value "beide" also covers any value outside the
        /// three members.
        /// </summary>
        public string SexLabel
        {
            get
            {
                string label = "beide";

                switch (this.Sex)
                {
                    case ObjectConstants.DB.Sex.BOTH:
                        label = "beide";
                        break;
                    case ObjectConstants.DB.Sex.MALE:
                        label = "männlich";
                        break;
                    case ObjectConstants.DB.Sex.FEMALE:
                        label = "weiblich";
                        break;
                }

                return label;
            }
        }
        public string Lastname { get; set; }
        public string Firstname { get; set; }

        /// <summary>
        /// Always "Lastname, Firstname", with the comma even when one part is empty.
        /// </summary>
        public string Fullname { get { return Lastname + ", " + Firstname; } }

        public string ClassCodeByBirth { get; set; }
        public string ClassCodeDeclaredStandard { get; set; }
        public string ClassCodeDeclaredBenchrest { get; set; }
        public string ClassCodeDeclaredArchery { get; set; }
        public string ClassCodeDisabledGun { get; set; }
        public string ClassCodeDisabledPistol { get; set; }

        /// <summary>
        /// Benchrest and Archery read their own codes; Default and any other group fall back to the
        /// standard code.
        /// </summary>
        public string GetClassCodeDeclared(AbstractClassSet.Group classSet)
        {
            switch (classSet)
            {
                case AbstractClassSet.Group.Benchrest:
                    return this.ClassCodeDeclaredBenchrest;
                case AbstractClassSet.Group.Archery:
                    return this.ClassCodeDeclaredArchery;
                case AbstractClassSet.Group.Default:
                default:
                    return this.ClassCodeDeclaredStandard;
            }
        }

        /// <summary>
        /// Only Pistole_Revolver yields the pistol code; every other group gets the gun code.
        /// </summary>
        public string GetClassCodeDisabled(DisciplineGroup.GroupID groupId)
        {
            return (groupId == DisciplineGroup.GroupID.Pistole_Revolver) 
                ? this.ClassCodeDisabledPistol 
                : this.ClassCodeDisabledGun;
        }

        /// <summary>
        /// Reduces to classCode != null, so an empty string counts as valid and leads ToStadaXML to
        /// write an empty element.
        /// </summary>
        public static Boolean IsValidClassCode(String classCode)
        {
            return classCode == Person.NO_CLASS ? false : classCode != Person.NO_CLASS;
        }

        private string  _injured_text;
        /// <summary>
        /// Null and empty both read back as "", so callers can call string methods on the result
        /// without a null check.
        /// </summary>
        public string InjuredText
        {
            get 
            {
                if (string.IsNullOrEmpty(this._injured_text))
                {
                    return "";
                }

                return _injured_text;
            }
            set { this._injured_text = value; }
        }
        
        public ObjectConstants.DB.Editor ChangedByUser { get; set; }

        public Boolean Anonym {get; set;}
        public List<Membership> Memberships { get; set; } = new List<Membership>();
        /// <summary>
        /// Returns the first home-club membership in list order, or null when there is none; a null
        /// Memberships list would throw here.
        /// </summary>
        public Membership DefaultMembership { get { return this.Memberships.Where(m => m.IsHomeClub).FirstOrDefault(); } }

        /// <summary>
        /// Birthdate becomes DateTime.MinValue (0001-01-01), and the five declared and disabled
        /// class codes stay null, that is NO_CLASS.
        /// </summary>
        public Person()
        {
            this.Birthdate = new DateTime();
            this.Sex = ObjectConstants.DB.Sex.MALE;
            this.Lastname = "";
            this.Firstname = "";
            this.ClassCodeByBirth = Person.NO_CLASS;
            this.ChangedByUser = ObjectConstants.DB.Editor.NONE;
            this.Memberships = new List<Membership>();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor; every field is copied directly instead,
        /// and memberships are copied one by one so that their discipline lists are not shared with
        /// the import object.
        /// </summary>
        public Person(Objects.StaticData.Import.ImportPerson _person)
        {
            this.PID = _person.PID;
            this.Lastname = _person.Lastname;
            this.Firstname = _person.Firstname;
            this.Birthdate = _person.Birthdate;
            this.Sex = _person.Sex;
            this.ClassCodeByBirth = _person.ClassCodeByBirth;
            this.ClassCodeDeclaredArchery = _person.ClassCodeDeclaredArchery;
            this.ClassCodeDeclaredBenchrest = _person.ClassCodeDeclaredBenchrest;
            this.ClassCodeDeclaredStandard = _person.ClassCodeDeclaredStandard;
            this.ClassCodeDisabledGun = _person.ClassCodeDisabledGun;
            this.ClassCodeDisabledPistol = _person.ClassCodeDisabledPistol;
            this.InjuredText = _person.InjuredText;
            this.ChangedByUser = _person.ChangedByUser;
            this.Memberships = _person.Memberships.Select(m => new Membership(m)).ToList();
            this.Anonym = _person.Anonym;
        }

        /// <summary>
        /// This builds the person element by string concatenation. The default club_id is read
        /// from DefaultMembership; a person without a home club gets club_id 000000, no club.
        /// </summary>
        public string ToStadaXML()
        {
            // Text values go through SecurityElement.Escape, while dates and numbers are written
            // as formatted.
            string strXML = "";
            string sVID;

            strXML += "<person>" + Environment.NewLine;
            strXML += "<name>" + SecurityElement.Escape(this.Lastname) + "</name>" + Environment.NewLine;
            strXML += "<firstname>" + SecurityElement.Escape(this.Firstname) + "</firstname>" + Environment.NewLine;
            strXML += "<dateofbirth>" + this.Birthdate.ToString("yyyy-MM-dd") + "</dateofbirth>" + Environment.NewLine;
            // Only MALE gives "m"; FEMALE and BOTH both give "w".
            strXML += "<sex>" + (this.Sex == ObjectConstants.DB.Sex.MALE ? "m" : "w" ) + "</sex>" + Environment.NewLine;

            strXML += "<classlist>" + Environment.NewLine;
            // class_birth is always written as 0, whatever ClassCodeByBirth holds.
            strXML += "<class_birth>0</class_birth>" + Environment.NewLine;
            // Each class element is written only when its code is not null, so a person with no
            // declared or disabled class codes gets a classlist with class_birth alone.
            if (IsValidClassCode(this.ClassCodeDeclaredArchery))
            {
                strXML += "<class_declared_archery>" + SecurityElement.Escape(this.ClassCodeDeclaredArchery) + "</class_declared_archery>" + Environment.NewLine;
            }
            if (IsValidClassCode(this.ClassCodeDeclaredBenchrest))
            {
                strXML += "<class_declared_benchrest>" + SecurityElement.Escape(this.ClassCodeDeclaredBenchrest) + "</class_declared_benchrest>" + Environment.NewLine;
            }
            if (IsValidClassCode(this.ClassCodeDeclaredStandard))
            {
                strXML += "<class_declared_standard>" + SecurityElement.Escape(this.ClassCodeDeclaredStandard) + "</class_declared_standard>" + Environment.NewLine;
            }
            if (IsValidClassCode(this.ClassCodeDisabledGun))
            {
                strXML += "<class_disabled_gun>" + SecurityElement.Escape(this.ClassCodeDisabledGun) + "</class_disabled_gun>" + Environment.NewLine;
            }
            if(IsValidClassCode(this.ClassCodeDisabledPistol))
            {
                strXML += "<class_disabled_pistol>" + SecurityElement.Escape(this.ClassCodeDisabledPistol) + "</class_disabled_pistol>" + Environment.NewLine;
            }
            strXML += "</classlist>" + Environment.NewLine;

            strXML += "<member_id>" + this.PID.ToString() + "</member_id>" + Environment.NewLine;
            strXML += "<membershiplist>" + Environment.NewLine;

            // The loop pads to six digits: VID 42 becomes "000042", and a number of seven or more
            // digits is kept whole.
            sVID = (this.DefaultMembership?.VID ?? 0).ToString();
            while (sVID.Length < 6)
                sVID = "0" + sVID;

            strXML += "<default_membership><club_id>" + sVID + "</club_id></default_membership>" + Environment.NewLine;

            if(this.Memberships != null)
            {
                // Only non-home memberships are listed here. A second home-club membership is
                // therefore written neither here nor as the default, because the default uses only
                // the first. Each entry has a padded club_id and its escaped disciplines, and an
                // empty discipline list gives an empty permitted_disciplines element.
                foreach (var membership in this.Memberships.Where(m => !m.IsHomeClub))
                {
                    strXML += "<additional_membership>" + Environment.NewLine;
                    sVID = membership.VID.ToString();
                    while (sVID.Length < 6)
                        sVID = "0" + sVID;

                    strXML += "<club_id>" + sVID + "</club_id>" + Environment.NewLine;

                    strXML += "<permitted_disciplines>" + Environment.NewLine;
                    foreach (string discipline in membership.Permitted_Disciplines)
                    {
                        strXML += "<discipline>" + SecurityElement.Escape(discipline) + "</discipline>" + Environment.NewLine;
                    }
                    strXML += "</permitted_disciplines>" + Environment.NewLine;
                    strXML += "</additional_membership>" + Environment.NewLine;
                }
            }

            strXML += "</membershiplist>" + Environment.NewLine;
            strXML += "</person>" + Environment.NewLine;
            return strXML;
        }
    }
}
