/*
 * Reads club and member master data from the files club.xml and person.xml in one directory and
 * turns them into Club and Person lists. Nothing is thrown for bad data: each problem adds a coded
 * LogEntry carrying the offending XML, and the affected record is skipped or kept without the
 * faulty part. Persons are also checked against the class lists given to the constructor. They can
 * be left out through a list of member numbers, or under a WSB licence when their pass number is
 * empty. The two Get methods are independent of each other, but both write to the same
 * LogEntryList.
 */
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.data;
using de.allalia.Libraries.StaDaX.reader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;

namespace de.allalia.Libraries.StaDaX
{
    /// <summary>
    /// Reader for the XML master-data format. Callers run GetClubObjects and/or GetPersonObjects
    /// and then inspect LogEntryList for whatever was rejected or only warned about.
    /// </summary>
    public class XmlStadaReader : IStadaReader
    {

        /// <summary>
        /// Directory path. The file names are appended with a backslash separator, so it should not
        /// end with one.
        /// </summary>
        private readonly string sPath;
        /// <summary>
        /// Member numbers to leave out of the person list. It may be null, in which case no one is
        /// excluded by number.
        /// </summary>
        private readonly List<int> pidList;
        /// <summary>
        /// Standard classes serve two purposes: their MinDate/MaxDate span sets the accepted birth
        /// dates, and their codes validate class_declared_standard. GetPersonObjects calls Min/Max
        /// on this list, so an empty or null list throws before any file is read.
        /// </summary>
        private readonly List<CSClass> classesStandardList;
        private readonly List<CSClass> classesBenchrestList;
        private readonly List<CSClass> classesArcheryList;
        /// <summary>
        /// Checked for both class_disabled_gun and class_disabled_pistol.
        /// </summary>
        private readonly List<CSClass> classesInjuredList;
        /// <summary>
        /// Takes effect only when the current licence is a WSB licence; see the pass_id check in
        /// GetPersonObjects.
        /// </summary>
        private readonly bool bOnlyActiveMember;
        /// <summary>
        /// Only the constructor resets this list, so entries from both Get methods pile up on one
        /// instance until the caller replaces or clears it.
        /// </summary>
        public List<LogEntry> LogEntryList { get; set; } = new List<LogEntry>();

        /// <summary>
        /// Keeps the given list references as they are; the later validation reads these lists at
        /// call time.
        /// </summary>
        public XmlStadaReader(
            string sPath, 
            List<int> pidList,           
            List<CSClass> standardClasses,
            List<CSClass> injuredClasses,
            List<CSClass> benchrestClasses,
            List<CSClass> archeryClasses,
            bool bOnlyActiveMember = false)
        {
            this.sPath = sPath;
            this.pidList = pidList;
            this.classesStandardList = standardClasses;
            this.classesInjuredList = injuredClasses;
            this.classesBenchrestList = benchrestClasses;
            this.classesArcheryList = archeryClasses;
            this.bOnlyActiveMember = bOnlyActiveMember;
            this.LogEntryList = new List<LogEntry>();
        }

        /// <summary>
        /// Returns every club that has a numeric club_id and a name. Contact data is optional: a
        /// gap in it is logged, but the club is kept. The method returns null when club.xml cannot
        /// be read or parsed, and an empty list when the file holds no club elements.
        /// </summary>
        public List<Club> GetClubObjects()
        {
            List<Club> clubList = new List<Club>();
            XPathNavigator nav;
            try
            {
                string xmlStr;
                // Leading whitespace is trimmed because an XML declaration must be the very first
                // thing in the document, and XPathDocument would reject the file otherwise.
                using (var file = new StreamReader(this.sPath + "\\club.xml"))
                    xmlStr = file.ReadToEnd().TrimStart();
                using (var sr = new StringReader(xmlStr))
                    nav = new XPathDocument(sr).CreateNavigator();
            }
            catch(Exception ex)
            {
                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Fehler club.xml (Error-C563): " + ex.Message, ""));
                return null;
            }
            nav.MoveToFirstChild();

            // The leading // makes the selection start from the document root, so the position the
            // navigator was moved to above does not change which club elements are found.
            XPathNodeIterator clubNode = nav.Select("//club");

            if (clubNode.Count == 0)
            {
                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereins-Fehler: Keine Vereine in Datei vorhanden (Error C1001)", ""));
                return clubList;
            }
            while (clubNode.MoveNext())
            {
                Club club = new Club(Club.Associations.NONE);
                // Fields are located relative to each other: club_id may be any child, but name
                // must be a following sibling of club_id, and contactlist a following sibling of
                // name. A different element order therefore produces the errors below.
                if (clubNode.Current.MoveToChild("club_id", ""))
                {
                    try
                    {
                        // A non-numeric club_id is caught here and the whole club is dropped with
                        // C1010.
                        club.VID = int.Parse(clubNode.Current.Value);
                    }
                    catch (Exception)
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinsnr-Fehler (Error C1010)", clubNode.Current.OuterXml));
                        continue;
                    }
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinsnr-Fehler (Error C1011)", clubNode.Current.OuterXml));
                    continue;
                }
                // When the move fails, the navigator stays on club_id, and that node's OuterXml is
                // what gets logged.
                if (clubNode.Current.MoveToNext("name", ""))
                {
                    club.Label = clubNode.Current.Value;
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinsname-Fehler (Error C1021)", clubNode.Current.OuterXml));
                    continue;
                }
                // contactlist is optional, and a club without one is added with no address. Inside
                // it, default_contact, name, street, postal_code and city are read in a chain. The
                // first missing link logs C1032–C1036 and leaves the remaining address fields
                // unset, but the club is still added.
                if (clubNode.Current.MoveToNext("contactlist", ""))
                {
                    if (clubNode.Current.MoveToChild("default_contact", ""))
                    {
                        if (clubNode.Current.MoveToChild("name", ""))
                        {
                            // An address object exists only when default_contact has a name child;
                            // otherwise Adress keeps whatever value the Club constructor gave it.
                            club.Adress = new ContactAddress()
                            {
                                Name = clubNode.Current.Value
                            };
                            if (clubNode.Current.MoveToNext("street", ""))
                            {
                                club.Adress.Street = clubNode.Current.Value;
                                if (clubNode.Current.MoveToNext("postal_code", ""))
                                {
                                    club.Adress.ZipCode = clubNode.Current.Value;
                                    if (clubNode.Current.MoveToNext("city", ""))
                                    {
                                        club.Adress.City = clubNode.Current.Value;
                                    }
                                    else
                                    {
                                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinskontakt-Fehler (Error C1036)", clubNode.Current.OuterXml));
                                    }
                                }
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinskontakt-Fehler (Error C1035)", clubNode.Current.OuterXml));
                                }
                            }
                            else
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinskontakt-Fehler (Error C1034)", clubNode.Current.OuterXml));
                            }
                        }
                        else
                        {
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinskontakt-Fehler (Error C1033)", clubNode.Current.OuterXml));
                        }
                    }
                    else
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.ClubError, "Vereinskontakt-Fehler (Error C1032)", clubNode.Current.OuterXml));
                    }
                }
                // Reached by every club that got past the id and name checks, whatever happened
                // with its contact data.
                clubList.Add(club);
            }
            return clubList;
        }

        /// <summary>
        /// Builds Person objects from person.xml. For each person element it walks the child
        /// elements with the iterator's Current navigator, and every step depends on where the
        /// previous step left that cursor. Any failed required check logs a MemberError and skips
        /// the person. Persons listed in pidList are skipped without a log entry. The method
        /// returns null if the file cannot be read, and an empty list on a structural error or when
        /// there are no persons.
        /// </summary>
        public List<Person> GetPersonObjects()
        {
            List<Person> personList = new List<Person>();
            // The accepted birth window runs from the earliest MinDate to the latest MaxDate over
            // all standard classes; gaps between classes are not checked. Example: with classes
            // for 1950–1990 and 2000–2010, a birth date in 1995 is accepted because it falls
            // inside 1950–2010.
            DateTime dtMin = this.classesStandardList.Min(obj => obj.MinDate);
            DateTime dtMax = this.classesStandardList.Max(obj => obj.MaxDate);

            XPathNavigator nav;
            try
            {
                string xmlStr;
                // Reads and trims the file the same way GetClubObjects does, for the same reason.
                using (var file = new StreamReader(this.sPath + "\\person.xml"))
                    xmlStr = file.ReadToEnd().TrimStart();
                using (var sr = new StringReader(xmlStr))
                    nav = new XPathDocument(sr).CreateNavigator();
            }
            catch (Exception ex)
            {
                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Fehler person.xml (Error-P563): " + ex.Message, ""));
                return null;
            }
            // The first move goes from the root to its first child. The second must find a child
            // below that, or the file counts as having no root content (M1000) and an empty list
            // is returned.
            nav.MoveToFirstChild();
            if (!nav.MoveToFirstChild())
            {
                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitgliedsdaten-Fehler: Datei fehlerhaft, Stammelement fehlt (Error M1000)", ""));
                return personList;
            }
            string sVersion = nav.GetAttribute("version", "");
            // An absolute path, so it finds person elements at any depth no matter where the
            // navigator stands.
            XPathNodeIterator personNode = nav.Select("//person");

            if (personNode.Count == 0)
            {
                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitgliedsdaten-Fehler: Keine Mitglieder in Datei vorhanden (Error M1001)", ""));
                return personList;
            }

            while (personNode.MoveNext())
            {
                Person person = new Person();

                // Required fields are read as a chain of following siblings: name, then firstname,
                // dateofbirth, sex and the optional classlist, each found only after the one
                // before it.
                if (personNode.Current.MoveToChild("name", ""))
                {
                    // Apostrophes in names are replaced with backticks; the same is done for the
                    // first name.
                    person.Lastname = personNode.Current.Value.Replace("'", "`");
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Name-Fehler (Error M1010) --> wird nicht eingelesen", personNode.Current.OuterXml));
                    continue;
                }

                if (personNode.Current.MoveToNext("firstname", ""))
                {
                    person.Firstname = personNode.Current.Value.Replace("'", "`");
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Lastname + "; Vorname-Fehler (Error M1020) --> wird nicht eingelesen", personNode.Current.OuterXml));
                    continue;
                }

                if (personNode.Current.MoveToNext("dateofbirth", ""))
                {
                    try
                    {
                        // Parsed with the current culture's date rules. An unparsable value drops
                        // the person with M1031.
                        person.Birthdate = DateTime.Parse(personNode.Current.Value);
                    }
                    catch (Exception)
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Geburtsdatum-Fehler (Error M1031) --> wird nicht eingelesen", personNode.Current.OuterXml));
                        continue;
                    }
                    try
                    {
                        // Birth dates outside the window from above drop the person with M1032, so
                        // no one is kept without a possible age class.
                        if (person.Birthdate < dtMin || person.Birthdate > dtMax)
                        {
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Geburtsdatum-Fehler (Error M1032), Keine passende Altersklasse zum Geburtsdatum " + person.Birthdate.ToString("dd.MM.yyyy") + " gefunden --> wird nicht eingelesen", personNode.Current.OuterXml));
                            continue;
                        }
                    }
                    catch(Exception)
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Geburtsdatum-Fehler (Error M1033) --> wird nicht eingelesen", personNode.Current.OuterXml));
                        continue;
                    }
                }
                else                
                {
                    // A missing dateofbirth gets the same code, M1033, as the catch above.
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Geburtsdatum-Fehler (Error M1033) --> wird nicht eingelesen", personNode.Current.OuterXml));
                    continue;
                }

                if (personNode.Current.MoveToNext("sex", ""))
                {
                    // Only lowercase "m" and "w" are accepted; any other value, including an
                    // uppercase letter, is rejected.
                    switch (personNode.Current.Value)
                    {
                        case "m":
                            person.Sex = ObjectConstants.DB.Sex.MALE;
                            break;
                        case "w":
                            person.Sex = ObjectConstants.DB.Sex.FEMALE;
                            break;
                        default:
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Angabe für Geschlecht (Error M1041) --> wird nicht eingelesen", personNode.Current.OuterXml));
                            // Inside a switch that sits in a loop, continue moves on to the next
                            // person element, so the person is skipped rather than the switch
                            // simply being left.
                            continue;
                    }
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Geschlecht-Fehler (Error M1042) --> wird nicht eingelesen", personNode.Current.OuterXml));
                    continue;
                }

                // classlist is optional. If it is missing or has no children, every class code
                // stays unset and the person goes on to the member-number checks.
                if (personNode.Current.MoveToNext("classlist", ""))
                {
                    if (personNode.Current.HasChildren)
                    {
                        // class_birth is only stepped into and out of; no value is taken from it.
                        if (personNode.Current.MoveToChild("class_birth", ""))
                        {
                            personNode.Current.MoveToParent();
                        }
                        // Each class element is looked up among classlist's children and the
                        // navigator is returned to classlist afterwards, so these elements may
                        // appear in any order. A value that is not a Code in the matching class
                        // list drops the whole person.
                        if (personNode.Current.MoveToChild("class_declared_standard", ""))
                        {
                            try
                            {
                                if (ContainsCode(this.classesStandardList, personNode.Current.Value))
                                    person.ClassCodeDeclaredStandard = personNode.Current.Value;
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Klasse für Klassenerklärung (Error M1056) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Klassenerklärung-Fehler (Error M1052a) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                continue;
                            }
                            // Without this step back to classlist, the following MoveToChild calls
                            // would search below class_declared_standard and never find their
                            // siblings.
                            personNode.Current.MoveToParent();
                        }
                        if (personNode.Current.MoveToChild("class_declared_benchrest", ""))
                        {
                            try
                            {
                                if (ContainsCode(this.classesBenchrestList, personNode.Current.Value))
                                    person.ClassCodeDeclaredBenchrest = personNode.Current.Value;
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Klasse für Klassenerklärung Auflage-Disziplinen (Error M1057) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Fehler Klassenerklärung Auflage-Disziplinen (Error M1052b) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                continue;
                            }
                            personNode.Current.MoveToParent();
                        }
                        if (personNode.Current.MoveToChild("class_declared_archery", ""))
                        {
                            try
                            {
                                if (ContainsCode(this.classesArcheryList, personNode.Current.Value))
                                    person.ClassCodeDeclaredArchery = personNode.Current.Value;
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Klasse für Klassenerklärung Bogendisziplinen (Error M1058) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Klassenerklärung-Fehler Bogendisziplin (Error M1052c) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                continue;
                            }
                            personNode.Current.MoveToParent();
                        }
                        // The gun and pistol disability codes are both validated against the same
                        // injured-class list.
                        if (personNode.Current.MoveToChild("class_disabled_gun", ""))
                        {
                            try
                            {
                                if (ContainsCode(this.classesInjuredList, personNode.Current.Value))
                                    person.ClassCodeDisabledGun = personNode.Current.Value;
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Klasse für Versehrtenklasse (Error M1055a) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; --> Versehrtenklasse-Fehler (Error M1053a) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                continue;
                            }
                            personNode.Current.MoveToParent();
                        }
                        if (personNode.Current.MoveToChild("class_disabled_pistol", ""))
                        {
                            try
                            {
                                if (ContainsCode(this.classesInjuredList, personNode.Current.Value))
                                    person.ClassCodeDisabledPistol = personNode.Current.Value;
                                else
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; Ungültige Klasse für Versehrtenklasse (Error M1055b) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; --> Versehrtenklasse-Fehler (Error M1053b) --> wird nicht eingelesen", personNode.Current.OuterXml));
                                continue;
                            }
                            personNode.Current.MoveToParent();
                        }
                        // Elements from the older format, class_disabled and class_declared,
                        // produce only a MemberWarning. Their values are ignored and the person is
                        // kept.
                        if (personNode.Current.MoveToChild("class_disabled", ""))
                        {
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberWarning, person.Fullname + "; Versehrtenklasse-Fehler (Error M1055x) --> altes Stammdatenformat, Versehrtenklasse wird nicht berücksichtigt (" + personNode.Current.Value + ")", personNode.Current.OuterXml));
                            personNode.Current.MoveToParent();
                        }
                        if (personNode.Current.MoveToChild("class_declared", ""))
                        {
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberWarning, person.Fullname + "; Klassenerklärung (Error M1056x) --> altes Stammdatenformat, Klassenerklräung wird nicht berücksichtigt (" + personNode.Current.Value + ")", personNode.Current.OuterXml));
                            personNode.Current.MoveToParent();
                        }
                    }
                }
                // Jumps back to the first sibling, which makes member_id, pass_id and
                // membershiplist independent of the field chain above. Because MoveToNext looks
                // only at following siblings, though, each of them is found only if it is not the
                // very first child of the person.
                personNode.Current.MoveToFirst();
                if (personNode.Current.MoveToNext("member_id", ""))
                {
                    try
                    {
                        person.PID = int.Parse(personNode.Current.Value);
                        // Persons whose number is in pidList are skipped silently, with no log
                        // entry. A non-numeric member_id drops the person with M1062.
                        if (this.pidList != null && this.pidList.Contains(person.PID))
                            continue;
                    }
                    catch
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitgliedsnummer-Fehler (Error M1062)", personNode.Current.OuterXml));
                        continue;
                    }
                }
                else
                {
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, "Mitgliedsnummer-Fehler (Error M1061)", personNode.Current.OuterXml));
                    continue;
                }

                // Only under a WSB licence with bOnlyActiveMember set: a person whose pass_id
                // element exists but is empty is skipped. A person with no pass_id element at all
                // is kept.
                if (LicenceHost.CurrentLicence.IsWSB && this.bOnlyActiveMember)
                {
                    personNode.Current.MoveToFirst();
                    if (personNode.Current.MoveToNext("pass_id", ""))
                    {
                        try
                        {
                            
                            if (personNode.Current.Value == null || personNode.Current.Value.Length == 0)
                                continue;
                        }
                        catch
                        {
                        }
                    }
                }

                // Resets to the first sibling again, because the pass_id lookup may have moved the
                // cursor.
                personNode.Current.MoveToFirst();
                if (personNode.Current.MoveToNext("membershiplist", ""))
                {
                    if (personNode.Current.MoveToChild("default_membership", ""))
                    {
                        if (personNode.Current.MoveToChild("club_id", ""))
                        {
                            try
                            {
                                // The home membership is added to Memberships first, with
                                // IsHomeClub set to true; the lines that follow fill in
                                // person.DefaultMembership.
                                person.Memberships.Add(new Membership()
                                {
                                    IsHomeClub = true
                                });
                                // The placeholder club id "XXXXX" maps to VID 0 and WKP "00000"
                                // followed by the member number, so PID 123 gives "00000123".
                                if (personNode.Current.Value.CompareTo("XXXXX") == 0)
                                {
                                    person.DefaultMembership.VID = 0;
                                    person.DefaultMembership.WKP = "00000" + person.PID.ToString();
                                    person.DefaultMembership.HOME_WKP = person.DefaultMembership.WKP;
                                }
                                else
                                {
                                    // Parsed before the WKP is built, so a non-numeric club id
                                    // throws and drops the person with M1071.
                                    person.DefaultMembership.VID = int.Parse(personNode.Current.Value);

                                    // A six-character club id loses its first character in the
                                    // WKP; every other length is used as it stands. Example:
                                    // club_id "123456" with PID 789 gives VID 123456 and WKP
                                    // "23456789", while "12345" gives "12345789".
                                    if (personNode.Current.Value.Length == 6)
                                    {
                                        person.DefaultMembership.WKP = personNode.Current.Value.Substring(1) + person.PID.ToString();
                                        person.DefaultMembership.HOME_WKP = personNode.Current.Value.Substring(1) + person.PID.ToString();
                                    }
                                    else
                                    {
                                        person.DefaultMembership.WKP = personNode.Current.Value + person.PID.ToString();
                                        person.DefaultMembership.HOME_WKP = person.DefaultMembership.WKP;
                                    }
                                }
                                // The licence check uses the WKP that was just built, so it also
                                // depends on the length rule above.
                                person.DefaultMembership.IsLicensed = de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsLicensedMember(person.DefaultMembership.WKP);
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; (Mitgliedsnr. " + person.PID.ToString() + ") --> Mitgliedschaften-Fehler (Error M1071)", personNode.Current.OuterXml));
                                continue;
                            }
                        }
                        else
                        {
                            // default_membership without a club_id drops the person with M1072.
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; " + person.DefaultMembership.WKP + " --> Mitgliedschaften-Fehler (Error M1072)", personNode.Current.OuterXml));
                            continue;
                        }
                    }
                    else
                    {
                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; (Mitgliedsnr. " + person.PID.ToString() + ") --> Kein Stammverein angegeben (Error M1073)", personNode.Current.OuterXml));
                        continue;
                    }
                    // Climbs from club_id back up to membershiplist so the additional memberships
                    // can be selected as its children.
                    while (personNode.Current.Name.CompareTo("membershiplist") != 0)
                        personNode.Current.MoveToParent();
                    // Each additional membership is handled on its own. A faulty one is logged and
                    // left out, while the person and the other memberships are kept.
                    XPathNodeIterator membershipNode = personNode.Current.SelectChildren("additional_membership", "");
                    while (membershipNode.MoveNext())
                    {
                        // If club_id is missing, the membership's cursor stays on
                        // additional_membership, so no climb back is needed before continuing.
                        if (membershipNode.Current.MoveToChild("club_id", ""))
                        {
                            Membership membership;
                            try
                            {
                                // An additional membership takes its HOME_WKP from the home
                                // membership, and builds its own WKP from its own club id with the
                                // same six-character rule.
                                membership = new Membership()
                                {
                                    VID = int.Parse(membershipNode.Current.Value),
                                    IsHomeClub = false,
                                    HOME_WKP = person.DefaultMembership.HOME_WKP
                                };
                                if (membershipNode.Current.Value.Length == 6)
                                    membership.WKP = membershipNode.Current.Value.Substring(1) + person.PID.ToString();
                                else
                                    membership.WKP = membershipNode.Current.Value + person.PID.ToString();
                                membership.IsLicensed = de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsLicensedMember(membership.WKP);
                            }
                            catch (Exception)
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; --> Keine gültige Vereinsnummer für weitere Mitgliedschaft: " + membershipNode.Current.Value + " (Error M1075)", membershipNode.Current.OuterXml));
                                // After a failed parse the cursor is on club_id, so one step up
                                // returns it to additional_membership.
                                membershipNode.Current.MoveToParent();
                                continue;
                            }

                            // permitted_disciplines must come after club_id as a sibling; without
                            // it the membership is dropped with M1079.
                            if (membershipNode.Current.MoveToNext("permitted_disciplines", ""))
                            {
                                try
                                {
                                    // "FF" is replaced with "*" before any single "F" is replaced.
                                    // Example: "FF10" and "F10" both become "*10", while "FFF"
                                    // becomes "*F" and then "**". Swapping the two calls would
                                    // turn "FF10" into "**10".
                                    if (membershipNode.Current.MoveToChild("discipline", ""))
                                        membership.Permitted_Disciplines.Add(membershipNode.Current.Value.Replace("FF", "*").Replace("F", "*"));
                                    while (membershipNode.Current.MoveToNext("discipline", ""))
                                        membership.Permitted_Disciplines.Add(membershipNode.Current.Value.Replace("FF", "*").Replace("F", "*"));
                                    // A permitted_disciplines element with no discipline children
                                    // leaves an empty list, and the membership is rejected with
                                    // M1077.
                                    if (membership.Permitted_Disciplines.Count == 0)
                                    {
                                        this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; (Mitgliedsnr. " + person.PID.ToString() + ") --> Keine zugeordneten Disziplinen für die weitere Mitgliedschaft Vereinsnummer: " + membership.VID.ToString() + "  (Error M1077)", membershipNode.Current.OuterXml));
                                        // The cursor may stand on a discipline or on
                                        // permitted_disciplines, so it climbs until it reaches
                                        // additional_membership.
                                        while (membershipNode.Current.Name.CompareTo("additional_membership") != 0)
                                            membershipNode.Current.MoveToParent();
                                        continue;
                                    }
                                }
                                catch (Exception)
                                {
                                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; (Mitgliedsnr. " + person.PID.ToString() + ") --> Ungültige Disziplinen für weitere Mitgliedschaft Vereinsnummer: " + membership.VID.ToString() + " (Error M1078)", membershipNode.Current.OuterXml));
                                    while (membershipNode.Current.Name.CompareTo("additional_membership") != 0)
                                        membershipNode.Current.MoveToParent();
                                    continue;
                                }
                            }
                            else
                            {
                                this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; (Mitgliedsnr. " + person.PID.ToString() + ") -> Keine zugeordneten Disziplinen für die weitere Mitgliedschaft Vereinsnummer: " + membership.VID.ToString() + " (Error M1079)", membershipNode.Current.OuterXml));
                                membershipNode.Current.MoveToParent();
                                continue;
                            }

                            // The cursor goes back to additional_membership before the membership
                            // is added, so the iterator continues from the right node.
                            while (membershipNode.Current.Name.CompareTo("additional_membership") != 0)
                                membershipNode.Current.MoveToParent();
                            person.Memberships.Add(membership);
                        }
                        else
                        {
                            this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; --> Keine gültige Vereinsnummer für weitere Mitgliedschaft: " + membershipNode.Current.Value + " (Error M1076)", membershipNode.Current.OuterXml));
                            continue;
                        }
                    }
                    // A person is added only when membershiplist exists and the home membership
                    // was built. Faulty additional memberships do not block this.
                    personList.Add(person);
                }
                else
                {
                    // A person with no membershiplist is dropped with M1070.
                    this.LogEntryList.Add(new LogEntry(LogEntry.LogTypes.MemberError, person.Fullname + "; " + person.DefaultMembership.WKP + " --> Mitgliedschaften-Fehler (Error M1070)", personNode.Current.OuterXml));
                    continue;
                }
            }
            return personList;
        }

        /// <summary>
        /// Compares the code with an exact, case-sensitive string match against each class's Code.
        /// A null class list throws here, and the callers' catch blocks turn that into the
        /// M1052/M1053 errors.
        /// </summary>
        private bool ContainsCode(List<CSClass> csclass, string code)
        {
            List<string> stringList = csclass.Select(x => x.Code).ToList();
            return stringList.Contains(code);
        }
   }
}
