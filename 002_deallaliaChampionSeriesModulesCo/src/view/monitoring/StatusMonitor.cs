using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.io;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.monitoring
{
    /// <summary>
    /// Statusfenster für mehrstufige Arbeiten (Weitermeldung): Gesamtfortschritt, Fortschritt des
    /// laufenden Teilprozesses, Textausgabe und das Protokoll (Protocol), das die Arbeit führt.
    /// Nach dem Ende (EnableExit) kann das Protokoll gespeichert und das Fenster geschlossen werden.
    /// </summary>
    public class StatusMonitor : Form, IMonitor
    {
        private readonly Label lTitle;
        private readonly ProgressBar pbMain;
        private readonly ProgressBar pbSub;
        private readonly TextBox tbOutput;
        private readonly Button btSaveProtocol;
        private readonly Button btClose;
        private IWin32Window owner;
        private EventHandler exitHandler;
        private bool exitEnabled;

        public StatusMonitor()
        {
            this.lTitle = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            this.pbMain = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Step = 1 };
            this.pbSub = new ProgressBar { Dock = DockStyle.Top, Height = 10, Minimum = 0, Step = 1 };
            this.tbOutput = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 8.25F) };
            Panel pButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            this.btSaveProtocol = new Button { Text = "Protokoll speichern", Size = new Size(140, 26), Location = new Point(6, 5), Enabled = false };
            this.btClose = new Button { Text = "Schließen", Size = new Size(100, 26), Location = new Point(152, 5), Enabled = false };
            pButtons.Controls.Add(this.btSaveProtocol);
            pButtons.Controls.Add(this.btClose);

            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.pbSub);
            this.Controls.Add(this.pbMain);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(pButtons);

            this.Protocol = new Protocol();
            this.ErrorSupport = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.Size = new Size(640, 420);

            this.btSaveProtocol.Click += this.SaveProtocol_Click;
            this.btClose.Click += this.Close_Click;
        }

        /// <summary> Protokoll der Arbeit; kann nach dem Ende gespeichert werden. </summary>
        public Protocol Protocol { get; private set; }

        /// <summary> Fehler (Alert) zusätzlich als Meldung anzeigen. </summary>
        public bool ErrorSupport { get; set; }

        public void Init(string text, int steps, IWin32Window owner)
        {
            this.owner = owner;
            this.Text = text;
            this.lTitle.Text = text;
            this.pbMain.Maximum = Math.Max(steps, 1);
            this.pbMain.Value = 0;
            this.pbSub.Maximum = 1;
            this.pbSub.Value = 0;
            if (owner is Form form && !form.IsDisposed)
            {
                this.Owner = form;
                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        public void PerformStep()
        {
            if (this.pbMain.Value < this.pbMain.Maximum)
                this.pbMain.PerformStep();
            this.pbMain.Update();
        }

        /// <summary> Schließt den Gesamtfortschritt ab; danach kann das Fenster geschlossen werden. </summary>
        public void PerformLastStep()
        {
            this.Fill();
            this.EnableExit(null);
        }

        /// <summary> Füllt beide Fortschrittsbalken. </summary>
        public void Fill()
        {
            this.pbMain.Value = this.pbMain.Maximum;
            this.pbSub.Value = this.pbSub.Maximum;
            this.Refresh();
        }

        /// <summary> Startet einen Teilprozess mit der gegebenen Anzahl Schritte. </summary>
        public void InitSubProcesses(int steps)
        {
            this.pbSub.Maximum = Math.Max(steps, 1);
            this.pbSub.Value = 0;
        }

        public void PerformSubProcessStep()
        {
            if (this.pbSub.Value < this.pbSub.Maximum)
                this.pbSub.PerformStep();
            this.pbSub.Update();
        }

        /// <summary>
        /// Gibt das Schließen frei. onExit wird beim Schließen aufgerufen, wenn es gesetzt ist.
        /// </summary>
        public void EnableExit(EventHandler onExit)
        {
            this.exitHandler = onExit;
            this.exitEnabled = true;
            this.btClose.Enabled = true;
            this.btSaveProtocol.Enabled = true;
            this.ControlBox = true;
        }

        public void Finish()
        {
            this.Fill();
            this.exitEnabled = true;
            this.Close();
        }

        public void Alert(string source, string message)
        {
            this.AddText(0, message, true);
            if (this.ErrorSupport)
            {
                MessageBox.Show(this.Visible ? this : this.owner, message, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Schreibt eine Zeile in die Ausgabe (fünf Leerzeichen Einzug je level) und in den Log,
        /// damit sie auch nach dem Schließen des Fensters erhalten bleibt.
        /// </summary>
        public void AddText(int level, string text, bool highlight)
        {
            string line = new string(' ', Math.Max(level, 0) * 5) + (text ?? "");
            de.allalia.Libraries.IO.Log.Out.WriteLine(line);
            this.tbOutput.AppendText((highlight ? "» " : "") + line + Environment.NewLine);
        }

        public IWin32Window GetOwner()
        {
            return this.Visible ? this : this.owner;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Solange die Arbeit läuft, kann der Benutzer das Fenster nicht schließen.
            if (!this.exitEnabled && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        private void SaveProtocol_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Textdateien (*.txt)|*.txt", FileName = "Protokoll.txt" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Protocol.Save(dialog.FileName);
                }
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
            this.exitHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
