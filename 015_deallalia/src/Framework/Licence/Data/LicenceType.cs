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
        Enterprise = 25,

        // Lizenzarten und Programmvarianten, die die Datenschicht von 002 abfragt (Weitermeldung,
        // Starter, Mannschaften, alte Updateschritte); keine Lizenzdatei trägt sie hier
        LFM = 30,
        LFMF = 31,
        LJLM_LBBV = 32,
        LSMK = 33,
        LSMK_LMITE = 34,
        LVB = 35,
        LVM = 36,
        LVMF = 37,
        AdvancedAssociation = 38,
        AdvancedCenter = 39,
        AdvancedGuild = 40,
        Basic = 41,
        ContingentTypeI = 42,
        Info = 43,
        Lecture = 44,
        Pro = 45,
        Program = 46,
        SYROVAN_Demo = 47,
        Spectator = 48,
        BDS_INHOUSE_KK = 49,
        BDS_KK = 50,
        BELTELIO_KK = 51,
        BLSV_KK = 52,
        BSB_KK = 53,
        BSSB_KK = 54,
        INTERN_KK = 55,
        INTERN_VM = 56,
        ChampionshipCert = 57,
        H1_2010 = 58,
        H2_2010 = 59,
        Points = 60,
        ScorePieceCertification = 61,
        ShootingChampionship = 62,
        Sportdirector = 63,
        SportdirectorModule = 64,
        Statistic = 65,
        Undefined = 66,
        UnknownLicenceType = 67,
        BELTELIO_FORWARD = 68,
        BELTELIO_SATURN = 69,
        BEZIRK = 70,
        ESKALATOR = 71,
        FREE = 72,
        LV = 73,
        PMS = 74,
        ST3000 = 75,
        TICKETSYSTEM = 76,
        WV = 77,
        WV_FORWARD = 78,
        WV_SATURN = 79,
        AnschlussMenge = 80,
        Bezirksmeisterschaft = 81,
        Bundesmeisterschaft = 82,
        Landesmeisterschaft = 83,

        // Lizenzarten, die die Ergebniseingabe von 002 (Weitermeldung/Verzicht) abfragt; keine
        // Lizenzdatei trägt sie hier
        GOALS = 84,
        UNASSIGNED = 85,
        BBD = 86,
        SYROVAN = 87,
        DM = 88,
        DBSV = 89,
        DSPS = 90,

        // Lizenzarten, die die Weitermeldung von 002 (ForwardPanel, WSB) abfragt; keine Lizenzdatei
        // trägt sie hier
        MANNS_DSV = 91,
        BU = 92,

        // Lizenzarten, die Weitermeldung, Import und ZMI-Export von 002 (io, db/exchange) abfragen;
        // keine Lizenzdatei trägt sie hier
        GS_KK = 200,
        SPORTPISTOLE = 201,
        EXTERNAL = 202,
        ARCHERY = 203,
        VPSpecial = 204,
        HPSpecial = 205,
        NATIONAL = 206,
        BAYERN = 207,
        HESSEN = 208,
        Regional = 209,
        Standard = 210,
        BELTELIO_OH = 211,
        LSB_OH = 212,
        UNLICENCED = 213,
        SchuettenverbandRunde = 214,
        SchuetzenverbandRundeUnlimitiert = 215,
        GAU = 216,
        SPORTKREIS = 217,
        VEREIN = 218,
        SPORTGAU = 219,
        NORMAL = 220,
        SUBASSO = 221
    }
}
