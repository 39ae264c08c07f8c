/*
 * Provides the configurator's data objects for class sets, contests, start-plan entries and
 * projects, each backed by the static DB_* accessors or by shared control tables. ClassSet fills
 * its ordered class list and its CLA_ID lookup from the database for its CLS_ID. Contest resolves
 * its class and discipline through ClassSetControl and DisciplineControl. ContestStartplan adds
 * timing and stand data and counts starters, teams, shots and series on first read. CSProject
 * names a new project directory, copies the database template into it, stores licence data in its
 * settings and opens it, removing the directory again when a step fails, and it chooses backup
 * file names inside that directory.
 */
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup.project;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DateTime = System.DateTime;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class ClassSet : AbstractClassSet
    {
        public ClassSet()
            : base()
        {

        }

        /// <summary>
        /// Rebuilds both collections from DB_Classes.GetClasses for this set's CLS_ID.
        /// SortedClasses keeps the database order, and Classes maps each CLA_ID to the same
        /// objects. A repeated CLA_ID in the result makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, CSClass> InitClasses()
        {
            // Clearing the previous instances before replacing them also empties them for any
            // caller that still holds those references.
            if( SortedClasses != null ) SortedClasses.Clear();
            if( Classes != null ) Classes.Clear();

            SortedClasses = new List<CSClass>();
            Classes = new Dictionary<int, CSClass>();

            SortedClasses = db.DB_Classes.GetClasses( this.CLS_ID );
            foreach( CSClass cl in SortedClasses )
            {
                Classes.Add( cl.CLA_ID, cl );
            }

            return Classes;
        }

        /// <summary>
        /// Delegates to the database with this set's CLS_ID, so the answer does not depend on what
        /// InitClasses has loaded.
        /// </summary>
        public override CSClass GetClassByAge(DateTime birth, ObjectConstants.DB.Sex sex)
        {
            return DB_Classes.GetClassByAge(this.CLS_ID, birth, sex);
        }
    }

    public class Contest : AbstractContest, IComparable<Contest>
    {
        public Contest( BaseContest refContest )
            : base( refContest )
        { }

        public Contest()
            : base()
        {
        }

        /// <summary>
        /// Resolved from the shared class table on every read, so the class must already be loaded
        /// there under CLA_ID; the contest itself stores only the key.
        /// </summary>
        public override CSClass Class
        {
            get { return ClassSetControl.Classes [CLA_ID]; }
        }

        /// <summary>
        /// Like Class, the contest holds only DIS_ID, and the shared discipline table must contain
        /// that key.
        /// </summary>
        public override AbstractDiscipline Discipline
        {
            get { return DisciplineControl.Disciplines [DIS_ID]; }
        }

        /// <summary>
        /// Fetches the record again by CON_ID and copies back the six identifying and label fields;
        /// any other state, including fields of derived classes, keeps its current value.
        /// </summary>
        public override void Reload()
        {
            Contest reload = DB_Contest.GetContest( CON_ID );
            this.CON_ID = reload.CON_ID;
            this.CLA_ID = reload.CLA_ID;
            this.DIS_ID = reload.DIS_ID;
            this.Code = reload.Code;
            this.Label = reload.Label;
            this.PrintLabel = reload.PrintLabel;
        }

        /// <summary>
        /// Funktion um Wettkampfobjekte nach ihrem Code zu sortieren
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo( Contest other )
        {
            // other must be non-null, since its Code is read directly.
            return Code.CompareTo( other.Code );
        }

        public Contest Clone()
        {
            // MemberwiseClone keeps the runtime type, so cloning a ContestStartplan yields a
            // ContestStartplan. The copy is shallow and shares referenced objects such as
            // SecondRun.
            return ( Contest )MemberwiseClone();
        }
    }

    /// <summary>
    /// In the duration, shot and series fields a value below 1 means not yet loaded, and in the
    /// counter fields -1 means the same; the getters then query the database and cache the result.
    /// </summary>
    public class ContestStartplan : Contest
    {
        public string Begin { get; set; }
        private int _duration;
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        private int _stands;
        public int Stands
        {
            get { return _stands; }
            set { _stands = value; }
        }
        private string _manual_stands_txt;
        public string ManualStandsTxt
        {
            get { return _manual_stands_txt; }
            set { _manual_stands_txt = value; }
        }
        private int _used_stands;
        public int UsedStands
        {
            get { return _used_stands; }
            set { _used_stands = value; }
        }
        /// <summary>
        /// Builds stand labels from a numeric stand list, taken either as 1..UsedStands or parsed
        /// from ManualStandsTxt, then expands each number according to the discipline's sport type.
        /// Example: UsedStands 2 with Archery_AD gives 1A, 1B, 1C, 1D, 2A, 2B, 2C, 2D; with Default
        /// it gives 1, 2.
        /// </summary>
        public List<string> GenerateStandList()
        {
            List<string> standList;
            List<int> manualStands;

            // Manual text wins whenever it is present, and UsedStands -1 also forces the text path
            // even when the text is empty. UsedStands 0 yields an empty list, and any other
            // negative value makes Enumerable.Range throw.
            if( string.IsNullOrEmpty( _manual_stands_txt ) && _used_stands != -1 )
            {
                manualStands = Enumerable.Range( 1, _used_stands ).ToList();
            }
            else
            {
                // The parser's upper bound is the highest stand found in the same text.
                StartplanEntry sentry = new StartplanEntry();
                manualStands = sentry.GenerateStandsListNumeric( _manual_stands_txt, sentry.GetMaxStand( _manual_stands_txt ) );
                sentry.Dispose();
            }

            // Discipline is looked up in DisciplineControl, so the discipline for DIS_ID must be
            // loaded before stands are generated.
            switch( this.Discipline.SportType )
            {
                case SportType.Blowgun_AB:
                    // A null numeric list passes through as a null result in every branch.
                    standList = manualStands?
                        .SelectMany( i => "AB".Select( letter => string.Format( "{0}{1}", i, letter ) ) )
                        .ToList();
                    break;
                case SportType.Archery_AD:
                    standList = manualStands?
                        .SelectMany( i => "ABCD".Select( letter => string.Format( "{0}{1}", i, letter ) ) )
                        .ToList();
                    break;
                case SportType.Archery_AF:
                    standList = manualStands?
                        .SelectMany( i => "ABCDEF".Select( letter => string.Format( "{0}{1}", i, letter ) ) )
                        .ToList();
                    break;
                case SportType.Default:
                default:
                    standList = manualStands?.ConvertAll( i => i.ToString() );
                    break;
            }

            return standList;
        }

        private int _break;
        public int Break
        {
            get { return _break; }
            set { _break = value; }
        }
        private int _electronicTargetDuration;
        public int ElectronicTargetDuration
        {
            get
            {
                // A stored value of 0 counts as not loaded, so a discipline whose database value
                // is below 1 is queried again on every read.
                if( _electronicTargetDuration < 1 )
                {
                    _electronicTargetDuration = DB_Disciplines.GetElectronicTargetDuration( this );
                }
                return _electronicTargetDuration;
            }
            set { _electronicTargetDuration = value; }
        }
        private int _shotCount;
        public int ShotCount
        {
            get
            {
                // Same below-1 rule; this query receives the whole contest, while SeriesCount
                // passes only CON_ID.
                if( _shotCount < 1 )
                {
                    _shotCount = DB_Disciplines.GetShotCount( this );
                }
                return _shotCount;
            }
            set { _shotCount = value; }
        }
        private int _seriesCount;
        public int SeriesCount
        {
            get
            {
                if( _seriesCount < 1 )
                {
                    _seriesCount = DB_Disciplines.GetSeriesCount( this.CON_ID );
                }
                return _seriesCount;
            }
            set { _seriesCount = value; }
        }
        public string Date { get; set; }

        public DateTime StartDate { get; set; }

        public string Location { get; set; }

        private int _starts = -1;
        /// <summary>
        /// Counts first-run starters of the super contest on first read. Setting -1 discards the
        /// cached count, and the next read queries again.
        /// </summary>
        public int Starts1stRun
        {
            get
            {
                if( _starts == -1 )
                {
                    _starts = DB_Starter.CountStarterFromSuperContest( CON_ID, true );
                }
                return _starts;
            }
            set
            {
                _starts = value;
            }
        }

        private int _teams = -1;
        /// <summary>
        /// Read-only and cached after the first query, so teams added later are not reflected by
        /// this instance.
        /// </summary>
        public int CountTeams
        {
            get
            {
                if( _teams == -1 )
                {
                    _teams = DB_Teams.CountTeams( this.CON_ID );
                }
                return _teams;
            }
        }

        private int _startsInContest = -1;
        /// <summary>
        /// Counted for this contest's own CON_ID, unlike Starts1stRun, and cached for the lifetime
        /// of the instance.
        /// </summary>
        public int CountStarter
        {
            get
            {
                if( _startsInContest == -1 )
                {
                    _startsInContest = DB_Starter.CountContestStarter( this.CON_ID, true );
                }
                return _startsInContest;
            }

        }

        /// <summary>
        /// Filled only by the single-argument constructor; it stays null otherwise.
        /// </summary>
        public ContestStartplan SecondRun { get; set; }

        public ContestStartplan()
            : base()
        {
        }

        /// <summary>
        /// Loads the first run into this object through the two-argument constructor, then loads
        /// the second run of the same contest as a separate object.
        /// </summary>
        public ContestStartplan( int con_id )
            : this( con_id, false )
        {
            SecondRun = DB_Contest.GetContestStartplan( con_id, true );
        }

        /// <summary>
        /// Copies the fetched record's fields into this instance. The lazily loaded counts,
        /// durations and SecondRun are not copied; they load on demand or stay null.
        /// </summary>
        public ContestStartplan( int con_id, bool secondRun )
            : base()
        {
            ContestStartplan cs = de.allalia.ChampionSeries.Modules.Configurator.db.DB_Contest.GetContestStartplan( con_id, secondRun );
            Code = cs.Code;
            CON_ID = cs.CON_ID;
            CLA_ID = cs.CLA_ID;
            DIS_ID = cs.DIS_ID;
            Label = cs.Label;
            PrintLabel = cs.PrintLabel;
            Begin = cs.Begin;
            Duration = cs.Duration;
            Stands = cs.Stands;
            UsedStands = cs.UsedStands;
            ManualStandsTxt = cs.ManualStandsTxt;
            Break = cs.Break;
            Date = cs.Date;
            StartDate = cs.StartDate;
            Location = cs.Location;
        }
    }

    public class ContestStartplanElement : Contest
    {
        public System.Drawing.Color ForeColor { get; set; }
        public bool IsSuperNode { get; set; }
        public int SuperContest { get; set; }
        public SQLiteDataAdapter DataAdapter { get; set; }
        public SQLiteDataAdapter DataAdapter2ndRun { get; set; }
        /// <summary>
        /// Copies only the six base contest fields; the display and adapter properties start at
        /// their defaults.
        /// </summary>
        public ContestStartplanElement( BaseContest contest )
        {
            CON_ID = contest.CON_ID;
            CLA_ID = contest.CLA_ID;
            DIS_ID = contest.DIS_ID;
            Code = contest.Code;
            Label = contest.Label;
            PrintLabel = contest.PrintLabel;
        }
        public override string ToString()
        {
            // Ordinary contests show their code in parentheses and super nodes show it bare, so
            // code K1 becomes (K1) unless IsSuperNode is set.
            return ( !IsSuperNode ? "(" + Code + ")" : Code );
        }
    }

    public class BELTELIOTeam : Team
    {
        public string ClubNumber { get; set; }

        public BELTELIOTeam( Team refTeam ) : base( refTeam )
        {
        }
    }

    public class CSProject : IProject
    {
        private DateTime _lastChanged;
        private bool _created = false;

        public string Name { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Reads and writes LastChanged as dd.MM.yyyy in the invariant culture. Setting any other
        /// shape makes ParseExact throw FormatException, and the string form drops the time of day.
        /// </summary>
        public string LastChangedString
        {
            get
            {
                return _lastChanged.ToString( "dd.MM.yyyy" );
            }
            set
            {
                _lastChanged = DateTime.ParseExact( value, "dd.MM.yyyy", CultureInfo.InvariantCulture );
            }
        }
        public DateTime LastChanged
        {
            get
            {
                return _lastChanged;
            }
            set
            {
                _lastChanged = value;
            }
        }
        public IProjectWorker ProjectWorker { get; set; }
        public string Numbers { get; set; }
        public string DBFilename { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// LastChanged starts at DateTime.MinValue, and Location and DBFilename stay null until
        /// GetNewProjectName sets them. Numbers ties the project to the current licence.
        /// </summary>
        public CSProject()
        {
            this.Name = "Neue Meisterschaft";
            this.Title = "Titel neue Meisterschaft";
            this._lastChanged = new DateTime();
            this.Numbers = LicenceHost.CurrentLicence.NumberString;
        }

        /// <summary>
        /// Derives the directory and database path from Name: with name N and extension E the file
        /// is the projects directory, then N, then N.E.
        /// </summary>
        public CSProject( string name, string title, DateTime lastChanged, string numbers )
        {
            this.Name = name;
            this.Title = title;
            this.Numbers = numbers;
            this._lastChanged = lastChanged;
            string directory = ApplicationProperties.GetPath( "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects" );
            string extension = ApplicationProperties.Get( "de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project" ).ToString();
            this.Location = directory + "\\" + this.Name;
            this.DBFilename = this.Location + "\\" + this.Name + "." + extension;
        }

        public override string ToString()
        {
            // An empty Numbers means the project is tied to no licence, which MatchesLicence
            // accepts for any licence; the asterisk marks such projects when they are listed.
            if( string.IsNullOrEmpty( this.Numbers ) )
            {
                return Title + "*";
            }
            return Title;
        }

        public CSProject Clone()
        {
            // The initializer runs the parameterless constructor first, so the copy's Numbers
            // comes from the current licence rather than from this project, and the default Name
            // and Title are overwritten.
            return new CSProject
            {  Name = this.Name
            , Title = this.Title
            , LastChanged = this.LastChanged
            , ProjectWorker = this.ProjectWorker
            , Location = this.Location
            , DBFilename = this.DBFilename
            };
        }

        /// <summary>
        /// Legt einen Kurznamen für ein Projekt an, der für das Verzeichnis, aber auch für die zugehörige DB-Datei benutzt wird.
        /// </summary>
        /// <returns></returns>
        public string GetNewProjectName()
        {
            string directory = ApplicationProperties.GetPath( "de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects" );
            string extension = ApplicationProperties.Get( "de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project" ).ToString();

            string result_name = "ms" + System.DateTime.Now.Year.ToString() + "_";           // Präfix zum Auffinden der richtigen Ergebnisse
            string base_name = directory + "\\" + result_name;         // ohne die nachlaufende Ordnung im aktuellen Verzeichnis
            int cntProject = -1;
            // Probes the suffixes 00, 01 and so on, and stops at the first one without a
            // directory. If the _00 and _01 directories exist, cntProject ends at 2 and the name
            // ends in _02.
            while( System.IO.Directory.Exists( base_name + GetStringForInt( ++cntProject ) ) )
            {
                // warte auf den ersten Fehlschlag der Existenz eines Verzeichnisses bzw. hier nichts
            }

            string tempDirName = result_name + GetStringForInt( cntProject ); // Kurzname des neuen Projekts
            // Sets Location and DBFilename as a side effect, so this project now points at the new
            // directory, which does not exist yet.
            this.Location = System.IO.Path.Combine( directory, tempDirName );
            this.DBFilename = this.Location + "\\" + tempDirName + "." + extension;
            return tempDirName;
        }

        /// <summary>
        /// Pads to at least two digits: 7 gives 07, 10 stays 10, and 123 stays 123, so names past
        /// 99 simply grow longer.
        /// </summary>
        private string GetStringForInt( int i )
        {
            if( i >= 10 )
            {
                return i.ToString();
            }
            return "0" + i.ToString();
        }

        /// <summary>
        /// Anlegen Projektverzeichnis + up-to-date DB-Datei + Daten in der up-to-date DB-Datei
        /// </summary>
        /// <returns></returns>
        public bool CreateProject()
        {
            // Returns false without any changes when an open championship is kept open.
            if( IsConfiguratorOpen() ) return false;
            // The fixed 7 matches the seven PerformStep calls below; the worker adds its own steps
            // to the same monitor.
            int workerSteps = 7 + ( ProjectWorker == null ? 0 : ProjectWorker.GetWorkerSteps() );
            Monitor m = new Monitor();
            m.Init( Title + " wird erstellt...", workerSteps, ModuleContext.Instance.Host.Form );
            m.Show();
            m.Refresh();

            LastChanged = System.DateTime.Now;
            // GetNewProjectName also sets Location and DBFilename, which the following steps
            // depend on.
            Name = GetNewProjectName();
            Numbers = LicenceHost.CurrentLicence.NumberString;
            m.PerformStep();

            ChampionshipControl config = new ChampionshipControl( this );
            m.PerformStep();

            try
            {
                System.IO.Directory.CreateDirectory( this.Location );
                m.PerformStep();

                // The template is copied over any existing file of the same name.
                System.IO.File.Copy( DbTemplates.ProjectPattern, DBFilename, true );
                m.PerformStep();

                // The project is registered before connecting, which is why the failure path
                // re-reads the project list.
                ModuleContext.Instance.ProjectControl.AddProject( config.ProjectInfo );
                m.PerformStep();

                config.Connect();
                LicenceFile lf = LicenceHost.CurrentLicence;
                // Licence number, type, name and licensee are stored encrypted in the new
                // database's settings; ExportDataSource writes the same four keys into export
                // files.
                DBAccess.Settings.SetString( Configurator.PublicConstants.Settings.Names.DB_DRIVER, CryptUtil.EncryptMessage( lf.NumberString ) );
                DBAccess.Settings.SetString( Configurator.PublicConstants.Settings.Names.DB_TYPE, CryptUtil.EncryptMessage( lf.LicenceType.ToString() ) );
                DBAccess.Settings.SetString( Configurator.PublicConstants.Settings.Names.DB_NAME, CryptUtil.EncryptMessage( lf.Name ) );
                DBAccess.Settings.SetString( Configurator.PublicConstants.Settings.Names.DB_USER, CryptUtil.EncryptMessage( lf.Licensee ) );
                m.PerformStep();

                // Archiving is off only while the worker bulk-loads data, and the catch block
                // turns it back on if loading fails.
                DBAccess.Connection.Archiving = false;
                if( this.ProjectWorker != null )
                {
                    this.ProjectWorker.LoadProjectData( DBAccess.Connection, m, this );
                }
                DBAccess.Connection.Archiving = true;
                m.PerformStep();

                m.Finish();
                config.OpenConfigurator();
                ChampionshipControl.Configurator.Focus();
                _created = true;
            }
            catch( System.Exception exc )
            {
                // Cleanup is best effort: disconnecting and deleting the directory swallow their
                // own errors, so the project list is still re-read and refreshed.
                m.Visible = false;
                m.Close();
                m.Finish();

                ModuleContext.Instance.HostMessageBoxes.LogAlert( this, "Meisterschaft kann nicht erstellt werden!\n" + exc.Message );

                DBAccess.Connection.Archiving = true;
                try
                {
                    config.Disconnect();
                }
                catch
                { }
                try
                {
                    System.IO.Directory.Delete( this.Location, true );
                }
                catch
                {
                }
                ModuleContext.Instance.ProjectControl.ReadProjects();
                ModuleContext.Instance.ProjectControl.RefreshList();
                _created = false;
            }

            return _created;
        }

        /// <summary>
        /// Returns true when creation must stop, either because the user declined to close the open
        /// championship or because closing left the configurator instance in place. Returns false
        /// when nothing was open or it was closed.
        /// </summary>
        private bool IsConfiguratorOpen()
        {
            if( ChampionshipControl.IsOpened )
            {
                if( ModuleContext.Instance.MessageBoxes.ShowQuestionCancelOption( ModuleContext.Instance.Host.Form, "Es ist bereits eine Meisterschaft geöffnet.\n"
                    + ChampionshipControl.Instance.ProjectInfo.Title + " schließen?" ) == DialogResult.Yes )
                {
                    ChampionshipControl.Configurator.SilentExitMode = true;
                    ChampionshipControl.Configurator.Close();
                    GC.Collect();

                    // Relies on Close having cleared Configurator; a non-null value means the
                    // championship is still open.
                    return ChampionshipControl.Configurator != null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when no licence or licence number is available. Otherwise it returns true
        /// for projects with no number or with the current licence's number.
        /// </summary>
        public bool MatchesLicence()
        {
            if( LicenceHost.Instance == null || LicenceHost.CurrentLicence == null || string.IsNullOrEmpty( LicenceHost.CurrentLicence.NumberString ) )
            {
                return false;
            }

            return string.IsNullOrEmpty( this.Numbers ) || this.Numbers.Equals( LicenceHost.CurrentLicence.NumberString );
        }

        /// <summary>
        /// Compares exactly; Numbers must be non-null here, unlike in MatchesLicence.
        /// </summary>
        public bool Matches( string number )
        {
            return this.Numbers.Equals( number );
        }

        /// <summary>
        /// Gibt bei checkForToday==true null zurück, falls bereits ein Backup für heute vorliegt.
        /// Falls noch der Platz für ein Backup frei ist, wird der volle Dateiname einer freien Datei zurückgeliefert.
        /// Anderenfalls gibt die Funktion den vollen Dateinamen des „ältesten“ der bestehenden Sicherungen zurück.
        /// </summary>
        /// <param name="checkForToday"></param>
        /// <returns></returns>
        public string GetNextBackupName( bool checkForToday, int maxNumberOfBackups )
        {
            string backupDir = System.IO.Path.Combine( Location, "Backup" );
            // Creating the folder first means that even a call that returns null or throws leaves
            // a Backup directory in place.
            if( !Directory.Exists( backupDir ) )
            {
                Directory.CreateDirectory( backupDir );
            }

            if( checkForToday && FileUtil.ExistsFileForToday( backupDir, "Backup*.csexp" ) )
            {
                return null;
            }

            // -1 selects unlimited ManualBackup files. The today check and the oldest-file
            // fallback use the Backup*.csexp pattern, which ManualBackup names do not start with.
            string root;
            if( maxNumberOfBackups == -1 )
            {
                root = "ManualBackup";
                maxNumberOfBackups = int.MaxValue;
            }
            else
            {
                root = "Backup";
            }

            string fileName = FileUtil.GetNextFreeFileName( backupDir, maxNumberOfBackups, root, "csexp" );
            if( fileName != null )
            {
                return System.IO.Path.Combine( backupDir, fileName );
            }
            fileName = FileUtil.GetOldestFileName( backupDir, "Backup*.csexp" );
            if( fileName != null )
            {
                return System.IO.Path.Combine( backupDir, fileName );
            }
            // Reached only when there is no free slot and no Backup file to reuse.
            throw new System.ApplicationException( "Keine verfügbare Backup-Datei gefunden" );
        }
    }
}
