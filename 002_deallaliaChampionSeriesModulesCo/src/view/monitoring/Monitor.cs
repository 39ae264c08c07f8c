/*
 * A progress window that implements IMonitor. Init sets the title, the step count and the owner,
 * PerformStep advances the bar, and AddText and Alert append lines to the read-only output. Finish
 * fills the bar and closes the window. The owner from Init is kept so that message boxes and
 * GetOwner can fall back to it while this window is not visible. With no control box, the user
 * cannot close the window through its title bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Libraries.Monitoring;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.monitoring
{
    /// <summary>
    /// Fortschrittsfenster für länger laufende Arbeiten (Meisterschaft anlegen, Sicherung,
    /// Weitermeldung): Titelzeile, Fortschrittsbalken und Textausgabe.
    /// </summary>
    public class Monitor : Form, IMonitor
    {
        private readonly Label lTitle;
        private readonly ProgressBar progressBar;
        private readonly TextBox tbOutput;
        private IWin32Window owner;

        public Monitor()
        {
            this.lTitle = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            this.progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Step = 1 };
            this.tbOutput = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Size = new Size(480, 220);
        }

        /// <summary> Setzt Titel, Anzahl der Schritte und das Fenster, dem der Monitor gehört. </summary>
        public void Init(string text, int steps, IWin32Window owner)
        {
            this.owner = owner;
            this.Text = text;
            this.lTitle.Text = text;
            // At least 1, so a count of 0 or less still gives a valid range; steps 0 gives Maximum
            // 1.
            this.progressBar.Maximum = Math.Max(steps, 1);
            this.progressBar.Value = 0;
            // Only a Form that still exists becomes Owner and centres the window. Any other
            // IWin32Window is kept only as the fallback parent.
            if (owner is Form form && !form.IsDisposed)
            {
                this.Owner = form;
                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        public void PerformStep()
        {
            // Steps beyond the count leave the bar full. Update repaints at once, so progress
            // shows even while the caller keeps the UI thread busy.
            if (this.progressBar.Value < this.progressBar.Maximum)
                this.progressBar.PerformStep();
            this.progressBar.Update();
        }

        public void Finish()
        {
            this.progressBar.Value = this.progressBar.Maximum;
            this.Close();
        }

        public void Alert(string source, string message)
        {
            // The message is logged highlighted first, then shown modally on this window if
            // visible, otherwise on the owner.
            AddText(0, message, true);
            MessageBox.Show(this.Visible ? this : owner, message, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void AddText(int level, string text, bool highlight)
        {
            // Two spaces per level, with negative levels treated as 0. Level 2 with highlight
            // gives four spaces, then "» ", then the text.
            string line = new string(' ', Math.Max(level, 0) * 2) + (highlight ? "» " : "") + text;
            this.tbOutput.AppendText(line + Environment.NewLine);
        }

        public IWin32Window GetOwner()
        {
            return this.Visible ? this : owner;
        }
    }
}
