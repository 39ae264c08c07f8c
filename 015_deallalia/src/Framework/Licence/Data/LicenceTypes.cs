/*
 * Gives German display texts for licence levels in three forms: a level label, a championship name
 * and a short championship code. Each is one switch over LicenceType. Most levels from CLUB to
 * COUNTRY choose between a SYROVAN wording and a general one, and unlisted types fall to a fixed
 * default. The SYROVAN check is made anew on every call, so the same type can give different text
 * once another licence is loaded.
 */
namespace de.allalia.Framework.Licence.Data
{
    /// <summary>
    /// German labels for licence levels. SYROVAN-dependent entries read the globally loaded licence,
    /// so one must be loaded first.
    /// </summary>
    public class LicenceTypes {
        #region ScoreTypeDescription

        /// <summary>
        /// DEMO, NONE, COUNTRY and VMREPORT have fixed labels. Any type without a case here, such
        /// as the program variants from 20 upward, returns "Unknown".
        /// </summary>
        public static string Translate(LicenceType licenceType)
        {
            switch (licenceType)
            {
                case LicenceType.DEMO:
                    return "Demo";
                case LicenceType.NONE:
                    return "None";
                case LicenceType.CLUB:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Bruderschaft" : "Verein";
                case LicenceType.DISTRICT:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Bezirksverband" : "Kreis";
                case LicenceType.REGION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Diözese" : "Bezirk";
                case LicenceType.GROUP:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Diözesanverband" : "Gebiet";
                case LicenceType.ASSOCIATION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Bund" : "Landesverband";
                case LicenceType.COUNTRY:
                    return "Bundesverband";
                case LicenceType.VMREPORT:
                    return "WM Report";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// CLUB and VMREPORT share the club championship name. DEMO, NONE and every other unlisted
        /// type give "N/A", so callers must handle that text.
        /// </summary>
        public static string GetChampionshipName(LicenceType licenceType)
        {
            switch (licenceType)
            {
                case LicenceType.CLUB:
                case LicenceType.VMREPORT:
                    return "Vereinsmeisterschaft";
                case LicenceType.DISTRICT:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Bezirksverbandsmeisterschaft" : "Kreismeisterschaft";
                case LicenceType.REGION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Diözesanmeisterschaft" : "Bezirksmeisterschaft";
                case LicenceType.GROUP:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Meisterschaft Diözesanverband" : "Gebietsmeisterschaft";
                case LicenceType.ASSOCIATION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "Bundesmeisterschaft" : "Landesverbandsmeisterschaft";
                case LicenceType.COUNTRY:
                    return "Deutsche Meisterschaft";
                default:
                    return "N/A";
            }
        }

        /// <summary>
        /// "BM" is used for more than one level; under SYROVAN it stands for region-free association
        /// and country alike, and non-SYROVAN region also gives "BM".
        /// </summary>
        public static string GetChampionshipCode(LicenceType licenceType)
        {
            // GROUP has no case here and yields "N/A", whereas GetChampionshipName does name it.
            // CLUB and VMREPORT share "VM", and DEMO and NONE also give "N/A".
            switch (licenceType)
            {
                case LicenceType.CLUB:
                case LicenceType.VMREPORT:
                    return "VM";
                case LicenceType.DISTRICT:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "BZM" : "KM";
                case LicenceType.REGION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "DZM" : "BM";
                case LicenceType.ASSOCIATION:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "BM" : "LVM";
                case LicenceType.COUNTRY:
                    return LicenceHost.CurrentLicence.IsSYROVAN ? "BM" : "DM";
                default:
                    return "N/A";
            }
        }

        #endregion
    }
}
