using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
    /// <summary>
    /// Die LicenceFile repräsentiert eine gelesene FWKL-Datei.
    /// Somit geben für Entwickler die eingelesenen Inhalte der Datei zurück.
    /// </summary>
    public class LicenceFile
    {
        private String _application;                /** Legt fest, für welche Applikation diese Lizenz gilt. */
        private LicenceType _licence_type;          /** Gibt den Lizenz Typ wieder. */
        private LicenceTypesConverter _converter;   /** Konvertiert die LicenceType-Werte. */
        private bool _licence_switching;            /** Legt fest, ob Lizenz Vorwählung möglich ist. */
        private LicenceSelectCreator select_creator;/** Gibt einen neuen SelectCreator zurück. */
        /// <summary>
        /// Licence numbers kept as stored in the file, without padding; the prefix checks and SQL
        /// clauses compare against them.
        /// </summary>
        private List<String> _numbers;              /** Enthält auch einem String alle Zahlen, die in der Lizenz enthalten sind. */
        private String sNumberString;               /** Enthält die Zahlen, die in der Lizenz genannt sind. */
        /// <summary>
        /// Cache for ZeroFormattedNumbers; it is built once and not rebuilt after Numbers,
        /// LicenceType or Association change.
        /// </summary>
        private List<String> formattedNumbers;      /** Die mit Leading-Nulls versehenen Nummern */
        private List<String> _modules;              /** Gibt die Module, die in der Lizenz enthalten sind, wieder. */
        private String _name;                       /** Name des Applications, der in der Lizenz enthalten ist. */
        private String _licensee_name;              /** Name des Lizenznehmers. */
        private String _association;                /** In der Lizenz enthaltener Verbandskenner. */
        private DateTime _licence_time;             /** Gültigkeitsdatum der Lizenz. */

        /// <summary>
        /// Konstruktor für eine neue LicenceFile.
        /// </summary>
        public LicenceFile()
        {
            // Both lists start empty rather than null, so the loops below work before anything is
            // read in.
            _numbers = new List<string>();
            _modules = new List<string>();
        }

        /// <summary>
        /// Methode zur Formatierung der Ausgabe der Lizenz.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Fields are concatenated without separators, so this string is not meant to be split
            // back into its parts.
            String ret = Application + LicenceType.ToString();
            // códes
            foreach (String _number in _numbers) ret += _number;
            // LicenceTime is always formatted day-first with a four-digit year.
            ret += LicenceSwitching.ToString() + Licensee + Name + Association + LicenceTime.ToString("dd.MM.yyyy");
            // Modules
            foreach (String _mod in _modules) ret += _mod;
            return ret;
        }

        /// <summary>
        /// default getter und setter für die in der Lizenz enthaltene Applikations.
        /// </summary>
        public String Application
        {
            get { return _application; }
            set { _application = value; }
        }

        /// <summary>
        /// default getter und setter für die in der Lizenz enthaltene LicenceType.
        /// </summary>
        public LicenceType LicenceType
        {
            get { return _licence_type; }
            set { _licence_type = value; }
        }

        /// <summary>
        /// getter für die Klasse LicenceTypesConverter (Lazy Instantiation-Methode).
        /// </summary>
		public LicenceTypesConverter Converter
		{
            get { if (_converter == null) _converter = new LicenceTypesConverter(); return _converter; }
		}

        /// <summary>
        /// getter für den Namen der LicenceType.
        /// </summary>
		public String LicenceTypeName
		{
            get { return Converter.ToName(_licence_type); }
		}

        /// <summary>
        /// default getter und setter für das Licenzstufen-Umschalten.
        /// </summary>
		public bool LicenceSwitching
		{
            get { return _licence_switching; }
            set { _licence_switching = value; }
		}

        /// <summary>
        /// getter-Methode gibt die SelectCreator zurück.Sollte die nicht zur Verfügung stehen so wird eine neue angelegt.
        /// </summary>
        public LicenceSelectCreator SelectCreator
        {
            // One creator per licence; it reads this object's fields on each call.
            get{ if (select_creator == null) select_creator = new LicenceSelectCreator(this); return select_creator; }
        }

        /// <summary>
        /// Getter und setter für die in der Lizenz enthaltenen Nummern.
        /// </summary>
        public List<String> Numbers
        {
            get { return _numbers; }
            set { _numbers = value; }
        }

        /// <summary>
        /// getter und setter für die in der Lizenz enthaltenen Nummern in Stringform.
        /// </summary>
        public String NumberString
        {
            get{ 
                // Joined with '#' on first read and cached, so changes to Numbers afterwards are
                // not reflected, e.g. ["12","41"] gives "12#41".
                if (sNumberString == null)
                {
                    sNumberString = "";
                    foreach (String n in _numbers) sNumberString += n + "#";
                    // Drops the trailing '#'; with no numbers the result stays the empty string.
                    if (sNumberString.Length > 0)
                        sNumberString = sNumberString.Substring(0, sNumberString.Length - 1);
                }
                return sNumberString;
            }
            // The setter overrides the cache directly and is not written back into Numbers.
            set { sNumberString = value; }
        }

        /// <summary>
        /// getter für die mit führenden Nullen aufgefüllten Nummern der Lizenz.
        /// </summary>
        public List<String> ZeroFormattedNumbers
        {
            get
            {
                if (formattedNumbers == null)
                {
                    formattedNumbers = new List<string>();
                    int length;
                    // Target width per licence type; -1 means no padding at all.
                    if (LicenceType == LicenceType.ASSOCIATION) length = 2;
                    else if (LicenceType == LicenceType.REGION) length = 2;
                    else if (LicenceType == LicenceType.DISTRICT) length = 3;
                    else if (LicenceType == LicenceType.GROUP)
                    {
                        // For GROUP licences the width depends on the association; this needs
                        // Association to be non-null.
                        if (Association.CompareTo("RSB") == 0) length = 2;
                        else if (Association.CompareTo("FSRHH") == 0) length = 3;
                        else length = 2;
                    }
                    else if (LicenceType == LicenceType.CLUB || LicenceType == LicenceType.VMREPORT) length = 5;
                    else length = -1;

                    // Fill pads on the left and never truncates, so over-long numbers stay as they
                    // are.
                    foreach (String n in _numbers) formattedNumbers.Add(Fill(n, length));
                }
                return formattedNumbers;
            }
        }

        private String Fill(String n, int length)
        {
            String number = n;
            while (number.Length < length) number = "0" + number;
            return number;
        }

        /// <summary>
        /// Prüft anhand des Wettkampfnummer wenn sie in der Lizenz enthalten ist, dann gibt es ein "true" zurück.
        /// </summary>
        /// <param name="test">Der String der Wettkampfnummer.</param>
        /// <returns></returns>
        public bool IsLicensedNumber(String test)
        {
            // Prefix match against the raw numbers, e.g. licence "12" accepts "12345".
            foreach (String n in Numbers)
                if (test.StartsWith(n)) return true;
            return false;
        }

        /// <summary>
        /// Prüft anhand des Vereinsnummer wenn sie in der Lizenz enthalten ist, dann gibt es ein "true" zurück.
        /// </summary>
        /// <param name="test">Der String der VereinsNummer.</param>
        /// <returns></returns>
        public bool IsLicensedMember(String test)
        {
            // Uses the padded numbers, so a club code "123" on a CLUB licence only matches members
            // beginning "00123".
            foreach (String n in ZeroFormattedNumbers)
                if (test.StartsWith(n)) return true;
            return false;
        }

        /// <summary>
        /// default getter und setter für Module.
        /// </summary>
		public List<String> Modules
		{
            get { return _modules; }
            set { _modules = value; }
		}

        /// <summary>
        /// Prüft anhand des Module-Nummer wenn sie in der Lizenz enthalten ist, dann gibt es ein "true" zurück.
        /// </summary>
        /// <param name="test">Module-Nummer.</param>
        /// <returns></returns>
        public bool IsLicensedModule(String test)
        {
            // A "*" entry grants every module.
            if (_modules.Contains("*")) return true;
            foreach (String mod in _modules)
                if (test.Equals(mod)) return true;
            return false;
        }

        /// <summary>
        /// default getter und setter für der zu lizenzierende Applikationsname.
        /// </summary>
		public String Name
		{
            get { return _name; }
            set { _name = value; }
		}

        /// <summary>
        /// default getter und setter für den Lizenznehmer.
        /// </summary>
		public String Licensee
		{
            get { return _licensee_name; }
            set { _licensee_name = value; }
		}

        /// <summary>
        /// default getter und setter für den Verbandskenner.
        /// </summary>
		public String Association
		{
            get { return _association; }
            set { _association = value; }
		}

        /// <summary>
        /// default getter und setter für die Lizenzzeit.
        /// </summary>
		public DateTime LicenceTime
		{
            get { return _licence_time; }
            set { _licence_time = value; }
		}

        /// <summary>
        /// Prüft anhand der Zeit, ob sie in der Lizenzzeit liegt, dann gibt es "true" zurück.
        /// </summary>
        /// <param name="_time">Die Zeit die geprüft werden soll.</param>
        /// <returns></returns>
        public bool IsTimeInLicencePeriod(DateTime _time)
        {
            // True when the licence date is at or before the given time; a default LicenceTime of
            // DateTime.MinValue is true for any time.
            return (_licence_time.CompareTo(_time) <= 0);
        }

        /// <summary>
        /// Prüft ob die aktuelle Zeit in der Lizenzzeit liegt, dann gibt es "true" zurück.
        /// </summary>
        /// <returns></returns>
        public bool IsNowInLicencePeriod()
        {
            return IsTimeInLicencePeriod(DateTime.Now);
        }

        /// <summary>
        /// Prüft anhand der WK-Nr., ob sie von der Lizenz eingeschlossen ist.
        /// </summary>
        /// <param name="_wkpnr">Die WK-Nr.</param>
        /// <returns></returns>
        public bool IsWKPIncluded(String _wkpnr)
        {
            // Tries the raw numbers first, then the padded ones, so either spelling of the
            // competition number is accepted.
            foreach (String n in Numbers)
                if (_wkpnr.StartsWith(n)) return true;
            foreach (String n in ZeroFormattedNumbers)
                if (_wkpnr.StartsWith(n)) return true;
            return false;
        }

        /// <summary>
        /// Gibt die nächste LicenceType zurück.
        /// </summary>
        /// <returns></returns>
        public LicenceType GetNextLevel()
        {
            switch (LicenceType)
            {
                // DEMO maps to itself; NONE, COUNTRY and unknown types map to NONE.
                case LicenceType.DEMO: return LicenceType.DEMO;
                case LicenceType.CLUB: 
                case LicenceType.VMREPORT: return LicenceType.DISTRICT;
                case LicenceType.DISTRICT: return LicenceType.REGION;
                case LicenceType.REGION: return LicenceType.ASSOCIATION;
                case LicenceType.GROUP: return LicenceType.ASSOCIATION;
                case LicenceType.ASSOCIATION: return LicenceType.COUNTRY;
                default: return LicenceType.NONE;
            }
        }

        /// <summary>
        /// Prüft, ob der RSB als Bezirk lizensiert ist. Zurückgegeben wird entsprechend true oder false.
        /// </summary>
        public bool IsRSBRegion()
        {
            // A DISTRICT licence counts as a region when it holds number 12 or 41 as a prefix.
            return LicenceType == LicenceType.REGION ||
                (LicenceType == LicenceType.DISTRICT && (IsLicensedNumber("12") || IsLicensedNumber("41")));
        }

        /// <summary>
        /// Prüft, ob der RSB besondere Kreislizenz (d.h. als Bezirk) besitzt.
        /// </summary>
        public bool IsRSBDisctrictAsRegion()
        {
            return (LicenceType == LicenceType.DISTRICT && (IsLicensedNumber("12") || IsLicensedNumber("41")));
        }

        /// <summary>
        /// Prüft, ob der SSVRLP besondere Kreislizenz (d.h. als Bezirk) besitzt.
        /// </summary>
        public bool IsSSVRLPDisctrictAsRegion()
        {
            // District licences covering any of the numbers 25 to 31 are treated as regions.
            return (LicenceType == LicenceType.DISTRICT && (IsLicensedNumber("25") ||
                IsLicensedNumber("26") || IsLicensedNumber("27") || IsLicensedNumber("28") ||
                IsLicensedNumber("29") || IsLicensedNumber("30") || IsLicensedNumber("31")));
        }
	} // class
} // namespace
