namespace de.allalia.Framework.Licence.Data
{
    // Keine weiteren Namen mit schon vergebenem Wert: Enum.ToString() liefert sonst u.U. den
    // zweiten Namen, und LicenceFile.ToString() (der signierte Text) nutzt ToString().
    /// <summary>
    /// Values 0 to 5 rise with the level; the enum names are also used as text in ToString.
    /// </summary>
    public enum LicenceType
    {
        /// <summary>
        /// NONE and DEMO are negative so they are kept apart from the real levels.
        /// </summary>
        NONE = -1,
        DEMO = -2,      // Demo Version

        CLUB = 0,       // Club administration
        DISTRICT = 1,   // District administration
        REGION = 2,     // Region administration
        GROUP = 3,      // part of Association administration (e.g. "Gebiet", "Diözesanverband" in SYROVAN)
        ASSOCIATION = 4,// Association administration
        COUNTRY = 5,    // nationwide administration

        VMREPORT = 10,  // VM report

        // Programmvarianten, die 002 (Schritt Starter) abfragt; keine Lizenzdatei trägt sie hier
        BELTELIO = 20,
        BELTELIO_TP = 21,
        BELTELIO_VT = 22,
        BHDSKM = 23,
        VBAM_B = 24,
        Enterprise = 25
    }
}
