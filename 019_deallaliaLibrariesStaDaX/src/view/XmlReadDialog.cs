/*
 * Lets the user pick a folder, checks that person.xml and club.xml exist there, and then reads
 * club and person data on a BackgroundWorker through XmlStadaReader into DataSource. Each log
 * entry from the reader is marshalled back to the UI thread through a delegate; ShowLogEntry
 * appends it, formatted, to a rich text box and records whether an error type occurred. When the
 * worker finishes, the elapsed time is shown and the commit button is enabled unless the worker
 * threw. Commit can save the log as RTF into the chosen folder and closes the dialog with OK, so
 * the expected order is select path, read, commit.
 */
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Libraries.StaDaX.data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace de.allalia.Libraries.StaDaX.view
{
	public class XmlReadDialog : Form
	{
		/// <summary>
		/// Monospaced 9-point fonts, regular and bold, used for every piece of text appended to the
		/// log; static, so they are created once and shared by all dialog instances.
		/// </summary>
		private static readonly Font fontStandard = new(FontFamily.GenericMonospace, 9, FontStyle.Regular);
		private static readonly Font fontStandardBold = new(FontFamily.GenericMonospace, 9, FontStyle.Bold);
		/// <summary>
		/// Used with Invoke so that ShowLogEntry runs on the UI thread, because the worker thread
		/// must not touch rtbError directly.
		/// </summary>
		public delegate void AddLogEntry(LogEntry  logEntry );
		private readonly AddLogEntry addLogEntryDelegate;
		private readonly BackgroundWorker backgroundworker = new();
		/// <summary>
		/// Set when reading starts and subtracted from the time at completion to show the elapsed
		/// reading time.
		/// </summary>
		private DateTime readingStarttime;
		private WaitingForm waitingForm;
		/// <summary>
		/// Exists only while ReadStammData runs; it is set to null at its end, so the Clear call in
		/// ReadFiles_Click normally meets null.
		/// </summary>
		private XmlStadaReader reader;
		private readonly List<CSClass> classesStandardList;
		private readonly List<CSClass> classesBenchrestList;
		private readonly List<CSClass> classesArcheryList;
		private readonly List<CSClass> classesInjuredList;
		/// <summary>
		/// Stays empty until a folder is chosen; with an empty path the existence checks look for
		/// "\person.xml" and "\club.xml".
		/// </summary>
		private string sPath = "";
		/// <summary>
		/// Set by any error-type log entry or by an exception in the worker; decides whether "Keine
		/// Fehler..." is appended.
		/// </summary>
		private bool hasStadaError;
		private ApplicationContexts _ApplicationContext;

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

		public enum ApplicationContexts
		{
			MemberReport = 10,MemberChampion = 11, ChampionShot= 20
		}
		/// <summary>
		/// The setter only changes the commit button caption: ChampionShot gets its own text, and
		/// every other context gets the default caption. It relies on btCommit already existing, so
		/// it is only usable after the constructor has run.
		/// </summary>
		public ApplicationContexts ApplicationContext
		{
			get => _ApplicationContext;
			set
			{
				_ApplicationContext = value;
				if(_ApplicationContext == ApplicationContexts.ChampionShot)
				{
					btCommit.Text = "Stammdaten übernehmen";
				}
				else
				{
					btCommit.Text = "Schließen && eingelesene Daten anzeigen";
				}
			}
		}
		/// <summary>
		/// Filled by the worker thread; callers should read it only after the dialog closes with
		/// OK.
		/// </summary>
		public XmlDataSource DataSource { get; } = new();

		/// <summary>
		/// Constructor for the XmlReadDialog
		/// </summary>
		/// <param name="allClasses">list of all classes from all disciplines</param>
		public XmlReadDialog(List<CSClass> allClasses)
        {
			InitializeComponent();
			LayoutMdi(MdiLayout.Cascade);
            DialogResult = DialogResult.Cancel;
			// CLS_ID 0 is split into non-injured and injured lists, while 1 and 2 keep only
			// non-injured classes; an injured class with CLS_ID 1, or any class with another ID,
			// ends up in no list.
			classesStandardList = allClasses.Where(c => c.CLS_ID == 0 && !c.Injured).ToList();
			classesInjuredList = allClasses.Where(c => c.CLS_ID == 0 && c.Injured).ToList();
			classesBenchrestList = allClasses.Where(c => c.CLS_ID == 1 && !c.Injured).ToList();
			classesArcheryList = allClasses.Where(c => c.CLS_ID == 2 && !c.Injured).ToList();

			addLogEntryDelegate = new AddLogEntry(ShowLogEntry);
			backgroundworker.DoWork += ReadStammData;
			backgroundworker.RunWorkerCompleted += ReadStammDataCompleted;
		}

		/// <summary>
		/// Select folder with xml files
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectPath_Click(object sender, EventArgs e)
		{
			// On cancel, sPath keeps its previous value.
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				sPath = folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Read xml files selected in directory.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadFiles_Click(object sender, EventArgs e)
		{
			readingStarttime = DateTime.Now;
			hasStadaError = false;
			// Selecting all text and replacing it with an empty string clears the log from any
			// earlier run.
			rtbError.SelectAll();
			rtbError.SelectedText = "";
			reader?.LogEntryList.Clear();
			if (!File.Exists(sPath + "\\person.xml"))
			{
				MessageBox.Show(this, "Datei \"person.xml\" nicht vorhanden!", "Verzeichnis-Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			if (!File.Exists(sPath + "\\club.xml"))
			{
				MessageBox.Show(this, "Datei \"club.xml\" nicht vorhanden!", "Verzeichnis-Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// Hosted as a non-top-level child that is maximised over the dialog, so it covers the
			// content while reading runs.
			waitingForm = new() { TopLevel = false, Parent = this, WindowState = FormWindowState.Maximized };
			waitingForm.Show("Stammdaten werden eingelesen");
			waitingForm.Refresh();

			backgroundworker.WorkerSupportsCancellation = true;
			// A click while a read is still running does not start a second run.
			if (!backgroundworker.IsBusy)
			{
				backgroundworker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Read stamm data from xml files
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadStammData(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread, and the class lists passed here come from the
			// constructor.
			reader = new XmlStadaReader(sPath, null, classesStandardList, classesInjuredList, classesBenchrestList, classesArcheryList);
			DataSource.ClubList = reader.GetClubObjects();
			DataSource.PersonList = reader.GetPersonObjects();
			// add xml error messages, if any
			foreach (LogEntry logEntry in reader.LogEntryList)
			{
				Console.WriteLine(logEntry.LogType + " - " + logEntry.LogText);
				// Invoke blocks until ShowLogEntry has finished, so entries appear in list order
				// and hasStadaError is already up to date when the completion handler runs.
				Invoke(addLogEntryDelegate, logEntry);
			}
			reader = null;
		}

		/// <summary>
		/// All data read
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadStammDataCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Only the Minutes and Seconds components are shown, so 75 seconds displays as "1:15"
			// and 1 h 2 min 5 s displays as "2:05".
			TimeSpan ts = DateTime.Now - readingStarttime;
			lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: " + ts.Minutes + ":" + ts.Seconds.ToString("00");
			// An exception thrown in ReadStammData arrives here; its message is appended in bold
			// and commit stays disabled.
			if (e.Error != null)
			{
				hasStadaError = true;
				rtbError.Select(rtbError.Text.Length, 0);
				rtbError.SelectionFont = fontStandardBold;
				rtbError.SelectedText = e.Error.Message + Environment.NewLine;
				waitingForm.Finish();
				btCommit.Enabled = false;
				return;
			}
			// Only error types set the flag, so a run that produced warnings alone still reports
			// "Keine Fehler...".
			if (!hasStadaError)
			{
				rtbError.Select(rtbError.Text.Length, 0);
				rtbError.SelectionFont = fontStandardBold;
				rtbError.SelectedText = "Keine Fehler...";
			}
			waitingForm.Finish();
			// Commit is enabled even when error entries were logged; only a worker exception keeps
			// it disabled.
			btCommit.Enabled = true;
		}

		/// <summary>
		/// Commit button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Commit_Click(object sender, EventArgs e)
		{
			// Saving is optional; even if saving fails, the dialog still closes with OK because
			// the data has already been read.
			if(MessageBox.Show(this,"Möchten Sie die Einlese-Protokolle speichern?", "Protokolle speichern", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					rtbError.SaveFile(sPath + "\\Fehlerprotokoll.rtf", RichTextBoxStreamType.RichText);
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Die Protokolle konnten nicht im Stammdaten-Verzeichnis gespeichert werden!", "Protokolle speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogResult = DialogResult.OK;
					Close();
					return;
				}
				MessageBox.Show(this, "Die Protokolle wurden im Stammdaten-Verzeichnis gespeichert.", "Protokolle speichern", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Abort button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Abort_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Show log entry after data load error
		/// </summary>
		/// <param name="logEntry"></param>
		private void ShowLogEntry(LogEntry logEntry)
		{
			// Each case moves the caret to the end with a zero-length selection, sets the font for
			// the text about to be inserted, and appends by assigning SelectedText. Headers are
			// underlined with dashes, detail lines are tab-indented, and member errors and
			// warnings add their XML source on an indented line. Only GeneralError, ClubError,
			// ClubErrorDetail, MemberError and MemberErrorDetail set hasStadaError.
			switch (logEntry.LogType)
			{
				case LogEntry.LogTypes.Header:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine + "---------------" + Environment.NewLine;
					break;
				case LogEntry.LogTypes.GeneralError:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
					hasStadaError = true;
					break;
				case LogEntry.LogTypes.ClubHeader:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine + "---------------" + Environment.NewLine;
					break;
				case LogEntry.LogTypes.ClubError:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
					hasStadaError = true;
					break;
				case LogEntry.LogTypes.ClubErrorDetail:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandard;
					rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
					hasStadaError = true;
					break;
				case LogEntry.LogTypes.ClubWarning:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
					break;
				case LogEntry.LogTypes.ClubWarningDetail:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandard;
					rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
					break;
				case LogEntry.LogTypes.MemberHeader:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					// Two leading blank lines set each member block apart from the preceding club
					// output.
					rtbError.SelectedText = Environment.NewLine + Environment.NewLine + logEntry.LogText + Environment.NewLine + "---------------" + Environment.NewLine;
					break;
				case LogEntry.LogTypes.MemberError:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandard;
					rtbError.SelectedText = "\t" + logEntry.LogXmlSource + Environment.NewLine;
					hasStadaError = true;
					break;
				case LogEntry.LogTypes.MemberWarning:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandardBold;
					rtbError.SelectedText = logEntry.LogText + Environment.NewLine;
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandard;
					rtbError.SelectedText = "\t" + logEntry.LogXmlSource + Environment.NewLine;
					break;
				case LogEntry.LogTypes.MemberErrorDetail:
					rtbError.Select(rtbError.Text.Length, 0);
					rtbError.SelectionFont = fontStandard;
					rtbError.SelectedText = "\t" + logEntry.LogText + Environment.NewLine;
					hasStadaError = true;
					break;
				// Detail entries, and any type not listed here, are not shown.
				case LogEntry.LogTypes.ClubDetail:
				case LogEntry.LogTypes.MemberDetail:
					break;
			}
		}

		/// <summary>
		/// Disposes the designer component container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a top panel holds the path and read buttons, a bottom panel holds the
		/// time label, abort and commit, and the log tab fills the rest; commit starts disabled
		/// until a read completes.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(XmlReadDialog));
			panel1 = new Panel();
			btReadFiles = new Button();
			btSelectPath = new Button();
			label1 = new Label();
			panel2 = new Panel();
			btAbort = new Button();
			lblTime = new Label();
			btCommit = new Button();
			folderBrowserDialog = new FolderBrowserDialog();
			tabControl1 = new TabControl();
			tabPageError = new TabPage();
			rtbError = new RichTextBox();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			tabControl1.SuspendLayout();
			tabPageError.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = Color.White;
			panel1.Controls.Add(btReadFiles);
			panel1.Controls.Add(btSelectPath);
			panel1.Controls.Add(label1);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(868, 75);
			panel1.TabIndex = 0;
			// 
			// btReadFiles
			// 
			btReadFiles.BackColor = Color.FromArgb(162, 199, 255);
			btReadFiles.FlatStyle = FlatStyle.Flat;
			btReadFiles.ImageAlign = ContentAlignment.MiddleLeft;
			btReadFiles.Location = new Point(419, 39);
			btReadFiles.Name = "btReadFiles";
			btReadFiles.Size = new Size(149, 23);
			btReadFiles.TabIndex = 14;
			btReadFiles.Text = "Stammdaten prüfen";
			btReadFiles.UseVisualStyleBackColor = false;
			btReadFiles.Click += ReadFiles_Click;
			// 
			// btSelectPath
			// 
			btSelectPath.BackColor = Color.FromArgb(162, 199, 255);
			btSelectPath.FlatStyle = FlatStyle.Flat;
			btSelectPath.Image = (Image)resources.GetObject("btSelectPath.Image");
			btSelectPath.ImageAlign = ContentAlignment.MiddleLeft;
			btSelectPath.Location = new Point(419, 10);
			btSelectPath.Name = "btSelectPath";
			btSelectPath.Size = new Size(149, 23);
			btSelectPath.TabIndex = 13;
			btSelectPath.Text = "Verzeichnis auswählen";
			btSelectPath.TextAlign = ContentAlignment.MiddleRight;
			btSelectPath.UseVisualStyleBackColor = false;
			btSelectPath.Click += SelectPath_Click;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Size = new Size(362, 13);
			label1.TabIndex = 12;
			label1.Text = "Stammdaten-Verzeichnis (person.xml und club.xml müssen vorhanden sein):";
			// 
			// panel2
			// 
			panel2.BackColor = Color.White;
			panel2.Controls.Add(btAbort);
			panel2.Controls.Add(lblTime);
			panel2.Controls.Add(btCommit);
			panel2.Dock = DockStyle.Bottom;
			panel2.Location = new Point(0, 514);
			panel2.Name = "panel2";
			panel2.Size = new Size(868, 37);
			panel2.TabIndex = 1;
			// 
			// btAbort
			// 
			btAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btAbort.BackColor = Color.FromArgb(162, 199, 255);
			btAbort.FlatStyle = FlatStyle.Flat;
			btAbort.ImageAlign = ContentAlignment.MiddleLeft;
			btAbort.Location = new Point(474, 6);
			btAbort.Name = "btAbort";
			btAbort.Size = new Size(125, 23);
			btAbort.TabIndex = 17;
			btAbort.Text = "Abbrechen";
			btAbort.UseVisualStyleBackColor = false;
			btAbort.Click += Abort_Click;
			// 
			// lblTime
			// 
			lblTime.AutoSize = true;
			lblTime.Location = new Point(12, 11);
			lblTime.Name = "lblTime";
			lblTime.Size = new Size(245, 13);
			lblTime.TabIndex = 16;
			lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: 0:00";
			// 
			// btCommit
			// 
			btCommit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btCommit.BackColor = Color.FromArgb(162, 199, 255);
			btCommit.Enabled = false;
			btCommit.FlatStyle = FlatStyle.Flat;
			btCommit.ImageAlign = ContentAlignment.MiddleLeft;
			btCommit.Location = new Point(605, 6);
			btCommit.Name = "btCommit";
			btCommit.Size = new Size(251, 23);
			btCommit.TabIndex = 15;
			btCommit.Text = "Schließen && eingelesene Daten anzeigen";
			btCommit.UseVisualStyleBackColor = false;
			btCommit.Click += Commit_Click;
			// 
			// folderBrowserDialog
			// 
			folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPageError);
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.Location = new Point(0, 75);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(868, 439);
			tabControl1.TabIndex = 2;
			// 
			// tabPageError
			// 
			tabPageError.Controls.Add(rtbError);
			tabPageError.Location = new Point(4, 22);
			tabPageError.Name = "tabPageError";
			tabPageError.Padding = new Padding(3);
			tabPageError.Size = new Size(860, 413);
			tabPageError.TabIndex = 1;
			tabPageError.Text = "Fehler-Protokoll";
			tabPageError.UseVisualStyleBackColor = true;
			// 
			// rtbError
			// 
			rtbError.Dock = DockStyle.Fill;
			rtbError.Location = new Point(3, 3);
			rtbError.Name = "rtbError";
			rtbError.Size = new Size(854, 407);
			rtbError.TabIndex = 0;
			rtbError.Text = "";
			// 
			// XmlReadDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(868, 551);
			Controls.Add(tabControl1);
			Controls.Add(panel2);
			Controls.Add(panel1);
			IsMdiContainer = true;
			Name = "XmlReadDialog";
			Text = "Stammdaten einlesen";
			WindowState = FormWindowState.Maximized;
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			tabControl1.ResumeLayout(false);
			tabPageError.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
