using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.db.exchange.export;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers;
using System.Threading;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.export
{
    /// <summary>
    /// Behandelt den Export der Weitermeldung in die .cscom Datei
    /// </summary>
    public class ExportHandler
    {
        #region --- Member ---

        private readonly Form owner;

        private StatusMonitor monitor;
        private ExternCSConfig externCSConfig;
        private ExportDataSource exportDataSource;

        private readonly bool bPrintOnly = false;
        private ArrayList alPrintRows = null;

        /// <summary>
        /// liste von Wettkämpfen, die exportiert werden sollen
        /// </summary>
        public List<Contest> Contests { get; set; }

        /// <summary>
        /// vom Anwender zu Export angegebener Pfad
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Temporaere Datei in die exportiert wird wird bevor sie komprimiert wird
        /// </summary>
        private readonly string sTmpExpFile = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary")
            + @"\retransm.tmp";

        /// <summary>
        /// Dateiname im Export
        /// </summary>
        public string FilenameExport { get; set; }

        /// <summary>
        /// Dateiname Ergebnisheft
        /// </summary>
        public string FilenameResultbook { get; set; }

        /// <summary>
        /// Dateiname Weitermeldungsliste
        /// </summary>
        public string FilenameForwardlist { get; set; }
        #endregion

        #region --- Konstruktor ---
        /// <summary>
        /// Standard-konstruktor fuer den Exportvorgang in eine .cscom Datei
        /// </summary>
        /// <param name="owner">Parent-Fenster, dem der Monitor zugeordnet werdeb kann</param>
        public ExportHandler(Form owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Standard-konstruktor fuer den Exportvorgang in eine .cscom Datei
        /// </summary>
        /// <param name="owner">Parent-Fenster, dem der Monitor zugeordnet werdeb kann</param>
        /// <param name="printOnly">true, wenns man lediglich drucken will</param>
        /// <param name="a">gibts um den Konstruktor mehrdeutig zu machen</param>
        public ExportHandler(Form owner, bool printOnly, bool a)
        {
            this.owner = owner;
            this.bPrintOnly = printOnly;
        }
        #endregion

        #region --- Funktionen ---

        /// <summary>
        /// Ueberpuft, ob die Dateien, in die exportiert werden soll, bereits existieren.
        /// Bei existierenden fragt es den Nutzer und löscht ggf
        /// </summary>
        public bool FilesExist(string fwd_number)
        {
            // Filename is build from club's region-number,
            // a 1-digit number or a district used as region gets a leading 0
            string region_number_filename = LicenceHost.CurrentLicence.Numbers[0];
            // District-as-region licences get a leading 0 even when their number is longer than
            // one digit.
            if (region_number_filename.Length == 1 || LicenceHost.CurrentLicence.IsRSBDisctrictAsRegion())
            {
                region_number_filename = "0" + region_number_filename;
            }

            // Unlike the text retransmission, there is no separator between the region prefix and
            // the forwarding number, e.g. "07" and "12" give "0712.cscom".
            FilenameExport = ExportPath + @"\" + region_number_filename + fwd_number + ".cscom";
            FilenameResultbook = ExportPath + @"\" + region_number_filename + fwd_number + "-Ergebnisheft.pdf";
            FilenameForwardlist = ExportPath + @"\" + region_number_filename + fwd_number + "-Weitermeldungsliste.pdf";

            // Ueberprüfe, ob bereits vorhanden ist
            if (File.Exists(FilenameExport))
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("In dem angegebenen Verzeichnis existiert bereits\n" +
                    "eine Weitermeldung mit den gleichen Namen (" + FilenameExport + ").\nSoll diese überschrieben werden?") ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    File.SetAttributes(FilenameExport, FileAttributes.Normal);
                    File.Delete(FilenameExport);
                    return false;
                }
                else { return true; }
            }
            else { return false; }
        }


        /// <summary>
        /// Export in eine .CSCOM Datei
        /// </summary>
        /// <returns>true, wenn der Export ohne Fehler ausgeführt wurde, sonst false</returns>
        public bool Export()
        {
            // Seven main steps; a print-only run takes one extra step at once so the bar still
            // ends full.
            int max_steps = 7;
            monitor = new StatusMonitor();
            monitor.Init("Weitermeldung erstellen", max_steps, this.owner);
            monitor.ShowInTaskbar = false;
            monitor.ErrorSupport = false;
            // The main window stays disabled during the export and is enabled again when the
            // export ends.
            ModuleContext.Instance.Host.Form.Enabled = false;
            monitor.Show();
            monitor.Refresh();

            // Die Infos in den Log schreiben, falls man den Monitor vorzeitig schliesst
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);
            monitor.AddText(0, "Weitermeldung wird gestartet", false);
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);

            monitor.AddText(0, "", false);
            monitor.Protocol.Add(0, "");

            // Download / Neuaufbau der Export-DB
            if (!bPrintOnly) monitor.AddText(0, "Dateien werden erstellt", false);
            else
            {
                monitor.AddText(0, "Drucken wird vorbereitet", true);
                monitor.PerformStep();
            }

            // Aktuelle Datenbank kopieren
            externCSConfig = this.GetExportConfig();
            // When the database file cannot be found, the method returns before any copy exists,
            // and the main window is enabled again.
            if (externCSConfig == null)
            {
                monitor.AddText(0, "FEHLER: Erforderliche Programmdateien wurden nicht gefunden!", false);
                monitor.Fill();
                monitor.EnableExit(null);
                ModuleContext.Instance.Host.Form.Enabled = true;
                return false;
            }
            monitor.PerformStep();

            exportDataSource = new ExportDataSource(externCSConfig);
            exportDataSource.Open();
            exportDataSource.ExportDriver();

            monitor.PerformStep();
            monitor.Protocol.Add(0, "");
            monitor.Protocol.Add(0, "--------------------------------------------------------------------------------------------------------------");

            // Reset Contest-Data
            monitor.AddText(0, "Wettkämpfe werden vorbereitet", false);
            monitor.BringToFront();
            monitor.Refresh();
            exportDataSource.ResetContests();

            monitor.PerformStep();
            monitor.AddText(0, "Wettkämpfe werden konfiguriert", false);
            monitor.Protocol.Add(0, "--------------------------------------------------------------------------------------------------------------");
            monitor.BringToFront();
            monitor.Refresh();
            // Sub-steps are counted per contest, so the count has to match the loop below.
            monitor.InitSubProcesses(Contests.Count);
            foreach (Contest c in this.Contests)
            {
                monitor.Protocol.Add(1, "Konfiguriere " + c.Code);
                exportDataSource.ExportContest(c);
                monitor.PerformSubProcessStep();
            }

            if (LicenceHost.CurrentLicence.IsSYROVAN)
            {
                // SYROVAN: alternative Starts übertragen
                bool decimal_allowed = LicenceHost.CurrentLicence.LicenceType == LicenceType.BAYERN
                    || LicenceHost.CurrentLicence.LicenceType == LicenceType.DEMO;
                foreach (Contest c in this.Contests)
                {
                    exportDataSource.TransferAlternativeStarts(c, decimal_allowed);
                }
            }

            monitor.PerformStep();
            monitor.AddText(0, "", false);
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);
            monitor.InitSubProcesses(1);
            monitor.BringToFront();
            monitor.Refresh();

            monitor.AddText(0, "Mitglieder werden geprüft", false);
            monitor.Protocol.Add(0, "--------------------------------------------------------------------------------------------------------------");
            this.exportDataSource.CheckMembers();
            monitor.PerformSubProcessStep();
            monitor.Protocol.Add(0, "--------------------------------------------------------------------------------------------------------------");

            monitor.PerformStep();
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);

            monitor.AddText(0, "", false);
            monitor.AddText(0, "", false);
            if (!bPrintOnly) monitor.AddText(0, "Weitermeldung wird gepeichert", false);
            else monitor.AddText(0, "Weitermeldung wurde vorbereitet", false);
            monitor.Refresh();

            // The copy must be closed before it is zipped and deleted, because an open database
            // file cannot be read whole or removed.
            exportDataSource.Close();
            // Es kann zu Fehlern kommen, wenn direkt nach dem Schließen weitergearbeitet wird
            Thread.Sleep(500); // ms

            // Daten epacken
            if (!string.IsNullOrEmpty(FilenameExport))
            {
                // An empty export name skips zipping, which is how a print-only run writes no
                // .cscom file.
                if (File.Exists(FilenameExport))
                    File.Delete(FilenameExport);
                ZipUtil.ZipFile(FilenameExport, externCSConfig.DBFile);
            }
            monitor.AddText(0, "Temporäre Dateien werden gelöscht", false);

            // Temporaere Dateien aufraeumen
            if (!string.IsNullOrEmpty(externCSConfig.DBFile))
            {
                // The temporary copy is deleted once it is zipped; Dispose checks File.Exists
                // first, so deleting it again there is harmless.
                File.Delete(externCSConfig.DBFile);
            }

            monitor.PerformLastStep();
            ModuleContext.Instance.Host.Form.Enabled = true;
            // Dispose releases the fonts and the data source, so they cannot be used after a
            // successful export.
            this.Dispose();

            monitor.AddText(0, "", true);
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);
            if (!bPrintOnly)
            {
                monitor.AddText(0, "Weitermeldung erfolgreich erstellt:", false);
                monitor.AddText(1, this.FilenameExport, false);
            }
            else monitor.AddText(0, "Druck der Weitermeldung erfolgreich erstellt", false);
            monitor.AddText(0, "--------------------------------------------------------------------------------------------------------------", false);

            return true;
        }

        /// <summary>
        /// Kopiert die aktuelle Datenbank fuer Weitergabe
        /// </summary>
        /// <returns>Konfigurationsobjekt für die Datenquelle des Export</returns>
        private ExternCSConfig GetExportConfig()
        {
            string cfgDBFile = DBAccess.Connection.DataSource;
            string expDBFile = sTmpExpFile;

            if (File.Exists(expDBFile))
                File.Delete(expDBFile);

            // Datenbank des Home-Systems kopieren
            if (!File.Exists(cfgDBFile))
                return null;

            // The live database is disconnected so File.Copy can read a complete, unlocked file,
            // then reconnected so the rest of the program keeps working.
            DBAccess.Disconnect(); // Close Connection
            File.Copy(cfgDBFile, expDBFile);
            // ohne die nachfolgende Zeile ist die Datenbank in der Konfiguration geschlossen
            DBAccess.Connect(cfgDBFile);

            return new ExternCSConfig()
            {
                DBFile = expDBFile,
                DBTitle = "Weitermeldung",
                ErrorParent = monitor
            };
        }

        /// <summary>
        /// Schaltet die Exportoberflaeche frei, wenn z.B. ein Mitglied neu angelegt wurde
        /// </summary>
        public void EnableExit()
        {
            monitor.EnableExit(null);
        }

        /// <summary>
        /// Aufräumen der Objekte
        /// </summary>
        public void Dispose()
        {
            // Schließen der Datenbankverbindung
            if (exportDataSource != null)
            {
                // Close comes before Dispose so the temporary database file is released before it
                // is deleted below.
                exportDataSource.Close();
                exportDataSource.Dispose();
                exportDataSource = null;
            }

            if (externCSConfig != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(externCSConfig.DBFile) &&
                        System.IO.File.Exists(externCSConfig.DBFile))
                    {
                        System.IO.File.Delete(externCSConfig.DBFile);
                    }
                }
                catch
                {
                    de.allalia.Libraries.IO.Log.Out.WriteLine("Exchange.ExportHandler.Dispose(): ERROR DELETING DB_TMP_FILE");
                }
            }

            // Freigeben der Fonts
            if (alPrintRows != null)
            {
                alPrintRows.Clear();
                alPrintRows = null;
            }

            // The fonts are all created together in field initialisers, so checking one of them
            // stands for all five.
            if (f14Bold != null)
            {
                f14Bold.Dispose();
                f12Bold.Dispose();
                f10.Dispose();
                f09Regular.Dispose();
                f09Bold.Dispose();
            }
        }
        #endregion

        #region --- Fonts ---
        /// <summary>
        /// Zeichensatz Typ 1: 14.0
        /// </summary>
        private readonly Font f14Bold = new Font("Microsoft Sans Serif", 14.0f, FontStyle.Bold, GraphicsUnit.Point, (Byte)(0));
        /// <summary>
        /// Zeichensatz Typ 2: 12.0
        /// </summary>
        private readonly Font f12Bold = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold, GraphicsUnit.Point, (Byte)(0));
        /// <summary>
        /// Zeichensatz Typ 3: 10.0
        /// </summary>
        private readonly Font f10 = new Font("Microsoft Sans Serif", 10.0f, FontStyle.Regular, GraphicsUnit.Point, (Byte)(0));
        /// <summary>
        /// Zeichensatz Typ 4: 9.0
        /// </summary>
        private readonly Font f09Regular = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (Byte)(0));
        /// <summary>
        /// Zeichensatz Typ 5: 9.0
        /// </summary>
        private readonly Font f09Bold = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, (Byte)(0));
        #endregion
    }
}
