// Stand-in for Subsembly.Sepa: SepaIBAN, SepaBIC and SepaCreditorID (capturing entered text and
// checking it: IBAN check digits mod 97, BIC layout), SepaTriState and SepaUtil (the SEPA
// character set and field lengths).
using System;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace Subsembly.Sepa
{
    public enum SepaTriState
    {
        Unspecified,
        False,
        True
    }

    public class SepaIBAN
    {
        private readonly string iban;

        /// <exception cref="ArgumentException">The text is no valid IBAN.</exception>
        public SepaIBAN(string iban)
        {
            if (!IsValid(iban)) throw new ArgumentException("Ungültige IBAN: " + iban, nameof(iban));
            this.iban = iban;
        }

        /// <summary>The entered text without blanks, in capitals.</summary>
        public static string Capture(string text) => SepaUtil.Compact(text);

        /// <summary>Country code, two check digits and up to 30 letters/digits, with check digits that give 1 modulo 97.</summary>
        public static bool IsValid(string iban)
        {
            if (iban == null || !Regex.IsMatch(iban, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$")) return false;
            string rearranged = iban.Substring(4) + iban.Substring(0, 4);
            StringBuilder digits = new StringBuilder();
            foreach (char c in rearranged)
                digits.Append(char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString(CultureInfo.InvariantCulture));
            return BigInteger.Parse(digits.ToString(), CultureInfo.InvariantCulture) % 97 == 1;
        }

        public override string ToString() => iban;
    }

    public class SepaBIC
    {
        private readonly string bic;

        /// <exception cref="ArgumentException">The text is no valid BIC.</exception>
        public SepaBIC(string bic)
        {
            if (!IsValid(bic)) throw new ArgumentException("Ungültiger BIC: " + bic, nameof(bic));
            this.bic = bic;
        }

        /// <summary>The entered text without blanks, in capitals.</summary>
        public static string Capture(string text) => SepaUtil.Compact(text);

        /// <summary>Bank code (4 letters), country (2 letters), location (2) and an optional branch (3).</summary>
        public static bool IsValid(string bic) => bic != null && Regex.IsMatch(bic, "^[A-Z]{6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3})?$");

        public override string ToString() => bic;
    }

    public static class SepaCreditorID
    {
        /// <summary>The entered creditor identifier without blanks, in capitals.</summary>
        public static string Capture(string text) => SepaUtil.Compact(text);
    }

    public static class SepaUtil
    {
        private const string Allowed = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/-?:().,'+ ";

        internal static string Compact(string text) => (text ?? "").Replace(" ", "").Trim().ToUpperInvariant();

        /// <summary>Every character outside the SEPA character set becomes the replacement; at most 140 characters.</summary>
        public static string EnforceCharset(string text, char replacement)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in Transliterate(text ?? ""))
                sb.Append(Allowed.IndexOf(c) >= 0 ? c : replacement);
            return Cut(sb.ToString(), 140);
        }

        /// <summary>A name in the SEPA character set, at most 70 characters.</summary>
        public static string EnforceName(string name) => Cut(EnforceCharset(name, ' ').Trim(), 70);

        /// <summary>An identification (e.g. a mandate id): SEPA characters without blanks, at most 35.</summary>
        public static string EnforceIdentification(string id) => Cut(EnforceCharset(id, ' ').Replace(" ", ""), 35);

        private static string Transliterate(string text)
        {
            return text.Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue").Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss").Replace("&", "+");
        }

        private static string Cut(string text, int length) => text.Length > length ? text.Substring(0, length) : text;
    }
}
