/*
 * Builds parenthesized SQL WHERE fragments from the numbers of one LicenceFile, one LIKE term per
 * number, joined by OR, or NOT LIKE joined by AND for the inverse. The creator keeps the licence
 * it was given, and LicenceFile.SelectCreator creates one lazily. Each number is padded as the
 * licence type requires and then inserted as a prefix pattern. If Numbers is empty, every method
 * returns "()".
 */
using System;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
    /// <summary>
    /// Zusatzklasse zur dynamischen Erstellung von SQL Where Statements anhand der Lizenzdaten.
    /// </summary>
	public class LicenceSelectCreator
    {
        private LicenceFile licence;
        private const String CONVERT_NAME = "xLxIxCxExRxRxOxRx";

        public LicenceSelectCreator(LicenceFile _licence)
        {
            this.licence = _licence;
        }

        /// <summary>
        /// A single-digit number is always padded to two digits. When fillZero is set, two-digit
        /// numbers also get a leading zero, but only if LicenceHost.CurrentLicence, not the held
        /// licence, is a DISTRICT.
        /// </summary>
        public String WhereClauseWKP(String field, bool fillZero)
        {
            String select = "(";
            int counter = 0;
            foreach (String n in licence.Numbers)
            {
                String number = n;
                if (number.Length == 1) number = "0" + number;
                else if (fillZero && number.Length == 2 && LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT) number = "0" + number;
                select += field + " like '" + number + "%'";
                // The separator goes between terms only: numbers {"1","23"} with field "nr" give
                // (nr like '01%' OR nr like '23%').
                if (++counter != licence.Numbers.Count) select += " OR ";
            }
            select += ")";
            return select;
        }

        public String WhereClauseVID(String field, bool fillZero)
        {
            String select = "(";
            int counter = 0;
            foreach (String n in licence.Numbers)
            {
                String number = n;
                // Unlike WhereClauseWKP, single-digit numbers are padded here only when fillZero
                // is set.
                if (fillZero && number.Length == 1) number = "0" + number;
                else if (fillZero && number.Length == 2 && LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT) number = "0" + number;
                select += field + " like '" + number + "%'";
                if (++counter != licence.Numbers.Count) select += " OR ";
            }
            select += ")";
            return select;
        }

        public String WhereClauseWKPInvert(String field)
        {
            String select = "(";
            int counter = 0;
            foreach (String n in licence.Numbers)
            {
                String number = n;
                // This uses the same single-digit padding as WhereClauseWKP, so it excludes the
                // rows that the non-filled WKP clause would match.
                if (number.Length == 1) number = "0" + number;
                select += field + " not like '" + number + "%'";
                if (++counter != licence.Numbers.Count) select += " AND ";
            }
            select += ")";
            return select;
        }

        public String WhereClauseLICName(String field)
        {
            String select = "(";
            int counter = 0;
            foreach (String n in licence.Numbers)
            {
                // The converted pattern can carry its own wildcard, or none for club licences, so
                // no '%' is appended here.
                select += field + " like '" + ConvertNumber(n) + "'";
                if (++counter != licence.Numbers.Count) select += " OR ";
            }
            select += ")";
            return select;
        }

        /// <summary>
        /// Any number or type without a padding rule falls back to CONVERT_NAME as its pattern.
        /// </summary>
        private String ConvertNumber(String _number)
        {
            if (licence.LicenceType == LicenceType.NONE) return CONVERT_NAME;
            else if (licence.LicenceType == LicenceType.CLUB ||
                licence.LicenceType == LicenceType.VMREPORT) return "0" + _number;
            else if (licence.LicenceType == LicenceType.DISTRICT)
            {
                // District numbers are padded to four characters before the wildcard, so "12"
                // becomes "0012%" and "123" becomes "0123%".
                if (_number.Length == 2) return "00" + _number + "%";
                else if (_number.Length == 3) return "0" + _number + "%";
                else return CONVERT_NAME;
            }
            else if (licence.LicenceType == LicenceType.REGION ||
                licence.LicenceType == LicenceType.ASSOCIATION)
            {
                // Region and association numbers are padded to three characters, so "5" becomes
                // "005%" and "12" becomes "012%".
                if (_number.Length == 1) return "00" + _number + "%";
                else if (_number.Length == 2) return "0" + _number + "%";
                else return CONVERT_NAME;
            }
            return CONVERT_NAME;
        }
    }
}
