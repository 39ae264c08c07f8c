using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using de.allalia.ChampionSeries.Modules.Configurator.view.managers.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.db.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.Rules;


namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import
{
    /// <summary>
    /// Behandelt den gesamten Import. unabhängig von der Importart
    /// </summary>
    public class ImportHandler : IDisposable
    {
        #region --- Properties ---
        /// <summary>
        /// Festlegung des Startnummernimport
        /// </summary>
        public StartnumberImportMode StartnumberMode { get; set; }

        /// <summary>
        /// Art des Imports: IKA / Cs (Exp) / Joins (Cs)
        /// </summary>
        public ImportModes ImportMode { get; set; }

        /// <summary>
        /// Steuerung des grafischen Frontends für den Import
        /// </summary>
        public ImportChooserModel ChooserModel { get; private set; }

        /// <summary>
        /// Protokoll
        /// </summary>
        public Protocol PublicProtocol { get; }

        /// <summary>
        /// Stellt die Datenquelle dar
        /// </summary>
        public ImportDataSource ImportDataSource { get; }

        private List<object> rbObjects = null;
        /// <summary>
        /// Liste der importierten Wettkämpfe, um im Notfall ein Rollback auszuführen
        /// </summary>
        public List<object> RollbackObjects
        {
            get { return rbObjects; }
            set { rbObjects = value; }
        }

        /// <summary>
        /// Liste von Wettkämpfen, die importiert werden sollen.
        /// Abhängig vom Import: IKA meldet eine Liste an importierten wettkämpfen zurück
        /// </summary>
        public List<BaseContest> ContestToImport { get; set; }

        /// <summary>
        /// enthält ggf. Disziplinen, die überschrieben werden sollen
        /// </summary>
        public List<data.Discipline> DisciplinesToImport { get; set; }
        #endregion

        #region --- Konstruktor ---
        /// <summary>
        /// Konstruktor für den Import
        /// </summary>
        /// <param name="importMode">DBImport, JoinCsExp, JoinDbImport</param>
        public ImportHandler(ImportModes importMode)
        {
            ImportMode = importMode;

            // Initialisierung der Import-Schnittstelle zum Anwender
            ChooserModel = new ImportChooserModel(this);
            PublicProtocol = new Protocol();

            // A data source exists only in these three modes; any other mode leaves
            // ImportDataSource null, and Import shows no dialog for it.
            switch (ImportMode)
            {
                case ImportModes.DB_IMPORT:
                case ImportModes.JOIN_CSEXP:
                case ImportModes.JOIN_DB:
                    ImportDataSource = new ImportDataSource(this);
                    break;
            }
        }
        #endregion
        
        #region --- Funktionen ---
        /// <summary>
        /// Freigabe der Sonderbereiche, die nicht verwaltet sind
        /// </summary>
        public void Dispose()
        {
            if (ChooserModel != null) ChooserModel.Dispose();

            // Datenbankverbindung gegebenenfalls auch schließen
            if (ImportDataSource != null && ImportDataSource.Config != null)
            {
                // The source is closed before its file is deleted so the file is no longer held
                // open.
                ImportDataSource.Close();
                // die temp-Datei muss gelöscht werden
                try
                {
                    if (!string.IsNullOrEmpty(ImportDataSource.Config.DBFile) &&
                        System.IO.File.Exists(ImportDataSource.Config.DBFile))
                    {
                        System.IO.File.Delete(ImportDataSource.Config.DBFile);
                    }
                }
                catch
                {
                    // A failed delete is only logged, so that Dispose keeps going and the data
                    // source is still disposed.
                    de.allalia.Libraries.IO.Log.Out.WriteLine("ImportHandler.Dispose(): ERROR DELETING DB_TMP_FILE");
                }
                ImportDataSource.Dispose();
            }
        }


        /// <summary>
        /// Startet den Import
        /// </summary>
        public void Import()
        {
            switch (ImportMode)
            {
                case ImportModes.DB_IMPORT:
                case ImportModes.JOIN_CSEXP:
                case ImportModes.JOIN_DB:


                    // In jedem Fall den Import starten
                    using (ImportDialog dialog = new ImportDialog(this))
                    {
                        dialog.ShowDialog(ModuleContext.Instance.Host.Form);
                    }

                    break;
            }
        }

        /// <summary>
        /// Rollback der Disziplinen
        /// </summary>
        public void Rollback()
        {
            // Rollback applies only to JOIN_CSEXP imports that carry disciplines, and only after
            // the user confirms it.
            if (ImportMode == ImportModes.JOIN_CSEXP && DisciplinesToImport != null && DisciplinesToImport.Count > 0)
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie alle Regeln zurücksetzen?") == System.Windows.Forms.DialogResult.Yes)
                {
                    List<int> discs = DisciplinesToImport.Select((d) => d.DIS_ID).ToList();
                    // Saves the listed discipline ids again with the reset flag set to true.
                    DB_RulesConfig.SaveDisciplines(discs, true);
                }
            }
        }
        #endregion
    }
}
