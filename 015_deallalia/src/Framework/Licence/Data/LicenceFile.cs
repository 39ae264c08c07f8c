/*
 * Holds the contents of one licence: application, level, licensed numbers, modules, licensee,
 * association and a licence time. It answers whether a number, module or time is covered by the
 * licence. Numbers are matched as prefixes, either raw or left-padded with zeros to a width chosen
 * from the level and association. NumberString and ZeroFormattedNumbers are computed on first read
 * and cached, so later edits to Numbers, LicenceType or Association do not change them. ToString
 * joins the fields into one text without separators, and Signature is not part of it.
 */
using System;
using System.Collections.Generic;

namespace de.allalia.Framework.Licence.Data
{
    public class LicenceFile
    {
        #region class_variables

        // private fields
        private string _application;
        private LicenceType _licence_type;
        private LicenceTypesConverter _converter;
        private bool _licence_switching;
        private LicenceSelectCreator select_creator;

        // wkps, this.Numbers
        private List<string> _numbers;
        /// <summary>
        /// Cached '#'-joined form of _numbers; null means it has not been built yet.
        /// </summary>
        private string sNumberString;

        /// <summary>
        /// Cached padded copy of _numbers, built once by ZeroFormattedNumbers.
        /// </summary>
        private List<string> formattedNumbers;

        // modules
        private List<string> _modules;

        // text fields
        private string _name;
        private string _licensee_name;
        private string _association;

        // time fields
        private DateTime _licence_time;

        #endregion

        #region constructor

        public LicenceFile()
        {
            this._numbers = new List<string>();
            this._modules = new List<string>();
        }

        #endregion

        #region object membder

        public override string ToString()
        {
            // The enum name (e.g. "DISTRICT") is used here, so renaming a LicenceType member
            // changes this text. The boolean appears as "True" or "False", and the date as
            // dd.MM.yyyy.
            String result = this.Application + "" + this.LicenceType.ToString();
            // Numbers and modules are appended in list order, so reordering either list changes
            // the result.
            foreach (String number in this._numbers)
            {
                result += number;
            }
            result += this.LicenceSwitching.ToString() + "" + this.Licensee + "" + this.Name + "" + this.Association + "" + this.LicenceTime.ToString("dd.MM.yyyy");
            foreach (String module in this._modules)
            {
                result += module;
            }
            return result;
        }

        #endregion

        #region public properties

        public string Signature { get; set; }

        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }

        public LicenceType LicenceType
        {
            get { return _licence_type; }
            set { _licence_type = value; }
        }

        #region converter

        public LicenceTypesConverter Converter
        {
            get
            {
                if (_converter == null)
                {
                    _converter = new LicenceTypesConverter();
                }
                return _converter;
            }
        }

        public string LicenceTypeName
        {
            get
            {
                // The one-argument ToName reads the association of LicenceHost.CurrentLicence, not
                // this licence's Association, so a licence must be loaded globally first.
                return Converter.ToName(_licence_type);
            }
        }

        #endregion

        public bool LicenceSwitching
        {
            get { return _licence_switching; }
            set { _licence_switching = value; }
        }

        public LicenceSelectCreator SelectCreator {
            get {
                if (select_creator == null) {
                    // Created once and bound to this instance. It reads Numbers at each call, so
                    // list changes still show up there.
                    select_creator = new LicenceSelectCreator(this);
                }

                return select_creator;
            }
        }

        #region wkps

        public List<string> Numbers
        {
            get { return _numbers; }
            // Replacing the list does not reset NumberString or ZeroFormattedNumbers if they were
            // already read.
            set { _numbers = value; }
        }

        public string NumberString
        {
            get
            {
                // For example, ["12", "41"] gives "12#41". An empty list gives "", and the
                // trailing '#' is cut only when something was added.
                if (sNumberString == null)
                {
                    sNumberString = "";
                    foreach (String number in this._numbers)
                    {
                        sNumberString += number + "#";
                    }
                    if (sNumberString.Length > 0)
                    {
                        sNumberString = sNumberString.Substring(0, sNumberString.Length - 1);
                    }
                }
                return sNumberString;
            }
            set
            {
                // A value set here is returned as is and is not split back into Numbers.
                sNumberString = value;
            }
        }

        public List<string> ZeroFormattedNumbers {
            get
            {
                if (formattedNumbers == null)
                {
                    formattedNumbers = new List<string>();

                    // adjust digit number
                    int digit = -1;
                    // Width per level: ASSOCIATION uses 1 for SYROVAN and 2 otherwise, REGION 2,
                    // and DISTRICT 3. GROUP uses 3 only for association FSRHH; RSB is checked
                    // first and gives 2. CLUB and VMREPORT use 5. Any other level keeps -1, which
                    // leaves numbers unpadded.
                    if (this.LicenceType == LicenceType.ASSOCIATION)
                    {
                        // normal digits count (SYROVAN:1, other:2)
                        if (this.IsSYROVAN)
                        {
                            digit = 1;
                        }
                        else
                        {
                            digit = 2;
                        }
                    }
                    else if (this.LicenceType == LicenceType.REGION)
                    {
                        digit = 2;
                    }
                    else if (this.LicenceType == LicenceType.DISTRICT)
                    {
                        digit = 3;
                    }
                    else if (this.LicenceType == LicenceType.GROUP)
                    {
                        if (this.IsRSB)
                        {
                            digit = 2;
                        }
                        else if (Association.CompareTo("FSRHH") == 0)
                        {
                            digit = 3;
                        }
                        else
                        {
                            digit = 2;
                        }
                    }
                    else if ((this.LicenceType == LicenceType.CLUB) || (this.LicenceType == LicenceType.VMREPORT))
                    {
                        digit = 5;
                    }
                    else
                    {
                        digit = -1;
                    }
                    
                    // For example, DISTRICT with ["7", "123"] yields ["007", "123"], and CLUB with
                    // "42" yields "00042".
                    foreach (string number in this._numbers)
                    {
                        // adding formatted number
                        formattedNumbers.Add(Fill(number, digit));
                    }
                }
                return formattedNumbers; 
            }
        }

        /// <summary>
        /// Only left-pads with '0' up to length; longer inputs and non-positive lengths return n
        /// unchanged.
        /// </summary>
        private string Fill(string n, int length)
        {
            String result = n;
            while (result.Length < length)
            {
                result = "0" + result;
            }

            return result;
        }

        /// <summary>
        /// True when test begins with any raw licensed number. For example, Numbers ["12"] accepts
        /// "1234" but not "2123", and an empty list accepts nothing.
        /// </summary>
        public bool IsLicensedNumber(string test)
        {
            foreach (string number in this.Numbers)
            {
                if (test.StartsWith(number))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsLicensedMember(string test)
        {
            foreach (string number in this.ZeroFormattedNumbers)
            {
                // A matching number is accepted unless all four of these hold: RSB, REGION level,
                // padded number "04" and test starting with "041". In that case the loop moves on
                // to the other numbers. For example, an RSB region with Numbers ["4"] accepts
                // "04215" but rejects "04123".
                if (test.StartsWith(number))
                {
                    // remove test case for RSB divisions on region level only
                    if (!IsRSB || LicenceType != LicenceType.REGION || number.CompareTo("04") != 0 || !test.StartsWith("041"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region modules

        public List<string> Modules
        {
            get { return _modules; }
            set { _modules = value; }
        }

        public bool IsLicensedModule(string test)
        {
            // A "*" entry licenses every module; otherwise the test must equal a module exactly,
            // case included.
            if (_modules.Contains("*"))
            {
                return true;
            }

            foreach (string module in this._modules)
            {
                if (test.Equals(module))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region text fields

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Licensee
        {
            get { return _licensee_name; }
            set { _licensee_name = value; }
        }

        public string Association
        {
            get { return _association; }
            set { _association = value; }
        }

        #endregion

        #region time fields

        public DateTime LicenceTime
        {
            get { return _licence_time; }
            set { _licence_time = value; }
        }

        #region methods

        public bool IsTimeInLicencePeriod(DateTime _time)
        {
            // True when _time is at or after LicenceTime, so LicenceTime marks the earliest
            // covered moment and counts as inside itself.
            return _licence_time.CompareTo(_time) <= 0;
        }

        public bool IsNowInLicencePeriod()
        {
            return IsTimeInLicencePeriod(DateTime.Now);
        }

        #endregion

        #endregion

        #region predicates

        public bool IsWKPIncluded(string _wkpnr)
        {
            // Checks raw numbers first and then padded ones, so "5" on a DISTRICT licence matches
            // both "5…" and "005…".
            foreach (string _no in this.Numbers)
            {
                if (_wkpnr.StartsWith(_no))
                {
                    return true;
                }
            }
            foreach (string _no in this.ZeroFormattedNumbers)
            {
                if (_wkpnr.StartsWith(_no))
                {
                    return true;
                }
            }
            return false;
        }

        public LicenceType GetNextLevel()
        {
            // Climbs one level: CLUB and VMREPORT go to DISTRICT, DISTRICT to REGION, REGION and
            // GROUP to ASSOCIATION, and ASSOCIATION to COUNTRY. DEMO stays DEMO, while COUNTRY and
            // any other type give NONE.
            switch (this.LicenceType)
            {
                case LicenceType.DEMO:
                    {
                        return LicenceType.DEMO;
                    }
                case LicenceType.CLUB:
                case LicenceType.VMREPORT:
                    return LicenceType.DISTRICT;
                case LicenceType.DISTRICT:
                    return LicenceType.REGION;
                case LicenceType.GROUP:
                case LicenceType.REGION:
                    {
                        return LicenceType.ASSOCIATION;
                    }
                case LicenceType.ASSOCIATION:
                    return LicenceType.COUNTRY;
                default:
                    return LicenceType.NONE;
            }
        }

        public bool IsSYROVAN
        {
            // These predicates pass the Association text to AssociationExt on every read, so they
            // follow the current value of Association.
            get { return AssociationExt.IsSYROVAN(Association); }
        }

        public bool IsRSB
        {
            get { return AssociationExt.IsRSB(Association); }
        }

        public bool IsPSSB
        {
            get { return AssociationExt.IsPSSB(Association); }
        }

        public bool IsWSB
        {
            get { return AssociationExt.IsWSB(Association); }
        }

        public bool IsRENNEFEN
        {
            get { return AssociationExt.IsRENNEFEN(Association); }
        }

        public bool IsMIROREL
        {
            get { return AssociationExt.IsMIROREL(Association); }
        }

        /// <summary>
        /// A MIROREL licence at region level (used for the MIROREL-only preset settings).
        /// </summary>
        public bool IsMIRORELRegion()
        {
            return IsMIROREL && (LicenceType == LicenceType.REGION);
        }

        public bool IsRSBRegion()
        {
            // IsLicensedNumber("12") asks whether "12" begins with a licensed number, so a
            // DISTRICT licence holding "1" or "12" qualifies. Any REGION licence qualifies
            // whatever its association.
            return (LicenceType == LicenceType.REGION) ||
                    ((LicenceType == LicenceType.DISTRICT) &&
                     (IsLicensedNumber("12") || IsLicensedNumber("41")));
        }

        public bool IsRSBDisctrictAsRegion()
        {
            // The same district test as IsRSBRegion, without the REGION case.
            return ((LicenceType == LicenceType.DISTRICT) &&
                    (IsLicensedNumber("12") || IsLicensedNumber("41")));
        }

        public bool IsSSVRLPDisctrictAsRegion()
        {
            // True for a DISTRICT licence whose numbers prefix any of 25 to 31; for example,
            // holding "2" or "3" matches through "25" or "30".
            return ((LicenceType == LicenceType.DISTRICT) &&
                     (IsLicensedNumber("25") || IsLicensedNumber("26") ||
                      IsLicensedNumber("27") || IsLicensedNumber("28") ||
                      IsLicensedNumber("29") || IsLicensedNumber("30") ||
                      IsLicensedNumber("31")));
        }

        #endregion

        #endregion
    }
}
