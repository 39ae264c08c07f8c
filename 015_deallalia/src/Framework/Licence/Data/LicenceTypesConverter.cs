/*
 * Converts between LicenceType and its one-letter code or English name, and builds the German
 * edition name for a type. ToType accepts either spelling, while ToChar returns only the letter.
 * ToName takes the association as text, or, in its one-argument form, from the globally loaded
 * licence. Only DEMO, NONE and CLUB through COUNTRY plus VMREPORT are covered; every other enum
 * value falls into each method's default branch.
 */
namespace de.allalia.Framework.Licence.Data
{
    public class LicenceTypesConverter
    {
        #region public methods

        public LicenceType ToType(string _type_char)
        {
            // The comparison is exact and case-sensitive, so "k" or "District" are unknown and
            // give NONE. For VMREPORT, both "VMReport" and "VMREPORT" are accepted.
            if (_type_char.Equals("D") || _type_char.Equals("DEMO"))
            {
                return LicenceType.DEMO;
            } else if (_type_char.Equals("C") || _type_char.Equals("CLUB"))
            {
                return LicenceType.CLUB;
            } else if (_type_char.Equals("K") || _type_char.Equals("DISTRICT"))
            {
                return LicenceType.DISTRICT;
            } else if (_type_char.Equals("B") || _type_char.Equals("REGION"))
            {
                return LicenceType.REGION;
            } else if (_type_char.Equals("G") || _type_char.Equals("GROUP"))
            {
                return LicenceType.GROUP;
            } else if (_type_char.Equals("L") || _type_char.Equals("ASSOCIATION"))
            {
                return LicenceType.ASSOCIATION;
            } else if (_type_char.Equals("M") || _type_char.Equals("COUNTRY"))
            {
                return LicenceType.COUNTRY;
            } else if (_type_char.Equals("V") || _type_char.Equals("VMReport") || _type_char.Equals("VMREPORT"))
            {
                return LicenceType.VMREPORT;
            } else {
                // Any unmatched text, including "", falls back to NONE.
                return LicenceType.NONE;
            }
        }

        public string ToChar(LicenceType _type)
        {
            // NONE and every type without a letter, VMREPORT included, return this empty string,
            // which ToType maps back to NONE.
            string result = "";
            if (_type == LicenceType.DEMO)
            {
                return "D";
            } else if (_type == LicenceType.NONE)
            {
                return result;
            } else if (_type == LicenceType.CLUB)
            {
                return "C";
            } else if (_type == LicenceType.DISTRICT)
            {
                return "K";
            } else if (_type == LicenceType.REGION)
            {
                return "B";
            } else if (_type == LicenceType.GROUP)
            {
                return "G";
            } else if (_type == LicenceType.ASSOCIATION)
            {
                return "L";
            } else if (_type == LicenceType.COUNTRY)
            {
                return "M";
            } else
            {
                return result;
            }
        }

        /// <summary>
        /// SYROVAN uses its own names for the middle levels; the association string is resolved before
        /// the type is checked.
        /// </summary>
        public string ToName(LicenceType _type, string association)
        {
            // Get turns the association text into an Associations value; the IsSYROVAN checks
            // below then test that value, not the raw string.
            Associations _association = AssociationExt.Get(association);
            if (_type == LicenceType.DEMO) {
                return "Demoversion";
            }
            else if (_type == LicenceType.NONE) {
                return "Unlizensierte Version!";
            }
            else if (_type == LicenceType.CLUB) {
                return "Vereinsversion";
            }
            else if (_type == LicenceType.DISTRICT)
            {
                return
                    AssociationExt.IsSYROVAN(_association)
                        ? "Bezirksverbandsversion"
                        : "Kreisversion";
            }
            else if (_type == LicenceType.REGION)
            {
                return
                    AssociationExt.IsSYROVAN(_association)
                        ? "Diözesanversion"
                        : "Bezirksversion";
            }
            else if (_type == LicenceType.GROUP)
            {
                return
                    AssociationExt.IsSYROVAN(_association)
                        ? "Diözesanverband"
                        : "Gebietsversion";
            }
            else if (_type == LicenceType.ASSOCIATION)
            {
                return AssociationExt.IsSYROVAN(_association) ? "Bundesversion" : "Verbandsversion";
            }
            else if (_type == LicenceType.COUNTRY)
            {
                return "Landesversion";
            } else if (_type == LicenceType.VMREPORT)
            {
                return "VM-Report";
            } else
            {
                // Every type not listed above, such as the program variants, gets the same text as
                // NONE.
                return "Unlizensierte Version!";
            }
        }

        public string ToName(LicenceType _type)
        {
            // Reads LicenceHost.CurrentLicence.Association, so a licence must already be loaded.
            // LicenceFile.LicenceTypeName goes through this overload.
            return ToName(_type, LicenceHost.CurrentLicence.Association);
        }

        #endregion
    }
}
