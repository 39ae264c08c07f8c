using System;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
    /// <summary>
    /// Enumeration der möglichen Lizenzstufen.
    /// </summary>
    public enum LicenceType { DEMO = -2, NONE = -1, CLUB = 0, DISTRICT = 1, REGION = 2, GROUP = 3, ASSOCIATION = 4, COUNTRY = 5, VMREPORT = 10 };

	/// <summary>
	/// Der LicenceTypesConverter ermöglicht die einfache Umrechnung zwischen <see cref="LicenceType"/>, <see cref="System.String"/>(Dateieintrag) und <see cref="System.String"/>.
	/// </summary>
	public class LicenceTypesConverter
	{
        /// <summary>
        /// Umwandlung von einem String (Dateieintrag) in einen LicenceType.
        /// </summary>
        /// <param name="_type_char">Der String, der in einen LicenceType umgewandelt werden soll.</param>
        /// <returns></returns>
        public LicenceType ToType(String _type_char)
        {
            // Accepts both the single-letter file code and the full enum name; the comparison is
            // ordinal and case-sensitive, so "club" maps to NONE.
            if (_type_char.Equals("D") || _type_char.Equals("DEMO")) return LicenceType.DEMO;
            else if (_type_char.Equals("C") || _type_char.Equals("CLUB")) return LicenceType.CLUB;
            else if (_type_char.Equals("K") || _type_char.Equals("DISTRICT")) return LicenceType.DISTRICT;
            else if (_type_char.Equals("B") || _type_char.Equals("REGION")) return LicenceType.REGION;
            else if (_type_char.Equals("G") || _type_char.Equals("GROUP")) return LicenceType.GROUP;
            else if (_type_char.Equals("L") || _type_char.Equals("ASSOCIATION")) return LicenceType.ASSOCIATION;
            else if (_type_char.Equals("M") || _type_char.Equals("COUNTRY")) return LicenceType.COUNTRY;
            else if (_type_char.Equals("V") || _type_char.Equals("VMReport")
                || _type_char.Equals("VMREPORT")) return LicenceType.VMREPORT;
            else return LicenceType.NONE;
        }

        /// <summary>
        /// Umwandlung von einem LicenceType in einen String (Dateieintrag).
        /// </summary>
        /// <param name="_type">Die LicenceType, der in einen String umgewandelt werden soll.</param>
        /// <returns></returns>
        public String ToChar(LicenceType _type)
        {
            // Empty result is shared by NONE and any unmatched type, so ToType turns it back into
            // NONE.
            String typechar = "";
            // VMREPORT has no single-letter code here and also gives the empty string, so it does
            // not round-trip through ToType.
            if (_type == LicenceType.DEMO) return "D";
            else if (_type == LicenceType.NONE) return typechar;
            else if (_type == LicenceType.CLUB) return "C";
            else if (_type == LicenceType.DISTRICT) return "K";
            else if (_type == LicenceType.REGION) return "B";
            else if (_type == LicenceType.GROUP) return "G";
            else if (_type == LicenceType.ASSOCIATION) return "L";
            else if (_type == LicenceType.COUNTRY) return "M";
            else return typechar;
        }

        /// <summary>
        /// Hier spezifizierte Umwandlung von einem LicenceType in einen String.
        /// </summary>
        /// <param name="_type">Die LicenceType, der in einen String umgewandelt werden soll.</param>
        /// <returns></returns>
        public String ToName(LicenceType _type)
        {
            // Display names; any value outside the enum is shown as unlicensed, the same as NONE.
            if (_type == LicenceType.DEMO) return "Demoversion";
            else if (_type == LicenceType.NONE) return "Unlizensierte Version!";
            else if (_type == LicenceType.CLUB) return "Vereinsversion";
            else if (_type == LicenceType.DISTRICT) return "Kreisversion";
            else if (_type == LicenceType.REGION) return "Bezirksversion";
            else if (_type == LicenceType.GROUP) return "Gebietsversion";
            else if (_type == LicenceType.ASSOCIATION) return "Verbandsversion";
            else if (_type == LicenceType.COUNTRY) return "Landesversion";
            else if (_type == LicenceType.VMREPORT) return "VM-Report";
            else return "Unlizensierte Version!";
        }
    } // class
} // namespace
