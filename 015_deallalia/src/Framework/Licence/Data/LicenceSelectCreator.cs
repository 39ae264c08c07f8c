/*
 * Turns the licensed numbers of one LicenceFile into SQL WHERE fragments that match a given column
 * by prefix with LIKE. The fragments are joined with OR, or with NOT LIKE and AND for the inverted
 * form. Padding rules differ per method, and some methods read the level and association of
 * LicenceHost.CurrentLicence rather than those of the wrapped licence. Every number is
 * quote-escaped before it goes into the literal, and an empty Numbers list yields "()".
 */
using System;

namespace de.allalia.Framework.Licence.Data
{
    public class LicenceSelectCreator
    {
        #region class_variables

        private readonly LicenceFile licence;
        /// <summary>
        /// Pattern that ConvertNumber returns when the level or number length has no rule. It has
        /// no % wildcard, so LIKE matches only this exact text.
        /// </summary>
        private const string CONVERT_NAME = "xLxIxCxExRxRxOxRx";

        #endregion

        #region constructor

        public LicenceSelectCreator(LicenceFile _licence)
        {
            licence = _licence;
        }

        #endregion

        #region public methods

        public string WhereClauseWKP(string field, bool fillZero)
        {
            string result = "(";
            int count = 0;

            // For example, a non-SYROVAN DISTRICT licence with fillZero true, Numbers ["5", "12"]
            // and field "wkp" gives (wkp like '05%' OR wkp like '012%').
            foreach (string number in licence.Numbers)
            {
                string no = number;
                // The SYROVAN association keeps numbers unpadded; every other association pads
                // one-digit numbers, e.g. "5" matches "05%".
                if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") != 0)
                {
                    if (no.Length == 1)
                    {
                        no = "0" + no;
                    }
                    else if (fillZero && (no.Length == 2) && (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT))
                    {
                        no = "0" + no;
                    }
                }
                result += field + " like '" + EscapeSql(no) + "%'";
                // The pre-increment counts the current number, so OR is added after every item
                // except the last.
                if (++count != licence.Numbers.Count)
                {
                    result += " OR ";
                }
            }
            result += ")";
            return result;
        }

        public string WhereClauseVID(string field, bool fillZero)
        {
            string result = "(";
            int count = 0;

            foreach (string number in licence.Numbers)
            {
                string no = number;
                // Unlike WhereClauseWKP, padding here depends only on fillZero and the global
                // level, not on the association. With fillZero false, numbers are used as given.
                if (fillZero && (no.Length == 1))
                {
                    no = "0" + no;
                }
                else if (fillZero && (no.Length == 2) && (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT))
                {
                    no = "0" + no;
                }
                result += field + " like '" + EscapeSql(no) + "%'";
                if (++count != licence.Numbers.Count)
                {
                    result += " OR ";
                }
            }
            result += ")";
            return result;
        }

        public string WhereClauseWKPInvert(string field)
        {
            string result = "(";
            int count = 0;

            foreach (string _number in licence.Numbers)
            {
                string number = _number;
                // One-digit numbers are always padded here, with no association or level check;
                // for example, ["5", "12"] gives (f not like '05%' AND f not like '12%').
                if (number.Length == 1)
                {
                    number = "0" + number;
                }
                result += field + " not like '" + EscapeSql(number) + "%'";
                if (++count != licence.Numbers.Count)
                {
                    result += " AND ";
                }
            }
            result += ")";
            return result;
        }

        public string WhereClauseLICName(string field)
        {
            string result = "(";
            int count = 0;

            foreach (string _number in licence.Numbers)
            {
                // ConvertNumber adds the % itself where a prefix is wanted, so club numbers match
                // exactly.
                result += field + " like '" + EscapeSql(ConvertNumber(_number)) + "'";
                if (++count != licence.Numbers.Count)
                {
                    result += " OR ";
                }
            }
            result += ")";
            return result;
        }

        #endregion

        #region private section
        
        private string ConvertNumber(string _number)
        {
            // Levels are read from the wrapped licence. CLUB "42" becomes "042" with no wildcard.
            // DISTRICT "12" becomes "0012%" and "123" becomes "0123%". REGION or ASSOCIATION "5"
            // becomes "005%" and "12" becomes "012%". Other lengths or levels fall through to
            // CONVERT_NAME.
            if (licence.LicenceType == LicenceType.NONE)
            {
                return CONVERT_NAME;
            }
            else if ((licence.LicenceType == LicenceType.CLUB) || (licence.LicenceType == LicenceType.VMREPORT)) {
                return "0" + _number;
            }
            else if (licence.LicenceType == LicenceType.DISTRICT)
            {
                if (_number.Length == 2) {
                    return "00" + _number + "%";
                }
                else if (_number.Length == 3) {
                    return "0" + _number + "%";
                }
                return CONVERT_NAME;
            }
            else if ((licence.LicenceType == LicenceType.REGION) || (licence.LicenceType == LicenceType.ASSOCIATION))
            {
                if (_number.Length == 1) {
                    return "00" + _number + "%";
                }
                else if (_number.Length == 2) {
                    return "0" + _number + "%";
                }
                return CONVERT_NAME;
            }
            return CONVERT_NAME;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
