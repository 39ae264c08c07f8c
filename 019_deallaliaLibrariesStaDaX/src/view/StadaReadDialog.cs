/*
 * Lets the user pick a master-data source and loads it in the background: an HTML file under a
 * SYROVAN licence, otherwise a directory holding person.xml and club.xml. Picking a path at once
 * calls ReadStadaFiles, which checks the files, shows a WaitingForm and starts the
 * BackgroundWorker. The worker fills ClubList, PersonList and LogEntryList. The completion handler
 * then checks them on the UI thread, writes icon-tagged lines to the list view and enables the
 * commit button only when the data can be used. Within this class, only Commit_Click closes the
 * dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.StaDaX.data;
using de.allalia.Libraries.StaDaX.reader;
using Club = de.allalia.ChampionSeries.Framework.Objects.StaticData.Club;
using Person = de.allalia.ChampionSeries.Framework.Objects.StaticData.Person;

namespace de.allalia.Libraries.StaDaX.view;

public partial class StadaReadDialog : Form
{
	/// <summary>
	/// Setting ApplicationContext to ChampionShot changes only the commit button's caption; every
	/// other value restores the default caption.
	/// </summary>
	public enum ApplicationContexts
	{
		MemberReport = 10,
		MemberChampion = 11,

		ChampionShot = 20
	}

	//callback to load data in the background
	private readonly BackgroundWorker backgroundworker = new();
	/// <summary>
	/// Set when a read starts and subtracted in ReadStammDataCompleted to show the elapsed time.
	/// </summary>
	private DateTime readingStarttime;
	/// <summary>
	/// If the picker is cancelled, this keeps the previous selection, and that path is read again.
	/// </summary>
	private string sPath = "";
	private WaitingForm waitingForm;
	/// <summary>
	/// Lives only for one worker run and is cleared at the end of ReadStammDataWorker.
	/// </summary>
	private IStadaReader reader;
	private readonly List<CSClass> classesStandardList;
	private readonly List<CSClass> classesBenchrestList;
	private readonly List<CSClass> classesArcheryList;
	private readonly List<CSClass> classesInjuredList;
	/// <summary>
	/// Assigned only under a SYROVAN licence, and null otherwise; only the SYROVAN reader branch
	/// uses it.
	/// </summary>
	private readonly List<CSClass> classesSYROVANList;
	/// <summary>
	/// Reset to true before every read and passed only to the SYROVAN reader.
	/// </summary>
	private bool useChecksum = true;
	private bool hasStadaError;
	private bool hasCriticalStadaError;
	private List<Club> clubList;
	private List<Person> personList;
	private ApplicationContexts _ApplicationContext;

	private readonly ToolTip ttCopy = new();

	public List<Club> ClubList
	{
		get => clubList;
		set => clubList = value;
	}
	public List<Person> PersonList
	{
		get => personList;
		set => personList = value;
	}
	public List<LogEntry> LogEntryList { get; set; } = new();
	/// <summary>
	/// The setter overwrites the caption set by the constructor in update mode, so whichever is
	/// applied last wins.
	/// </summary>
	public ApplicationContexts ApplicationContext
	{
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
		get => _ApplicationContext;
	}

	/// <summary>
	/// Splits the classes by CLS_ID: 0 gives standard and injured, 1 gives benchrest and 2 gives
	/// archery, and only CLS_ID 0 is split by Injured. Under SYROVAN, an empty allClasses makes
	/// First throw InvalidOperationException.
	/// </summary>
	public StadaReadDialog(List<CSClass> allClasses, bool bUpdateMode)
	{
		InitializeComponent();
		this.Icon = Icon.FromHandle(Properties.Resources.vista_tools.GetHicon());
		this.LayoutMdi(MdiLayout.Cascade);
		// Cancel is the default, so closing the window any way other than Commit_Click reports
		// Cancel.
		this.DialogResult = DialogResult.Cancel;
		classesStandardList = allClasses.Where(c => c.CLS_ID == 0 && !c.Injured).ToList();
		if(LicenceHost.CurrentLicence.IsSYROVAN)
		{
			// Two entries: the class with the earliest MinDate and the class with the latest
			// MaxDate, which may be the same class.
			classesSYROVANList = [allClasses.OrderBy(x => x.MinDate).First(), allClasses.OrderByDescending(x => x.MaxDate).First()];
		}
		classesInjuredList = allClasses.Where(c => c.CLS_ID == 0 && c.Injured).ToList();
		classesBenchrestList = allClasses.Where(c => c.CLS_ID == 1 && !c.Injured).ToList();
		classesArcheryList = allClasses.Where(c => c.CLS_ID == 2 && !c.Injured).ToList();
		//WSB specific Sportpass field
		if(LicenceHost.CurrentLicence.IsWSB)
		{
			cbWSBOnlyWithSportpass.Visible = true;
			cbWSBOnlyWithSportpass.Checked = true;
		}
		backgroundworker.DoWork += ReadStammDataWorker;
		backgroundworker.RunWorkerCompleted += ReadStammDataCompleted;
		if(bUpdateMode)
			btCommit.Text = "Stammdaten überprüfen";

		lblFileInfo.Text = LicenceHost.CurrentLicence.IsSYROVAN
			? "Stammdaten-Datei (HTML-Datei aus eVEWA) auswählen:"
			: "Stammdaten-Verzeichnis (person.xml und club.xml müssen vorhanden sein):";
		ttCopy.SetToolTip(btCopy, "Fehler in die Zwischenablage kopieren");
	}

	/// <summary>
	/// The image indexes follow imageListStatus: 0 ok, 1 warn, 2 error, 3 info.
	/// </summary>
	private void AddInfoLog(string sMessage)
	{
		listView1.Items.Add(sMessage, 3);
	}

	private void AddOKLog(string sMessage)
	{
		listView1.Items.Add(sMessage, 0);
	}

	private void AddWarningLog(string sMessage)
	{
		listView1.Items.Add(sMessage, 1);
	}

	private void AddErrorLog(string sMessage)
	{
		listView1.Items.Add(sMessage, 2);
	}

	private void SelectPath_Click(object sender, EventArgs e)
	{
		if(LicenceHost.CurrentLicence.IsSYROVAN)
		{
			using OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			openFileDialog.Filter = "html-Dateien (*.html)|*.html";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				sPath = openFileDialog.FileName;
				lDirectory.Text = "Datei: " + sPath;
			}
		}
		else
		{
			if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				sPath = folderBrowserDialog.SelectedPath;
				lDirectory.Text = "Verzeichnis: " + sPath;
			}
		}
		Thread.Sleep(250);
		// Runs even when the picker was cancelled, so cancelling reloads the last chosen path.
		ReadStadaFiles(sender, e);
	}

	private void ReadStadaFiles(object sender, EventArgs e)
	{
		readingStarttime = DateTime.Now;
		hasStadaError = false;
		hasCriticalStadaError = false;
		useChecksum = true;
		// Clears the previous run's lines and flags so each read reports on its own.
		listView1.Items.Clear();
		// No existence check is done here for the SYROVAN file.
		if(!LicenceHost.CurrentLicence.IsSYROVAN)
		{
			if(!File.Exists(sPath + "\\person.xml"))
			{
				AddErrorLog("Datei \"person.xml\" nicht vorhanden!");
				AddErrorLog("Die Stammdatendatei(en) sind fehlerhaft. Die Stammdaten können nicht eingelesen werden.");
				btCommit.Enabled = false;
				return;
			}
			AddOKLog("Datei \"person.xml\" gefunden.");

			if(!File.Exists(sPath + "\\club.xml"))
			{
				AddErrorLog("Datei \"club.xml\" nicht vorhanden!");
				AddErrorLog("Die Stammdatendatei(en) sind fehlerhaft. Die Stammdaten können nicht eingelesen werden.");
				btCommit.Enabled = false;
				return;
			}
			AddOKLog("Datei \"club.xml\" gefunden.");
		}
		// Embedded as a non-top-level child that fills the dialog; ReadStammDataCompleted calls
		// Finish on it.
		waitingForm = new WaitingForm
		{
			TopLevel = false,
			Parent = this,
			WindowState = FormWindowState.Maximized
		};
		waitingForm.Show("Stammdaten werden eingelesen");
		waitingForm.Refresh();
		backgroundworker.WorkerSupportsCancellation = true;
		// A request made while a read is still running starts no second run; only the running one
		// completes.
		if(!backgroundworker.IsBusy)
		{
			backgroundworker.RunWorkerAsync();
		}
	}

	/// <summary>
	/// Runs on the worker thread, and an exception thrown here arrives as e.Error in
	/// ReadStammDataCompleted.
	/// </summary>
	private void ReadStammDataWorker(object sender, DoWorkEventArgs e)
	{
		if(LicenceHost.CurrentLicence.IsSYROVAN)
		{
			reader = new SyrovanStadaReader(sPath, useChecksum, classesSYROVANList);
		}
		else
		{
			reader = new XmlStadaReader(sPath, null, classesStandardList, classesInjuredList, classesBenchrestList, classesArcheryList, cbWSBOnlyWithSportpass.Checked);
		}
		// Clubs are read before persons, and LogEntryList is taken only after both calls.
		ClubList = reader.GetClubObjects();
		PersonList = reader.GetPersonObjects();
		LogEntryList = reader.LogEntryList;
		reader = null;
	}

	private void ReadStammDataCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// Only the Minutes component is shown, so hours drop out: 75 s shows "1:15", and 1 h 2 min
		// 5 s shows "2:05".
		TimeSpan timeTaken = DateTime.Now - readingStarttime;
		lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: " + timeTaken.Minutes + ":" + timeTaken.Seconds.ToString("00");
		waitingForm.Finish();
		if(e.Error != null)
		{
			AddErrorLog(e.Error.Message);
			AddErrorLog("Die Stammdatendatei(en) sind fehlerhaft. Die Stammdaten können nicht eingelesen werden.");
			btCommit.Enabled = false;
			return;
		}
		// The checks run in a fixed order, where the first failing one disables commit and
		// returns: empty clubs, empty persons, then a GeneralError. Member or club errors still
		// allow commit, with a warning.
		hasCriticalStadaError = LogEntryList.Any(log => log.LogType == LogEntry.LogTypes.GeneralError);
		hasStadaError = LogEntryList.Any(log => log.LogType is LogEntry.LogTypes.MemberError or LogEntry.LogTypes.ClubError);
		// Only the three error types are listed here; entries of any other type are not shown.
		foreach(LogEntry log in LogEntryList)
		{
			switch(log.LogType)
			{
				case LogEntry.LogTypes.MemberError:
					AddErrorLog(log.LogText);
					break;
				case LogEntry.LogTypes.ClubError:
					AddErrorLog(log.LogText);
					break;
				case LogEntry.LogTypes.GeneralError:
					AddErrorLog(log.LogText);
					break;
			}
		}
		if(ClubList.Count == 0)
		{
			if(LicenceHost.CurrentLicence.IsSYROVAN)
			{
				AddErrorLog("Fehler bei der Übernahme der Vereinsdaten. Kontaktieren Sie bitte den Support.");
			}
			else
			{
				AddErrorLog("Die Stammdaten (club.xml) enthalten keine Vereinsdatensätze. Die Stammdaten können nicht eingelesen werden.");
			}
			btCommit.Enabled = false;
			return;
		}
		if(PersonList.Count == 0)
		{
			if(LicenceHost.CurrentLicence.IsSYROVAN)
			{
				AddErrorLog("Die Stammdatendatei enthält keine (korrekten) Mitgliederdatensätze. Die Stammdaten können nicht eingelesen werden.");
			}
			else
			{
				AddErrorLog("Die Stammdaten (person.xml) enthalten keine Mitgliederdatensätze. Die Stammdaten können nicht eingelesen werden.");
			}
			btCommit.Enabled = false;
			return;
		}
		// A GeneralError blocks committing even when clubs and persons were read.
		if(hasCriticalStadaError)
		{
			AddErrorLog("Die Stammdatendatei(en) sind fehlerhaft. Die Stammdaten können nicht eingelesen werden.");
			btCommit.Enabled = false;
			return;
		}
		// Faulty records are left out, but the rest can still be committed.
		if(hasStadaError)
		{
			AddWarningLog("Fehler in einzelnen Stammdateneinträgen gefunden, Details können den vorangegangenen Logeinträgen entnommen werden. Diese fehlerhaften Datensätze können nicht eingelesen werden.");
			AddInfoLog("Wenn Sie die ürbigen Datensätze einlesen möchten, bitte die entsprechende Schaltfläche unterhalb dieser Liste klicken.");
			btCommit.Enabled = true;
			btCopy.Enabled = true;
			return;
		}
		AddOKLog("Keine Fehler gefunden. Stammdaten bereit zum Einlesen.");
		AddInfoLog("Bitte zum Einlesen der Stammdaten die entsprechende Schaltfläche unterhalb dieser Liste klicken.");
		btCommit.Enabled = true;
		btCopy.Enabled = true;
	}

	private void Commit_Click(object sender, EventArgs e)
	{
		this.DialogResult = DialogResult.OK;
		Close();
	}

	private void Abort_Click(object sender, EventArgs e)
	{
		this.DialogResult = DialogResult.Cancel;
		Close();
	}

	private void Copy_Click(object sender, EventArgs e)
	{
		// Joins the text of every log entry, of any type, not just errors. If the result is empty,
		// the clipboard is left unchanged.
		string text = string.Join(Environment.NewLine, LogEntryList.Select(err => err.LogText));
		if(!string.IsNullOrEmpty(text))
		{
			Clipboard.SetText(text);
		}
	}
}
