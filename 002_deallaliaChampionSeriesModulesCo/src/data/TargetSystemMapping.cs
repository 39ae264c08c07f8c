/*
 * Converts discipline and class codes for export to other target systems. Each public method
 * checks the current licence on every call: under SYROVAN it looks codes up in fixed static
 * tables, and otherwise it derives the result from the input itself. A lookup whose key is missing
 * returns the code unchanged. The separator for combined contest codes is read from the settings
 * once and then kept for the life of the process.
 */
using System;
using System.Collections.Generic;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    /// <summary>
    /// Translates discipline and class codes between SYROVAN and BELTELIO numbering when the licence is
    /// SYROVAN. Otherwise codes pass through unchanged.
    /// </summary>
    class TargetSystemMapping
    {
        /// <summary>
        /// Static cache shared by all callers; null means not yet loaded, so if the settings lookup
        /// itself yields null it is repeated on every read.
        /// </summary>
        private static string wid_separator = null;

        // SYROVAN-to-SYROVAN-old mapping only required for Meyton disciplines
        private static readonly Dictionary<string, string> syrovanToSyrovanOldDisciplines = new Dictionary<string, string>()
        {
            {"1.1", "1"},
            {"1.2", "3"},
            {"1.3", "4"},
            {"1.4", "2"},
            {"2.2", "6"},
            {"2.3", "7"},
            {"2.4", "5"},
            {"2.5", "8"},
            {"3.1", "9"},
            {"3.2", "10"},
            {"4.1", "11"},
            {"4.3", "12"},
            {"5.1", "13"},
            {"5.2", "14"},
            {"6.1", "15"},
            {"7.1", "16"},
            {"7.2", "18"},
            {"7.3", "17"},
            {"8.1", "19"},
            {"8.2", "20"}
        };

        // SYROVAN-to-BELTELIO mapping
        private static readonly Dictionary<string, string> syrovanToBeltelioDisciplines = new Dictionary<string, string>()
        {
            {"1.1", "1.10"},
            {"1.2", "1.11"},
            {"1.3", "1.11"},
            {"1.4", "1.20"},
            {"2.2", "1.41"},
            {"2.3", "1.41"},
            {"2.4", "1.40"},
            {"2.5", "1.80"},
            {"3.1", "1.30"},
            {"3.2", "1.31"},
            {"4.1", "1.58"},
            {"4.3", "1.58"},
            {"5.1", "??"},
            {"5.2", "??"},
            {"6.1", "2.10"},
            {"7.1", "2.40"},
            {"7.2", "2.60"},
            {"7.3", "2.20"},
            {"8.1", "??"},
            {"8.2", "??"}
        };

        /// <summary>
        /// Several SYROVAN classes share one BELTELIO class, for example "10" and "12" both become
        /// "20", so this table cannot be reversed.
        /// </summary>
        private static readonly Dictionary<string, string> syrovanToBeltelioClasses = new Dictionary<string, string>()
        {
            {"10", "20"},
            {"11", "21"},
            {"12", "20"},
            {"13", "21"},
            {"14", "30"},
            {"15", "31"},
            {"16", "10"},
            {"17", "11"},
            {"18", "12"},
            {"19", "13"},
            {"20", "70"},
            {"21", "71"},
            {"22", "72"},
            {"23", "73"},
            {"99", "10"}
        };

        private static string WID_Separator
        {
            get
            {
                if (wid_separator == null)
                {
                    wid_separator = DBAccess.Settings.GetString("WID_Separator");
                }
                return wid_separator;
            }
        }

        /// <summary>
        /// Codes missing from the table come back unchanged: with the class table "99" gives "10",
        /// but "42" gives "42".
        /// </summary>
        private static string GetMapping(Dictionary<string, string> mapping, string code)
        {
            return mapping.TryGetValue(code, out string result) ? result : code;
        }

        public static (string, string) GetMeytonDisciplinePair(string dis_code)
        {
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                // Under SYROVAN the first value is always "50" and the second is the mapped old
                // discipline number.
                return ("50", GetMapping(syrovanToSyrovanOldDisciplines, dis_code));
            }
            else
            {
                // Splits at the first dot when it sits at index 0 to 3: "1.40" gives ("1", "40")
                // and "12.3" gives ("12", "3"). With no dot, or a later one, the split is forced
                // at index 1 and the character there is dropped, so "150" gives ("1", "0").
                int pos = dis_code.IndexOf(".");
                pos = (pos == -1 || pos > 3) ? 1 : pos;
                return (dis_code.Substring(0, pos), dis_code.Substring(pos + 1));
            }
        }

        public static string GetBeltelioContest(AbstractContest contest)
        {
            // With separator S, discipline "1.1" and class "10" become "1.10" + S + "20"; a code
            // missing from a table passes through unchanged.
            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                // The discipline and class codes are joined with the configured separator. Some
                // SYROVAN disciplines map to "??".
                return $"{GetMapping(syrovanToBeltelioDisciplines, contest.Discipline.Code)}{WID_Separator}{GetMapping(syrovanToBeltelioClasses, contest.Class.Code)}";
            }
            else
            {
                return contest.Code;
            }
        }

        public static string GetBeltelioClass(string classCode)
        {
            return LicenceHost.CurrentLicence.IsSYROVAN ? GetMapping(syrovanToBeltelioClasses, classCode) : classCode;
        }
    }
}
