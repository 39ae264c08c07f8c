/*
 * Maps each PublicConstants.ErrorCode to a German user message for import and exchange results.
 * GetErrorMessage is one switch; codes without a case, such as NONE, return NO_ERROR. One message
 * depends on the current licence's association through a lazily cached label, and
 * EXCHANGE_EXISTING_START reuses another code's text by calling the method again. The import
 * classes in this namespace read their ErrorMessage properties through this method on every
 * access.
 */
using System;
using de.allalia.Framework.Licence;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    class ErrorCodes
    {
        #region Constants

        /// <summary>
        /// Returned for any code the switch does not list.
        /// </summary>
        public const String NO_ERROR = "";

        #endregion

        #region Definition

        /// <summary>
        /// Label used in the ERROR_NO_EXISTING_WKP message. It is null until the first
        /// GetErrorMessage call fills it and is then kept for the life of the process, so a later
        /// change of the current licence does not alter it.
        /// </summary>
        private static String wkpStr = null;

        /// <summary>
        /// Returns the error message for the given error code
        /// </summary>
        /// <param name="_error_code"></param>
        /// <returns></returns>
        public static String GetErrorMessage(
            PublicConstants.ErrorCode _error_code
            )
        {
            // Runs on the first call for any code, not only for the code that needs it, so
            // LicenceHost.CurrentLicence must be available by then. When the association compares
            // equal to the constant here one label is chosen, otherwise the other;
            // string.CompareTo is a case-sensitive, culture-aware comparison.
            if (ErrorCodes.wkpStr == null)
                ErrorCodes.wkpStr = LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0 ? "Mitgliedsnummer" : "WKP";

            switch (_error_code)
            {
                case PublicConstants.ErrorCode.ERROR_STARTER_NOT_COMMITED:
                    return "Starter wurde nicht übernommen!";

                // The only case whose text depends on the cached label.
                case PublicConstants.ErrorCode.ERROR_NO_EXISTING_WKP:
                    return ErrorCodes.wkpStr + " nicht vorhanden!";

                case PublicConstants.ErrorCode.ERROR_NO_EXISTING_MEMBER:
                    return "Mitglied wurde nicht übernommen!";

                case PublicConstants.ErrorCode.ERROR_CLASS_NOT_CHANGED:
                    return "Alterklasse wurden nicht übernommen.";

                case PublicConstants.ErrorCode.ERROR_CLASS_NOT_CHANGEABLE:
                    return "Alterklasse konnte nicht geändert werden";

                case PublicConstants.ErrorCode.ERROR_EXISTING_START:
                    return "Dieser Schütze startet bereits in dieser Disziplin.";

                case PublicConstants.ErrorCode.ERROR_ALTERNATIVE_START_EXISTING:
                    return "Ersatzstarter bereits vorhanden!";

                // VM_EXISTING_START has a fixed text, while the four VM cases after it build their
                // text at run time.
                case PublicConstants.ErrorCode.VM_EXISTING_START:
                    return "Klassen können nicht geändert werden, da Mitglied bereits als Starter eingetragen wurde";

                // These VM messages append _error_code.ToString(), which gives the enum member's
                // name, after the prefix in the brackets, so renaming an enum member changes the
                // text users see.
                case PublicConstants.ErrorCode.VM_MEMBERSHIP_NEW_NOT_COMMITED:
                    return "Neues Mitglied nicht übernommen (Fehlercode VM_" + _error_code.ToString() + ")";

                case PublicConstants.ErrorCode.VM_MEMBERSHIP_CHANGED_NOT_COMMITED:
                    return "Geändertes Mitglied nicht übernommen (Fehlercode VM_" + _error_code.ToString() + ")";

                case PublicConstants.ErrorCode.VM_STARTER_NOT_COMMITED:
                    return "Starter nicht übernommen (Fehlercode VM_" + _error_code.ToString() + ")";

                case PublicConstants.ErrorCode.VM_STARTER_REJECTED:
                    return "Starter fehlerhaft oder abgelehnt (Fehlercode VM_" + _error_code.ToString() + ")";

                case PublicConstants.ErrorCode.VM_STARTER_EXISTING_IN_OTHER_TEAM:
                    return "Starter existiert bereits in einer anderen Mannschaft (Fehlercode VM_" + _error_code.ToString() + ")";

                // The JOIN cases carry fixed codes J_001 to J_013 written into the text rather
                // than derived from the enum, so reordering or renaming the enum leaves them
                // unchanged; a new JOIN case needs its own number chosen by hand.
                case PublicConstants.ErrorCode.JOIN_MEMBER_CLASSCHANGES:
                    return "Geänderte Klasse des Mitglieds kann nicht übernommen werden (Fehlercode J_001)";

                case PublicConstants.ErrorCode.JOIN_MEMBER_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme (Fehlercode J_002)";

                case PublicConstants.ErrorCode.JOIN_STARTER_MEMBER_CLASSCHANGES:
                    return "Starter kann nicht übernommen werden: Mitgliedsdaten fehlerhaft (Fehlercode J_003)";

                case PublicConstants.ErrorCode.JOIN_STARTER_MEMBER_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme beim Importieren der Mitgliedsdaten (Fehlercode J_004)";

                case PublicConstants.ErrorCode.JOIN_STARTER_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme (Fehlercode J_005)";

                case PublicConstants.ErrorCode.JOIN_TEAM_MEMBER_CLASSCHANGES:
                    return "Starter kann nicht übernommen werden: Mitgliedsdaten fehlerhaft (Fehlercode J_006)";

                case PublicConstants.ErrorCode.JOIN_TEAM_MEMBER_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme in den Mitgliedsdaten (Fehlercode J_007)";

                case PublicConstants.ErrorCode.JOIN_TEAM_STARTER_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme beim Importieren des Starters (Fehlercode J_008)";

                case PublicConstants.ErrorCode.JOIN_TEAM_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme (Fehlercode J_009)";

                // The four FINALIST cases follow the same pattern as the starter and team groups
                // above: member data problems first, then unexpected exceptions while importing
                // member data, the starter and the whole item.
                case PublicConstants.ErrorCode.JOIN_FINALIST_MEMBER_CLASSCHANGES:
                    return "Final-Starter kann nicht übernommen werden: Mitgliedsdaten fehlerhaft (Fehlercode J_010)";

                case PublicConstants.ErrorCode.JOIN_FINALIST_MEMBER_ERROR:
                    return "Unerwartete Ausnahme beim Importieren der Mitgliedsdaten (Fehlercode J_011)";

                case PublicConstants.ErrorCode.JOIN_FINALIST_STARTER_ERROR:
                    return "Unerwartete Ausnahme beim Import des Starters (Fehlercode J_012)";

                case PublicConstants.ErrorCode.JOIN_FINALIST_SYSTEM_ERROR:
                    return "Unerwartete Ausnahme (Fehlercode J_013)";

                // The IMPORT cases use fixed codes W_001 to W_004 in the same way;
                // IMPORT_STARTER_DISCIPLINE_NOT_VALID has no code in its text.
                case PublicConstants.ErrorCode.IMPORT_STARTER_CLASS_NOT_VALID:
                    return "Altersklasse ist nicht ausgeschrieben (Fehlercode W_001)";

                case PublicConstants.ErrorCode.IMPORT_TEAM_STARTER_CLASS_NOT_VALID:
                    return "Starter kann nicht übernommen werden: Altersklasse nicht ausgeschrieben (Fehlercode W_002)";

                case PublicConstants.ErrorCode.IMPORT_TEAM_STARTER_TEAM_CLASS_NOT_VALID:
                    return "Startert kann nicht übernommen werden: Altersklasse für Mannschaftsbildung nicht ausgeschrieben (Fehlercode W_003)";

                case PublicConstants.ErrorCode.IMPORT_TEAM_STARTER_CLASSES_NOT_VALID:
                    return "Mannschaft kann nicht übernommen werden: Altersklassen einzelner Starter sind für Mannschaftsbildung nicht ausgeschrieben (Fehlercode W_004)";

                case PublicConstants.ErrorCode.IMPORT_STARTER_DISCIPLINE_NOT_VALID:
                    return "Starter kann nicht übernommen werden: Disziplin ist nicht ausgeschrieben.";

                // Several EXCHANGE codes report an outcome rather than a failure, such as a new
                // membership being taken over automatically, a new membership, a changed member or
                // a corrected class; they still come through this method.
                case PublicConstants.ErrorCode.EXCHANGE_NEW_MEMBER_AUTO_COMMIT:
                    return "Neue Mitgliedschaft wird automatisch übernommen";

                // The only EXCHANGE case that builds its text at run time, appending the enum
                // member's name after the prefix.
                case PublicConstants.ErrorCode.EXCHANGE_NEW_MEMBER_AUTO_COMMIT_FAILED:
                    return "Neue Mitgliedschaft konnte nicht übernommen werden (Fehlercode E_" + _error_code.ToString() + ")";

                case PublicConstants.ErrorCode.EXCHANGE_NEW_MEMBER:
                    return "Neue Mitgliedschaft";

                case PublicConstants.ErrorCode.EXCHANGE_MEMBER_CLASS_CHANGED:
                    return "Klassenänderungen können wegen bereits vorhandener Starts nicht übernommen werden.";

                case PublicConstants.ErrorCode.EXCHANGE_MEMBER_CHANGED:
                    return "Mitglied wurde geändert";

                case PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_NOT_COMMITED:
                    return "Die Mitgliedschaft wurde nicht übernommen.";

                case PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_REJECTED:
                    return "Die Mitgliedschaft wurde abgelehnt.";
                
                // The watchlist cases tell the user that the membership or starter was put on the
                // watchlist instead of being taken over.
                case PublicConstants.ErrorCode.EXCHANGE_MEMBERSHIP_ON_WATCHLIST:
                    return "Die Mitgliedschaft wurde auf die Merkliste gesetzt.";

                case PublicConstants.ErrorCode.EXCHANGE_STARTER_REJECTED:
                    return "Der Starter wurde abgelehnt.";

                case PublicConstants.ErrorCode.EXCHANGE_STARTER_ON_WATCHLIST:
                    return "Der Starter wurde auf die Merkliste gesetzt.";

                // Gives EXCHANGE_EXISTING_START the same sentence as ERROR_EXISTING_START; the
                // recursion stops after one step because that case returns a literal.
                case PublicConstants.ErrorCode.EXCHANGE_EXISTING_START:
                    return ErrorCodes.GetErrorMessage(PublicConstants.ErrorCode.ERROR_EXISTING_START);

                case PublicConstants.ErrorCode.EXCHANGE_WEZUPASS_NOK:
                    return "Start laut Stammdaten für diesen Verein nicht erlaubt.";

                case PublicConstants.ErrorCode.EXCHANGE_CONTEST_NOT_VALID:
                    return "Der Wettkampf ist nicht ausgeschrieben.";

                // The team cases distinguish an invalid starter, a team that is incomplete, and a
                // team that is incomplete because a starter withdrew.
                case PublicConstants.ErrorCode.EXCHANGE_TEAM_STARTER_INVALID:
                    return "Mindestens ein Mannschafts-Starter ist ungültig.";

                case PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE:
                    return "Mannschaft ist unvollständig.";

                case PublicConstants.ErrorCode.EXCHANGE_TEAM_INCOMPLETE_RENOUNCE:
                    return "Mannschaft ist unvollständig (Starterverzicht).";

                case PublicConstants.ErrorCode.EXCHANGE_DISCIPLINE_NOT_VALID:
                    return "Disziplin ist nicht ausgeschrieben.";

                case PublicConstants.ErrorCode.EXCHANGE_CONTEST_AUTOFIX_DONE:
                    return "Die Klasse wurde aufgrund von Regelverletzungen korrigiert";

                case PublicConstants.ErrorCode.EXCHANGE_STARTER_NOT_COMMITED:
                    return "Starter wurde nicht übernommen.";

                case PublicConstants.ErrorCode.EXCHANGE_TEAM_STARTER_INVALID_RULES:
                    return "Für mindestens einen Starter liegt eine Regelverletzung vor.";

                // The two location cases report whether an imported location already exists or is
                // new.
                case PublicConstants.ErrorCode.EXCHANGE_LOCATION_EXISTS:
                    return "Der Austragungsort existiert bereits!";
                case PublicConstants.ErrorCode.EXCHANGE_LOCATION_NEW:
                    return "Neuer Austragungsort!";
                default:
                    return ErrorCodes.NO_ERROR;
            }
        }

        #endregion
    }
}
