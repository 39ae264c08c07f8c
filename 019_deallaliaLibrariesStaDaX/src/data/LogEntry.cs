/*
 * Carries one import-log message as a mutable record whose three values the constructor sets
 * without any checks, so null text or a null source are kept as given.
 */
namespace de.allalia.Libraries.StaDaX.data
{
    /// <summary>
    /// Ein Eintrag im Einlese-Protokoll der Stammdaten: Art, Text und, wo vorhanden, der
    /// XML-Ausschnitt des betroffenen Datensatzes.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Kinds come in general, club and member groups, each with header, error and detail
        /// variants; only the club group has a warning-detail kind.
        /// </summary>
        public enum LogTypes
        {
            Header,
            GeneralError,

            ClubHeader,
            ClubError,
            ClubErrorDetail,
            ClubWarning,
            ClubWarningDetail,
            ClubDetail,

            MemberHeader,
            MemberError,
            MemberErrorDetail,
            MemberWarning,
            MemberDetail
        }

        public LogTypes LogType { get; set; }
        public string LogText { get; set; }
        public string LogXmlSource { get; set; }

        public LogEntry(LogTypes logType, string logText, string logXmlSource)
        {
            this.LogType = logType;
            this.LogText = logText;
            this.LogXmlSource = logXmlSource;
        }
    }
}
