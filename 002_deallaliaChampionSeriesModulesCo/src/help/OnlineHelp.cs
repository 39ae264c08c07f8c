/*
 * Shows help files from the configured quick-help directory in one reusable window. Instance
 * creates the form on first use and again after it was closed and disposed, so callers always get
 * a usable form. The constructor fills the list with the file names found at that moment and
 * selects the first, which loads that file into the rich text box. An empty or missing directory
 * leaves a notice instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.help
{
    /// <summary>
    /// Hilfefenster: listet die Hilfedateien im Hilfeverzeichnis
    /// (de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick) und zeigt die gewählte an.
    /// Es gibt nur ein Fenster; ist es geschlossen, wird beim nächsten Aufruf ein neues erstellt.
    /// </summary>
    public class OnlineHelp : Form
    {
        private static OnlineHelp instance;

        public static OnlineHelp Instance
        {
            get
            {
                // A form shown without ShowDialog is disposed when the user closes it, so the
                // IsDisposed check is what lets the window open again.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new OnlineHelp();
                }
                return instance;
            }
        }

        private readonly ListBox lbTopics;
        private readonly RichTextBox rtbContent;
        private readonly string helpDirectory;

        private OnlineHelp()
        {
            this.lbTopics = new ListBox { Dock = DockStyle.Left, Width = 220, IntegralHeight = false };
            this.rtbContent = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = System.Drawing.Color.White };
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(new Splitter { Dock = DockStyle.Left });
            this.Controls.Add(this.lbTopics);
            this.Text = "Hilfe";
            this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.vista_help.GetHicon());

            this.helpDirectory = ApplicationProperties.GetPath(PublicConstants.Settings.Pathes.QUICK_HELP);
            if (Directory.Exists(this.helpDirectory))
            {
                foreach (string file in Directory.GetFiles(this.helpDirectory))
                {
                    this.lbTopics.Items.Add(Path.GetFileName(file));
                }
            }
            // The handler is attached before index 0 is selected, so that this first selection
            // already loads the first file.
            this.lbTopics.SelectedIndexChanged += this.Topics_SelectedIndexChanged;
            if (this.lbTopics.Items.Count > 0)
            {
                this.lbTopics.SelectedIndex = 0;
            }
            else
            {
                this.rtbContent.Text = "Im Hilfeverzeichnis wurden keine Hilfedateien gefunden.";
            }
        }

        public void ShowMaximized()
        {
            this.WindowState = FormWindowState.Maximized;
            this.Show();
            this.BringToFront();
        }

        private void Topics_SelectedIndexChanged(object sender, EventArgs e)
        {
            // List entries hold only file names, so the full path is rebuilt from the directory
            // read at construction.
            string file = Path.Combine(this.helpDirectory, this.lbTopics.SelectedItem.ToString());
            try
            {
                // LoadFile expects RTF content; a file that fails to load shows the error text
                // instead of throwing.
                this.rtbContent.LoadFile(file, RichTextBoxStreamType.RichText);
            }
            catch
            {
                this.rtbContent.Text = "Hilfedatei konnte nicht geladen werden!";
            }
        }
    }
}
