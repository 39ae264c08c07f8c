using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    /// <summary>
    /// Eine Abweichung einer Person zwischen Meisterschaft und Stammdaten: was sich geändert hat,
    /// ob es übernommen werden darf und die SQL-Befehle, die es übernehmen.
    /// </summary>
    public class PersonChange
    {
        public int ChangeID { get; set; }
        public int MemberID { get; set; }
        public string FullName { get; set; }
        public string ChangeTypeText { get; set; }
        public bool IsChangeable { get; set; }
        /// <summary> Vom Anwender zur Übernahme gewählt. </summary>
        public bool Commit { get; set; }
        public string OriginalValue { get; set; }
        public string ChangedValue { get; set; }
        public string LogEntry { get; set; }
        /// <summary> Ergebnis der Übernahme, steht im Protokoll vor dem LogEntry. </summary>
        public string UpdateDBMessage { get; set; }
        public List<string> SqlCommands { get; set; }
    }
}
