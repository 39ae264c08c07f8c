/*
 * Finds the configurator's file locations and unpacks external championship archives into a
 * temporary folder. CSProjectPathes builds paths from application properties and the current
 * project location, and creates the import folder or restores the projects list from its backup
 * when either is missing. ExternCSOpener chooses its file dialog filter from the import mode. Each
 * of its Get methods then clears the working folder, asks for a file, unzips it into that folder,
 * checks the entries and fills an ExternCSConfig. Protocol collects indented lines, writes each
 * one to the log, and can save them all to a file under a timestamped header.
 */
using de.allalia.ChampionSeries.Libraries.Monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.Libraries.Properties;
using System;
using System.IO;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io {

	/// <summary>
	/// Supplies all relevant project pathes.
	/// </summary>
	public class CSProjectPathes {

		/// <summary>
		/// Cached after the first ProjectXMLFile read, so the existence check and backup copy run
		/// at most once per process.
		/// </summary>
		private static string _projects_file ;
		public const string SHOTS_FOLDER_NAME = "shots";
		public const string NOTICED_FILE_NAME = "noticed.csv";
		
		/// <summary>
		/// Gets the path and file of the list of the last recently used project files.
		/// </summary>
		public static string ProjectXMLFile {

			get {
			    if ( _projects_file == null ) {
			        _projects_file = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.ProjectsFile").ToString ();
                    // If the projects list is missing, the backup file is copied into its place,
                    // overwriting any file there.
                    if (!File.Exists(_projects_file)) {
                        File.Copy(ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.ProjectsBackupFile").ToString(), _projects_file, true);
                    }
			    }
			    return _projects_file;
			}
		}

        /// <summary>
        /// Built on every read from the current project location, so it follows project switches;
        /// for example, a location of C:\p gives C:\p\shots.
        /// </summary>
        public static string ShotFilesPath => ChampionshipControl.Instance.ProjectInfo.Location + @"\" + SHOTS_FOLDER_NAME;

        /// <summary>
        /// Gets an existing path for temporary import.
        /// </summary>
        public static string GetImpTmpPath() {
			string path = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") + @"\import" ;

			// The folder is created on any call that finds it missing.
			if ( !Directory.Exists( path ) ) { Directory.CreateDirectory( path ) ; }

			return path ;
		}
        
        public static string NoticedFile => ChampionshipControl.Instance.ProjectInfo.Location + @"\" + NOTICED_FILE_NAME;
    }


    /// <summary>
    /// Holds the files and settings of an opened external championship project.
    /// </summary>
    public class ExternCSConfig {

		/// <summary>
		/// Plain value holder that the opener fills; which members are set depends on the opener
		/// method used.
		/// </summary>
		private string _choosen_file ;
		/// <summary>
		/// always setzen
		/// </summary>
		public string ChoosenFile {
			get { return _choosen_file ; }
			set { _choosen_file = value ; }
		}

		private string _db_file ;
		public string DBFile {
			get { return _db_file ; }
			set { _db_file = value ; }
		}

		private string _shotpic_db_file ;
		public string ShotPicDBFile {
			get { return _shotpic_db_file ; }
			set { _shotpic_db_file = value ; }
		}

		private string _db_title ;
		/// <summary>
		/// always setzen
		/// </summary>
		public string DBTitle {
			get { return _db_title ; }
			set { _db_title = value ; }
		}

		private IWin32Window _error_parent ;
		/// <summary>
		/// always setzen
		/// </summary>
		public IWin32Window ErrorParent {
			get { return _error_parent ; }
			set { _error_parent = value ; }
		}

		private string _driv ;
		public string DBDriver {
			get { return _driv ; }
			set { _driv = value ; }
		}

	}

	/// <summary>
	/// For opening external projects.
	/// </summary>
	public class ExternCSOpener {

		/// <summary>
		/// Chooses the dialog filter in the constructor and the entry names GetExportedDB looks
		/// for.
		/// </summary>
		private readonly de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes importMode;
		/// <summary>
		/// Set on the first Get call and kept afterwards, so both Get methods unzip into the same
		/// folder; once GetExportedChampionShip has run, GetExportedDB also uses EXP00.
		/// </summary>
		private string _path;
		private readonly OpenFileDialog fdOpenFile ;

		public ExternCSOpener( de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes importMode ) {
			this.importMode = importMode;

			fdOpenFile = new OpenFileDialog();
			string strFilter = null ;
			string strExt = null ;

			// Only these modes set the filter parts; any other mode leaves both null, and the
			// filter becomes " (*.)|*.".
			if ( importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.JOIN_CSEXP ) {
				
				fdOpenFile.Title = "Wählen Sie eine Export-Datei für das Zusammenführen aus:";
				strFilter = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString() + "-Exporte";
				strExt = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Export").ToString();

			} else if(
				importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.GEN_RTRANS ||
				importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.RTRANS_TXT ||
				importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.MERGE_GROUP_CSCOM 
			) {
				fdOpenFile.Title = "Wählen Sie eine Weitermeldungs-Datei aus:";
				strFilter = "Weitermeldungs-Dateien";
				strExt = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Retransmission").ToString();
			}

			// Builds a single filter entry of description and pattern; an extension abc gives
			// "Retransmission files (*.abc)|*.abc".
			fdOpenFile.Filter = strFilter + " (*." + strExt + ")|*." + strExt;
		}

		/// <summary>
		/// Load and integrate a external championship project.
		/// </summary>
		public ExternCSConfig GetExportedChampionShip( IMonitor _monitor ) {
			
			// Deletes what an earlier call unpacked, so files from a previous archive cannot be
			// picked up.
			Clear() ;

			if ( _path == null ) {
                string tmp = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") ;
                _path = tmp + @"\EXP00";
			}

			ExternCSConfig rtm = null ;

			// If the dialog is cancelled, nothing is unzipped and null is returned.
			if ( fdOpenFile.ShowDialog( _monitor.GetOwner() ) == DialogResult.OK ) {

		 		if ( !Directory.Exists( _path ) ) { Directory.CreateDirectory( _path ) ; }

				rtm = new ExternCSConfig() ;

				// set as needed
				rtm.ErrorParent = ChampionshipControl.Configurator ;

				_monitor.AddText( 0, "Prüfe " + fdOpenFile.FileName, false ) ;
				// The returned paths drive all checks below; an empty result returns null with no
				// alert.
				string[] files = de.allalia.Libraries.Utils.ZipUtil.UnzipMonitored(_monitor, false, _path , fdOpenFile.FileName);

				if ( files.Length > 0 ) {
					bool _db_found = false;
					bool _ex_found = false;
					
					foreach ( string file in files ) {
						
						// An archive counts as an export only if it holds both an entry containing
						// exp.tmp and an entry with the project extension.
						if ( file.Contains( "exp.tmp" ) ) {
							_db_found = true ;
						} else if ( file.EndsWith( "." + ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString() ) ) {
							_ex_found = true ;
						}
					}
					// If either entry is missing, the user is alerted, the unpacked files are
					// deleted and null is returned.
					if ( !_db_found || !_ex_found ) {
						_monitor.Alert( "ExternCSOpener:getExportedChampionShip()",
							"Die Datei ist kein Championshot-Export\noder ist möglicherweise beschädigt!" ) ;
						Clear() ;
						return null ;
					}

					foreach ( string file in files ) {

						if ( file.Contains( "exp.tmp" ) ) {

							FileStream fs = File.Open( file, FileMode.Open ) ;
							StreamReader reader = new StreamReader( fs ) ;
							// Only the first line of the exp.tmp entry is read, and it becomes the
							// title; if several entries match, the last one processed wins.
							rtm.DBTitle = reader.ReadLine();
							reader.Close();
							fs.Close();

						} else if ( file.EndsWith( "." + ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString() ) ) {
							rtm.DBFile = file ;
						}
					}
					// Moves the monitor's progress forward two steps once the entries have been
					// read.
					_monitor.PerformStep();
					_monitor.PerformStep();

				} else {
					rtm = null ;
				}
			}

			return rtm ;
		}

		/// <summary>
		/// Load and integrate a existing external database.
		/// </summary>
		public ExternCSConfig GetExportedDB( IMonitor _monitor, string _title ) {
			
			// Clears the earlier unpack folder, as in GetExportedChampionShip.
			Clear() ;

			if ( _path == null ) {
                string tmp = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") ;
                _path = tmp + @"\RTM00";
			}

			ExternCSConfig rtm = null ;

			if ( fdOpenFile.ShowDialog( _monitor.GetOwner() ) == DialogResult.OK ) {

		 		if ( !Directory.Exists( _path ) ) { Directory.CreateDirectory( _path ) ; }

				rtm = new ExternCSConfig() ;

				// set as needed
				rtm.ChoosenFile = fdOpenFile.FileName ;
				rtm.DBTitle = _title ;
				rtm.ErrorParent = _monitor.GetOwner();

				_monitor.AddText( 0, "Prüfe " + fdOpenFile.FileName, false ) ;
				string[] files = de.allalia.Libraries.Utils.ZipUtil.UnzipMonitored( _monitor, false, _path , fdOpenFile.FileName );

				if ( files.Length > 0 ) {

					if ( importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.JOIN_CSEXP ) {

						for ( int i = 0; i < files.Length; i++ ) {
							// The suffix has no leading dot, so any name ending in dbf matches;
							// the last match wins.
							if ( files[i].EndsWith( "dbf" ) ) {
								rtm.DBFile = files[i] ;
							}
						}

						for ( int i = 0; i < files.Length; i++ ) {
							if ( files[i].EndsWith( "machinecom.db" ) ) {
								rtm.ShotPicDBFile = files[i] ;
							}
						}

					} else if(
						importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.GEN_RTRANS ||
						importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.RTRANS_TXT ||
						importMode == de.allalia.ChampionSeries.Modules.Configurator.io.exchange.import.ImportModes.MERGE_GROUP_CSCOM 
					) {
						for ( int i = 0; i < files.Length; i++ ) {
							// Any entry ending in tmp becomes the database file; the last match
							// wins.
							if ( files[i].EndsWith( "tmp" ) ) {
								rtm.DBFile = files[i] ;
							}
						}

					}

				} else {
					_monitor.Alert( "ExternCSOpener:getExportedDB()",
						"Die Datei ist keine Weitermeldungs-Datei\noder ist möglicherweise beschädigt!" ) ;
					Clear() ;
					rtm = null ;
				}

				// Also rejects an archive whose entries matched no pattern for the mode, including
				// modes outside both branches, which leave DBFile unset.
				if ( rtm != null && ( string.IsNullOrEmpty(rtm.DBFile) || rtm.DBFile.Length < 2 ) ) {
					_monitor.Alert( "ExternCSOpener:getExportedDB()",
						"Die Datei ist keine Weitermeldungs-Datei\noder ist möglicherweise beschädigt!" ) ;
					Clear() ;
					rtm = null ;
				}

			}

			return rtm ;
		}

		/// <summary>
		/// Clears all temporary files
		/// </summary>
		private void Clear() {

			try {
				// Deletes the whole unpack folder recursively; any failure, such as a file still
				// open, is ignored.
				if ( _path != null && Directory.Exists( _path ) ) {
					Directory.Delete( _path, true );
				}
			} catch {}
		}
		 
		/// <summary>
		/// Named like IDisposable.Dispose, but it only calls Clear.
		/// </summary>
		public void Dispose() { Clear(); }
	}


//----------------------------------------------------------------------
	// START - PROTOCOLL -----------------------------------------------
	public class Protocol {
		public const string DIVIDER = "--------------------------------------------------------------------------------------------------------------";
		public const string NEWLINE = "";
		/// <summary>
		/// Five spaces per indent level.
		/// </summary>
		private const string LEVEL_FILL = "     " ;

		/// <summary>
		/// Holds the lines exactly as Add built them, indentation included, in the order they were
		/// added.
		/// </summary>
		private readonly System.Collections.ArrayList _protocoll_list = new System.Collections.ArrayList();

		// Returns the full list.
		public System.Collections.ArrayList Items {
			get { return _protocoll_list; }
		}

		/// <summary>
		/// Adds an item into the list.
		/// </summary>
		public string Add(int _level, string _item) {
			string tmp;
			// Divider and blank lines are stored without indentation; a null item throws
			// NullReferenceException here.
			if (!_item.Equals(DIVIDER) && !_item.Equals(NEWLINE)) {
				tmp = this.GetLevelFill(_level) + _item;
			}
			else {
				tmp = _item;
			}
			_protocoll_list.Add(tmp);
			// Every added line is also written to the log straight away.
			de.allalia.Libraries.IO.Log.Out.WriteLine(tmp);
			return tmp;
		}

		// Adds a spacing to each item.
		private string GetLevelFill(int level) {
			string tmp = "";
			int day = 0;
			// Adds one fill per level, so level 2 gives ten spaces; zero or negative levels add
			// none.
			while (day++ < level) {
				tmp += Protocol.LEVEL_FILL;
			}
			return tmp;
		}

		/// <summary>
		/// Saves the protocol into the given file.
		/// </summary>
		public void Save(string _file) {
			// Any existing file is deleted first, so the protocol is never appended to an old one.
			if (File.Exists(_file)) {
				File.Delete(_file);
			}

			StreamWriter fs = File.CreateText(_file) ;
			fs.WriteLine("");
			// The F pattern writes the full date and long time in the current culture.
			fs.WriteLine(" Protokoll generiert am " + DateTime.Now.ToString("F"));
			fs.WriteLine(" " + Protocol.DIVIDER);
			fs.WriteLine("");

			foreach (string item in _protocoll_list) {
				// Each stored line is written with one leading space, so it lines up with the
				// header.
				fs.WriteLine(" " + item.ToString());
			}
			fs.Flush();
			fs.Close();
			fs.Dispose();
		}
	}
	// END - PROTOCOLL -------------------------------------------------
}
