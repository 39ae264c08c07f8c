/*
 * Exports master data into a compressed .vm6 file chosen by the user. CreateReportV2 copies the
 * project template to a temporary SQLite file, attaches the live database as ORIG, drops the
 * copy's triggers, bulk-copies the class, contest, rule, club and person tables, recreates the
 * triggers and adjusts a few settings. It then zips the file and copies the zip to the path picked
 * in a SaveFileDialog. Any exception removes both temporary files and reports the message to the
 * user and the error log.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database; 
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;
using de.allalia.ChampionSeries.Modules.Configurator.db.StartUp;
using DbType = de.allalia.Framework.Database.Constants.DbType;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.vm
{
	public class VMExportHandler
	{
		private const string file_extension = "vm6";
		
		private Connection connection = null;
        private DataAdapter DataAdapter { get; set; }
		
		//save file dialog
		private SaveFileDialog save_file_dialog = null;
		
		public VMExportHandler()
		{
            this.DataAdapter = new DataAdapter();
			save_file_dialog = new SaveFileDialog();
			save_file_dialog.DefaultExt = "vm";
			save_file_dialog.Filter = "Weitermeldungsdateien (*.vm6)|*.vm6";
		}
		
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		
		/// <summary>
		/// Opens the file as SQLite into the connection field; on any exception it alerts the user
		/// and returns false instead of throwing.
		/// </summary>
		private bool Connect(string filename)
		{
			try
			{
				connection = this.DataAdapter.Open(DbType.SQLITE, filename);
				Log.Out.WriteLine(filename + " connected");
				return true;
			}
			catch (Exception ex)
			{
				if (connection != null) connection.Close();
				ModuleContext.Instance.MessageBoxes.LogAlert("Failed to connect to data source:\n" + ex.Message, "Es kann keine Datenbankverbindung hergestellt werden!");
				return false;
			}
		}
		
		private void Disconnect()
		{
			if (connection != null) connection.Close();
			connection = null;
		}


		public void CreateReportV2()
		{
			//Create Monitoring Formular
			Monitor monitor = new Monitor();
			monitor.Init("Weitermeldungsdatei wird erstellt...", 18, ModuleContext.Instance.Host.Form);
			monitor.Show();
			monitor.Refresh();

			//set and copy files
			string filename = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") + "\\vmexport.vm6";
			// The zip is written under this name and reaches the chosen path only after the dialog
			// returns OK.
			string filename_zip = filename + ".tmp";
			
			try
			{
				// A file left from an earlier run under the same name is deleted before the
				// template is copied.
				if (File.Exists(filename)) File.Delete(filename);
				File.Copy(DbTemplates.ProjectPattern, filename);
				
				//connect ...
				if (Connect(filename))
				{
					DataTable trigger_drop_dt = new DataTable();
					DataTable trigger_create_dt = new DataTable();
					// With foreign keys off and triggers dropped, the INSERT ... SELECT statements
					// below copy rows as they are, without key checks or trigger side effects.
					connection.ForeignKeysEnabled = false;
					connection.Execute("ATTACH '" + SqlText(DBAccess.Connection.DataSource) + "' As ORIG");
					// Both trigger lists are read before any trigger is dropped, since dropping
					// removes them from sqlite_master; the create list keeps the DDL needed to
					// restore them.
					connection.FillDataTable(trigger_drop_dt, "SELECT 'DROP TRIGGER ' || name as dropstatement FROM sqlite_master WHERE type = 'trigger'");
					connection.FillDataTable(trigger_create_dt, "SELECT sql as createstatement FROM sqlite_master WHERE type = 'trigger'");
					foreach (DataRow dr in trigger_drop_dt.Rows)
					{
						connection.Execute(dr["dropstatement"].ToString());
					}
					trigger_drop_dt.Dispose();
					trigger_drop_dt = null;

					//insert rows
					connection.Execute("INSERT INTO CS_CLASS_SETS SELECT * FROM ORIG.CS_CLASS_SETS");
					// SELECT * copies by column position, so each template table needs the same
					// column layout as its ORIG counterpart.
					connection.Execute("INSERT INTO CS_CLASSES SELECT * FROM ORIG.CS_CLASSES");
					connection.Execute("INSERT INTO CS_DISCIPLINES SELECT * FROM ORIG.CS_DISCIPLINES");
					connection.Execute("INSERT INTO CS_CONTESTS SELECT * FROM ORIG.CS_CONTESTS");
					connection.Execute("INSERT INTO CS_STARTPLAN SELECT * FROM ORIG.CS_STARTPLAN");
					connection.Execute("INSERT INTO CS_RULES SELECT * FROM ORIG.CS_RULES");
					connection.Execute("INSERT INTO CS_NZQ SELECT * FROM ORIG.CS_NZQ");
					connection.Execute("INSERT INTO CS_ADDRESSES SELECT * FROM ORIG.CS_ADDRESSES");
					connection.Execute("INSERT INTO CS_CLUBS SELECT * FROM ORIG.CS_CLUBS");
					connection.Execute("INSERT INTO CS_CLUBS_PRINT_OPTIONS SELECT * FROM ORIG.CS_CLUBS_PRINT_OPTIONS");
					connection.Execute("INSERT INTO CS_MEMBERSHIPS SELECT * FROM ORIG.CS_MEMBERSHIPS");
					connection.Execute("INSERT INTO CS_PERSONS SELECT * FROM ORIG.CS_PERSONS");
					connection.Execute("INSERT INTO CS_ZUSATZRE SELECT * FROM ORIG.CS_ZUSATZRE");
					// Triggers come back only after all copies, so they apply to later changes but
					// not to the copied rows.
					foreach (DataRow dr in trigger_create_dt.Rows)
					{
						connection.Execute(dr["createstatement"].ToString());
					}

					//update settings
					string sql;
					// stichtag is updated if the template has its row and inserted otherwise;
					// stDEntered below is only updated, so it is written only when the template
					// already holds that parameter.
					string stichtag = DBAccess.Settings.GetString("stichtag");
					if (stichtag!=null)
					{
						sql = "UPDATE CS_SETTINGS SET val='" + SqlText(stichtag) + "' WHERE param='stichtag'";
						if (connection.Execute(sql) == 0)
						{
							sql = "INSERT INTO CS_SETTINGS VALUES('stichtag', '" + SqlText(stichtag) + "')";
							connection.Execute(sql);
						}
						monitor.PerformStep();
					}

					string stDEntered = DBAccess.Settings.GetString("stDEntered");
					if (stDEntered != null)
					{
						sql = "UPDATE CS_SETTINGS SET val='" + SqlText(stDEntered) + "' WHERE param='stDEntered'";
                        connection.Execute(sql);
						monitor.PerformStep();
					}
					
					// Blanking the leader and setting the title changes only the exported copy;
					// the live database is untouched.
					sql = "UPDATE CS_SETTINGS SET val='' WHERE param='leader'";
					connection.Execute(sql);
					monitor.PerformStep();
					sql = "UPDATE CS_SETTINGS SET val='Vereinsmeisterschaft' WHERE param='CS_Title'";
					connection.Execute(sql);
					monitor.PerformStep();
					
					connection.ForeignKeysEnabled = true;
					connection.Execute("DETACH ORIG");
					trigger_drop_dt?.Dispose();
					trigger_drop_dt = null;
					trigger_create_dt?.Dispose();
					trigger_create_dt = null;
					
					//disconnect ...
					Disconnect();
					monitor.PerformStep();
					
					//packing
					if (!ZipUtil.ZipFile(filename_zip, filename)) throw new Exception("Ausgabefehler beim komprimieren");
					// Only the zip is kept; the unpacked copy is removed.
					File.Delete(filename); //delete original
				}
				else
				{
					// Connect has already shown its alert, so this path only removes the copy and
					// closes the monitor.
					Disconnect();
					if (File.Exists(filename)) File.Delete(filename);
					monitor.Finish();
					return;
				}
				monitor.Finish();

                // Cancelling leaves the zip in the temporary folder; OK copies it over any
                // existing target and then deletes the temporary zip.
                if (save_file_dialog.ShowDialog(ChampionshipControl.Configurator) == DialogResult.OK)
				{
					//safe
					if (File.Exists(save_file_dialog.FileName)) File.Delete(save_file_dialog.FileName);
					File.Copy(filename_zip, save_file_dialog.FileName);
					File.Delete(filename_zip);
					ModuleContext.Instance.MessageBoxes.ShowInfo("Die Datei für VM-Report wurde erfolgreich erstellt:\n" + save_file_dialog.FileName);
				}
				
			}
			catch (Exception ex)
			{
				// Both temporary files are removed whichever step failed, then the same message is
				// shown and logged.
				Disconnect();
				if (File.Exists(filename)) File.Delete(filename);
				if (File.Exists(filename_zip)) File.Delete(filename_zip);
				monitor.Finish();
				string msg = "Die Weitermeldung konnte nicht erstellt werden:\n" + ex.Message;
				ModuleContext.Instance.MessageBoxes.ShowAlert(msg);
				Log.Err.WriteLine("VMHandler:Create()", msg);
			}
		}

		
		/// <summary>
		/// The class does not declare IDisposable, so callers must invoke this explicitly to close
		/// any open connection and release the dialog.
		/// </summary>
		public void Dispose()
		{
			Disconnect();
			//dispose
			if (save_file_dialog != null) save_file_dialog.Dispose();
			save_file_dialog = null;
		}
	}
}
