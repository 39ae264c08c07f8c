/*
 * Reads master data from one or more user-chosen directories and shows a formatted log of the
 * read. The user adds directories to the list box, then starts a read. The click handler resets
 * all shared state and starts a BackgroundWorker. The worker checks each directory for person.xml
 * and club.xml, then feeds one XmlStadaReader per directory into the single XmlDataSource. The
 * completion handler renders the collected log entries on the UI thread and enables Commit. Commit
 * can save that log as RTF, then closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.Libraries.StaDaX.data;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using System.IO;


namespace de.allalia.Libraries.StaDaX.view
{
    public class XmlMultiReadDialog : Form
    {
        #region Eigene Typen

        /// <summary>
        /// Only ChampionShot changes the Commit button text in the ApplicationContext setter; every
        /// other value gets the default caption.
        /// </summary>
        public enum ApplicationContexts
        {
            MemberReport = 10,
            MemberChampion = 11,
            ChampionShot = 20

        }

        public delegate void AddLogEntry(LogEntry logEntry);

        #endregion

        #region Datenmember

        /// <summary>
        /// A single instance for the dialog's lifetime; each read clears its club and person lists
        /// before refilling them.
        /// </summary>
        private readonly XmlDataSource _dataSource = new XmlDataSource();
        /// <summary>
        /// Filled by the worker thread and drained by the completion handler on the UI thread; each
        /// read replaces it with a fresh list.
        /// </summary>
        private List<LogEntry> logEntries = new List<LogEntry>();
        /// <summary>
        /// Collects the PIDs of home-club members from every directory read so far in the current
        /// run, and is handed to each new reader.
        /// </summary>
        private readonly List<int> pidList = new List<int>();
        private readonly List<string> pathList = new List<string>();
        private DateTime readingStarttime;
        private readonly Font fontHeader = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold);
        private readonly Font fontStandard = new Font(FontFamily.GenericMonospace, 9, FontStyle.Regular);
        private readonly Font fontStandardBold = new Font(FontFamily.GenericMonospace, 9, FontStyle.Bold);
        private readonly BackgroundWorker backgroundworker;
        private WaitingForm waitingForm;
        private XmlStadaReader reader;
        /// <summary>
        /// These four lists are computed once in the constructor from the class list passed in and
        /// reused for every read.
        /// </summary>
        private readonly List<CSClass> classesStandardList;
        private readonly List<CSClass> classesBenchrestList;
        private readonly List<CSClass> classesArcheryList;
        private readonly List<CSClass> classesInjuredList;

        #endregion

        #region Steuerelemente

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Button btReadFiles;
        private Button btSelectPath;
        private Label label1;
        private Button btCommit;
        private FolderBrowserDialog folderBrowserDialog;
        private TabControl tabControl1;
        private TabPage tabPageError;
        private Label lblTime;
        private Button btAbort;
        private RichTextBox rtbError;
        private ListBox listBoxPathes;

        #endregion

        #region Properties

        private ApplicationContexts _ApplicationContext;

        public ApplicationContexts ApplicationContext
        {
            get
            {
                return _ApplicationContext;
            }

            set
            {
                // The setter writes to btCommit, so it depends on InitializeComponent having
                // created the button, which the constructor does first.
                _ApplicationContext = value;
                if (_ApplicationContext == ApplicationContexts.ChampionShot)
                {
                    btCommit.Text = "Stammdaten übernehmen";
                }
                else
                {
                    btCommit.Text = "Schließen && eingelesene Daten anzeigen";
                }
            }
        }

        public XmlDataSource DataSource
        {
            get { return _dataSource; }
        }

        #endregion

        #region Konstruktoren / Destruktoren

        public XmlMultiReadDialog(List<CSClass> allClasses)
        {
            InitializeComponent();
            LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
            // Makes Cancel the result unless Commit later sets OK, for example when the window is
            // closed through its caption button.
            DialogResult = DialogResult.Cancel;

            // Splits by CLS_ID and the Injured flag: a class with CLS_ID 0 and Injured true goes
            // only to the injured list, and CLS_ID 1 or 2 with Injured true, or any other CLS_ID,
            // lands in none of the four lists.
            classesStandardList = allClasses.Where(c => c.CLS_ID == 0 && !c.Injured).ToList();
            classesInjuredList = allClasses.Where(c => c.CLS_ID == 0 && c.Injured).ToList();
            classesBenchrestList = allClasses.Where(c => c.CLS_ID == 1 && !c.Injured).ToList();
            classesArcheryList = allClasses.Where(c => c.CLS_ID == 2 && !c.Injured).ToList();

            backgroundworker = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundworker.DoWork += ReadStammData;
            backgroundworker.RunWorkerCompleted += ReadStammDataCompleted;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Each confirmed choice appends a path, so the same directory can be listed twice and is
        /// then read twice.
        /// </summary>
        private void SelectPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                listBoxPathes.Items.Add(folderBrowserDialog.SelectedPath);
        }

        private void ReadFiles_Click(object sender, EventArgs e)
        {
            this.readingStarttime = DateTime.Now;

            waitingForm = new WaitingForm();

            this.rtbError.Text = "";
            logEntries = new List<LogEntry>();

            // The list box is copied into pathList here on the UI thread, so the worker never
            // touches controls.
            pathList.Clear();
            pidList.Clear();
            DataSource.ClubList.Clear();
            DataSource.PersonList.Clear();
            foreach (object entry in this.listBoxPathes.Items)
                pathList.Add(entry.ToString());

            // The waiting form is embedded as a maximized child control, so it covers the dialog
            // while the worker runs.
            waitingForm.TopLevel = false;
            waitingForm.Parent = this;
            waitingForm.WindowState = FormWindowState.Maximized;
            waitingForm.Show("Stammdaten werden eingelesen");
            waitingForm.Refresh();

            // A click while a run is active starts no second run.
            if (!backgroundworker.IsBusy)
                backgroundworker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and only appends to lists; all UI output waits for
        /// ReadStammDataCompleted.
        /// </summary>
        private void ReadStammData(object sender, DoWorkEventArgs e)
        {
            foreach (string path in pathList)
            {
                logEntries.Add(new LogEntry(LogEntry.LogTypes.Header, "Stammdaten werden eingelesen (" + path + ")", ""));

                // Pfad-Validierung des ausgewählten Pfades
                if (!File.Exists(path + @"\person.xml"))
                {
                    // A directory missing person.xml is logged and skipped; club.xml is checked
                    // only once person.xml exists.
                    logEntries.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Datei \"person.xml\" nicht in " + path + " vorhanden!", ""));
                    continue;
                }

                if (!File.Exists(path + @"\club.xml"))
                {
                    logEntries.Add(new LogEntry(LogEntry.LogTypes.GeneralError, "Datei \"club.xml\" nicht in " + path + " vorhanden!", ""));
                    continue;
                }


                // Each directory gets its own reader, built with pidList as filled by the
                // directories before it.
                reader = new XmlStadaReader(path, pidList, classesStandardList, classesInjuredList, classesBenchrestList, classesArcheryList );
                
                List<Person> maxPersonList = reader.GetPersonObjects();

                DataSource.ClubList.AddRange(reader.GetClubObjects());
                DataSource.PersonList.AddRange(maxPersonList);

                // Only persons whose default membership is the home club add their PID, and only
                // after this directory's data is stored, so later readers in the same run receive
                // them.
                foreach (Person person in maxPersonList)
                    if (person.DefaultMembership.IsHomeClub)
                        pidList.Add(person.PID);

                // The reader's entries follow this directory's header, so the log reads header
                // first, then that directory's messages.
                this.logEntries.AddRange(reader.LogEntryList);

                reader = null;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, here the UI thread, so the
        /// controls can be updated.
        /// </summary>
        private void ReadStammDataCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from the worker becomes a general error; data from directories finished
            // before it stays in DataSource.
            if (e.Error != null)
                logEntries.Add(new LogEntry(LogEntry.LogTypes.GeneralError, e.Error.Message, ""));

            foreach (LogEntry entry in logEntries)
                ShowLogEntry(entry);
            // Emptied so a later run does not show these entries again.
            logEntries.Clear();

            
            TimeSpan TiDiff = DateTime.Now - readingStarttime;
            // Shows minutes and the seconds plus two, zero-padded; for example, 1 minute 5 seconds
            // gives "1:07".
            this.lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: " + TiDiff.Minutes.ToString() + ":" + (TiDiff.Seconds + 2).ToString("00");

            // Every processed directory writes a header far longer than four characters, so in
            // practice this is reached only when no directory was listed.
            if (this.rtbError.Text.Length < 4)
            {
                this.rtbError.Select(this.rtbError.Text.Length, 0);
                this.rtbError.SelectionFont = this.fontStandardBold;
                this.rtbError.SelectedText = "Keine Fehler...";
            }

            waitingForm.Finish();

            // Stays disabled from the designer until a read has completed without error, so Commit
            // cannot hand on data before a read.
            this.btCommit.Enabled = e.Error == null;
        }

        /// <summary>
        /// Commit is enabled only after a read finished with no worker error.
        /// </summary>
        private void Commit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Möchten Sie die Einlese-Protokolle speichern?", "Protokolle speichern", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The log is saved into the first listed directory, whatever the other entries
                    // are.
                    this.rtbError.SaveFile(listBoxPathes.Items[0].ToString() + @"\Fehlerprotokoll.rtf", RichTextBoxStreamType.RichText);
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "Die Protokolle konnten nicht im Stammdaten-Verzeichnis gespeichert werden!", "Protokolle speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                MessageBox.Show(this, "Die Protokolle wurden im Stammdaten-Verzeichnis gespeichert.", "Protokolle speichern", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes with Cancel and saves no log.
        /// </summary>
        private void Abort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Each branch moves the caret to the end, sets the selection font, and then assigns
        /// SelectedText; the font must be set before the text because it applies to the text
        /// inserted next.
        /// </summary>
        private void ShowLogEntry(LogEntry logEntry)
        {
            switch (logEntry.LogType)
            {
                case LogEntry.LogTypes.Header:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontHeader;
                    this.rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
                    break;

                // ClubHeader, ClubDetail, MemberHeader, MemberDetail and MemberWarning entries are
                // dropped from the display and from the saved RTF.
                case LogEntry.LogTypes.ClubHeader:
                    break;
                case LogEntry.LogTypes.ClubError:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandardBold;
                    this.rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
                    break;

                case LogEntry.LogTypes.ClubErrorDetail:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandard;
                    // Detail entries are indented with a tab under their preceding error or
                    // warning line.
                    this.rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
                    break;

                case LogEntry.LogTypes.ClubDetail:
                    break;

                case LogEntry.LogTypes.ClubWarning:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandardBold;
                    this.rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
                    break;

                case LogEntry.LogTypes.ClubWarningDetail:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandard;
                    this.rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
                    break;


                case LogEntry.LogTypes.MemberHeader:
                    break;
                // Writes two lines: the message in bold on red, then the entry's XML source,
                // indented, with the background set back to white.
                case LogEntry.LogTypes.MemberError:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandardBold;
                    this.rtbError.SelectionBackColor = Color.Red;
                    this.rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandard;
                    this.rtbError.SelectionBackColor = Color.White;
                    this.rtbError.SelectedText = "\t" + logEntry.LogXmlSource + Environment.NewLine;
                    break;
                case LogEntry.LogTypes.MemberErrorDetail:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandard;
                    this.rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
                    break;

                case LogEntry.LogTypes.MemberDetail:
                    break;
                case LogEntry.LogTypes.MemberWarning:
                    break;

                case LogEntry.LogTypes.GeneralError:
                    this.rtbError.Select(this.rtbError.Text.Length, 0);
                    this.rtbError.SelectionFont = this.fontStandardBold;
                    this.rtbError.SelectionBackColor = Color.Red;
                    this.rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
                    break;

                default:
                    break;
            }            
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds the layout. The tab control is added before the top and bottom docked panels, so
        /// the Fill-docked log takes only the space they leave. Commit starts disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XmlMultiReadDialog));
            this.panel1 = new Panel();
            this.btReadFiles = new Button();
            this.btSelectPath = new Button();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.btAbort = new Button();
            this.lblTime = new Label();
            this.btCommit = new Button();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.tabControl1 = new TabControl();
            this.tabPageError = new TabPage();
            this.rtbError = new RichTextBox();
            this.listBoxPathes = new ListBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageError.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.listBoxPathes);
            this.panel1.Controls.Add(this.btReadFiles);
            this.panel1.Controls.Add(this.btSelectPath);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(868, 163);
            this.panel1.TabIndex = 0;
            // 
            // btReadFiles
            // 
            this.btReadFiles.BackColor = Color.FromArgb(162, 199, 255);
            this.btReadFiles.FlatStyle = FlatStyle.Flat;
            this.btReadFiles.ImageAlign = ContentAlignment.MiddleLeft;
            this.btReadFiles.Location = new Point(414, 128);
            this.btReadFiles.Name = "btReadFiles";
            this.btReadFiles.Size = new Size(442, 23);
            this.btReadFiles.TabIndex = 14;
            this.btReadFiles.Text = "Stammdaten einlesen";
            this.btReadFiles.UseVisualStyleBackColor = false;
            this.btReadFiles.Click += new EventHandler(this.ReadFiles_Click);
            // 
            // btSelectPath
            // 
            this.btSelectPath.BackColor = Color.FromArgb(162, 199, 255);
            this.btSelectPath.FlatStyle = FlatStyle.Flat;
            this.btSelectPath.Image = (Image)resources.GetObject("btSelectPath.Image");
            this.btSelectPath.ImageAlign = ContentAlignment.MiddleLeft;
            this.btSelectPath.Location = new Point(414, 10);
            this.btSelectPath.Name = "btSelectPath";
            this.btSelectPath.Size = new Size(155, 23);
            this.btSelectPath.TabIndex = 13;
            this.btSelectPath.Text = "Verzeichnis hinzufügen";
            this.btSelectPath.TextAlign = ContentAlignment.MiddleRight;
            this.btSelectPath.UseVisualStyleBackColor = false;
            this.btSelectPath.Click += new EventHandler(this.SelectPath_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(362, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Stammdaten-Verzeichnis (person.xml und club.xml müssen vorhanden sein):";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.btAbort);
            this.panel2.Controls.Add(this.lblTime);
            this.panel2.Controls.Add(this.btCommit);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 514);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(868, 37);
            this.panel2.TabIndex = 1;
            // 
            // btAbort
            // 
            this.btAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btAbort.BackColor = Color.FromArgb(162, 199, 255);
            this.btAbort.FlatStyle = FlatStyle.Flat;
            this.btAbort.ImageAlign = ContentAlignment.MiddleLeft;
            this.btAbort.Location = new Point(474, 6);
            this.btAbort.Name = "btAbort";
            this.btAbort.Size = new Size(125, 23);
            this.btAbort.TabIndex = 17;
            this.btAbort.Text = "Abbrechen";
            this.btAbort.UseVisualStyleBackColor = false;
            this.btAbort.Click += new EventHandler(this.Abort_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new Point(12, 11);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(245, 13);
            this.lblTime.TabIndex = 16;
            this.lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: 0:00";
            // 
            // btCommit
            // 
            this.btCommit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCommit.BackColor = Color.FromArgb(162, 199, 255);
            this.btCommit.Enabled = false;
            this.btCommit.FlatStyle = FlatStyle.Flat;
            this.btCommit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCommit.Location = new Point(605, 6);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new Size(251, 23);
            this.btCommit.TabIndex = 15;
            this.btCommit.Text = "Schließen && eingelesene Daten anzeigen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += new EventHandler(this.Commit_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageError);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 163);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(868, 351);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageError
            // 
            this.tabPageError.Controls.Add(this.rtbError);
            this.tabPageError.Location = new Point(4, 22);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new Padding(3);
            this.tabPageError.Size = new Size(860, 325);
            this.tabPageError.TabIndex = 1;
            this.tabPageError.Text = "Fehler-Protokoll";
            this.tabPageError.UseVisualStyleBackColor = true;
            // 
            // rtbError
            // 
            this.rtbError.Dock = DockStyle.Fill;
            this.rtbError.Location = new Point(3, 3);
            this.rtbError.Name = "rtbError";
            this.rtbError.Size = new Size(854, 319);
            this.rtbError.TabIndex = 0;
            this.rtbError.Text = "";
            // 
            // listBoxPathes
            // 
            this.listBoxPathes.FormattingEnabled = true;
            this.listBoxPathes.Location = new Point(414, 40);
            this.listBoxPathes.Name = "listBoxPathes";
            this.listBoxPathes.Size = new Size(442, 82);
            this.listBoxPathes.TabIndex = 15;
            // 
            // XmlMultiReadDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(868, 551);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.IsMdiContainer = true;
            this.Name = "XmlMultiReadDialog";
            this.Text = "Stammdaten einlesen";
            this.WindowState = FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageError.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
