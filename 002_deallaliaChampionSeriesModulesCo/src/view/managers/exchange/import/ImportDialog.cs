/*
 * Runs an import in two stages, both driven by the shared ImportHandler. When the dialog is shown,
 * OpenSource makes sure the handler's ImportDataSource has a configuration, asking an
 * ExternCSOpener for one if it has none. It then opens and initialises the source and lists its
 * contests, all checked. The Import button copies the checked contests into
 * handler.ContestToImport, and RunImport loads and imports members, then starts, then teams,
 * writing every non-empty result into the handler's PublicProtocol. If any step throws, the
 * message is logged and handler.Rollback is called; in both cases the protocol is shown and the
 * button is disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using de.allalia.ChampionSeries.Modules.Configurator.db.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.io;
using de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.exchange.import
{
    /// <summary>
    /// Oberfläche des Imports (ImportHandler.Import): wählt die Datei (ExternCSOpener), falls der
    /// Handler noch keine hat, zeigt Absender und Wettkämpfe der Datei, und übernimmt für die
    /// gewählten Wettkämpfe Mitglieder, Starts und Mannschaften über die ImportDataSource. Das
    /// Protokoll des Handlers wird angezeigt.
    /// </summary>
    public class ImportDialog : Form
    {
        private readonly ImportHandler handler;
        private readonly CheckedListBox clbContests;
        private readonly TextBox tbProtocol;
        private readonly Label lSender;
        private readonly Button btImport;
        /// <summary>
        /// Created only when the data source has no configuration yet, and disposed together with
        /// the dialog in Dispose(bool).
        /// </summary>
        private ExternCSOpener opener;

        public ImportDialog(ImportHandler handler)
        {
            this.handler = handler;

            Text = "Import";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 480);

            lSender = new Label { Location = new Point(8, 8), AutoSize = true };
            clbContests = new CheckedListBox { Location = new Point(8, 30), Size = new Size(260, 400), CheckOnClick = true, IntegralHeight = false };
            tbProtocol = new TextBox { Location = new Point(276, 30), Size = new Size(416, 400), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            btImport = new Button { Text = "Importieren", Location = new Point(500, 445), Width = 90 };
            Button btClose = new Button { Text = "Schließen", Location = new Point(600, 445), Width = 90, DialogResult = DialogResult.Cancel };
            btImport.Click += (s, e) => RunImport();

            Controls.AddRange(new Control[] { lSender, clbContests, tbProtocol, btImport, btClose });
            CancelButton = btClose;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // OpenSource runs once the form is visible. A false result closes the dialog at once;
            // this happens with no data source, with no configuration obtained, or when Open
            // fails.
            if (!OpenSource())
                Close();
        }

        /// <summary>
        /// Öffnet die Datei des Imports und listet ihre Wettkämpfe (alle gewählt).
        /// </summary>
        public bool OpenSource()
        {
            ImportDataSource source = handler.ImportDataSource;
            if (source == null)
                return false;
            // Without a configuration, the file is obtained here. JOIN_CSEXP mode asks the opener
            // for an exported championship and every other mode for an exported database. A null
            // result makes OpenSource return false.
            if (source.Config == null)
            {
                Monitor monitor = new Monitor();
                monitor.Init("Datei wird geöffnet...", 3, this);
                monitor.Show();
                opener = new ExternCSOpener(handler.ImportMode);
                source.Config = handler.ImportMode == ImportModes.JOIN_CSEXP
                    ? opener.GetExportedChampionShip(monitor)
                    : opener.GetExportedDB(monitor, null);
                monitor.Close();
                if (source.Config == null)
                    return false;
            }
            // Init runs only after a successful Open, and the sender and the contest list are read
            // only after Init.
            if (!source.Open())
                return false;
            source.Init();
            lSender.Text = "Absender: " + source.GetSender();
            clbContests.Items.Clear();
            if (source.AllContests != null)
            {
                // Each contest is added checked, so unless the user unchecks some, every contest
                // of the file is imported.
                foreach (ImportContest contest in source.AllContests)
                    clbContests.Items.Add(contest, true);
            }
            // The list displays each contest's Code property instead of its ToString text.
            clbContests.DisplayMember = "Code";
            return true;
        }

        /// <summary>
        /// Übernimmt Mitglieder, Starts und Mannschaften der gewählten Wettkämpfe.
        /// </summary>
        public void RunImport()
        {
            ImportDataSource source = handler.ImportDataSource;
            // The checked items are cast to BaseContest and become the handler's selection; an
            // empty selection stops here before any monitor or protocol entry is created.
            handler.ContestToImport = clbContests.CheckedItems.Cast<BaseContest>().ToList();
            if (handler.ContestToImport.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
                return;
            }
            Protocol protocol = handler.PublicProtocol;
            Monitor monitor = new Monitor();
            // The monitor range is three steps per chosen contest plus three, so two contests give
            // 9. This method itself performs only the three steps after members, starts and teams;
            // the loaders also receive the monitor.
            monitor.Init("Import wird ausgeführt...", 3 * handler.ContestToImport.Count + 3, this);
            monitor.Show();
            try
            {
                protocol.Add(0, Protocol.DIVIDER);
                protocol.Add(0, "Import gestartet");
                foreach (ImportPerson member in source.LoadMembers(monitor, ImportDataSource.MVIEW_TYPE.NOT_DONE))
                    AddResult(protocol, source.ImportMember(member));
                monitor.PerformStep();

                foreach (ImportStarter start in source.LoadStarter(monitor))
                {
                    // Starts with an error code are not imported; their import string and error
                    // message go to the protocol at level 2 instead.
                    if (start.ErrorCode == ErrorCode.NONE)
                        AddResult(protocol, source.ImportStart(start));
                    else
                        protocol.Add(2, start.ImportString + ": " + start.ErrorMessage);
                }
                monitor.PerformStep();

                foreach (ImportTeam team in source.LoadTeams(monitor))
                {
                    // Teams with an error code are skipped without any protocol entry.
                    if (team.ErrorCode == ErrorCode.NONE)
                        AddResult(protocol, source.ImportTeam(team));
                }
                monitor.PerformStep();
                protocol.Add(0, "Import beendet");
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run, including the remaining loops. The message is
                // logged and handler.Rollback is called; the monitor is still closed by the
                // finally block.
                protocol.Add(0, "FEHLER: " + ex.Message);
                handler.Rollback();
            }
            finally
            {
                monitor.Close();
            }
            // The text box shows all items the protocol holds at this point, each converted to a
            // string.
            tbProtocol.Lines = protocol.Items.Cast<string>().ToArray();
            // The button stays disabled after a run, even a failed one, so each dialog imports at
            // most once.
            btImport.Enabled = false;
        }

        private static void AddResult(Protocol protocol, string result)
        {
            // Null or empty results from the Import* calls add nothing to the protocol.
            if (!string.IsNullOrEmpty(result))
                protocol.Add(2, result);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the opener is released here; the handler passed in is left to its owner.
            if (disposing && opener != null)
            {
                opener.Dispose();
                opener = null;
            }
            base.Dispose(disposing);
        }
    }
}
