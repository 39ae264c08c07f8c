/*
 * Gathers the setting keys, their default values, property keys, database enums, error codes and
 * wizard step labels that the configurator shares. Settings.Names holds the keys passed to the
 * settings database, and the DefaultValues lookups map a key back to its default by comparing it
 * with those same Names fields. ModuleContext reads and writes CS_VERSION and DB_FILES through
 * these keys when it starts. Most members are public static fields, not constants, so they can be
 * reassigned at run time, and every lookup then compares against the current value.
 * Configurator.Translate turns a wizard step into its German display label.
 */
using System;
using System.Drawing;
using System.Reflection;
using de.allalia.ChampionSeries.Modules.Settings;

namespace de.allalia.ChampionSeries.Modules.Configurator
{
    public class PublicConstants
    {
        public static class Settings
        {
            /// <summary>
            /// Keys under which values live in the settings database. Changing one of these strings
            /// means a value already stored under the old string is no longer reached through the
            /// field.
            /// </summary>
            public static class Names
            {
                public static String CS_VERSION = "CSVersion";


                public static String DOPPELSTART_TIME = "dp_diff";
                public static String DOPPELSTART_AUTO_CHECK = "auto_dp";
                public static String RESTORE_DISCIPLINE_OR_CONTEST = "restoreDiscipline";
                public static String INTRO_ON_STARTUP = "introOnStartUp";
                public static String AUTO_UPDATE_CHECK = "auto_update_check";
                public static String TEAMS_NZQ_MANUAL = "TeamNZQManual";
                public static String STARTER_DEL_OPTION = "StarterDelOpt";


                /// <summary>
                /// ModuleContext.Init writes this key, with the DB_FILES default as its value,
                /// after it copies the licence file into an empty licence folder.
                /// </summary>
                public static String DB_FILES = "auto_db";

                public static String DB_DRIVER = "PresentationDecoration";
                public static String DB_TYPE = "startInfoPrintDecoration";
                public static String DB_NAME = "ScreenDevice";
                public static String DB_USER = "Material_Decoration";

                public static String RECORD_LIST_CHECK = "HighValCheck";

                public static String CONTEST_CHOICE = "ConestChoice";
                public static String RULESET = "ruleset"; 
                public static String RULESET_YEAR = "rulesetYear";
                public static String RULESET_ASSOCIATION = "rulesetAssociation";

                public static String AUTO_BACKUP_ENABLED = "AutoBackupEnabled";
                public static String AUTO_BACKUP_COUNT = "AutoBackupCount";
            }

            public static class DefaultValues
            {
                /// <summary>
                /// Returns the text default for a key by comparing it with each Names field in
                /// turn. For example, GetValue("dp_diff") matches DOPPELSTART_TIME and returns
                /// "00:00". The four keys checked are the ones whose defaults here are strings. Any
                /// other key, and null, returns null, so callers must handle a null default.
                /// </summary>
                public static String GetValue(String param)
                {
                    if (param == Names.CS_VERSION)
                        return PublicConstants.Settings.DefaultValues.CS_VERSION;

                    if (param == Names.DB_FILES)
                        return PublicConstants.Settings.DefaultValues.DB_FILES;

                    if (param == Names.DOPPELSTART_TIME)
                        return PublicConstants.Settings.DefaultValues.DOPPELSTART_TIME;
                    if (param == Names.CONTEST_CHOICE)
                        return PublicConstants.Settings.DefaultValues.CONTEST_CHOICE;

                    return null;
                }

                /// <summary>
                /// Only INTRO_ON_STARTUP and DOPPELSTART_AUTO_CHECK are mapped, returning true and
                /// false. Every other key, whether known or not, returns false.
                /// </summary>
                public static bool GetBoolean(String param)
                {
                    if (param == Names.INTRO_ON_STARTUP)
                        return DefaultValues.INTRO_ON_STARTUP;
                    if (param == Names.DOPPELSTART_AUTO_CHECK)
                        return DefaultValues.DOPPELSTART_AUTO_CHECK;

                    return false;
                }

                /// <summary>
                /// Only STARTER_DEL_OPTION is mapped. Its default, ASK_FOR_INSERTION, casts to 0,
                /// which is also the value returned for any unknown key, so a caller can't tell the
                /// two apart from the result.
                /// </summary>
                public static int GetInt(String param)
                {
                    if (param == Names.STARTER_DEL_OPTION)
                        return (int)DefaultValues.STARTER_DEL_OPTION;

                    return 0;
                }

                /// <summary>
                /// ModuleContext reads the stored version with this empty default and compares it
                /// with its APPLICATION_VERSION. On a first start the read yields "", which does
                /// not equal "6111.0", so Init stores "6111.0" and logs the update banner.
                /// </summary>
                public static String CS_VERSION = "";

                public static String DOPPELSTART_TIME = "00:00";
                public static bool DOPPELSTART_AUTO_CHECK = false;

                public static bool INTRO_ON_STARTUP = true;
                public static bool RESTORE_DISCIPLINE_OR_CONTEST = false;
                public static bool AUTO_UPDATE_CHECK = false;

                /// <summary>
                /// ASK_FOR_INSERTION is the first member of StarterDeletionOption, so it is the
                /// value GetInt hands out as 0.
                /// </summary>
                public static PublicConstants.DB.StarterDeletionOption STARTER_DEL_OPTION = PublicConstants.DB.StarterDeletionOption.ASK_FOR_INSERTION;

                /// <summary>
                /// ModuleContext.Init uses this string twice: as the value stored under the
                /// DB_FILES key, and as the file name the licence file is copied to inside the
                /// licence folder.
                /// </summary>
                public static String DB_FILES = "00000";

                public static bool RECORD_LIST_CHECK = false;

                public static String CONTEST_CHOICE = "";

                /// <summary>
                /// No lookup method maps the two backup defaults, so callers must read these fields
                /// directly.
                /// </summary>
                public static bool AUTO_BACKUP_ENABLED = true;
                public static int AUTO_BACKUP_COUNT = 5;
            }

            /// <summary>
            /// These are property keys, not paths. Because they are const, their strings are
            /// compiled into the code that uses them, so a change here needs every user rebuilt.
            /// </summary>
            public static class Pathes
            {
                public const String EXPORT = "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Export";
                public const String HELP = "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help";
                public const String QUICK_HELP = "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick";
                public const String PROJECTS = "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects";
                public const String SOURCE = "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source";
                public const String CERTIFICATION = "de.allalia.ChampionSeries.Modules.Certification.DocumentRoot";
                public const String TEMP = "de.allalia.ChampionSeries.Application.Pathes.Temporary";
            }
        }

        /// <summary>
        /// ChampionSeries-Database-Constants:
        /// regards:
        /// - Settings Table properties
        /// - Starter Table properties
        /// - Rules Table properties
        /// </summary>
        public static class DB
        {
            /// <summary>
            /// Settings convention
            /// </summary>
            public enum Description
            {
                HOME_DB,
                JOIN_DB
            }

            public enum Pins
            {
                PIN_OFF,
                PIN_ON
            }

            /// <summary>
            /// The implicit values are 0, 1 and 2 in declaration order. GetInt returns the default
            /// as such an int, so reordering the members changes what each int means.
            /// </summary>
            public enum StarterDeletionOption
            {
                ASK_FOR_INSERTION,
                NO_ACTION,
                INSERT_DUMMY_INTO_STARTPLAN
            }

            /// <summary>
            /// Start plan convention
            /// </summary>
            public enum StartPlanExtra
            {
                /// <summary>
                /// Numbered 0 to 3; StartPlanExtraExists checks ints against these values. MANUAL marks a
                /// row planned by hand.
                /// </summary>
                DUMMY, BREAK, DAYSWITCH, MANUAL
            }

            /// <summary>
            /// Enum.IsDefined checks the number against the declared values of StartPlanExtra,
            /// which run from 0 (DUMMY) to 3 (MANUAL). So 2 returns true, while 4 or -1 return
            /// false.
            /// </summary>
            public static bool StartPlanExtraExists(int i)
            {
                return Enum.IsDefined(typeof(StartPlanExtra), i);
            }

            public class SORT_TYPES
            {
                public const String CLUBS = "CLUBS";
                public const String REGIONS = "REGIONS";
                public const String DYNAMIC = "DYNAMIC";

                public enum OTHERS
                {
                    Preresult,
                    MemberWKP,
                    Team,
                }
            }

            /// <summary>
            /// Contains special IDs used by the database, e.g. for loading records or rule set elements
            /// </summary>
            public static class RulesElements
            {
                /// <summary>
                /// Specifies the identifer for loading all disciplines in
                /// ContestForISChampionShip's method LoadElementJOINTDB
                /// </summary>
                public static int LOAD_ALL_DISCIPLINES = -99;
            }

            public enum Rules
            {
                LOAD_CURRENT,
                LOAD_DEFAULTS
            }
        }

        #region /*own constants*/
        /// <summary>
        /// Error code for result calculation
        /// </summary>
        public enum ErrorCode
        {

            /// <summary>
            /// Special error code signifying that no error occured
            /// </summary>
            NONE = -1,

            /// <summary>
            /// Special error code for solved error cases (e.g. kat changes were accepted and only numbers were checked)
            /// </summary>
            SOLVED = 9999,

            #region Die folgenden Codes sind Konstanten, die in der Auswerteklasse, die die Genehmigung von Klassenwechseln überprüft, verwendet werden.
            #region generic codes
            ERROR_STARTER_NOT_COMMITED = 500,
            #endregion

            #region DZS codes
            /// <summary>
            /// The DZS codes start at 0, so ERROR_NO_EXISTING_WKP has the same value as
            /// default(ErrorCode). An ErrorCode field that was never assigned reads as this code,
            /// not as NONE (-1).
            /// </summary>
            ERROR_NO_EXISTING_WKP = 0,
            ERROR_NO_EXISTING_MEMBER = 1,
            ERROR_CLASS_NOT_CHANGED = 2,
            ERROR_CLASS_NOT_CHANGEABLE = 3,
            ERROR_ALTERNATIVE_START_EXISTING = 4,
            ERROR_EXISTING_START = 5,
            #endregion

            #region Vereinsspiegel codes
            VM_EXISTING_START = 100,
            VM_MEMBERSHIP_NEW_NOT_COMMITED = 110,
            VM_MEMBERSHIP_CHANGED_NOT_COMMITED = 111,
            VM_STARTER_NOT_COMMITED = 120,
            VM_STARTER_REJECTED = 121,
            VM_STARTER_EXISTING_IN_OTHER_TEAM = 122,
            #endregion

            #region Joint codes
            JOIN_MEMBER_CLASSCHANGES = 201,
            JOIN_MEMBER_SYSTEM_ERROR = 202,
            JOIN_STARTER_MEMBER_CLASSCHANGES = 203,
            JOIN_STARTER_MEMBER_SYSTEM_ERROR = 204,
            JOIN_STARTER_SYSTEM_ERROR = 205,
            JOIN_TEAM_MEMBER_CLASSCHANGES = 206,
            JOIN_TEAM_MEMBER_SYSTEM_ERROR = 207,
            JOIN_TEAM_STARTER_SYSTEM_ERROR = 208,
            JOIN_TEAM_SYSTEM_ERROR = 209,
            JOIN_FINALIST_MEMBER_CLASSCHANGES = 210,
            JOIN_FINALIST_MEMBER_ERROR = 211,
            JOIN_FINALIST_STARTER_ERROR = 212,
            JOIN_FINALIST_SYSTEM_ERROR = 213,
            #endregion

            #region Import Liste codes
            IMPORT_STARTER_CLASS_NOT_VALID = 250,
            IMPORT_TEAM_STARTER_CLASS_NOT_VALID = 251,
            IMPORT_TEAM_STARTER_TEAM_CLASS_NOT_VALID = 252,
            IMPORT_TEAM_STARTER_CLASSES_NOT_VALID = 253,
            IMPORT_STARTER_DISCIPLINE_NOT_VALID = 254,
            #endregion

            #region Exchange Liste codes

            /// <summary>
            /// The exchange codes take 297 to 319, with 303 and 304 unused, and then 350 to 352.
            /// Casting an int in one of the gaps gives an ErrorCode with no named member.
            /// </summary>
            EXCHANGE_NEW_MEMBER_AUTO_COMMIT = 297,
            EXCHANGE_NEW_MEMBER_AUTO_COMMIT_FAILED = 298,
            EXCHANGE_NEW_MEMBER = 299,
            EXCHANGE_MEMBERSHIP_NOT_COMMITED = 300,
            EXCHANGE_MEMBERSHIP_REJECTED = 301,
            EXCHANGE_MEMBERSHIP_ON_WATCHLIST = 302,
            EXCHANGE_STARTER_REJECTED = 305,
            EXCHANGE_STARTER_ON_WATCHLIST = 306,
            EXCHANGE_MEMBER_CLASS_CHANGED = 307,
            EXCHANGE_MEMBER_CHANGED = 308,
            EXCHANGE_EXISTING_START = 309,
            EXCHANGE_WEZUPASS_NOK = 310,
            EXCHANGE_FIXED_WEZUPASS_NOK = 311,
            EXCHANGE_CONTEST_NOT_VALID = 312,
            EXCHANGE_CONTEST_AUTOFIX_DONE = 313,
            EXCHANGE_DISCIPLINE_NOT_VALID = 314,
            EXCHANGE_TEAM_STARTER_INVALID = 315,
            EXCHANGE_STARTER_NOT_COMMITED = 316,
            EXCHANGE_TEAM_STARTER_INVALID_RULES = 317,
            EXCHANGE_TEAM_INCOMPLETE = 318,
            EXCHANGE_TEAM_INCOMPLETE_RENOUNCE = 319,
            EXCHANGE_LOCATION_EXISTS = 350,
            EXCHANGE_LOCATION_NEW = 351,
            EXCHANGE_LOCATION_TWICE = 352

            #endregion
            #endregion
        }

        /// <summary>
        /// Point in the start where an importer or exporter would like to exit.
        /// </summary>
        public enum ExitType
        {
            /// <summary>
            /// The explicit numbers pin each exit point to 0 to 3, so reordering the members does
            /// not change the stored or compared values.
            /// </summary>
            CONFIGURATOR_EXIT = 0,
            STEP_CHANGE = 1,
            BUFFER = 2,
            CANCEL = 3
        }

        /// <summary>
        /// Art eines Eintrags in CS_RTRANSM, den die Weitermeldung schreibt; Manu (ein von Hand zur
        /// Weitermeldung gewählter Wettbewerb) hat den Wert, unter dem der Import Wettbewerbe liest
        /// (ObjectConstants.DB.RTM_OBJECT_TYPE.CONTEST).
        /// </summary>
        public enum ResultTransferType
        {
            Manu = 1
        }

        public static class Configurator
        {
            /// <summary>
            /// The pattern is anchored at both ends, so the whole name must be 1 to 6 characters.
            /// Allowed are ASCII letters, the listed umlauts and ß, digits, dot, hyphen,
            /// underscore, plus and whitespace. For example, "LG 10" (5 characters) matches, while
            /// "LG-Auflage" (10 characters) and the empty string do not.
            /// </summary>
            public const string DISCIPLINE_PATTERN = "^[a-zA-ZäöüÄÖÜß0-9\\.\\-_\\+\\s]{1,6}$";
            /// <summary>
            /// This is the user-facing wording of DISCIPLINE_PATTERN, so changing the pattern means
            /// changing this text too.
            /// </summary>
            public const string DISCIPLINE_PATTERN_EXPLANATION = "- maximal 6 Zeichen\n- Buchstaben\n- Zahlen\n- Sonderzeichen (.-_+<Leerzeichen>)";

            public enum Steps
            {
                COMMON,
                DISCIPLINES_CONFIG,
                STARTER_INPUT,
                STARTPLAN,
                STARTER_PLANNING,
                ENTRYFEES,
                HELPER_PLAN,
                CHECK_CONTROL,
                RESULT_INPUT,
                FORWARD_MODULE,
                // alle Schritte zusammen (Eintrag "Keine Probleme gefunden!" der Überprüfung)
                ALL
            }

            /// <summary>
            /// None is set to -1, so Global and PerGroup continue from 0 and 1.
            /// </summary>
            public enum StartnumberMode
            {
                None = -1,
                Global,
                PerGroup
            }

            /// <summary>
            /// Translate the enum Configurator.Steps
            /// </summary>
            /// <param name="step"></param>
            /// <returns></returns>
            public static string Translate(Steps step)
            {
                // Steps runs from COMMON (0) to ALL (10). Each of these has a label here, so only
                // a value outside that range, such as (Steps)11, reaches the throw.
                switch (step)
                {
                    case Steps.COMMON:
                        return "Allgemeines";
                    case Steps.DISCIPLINES_CONFIG:
                        return "Disziplinen und Mannschaftsregeln";
                    case Steps.STARTER_INPUT:
                        return "Startereingabe";
                    case Steps.STARTPLAN:
                        return "Startplan";
                    case Steps.STARTER_PLANNING:
                        return "Starter-Einplanung";
                    case Steps.ENTRYFEES:
                        return "Startgelder";
                    case Steps.HELPER_PLAN:
                        return "Helferplan";
                    case Steps.CHECK_CONTROL:
                        return "Überprüfung";
                    case Steps.RESULT_INPUT:
                        return "Ergebnis-Eingabe";
                    case Steps.FORWARD_MODULE:
                        return "Weitermeldung";
                    case Steps.ALL:
                        return "Alle Schritte";
                }
                throw new ArgumentOutOfRangeException("step", step, null);
            }
        }

        #endregion
    }
}
