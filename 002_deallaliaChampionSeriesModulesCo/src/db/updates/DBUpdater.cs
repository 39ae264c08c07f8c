/*
 * Brings an existing competition database forward by running ordered schema and data steps against
 * it, starting from SetUp. SetUp first runs two data repairs when FixData is set, then reads the
 * stored DBVersion setting and enters a switch where most cases call one UpdateToDBVersionN method
 * and, when it returns true, store N before jumping to the next case. The step methods run their
 * SQL through the shared Connection, read or write named values through Settings, and mostly catch
 * their own exceptions and return false instead of throwing. Most steps write a lead-in, detail
 * lines, an optional failure block and a lead-out through the logging helpers at the end of the
 * class. Several steps act only for a given association, licence type or module context, or only
 * when FixData is set.
 */
#region Imports

using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;

using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

#endregion

namespace de.allalia.ChampionSeries.Modules.Configurator.db.updates
{
	/// <summary>
	/// Class to update a prior version of a Champion Series database to the
	/// current version.
	/// </summary>
	public class DBUpdater
	{
		/// <summary>
		/// Boolean specifying if various data inside the database shall be corrected
		/// after an upgrade to a newer version.
		/// </summary>
		public Boolean FixData { get; private set; }

		/// <summary>
		/// Association of event the database represents.
		/// </summary>
		public Associations Association { get; private set; }
		
		/// <summary>
		/// Newest database version.
		/// </summary>
		private const int NEWEST_DB_VERSION = 4120;
		
		/// <summary>
		/// Connection to the database to update.
		/// </summary>
		private Connection Connection
		{
			// Every SQL statement written in this class runs through this one connection, so steps
			// see each other's changes immediately and in the order SetUp calls them.
			get;
			set;
		}
		
		/// <summary>
		/// Settings of the database to update.
		/// </summary>
		private DBSettings Settings
		{
			// Settings is the store behind DBVersion, ruleset and the other named values; SetUp
			// reads DBVersion from it and writes the new number after each step that reports
			// success.
			get;
			set;
		}

		/// <summary>
		/// Creates a new Updater for a database.
		/// </summary>
		/// <param name="connection">Connection of database to update.</param>
		/// <param name="settings">Settings of database to update.</param>
		/// <param name="fixData">Boolean specifying if various data inside the database shall be corrected after an upgrade to a newer version.</param>
		/// <param name="association">Association of event the database represents.</param>
		public DBUpdater(Connection connection, DBSettings settings, Boolean fixData, Associations association)
		{
			// The constructor only stores its arguments and touches no data. Nothing in the class
			// sets FixData or Association afterwards, so both stay fixed for the whole SetUp run.
			this.Connection		 = connection;
			this.Settings		 = settings;
			this.FixData		 = fixData;
			this.Association	 = association;
		}
		
		/// <summary>
		/// Checks the database to administer the database version. If the version
		/// is 4000 or newer, updates are performed from that version up to
		/// the newest version.
		/// </summary>
		public void SetUp()
		{
			Log.Out.WriteLine("Start updates for " + this.Connection.DataSource);

			// The two repairs run on every call with FixData set, before the version is read and
			// whatever it is. Both can be repeated: FixDummyStarter inserts only rows that are
			// missing, and FixDuplicateStarts2 finds no groups once each duplicate set has been
			// collapsed to one row.
			if(this.FixData)
			{
				this.FixDummyStarter();
				this.FixDuplicateStarts2();
			}
			
			// Notice: Sometimes the databse has no entry for DBVersion,
			// that's why we use try and catch.
			int DBVersion = 0;
			
			try
			{
				DBVersion = this.Settings.GetInt("DBVersion");
			}
			catch
			{
				// The missing key is written back as 0. No case label is 0, so such a database
				// falls to default, no step runs, and later calls read 0 again and do the same.
				this.Settings.SetInt("DBVersion", DBVersion);
			}

			// in jeder der folgenden Funktionen sollte nach erfolgreichem Update
			// auch in DBVersion die korrespondierende jeweils nächstgrößere
			// Versionsnummer ablegen
			switch(DBVersion)
			{
				// Case N calls the step for the following version and stores that number only on
				// true; the goto is reached either way, so the chain goes on. Example: a database
				// at 4110 runs UpdateToDBVersion4111, stores 4111 on success, then runs 4112, and
				// so on until case 4120. If 4111 returns false and 4112 returns true, the stored
				// value goes from 4110 straight to 4112.
				case 4000:
					if (this.UpdateToDBVersion4001())
					{
						this.Settings.SetInt("DBVersion", 4001);
					}
					goto case 4001; // Fall thru

				case 4001:
					if (this.UpdateToDBVersion4002())
					{
						this.Settings.SetInt("DBVersion", 4002);
					}
					goto case 4002; // Fall thru

				case 4002:
					if (this.UpdateToDBVersion4003())
					{
						this.Settings.SetInt("DBVersion", 4003);
					}
					goto case 4003; // Fall thru

				case 4003:
					if (this.UpdateToDBVersion4004())
					{
						this.Settings.SetInt("DBVersion", 4004);
					}
					goto case 4004; // Fall thru

				case 4004:
					if (this.UpdateToDBVersion4005())
					{
						this.Settings.SetInt("DBVersion", 4005);
					}
					goto case 4005; // Fall thru

				// The labels jump from 4005 to 4100; they are stored version numbers, not a
				// continuous range, so a value such as 4050 matches no label and goes to default.
				case 4005:
					if (this.UpdateToDBVersion4100())
					{
						this.Settings.SetInt("DBVersion", 4100);
					}
					goto case 4100; // Fall thru

				case 4100:
					if (this.UpdateToDBVersion4101())
					{
						this.Settings.SetInt("DBVersion", 4101);
					}
					goto case 4101; // Fall thru

				case 4101:
					if (this.UpdateToDBVersion4102())
					{
						this.Settings.SetInt("DBVersion", 4102);
					}
					goto case 4102; // Fall thru

				case 4102:
					if (this.UpdateToDBVersion4103())
					{
						this.Settings.SetInt("DBVersion", 4103);
					}
					goto case 4103; // Fall thru

				case 4103:
					if (this.UpdateToDBVersion4104())
					{
						this.Settings.SetInt("DBVersion", 4104);
					}
					goto case 4104; // Fall thru

				case 4104:
					if (this.UpdateToDBVersion4105())
					{
						this.Settings.SetInt("DBVersion", 4105);
					}
					goto case 4105; // Fall thru

				case 4105:
					if (this.UpdateToDBVersion4106())
					{
						this.Settings.SetInt("DBVersion", 4106);
					}
					goto case 4106; // Fall thru

				case 4106:
					if (this.UpdateToDBVersion4107())
					{
						this.Settings.SetInt("DBVersion", 4107);
					}
					goto case 4107; // Fall thru

				case 4107:
					if (this.UpdateToDBVersion4108())
					{
						this.Settings.SetInt("DBVersion", 4108);
					}
					goto case 4108; // Fall thru

				case 4108:
					if (this.UpdateToDBVersion4109())
					{
						this.Settings.SetInt("DBVersion", 4109);
					}
					goto case 4109; // Fall thru

				case 4109:
					if (this.UpdateToDBVersion4110())
					{
						this.Settings.SetInt("DBVersion", 4110);
					}
					goto case 4110; // Fall thru

				case 4110:
					if (this.UpdateToDBVersion4111())
					{
						this.Settings.SetInt("DBVersion", 4111);
					}
					goto case 4111; // Fall thru

				case 4111:
					if (this.UpdateToDBVersion4112())
					{
						this.Settings.SetInt("DBVersion", 4112);
					}
					goto case 4112; // Fall thru

				case 4112:
					if (this.UpdateToDBVersion4113())
					{
						this.Settings.SetInt("DBVersion", 4113);
					}
					goto case 4113; // Fall thru

				// There is no UpdateToDBVersion4114 in the chain: a database that reaches 4113 is
				// stored as 4114 at once, with no SQL run, and then continues with 4115.
				case 4113:
					this.Settings.SetInt("DBVersion", 4114);
					goto case 4114; // Fall thru

				case 4114:
					if (this.UpdateToDBVersion4115())
					{
						this.Settings.SetInt("DBVersion", 4115);
					}
					goto case 4115; // Fall thru

				case 4115:
					if (this.UpdateToDBVersion4116())
					{
						this.Settings.SetInt("DBVersion", 4116);
					}
					goto case 4116; // Fall thru

				case 4116:
					if (this.UpdateToDBVersion4117())
					{
						this.Settings.SetInt("DBVersion", 4117);
					}
					goto case 4117; // Fall thru

				case 4117:
					if (this.UpdateToDBVersion4118())
					{
						this.Settings.SetInt("DBVersion", 4118);
					}
					goto case 4118; // Fall thru

				case 4118:
					if (this.UpdateToDBVersion4119())
					{
						this.Settings.SetInt("DBVersion", 4119);
					}
					goto case 4119; // Fall thru

				// The final step stores NEWEST_DB_VERSION rather than a literal, so the constant,
				// this call and the last case label must stay equal. A further step would take
				// over this body with its own call and number, and the constant would move to that
				// number.
				case 4119:
					if (this.UpdateToDBVersion4120())
					{
						this.Settings.SetInt("DBVersion", NEWEST_DB_VERSION);
					}
					goto case 4120; // Fall thru

				// Both the newest version and any value with no label, including numbers below
				// 4000 and the 0 written above, end here without work.
				case 4120:
				default:
					break;
			}
		}

		/// <summary>
		/// Ensures that starter, person and membership with id 0 exist.
		/// </summary>
		private void FixDummyStarter()
		{
			// Starterliste nachrüsten mit Starter 0
			String sql = "Select count(*) from cs_starts where sid = 0";
			// Each of the three rows is inserted only when its count is exactly 0, so a repeat
			// call inserts nothing. They use key 0 in cs_starts and cs_persons and wkp '0' in
			// cs_memberships.
			if(this.Connection.GetInt(sql, -1) == 0)
			{
				String sql2 = String.Format("Insert into cs_starts (sid, nzq, forward) values (0, false, false)");
				this.Connection.Execute(sql2);
			}
			// Personenliste nachrüsten mit Person 0
			sql = "Select count(*) from cs_persons where pid = 0";
			if(this.Connection.GetInt(sql, -1) == 0)
			{
				String sql2 = String.Format("Insert into cs_persons (pid, anonym) values (0, false)");
				this.Connection.Execute(sql2);
			}
			// Mitgliederliste nachrüsten mit Mitglied 0
			sql = "Select count(*) from cs_memberships where wkp = '0'";
			// The membership row is handled last and links pid 0, which the step just above has
			// made sure exists; its vid is null and home is true.
			if(this.Connection.GetInt(sql, -1) == 0)
			{
				String sql2 = String.Format("Insert into cs_memberships (wkp, pid, vid, home) values ('0',0,null,true)");
				this.Connection.Execute(sql2);
			}
		}

		/// <summary>
		/// Removes duplicate start time entries with identical contest information.
		/// </summary>
		private void FixDuplicateStarts2()
		{
			// The inner query groups cs_start_plan2 by all eleven columns and counts each group;
			// the outer one keeps groups with more than one row. Example: two rows for SID 42 that
			// agree in every column form one group with c=2 and come back as one row, while two
			// rows for SID 42 that differ only in startrun form two groups of 1 and do not come
			// back.
			string select = "Select SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY from (Select SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY, count(*) as c from cs_start_plan2 group by SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) where c>1";
			DataTable tbl = this.Connection.GetDataTable(select);
			foreach(DataRow row in tbl.Rows)
			{
				// The delete matches on SID alone, so every cs_start_plan2 row with that SID is
				// removed, not only the identical copies, before a single copy is written back.
				string delete = "Delete from cs_start_plan2 where sid=" + row["SID"].ToString() + ";";
				this.Connection.Execute(delete);
				
				// Numeric and boolean values are joined into the SQL text from their ToString
				// output, while reason, starttime and STARTDAY go in as parameters so quotes in
				// them do not end a literal.
				string insert = "Insert into cs_start_plan2 (SID, manual, reason, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) values ("
					+row["SID"].ToString() + ", "
					+row["manual"].ToString() + ", @reason, "
					+row["planned"].ToString() + ", "
					+row["row"].ToString() + ", "
					+row["fixed"].ToString() + ", "
					+row["startrun"].ToString() + ", @starttime, "
					+row["startstand"].ToString() + ", "
					+row["pinned"].ToString() + ", @startday);";
				using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(insert))
				{
					// DBNull.ToString() returns an empty string, so a null reason, starttime or
					// STARTDAY comes back as an empty text value rather than null.
					sqliteCommand.Parameters.AddWithValue("@reason", row["reason"].ToString());
					sqliteCommand.Parameters.AddWithValue("@starttime", row["starttime"].ToString());
					sqliteCommand.Parameters.AddWithValue("@startday", row["STARTDAY"].ToString());
					sqliteCommand.ExecuteNonQuery();
				}
			}
			// The DataTable is an in-memory snapshot read before the loop; clearing and disposing
			// it frees that copy and does not touch the database.
			tbl.Clear();
			tbl.Dispose();
		}

		/// <summary>
		/// DBVersion 4120
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4120()
		{
			String current_update = "4120";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Acts only when FixData is set and the module context reports VMReport. Every
				// other database skips the block and still returns true, so SetUp stores the
				// newest version.
				if (this.FixData && ModuleContext.Instance.IsVMReport)
				{
					int iVid = 0;
					
					// Vid / Lizenz-Nr holen
					int.TryParse(LicenceHost.CurrentLicence.Numbers[0], out iVid);
					// int.TryParse sets iVid to 0 when the first licence number does not parse, so
					// rows for VID 0 are then checked and added. Example: a first licence number
					// of "1234" gives iVid 1234 and the query counts CS_ADDRESSES rows with
					// VID=1234. An empty Numbers list makes the index throw, which the catch below
					// reports as a failed step.
					if (this.Connection.GetInt(String.Format("SELECT count(*) FROM CS_ADDRESSES WHERE VID={0}", iVid), -1) == 0)
					{
						// The address row gets only vid and paysmanual = true; all other columns
						// take their table defaults.
						string insert = String.Format("INSERT INTO CS_ADDRESSES (vid, paysmanual) VALUES ({0}, true);", iVid);

						this.Connection.Execute(insert);
						this.LogUpdate(String.Format("Added CS_ADDRESSES for VID {0}", iVid));
					}
					if (this.Connection.GetInt(String.Format("SELECT count(*) FROM CS_CLUBS_PRINT_OPTIONS WHERE VID={0}", iVid), -1) == 0)
					{
						// This insert names no columns, so its two values are matched by position:
						// it needs CS_CLUBS_PRINT_OPTIONS to have exactly two columns, the VID
						// first and a text column second, which receives an empty text value.
						string insert = String.Format("INSERT INTO CS_CLUBS_PRINT_OPTIONS VALUES ({0}, '');", iVid);

						this.Connection.Execute(insert);
						this.LogUpdate(String.Format("Added CS_CLUBS_PRINT_OPTIONS for VID {0}", iVid));
					}
					
				}
				// True is returned whether or not anything was inserted, which is what lets SetUp
				// record the version for databases that needed nothing.
				return true;
			}
			catch(Exception e)
			{
				// A throw in either insert is logged with its message and stack trace and turned
				// into false; a row already inserted before the throw stays, since no transaction
				// is opened in this method.
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				// The finally block writes the lead-out on both the true and the false path, so
				// every started step also has a finished line in the log.
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4119
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4119()
		{
			String current_update = "4119";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Runs only with FixData set and a SYROVAN licence. GetString is passed null as
				// its default, so a database without a ruleset setting makes CompareTo throw. The
				// step is then logged as failed.
				if (this.FixData && LicenceHost.CurrentLicence.IsSYROVAN)
				{
					// oldRuleset is the value stored once the repair ran. The comparison below
					// looks for a different ruleset string, so after one successful run the stored
					// ruleset no longer matches and a repeat call changes nothing.
					string oldRuleset = "12-2025H (V6.102)";
					
					// CompareTo returns 0 only when the stored ruleset equals the compared string
					// exactly; any other stored value skips the block and the step still returns
					// true.
					if (this.Connection.GetString(String.Format("SELECT val FROM CS_SETTINGS WHERE param='ruleset'"), null).CompareTo("11-2025H (V6.101)") == 0)
					{
						// Only CS_CLASSES rows with CLS_ID 3 and CLA_ID 332 or 333 receive the new
						// min_date; other classes are untouched.
						String sql = "UPDATE CS_CLASSES SET min_date=@min_date WHERE CLS_ID=3 AND CLA_ID IN (332,333)";
						using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(sql))
						{

							// The date is passed as a DateTime parameter, so the provider chooses
							// how it is stored instead of a date literal written into the SQL
							// text.
							sqliteCommand.Parameters.AddWithValue("@min_date", new DateTime(2014, 1, 1));
							sqliteCommand.ExecuteNonQuery();
						}
						
						// The ruleset is written only after the class update ran without throwing;
						// if that update fails, the ruleset keeps its old value and the step
						// returns false, so a later run can try again.
						this.Settings.SetString("ruleset", oldRuleset);
						this.LogUpdate("Set ruleset to 12-2025H (V6.102)");
					}
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4118
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4118()
		{
			String current_update = "4118";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Same repair as in 4120, but limited here to a SYROVAN licence.
				if (this.FixData && ModuleContext.Instance.IsVMReport && LicenceHost.CurrentLicence.IsSYROVAN)
				{
					// This step comes before 4120 in the chain, so in a database that gets both,
					// 4120 finds the rows added here and inserts nothing. The SYROVAN test here
					// reads the current licence, not the Association passed to the constructor.
					int iVid = 0;
					
					// Vid / Lizenz-Nr holen
					int.TryParse(LicenceHost.CurrentLicence.Numbers[0], out iVid);
					// The two tables are checked separately, so a database that already has one of
					// the two rows only gets the other.
					if (this.Connection.GetInt(String.Format("SELECT count(*) FROM CS_ADDRESSES WHERE VID={0}", iVid), -1) == 0)
					{
						string insert = String.Format("INSERT INTO CS_ADDRESSES (vid, paysmanual) VALUES ({0}, true);", iVid);

						this.Connection.Execute(insert);
						this.LogUpdate(String.Format("Added CS_ADDRESSES for VID {0}", iVid));
					}
					if (this.Connection.GetInt(String.Format("SELECT count(*) FROM CS_CLUBS_PRINT_OPTIONS WHERE VID={0}", iVid), -1) == 0)
					{
						string insert = String.Format("INSERT INTO CS_CLUBS_PRINT_OPTIONS VALUES ({0}, '');", iVid);

						this.Connection.Execute(insert);
						this.LogUpdate(String.Format("Added CS_CLUBS_PRINT_OPTIONS for VID {0}", iVid));
					}
					
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4117
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4117()
		{
			String current_update = "4117";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// The insert has no existence check. system_id is the primary key of
				// CS_CONFIG_SHOTPIC_SYSTEMS as created in 4100, so a database that already holds
				// id 140 makes the insert throw and the step return false.
				this.LogUpdate("Add new ESA SportQuantum");
				string strSql = "INSERT INTO CS_CONFIG_SHOTPIC_SYSTEMS (system_id, system_name) VALUES(140,'SportQuantum')";
				this.Connection.Execute(strSql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4116
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4116()
		{
			String current_update = "4116";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// sqlite_master lists every table in the database; the count is 1 when
				// CS_SPARESTARTS exists and 0 when it does not, which picks between the migration
				// branch and the column branch below.
				string sql = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = 'CS_SPARESTARTS';";
				if (this.Connection.GetInt(sql, -1) == 1)
				{
					this.LogUpdate("Move table CS_SPARESTARTS to CS_STARTS_ALTERNATIVE (4116)");
					// The drop has no IF EXISTS, so CS_STARTS_ALTERNATIVE must exist; otherwise it
					// throws and the step returns false before anything is copied. Any rows it
					// held are discarded here.
					sql = "DROP TABLE CS_STARTS_ALTERNATIVE;";
					this.Connection.Execute(sql);

					// The new layout keeps CON_ID, WKP and PRERESULT and adds DIS_ID, which is
					// derived below from each contest id.
					sql = @"
						CREATE TABLE CS_STARTS_ALTERNATIVE(
						DIS_ID      INTEGER,
						CON_ID      INTEGER,
						WKP         VARCHAR(50),
						PRERESULT   DOUBLE);
						";
					this.Connection.Execute(sql);
					
					// All CS_SPARESTARTS rows are read into memory once and then copied one at a
					// time, with the WKP value bound as a parameter.
					DataTable dtSpareStarts = this.Connection.GetDataTable(String.Format("SELECT * FROM CS_SPARESTARTS"));
					
					foreach (DataRow rRecord in dtSpareStarts.Rows)
					{
						// DIS_ID is the first two characters of CON_ID as text, cast back to an
						// integer. Example: CON_ID 6112 becomes '6112', SUBSTR(..., 1, 2) gives
						// '61', and DIS_ID is 61; a one-digit id such as 7 gives 7. Each source
						// row runs an INSERT ... SELECT that copies every CS_SPARESTARTS row with
						// the same WKP and CON_ID.
						sql = String.Format(@"          
							INSERT INTO CS_STARTS_ALTERNATIVE (DIS_ID, CON_ID, WKP, PRERESULT)
								SELECT CAST(SUBSTR(CAST(CON_ID AS TEXT), 1, 2) AS INTEGER), 
									CON_ID,
									WKP, PRERESULT
									FROM CS_SPARESTARTS
								WHERE  WKP= @wkp AND CON_ID = {0};", DBObjects.GetInt(rRecord["CON_ID"]));

						using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(sql))
						{
							// When GetString yields null the parameter becomes an empty string;
							// WKP = '' does not match a NULL WKP in SQL, so such a source row
							// copies nothing.
							sqliteCommand.Parameters.AddWithValue("@wkp", DBObjects.GetString(rRecord["WKP"]) ?? String.Empty);
							sqliteCommand.ExecuteNonQuery();
						}
					}
					
					// The source table is dropped only after all rows were copied; a throw while
					// copying leaves CS_SPARESTARTS in place next to an already recreated
					// CS_STARTS_ALTERNATIVE.
					sql = @"
					DROP TABLE CS_SPARESTARTS;";
					this.Connection.Execute(sql);

					return true;
				}
				else
				{
					// This branch runs when CS_SPARESTARTS does not exist and only makes sure
					// CS_STARTS_ALTERNATIVE has a CON_ID column.
					this.LogUpdate("Add columns DIS_CODE and CLASS_CODE to CS_STARTS_ALTERNATIVE");
					
					// The sql column of sqlite_master holds the table's CREATE text, so Contains
					// looks for the name anywhere in that text. A missing table leaves GetString
					// at its null default and Contains then throws, which the catch reports as a
					// failed step.
					sql = @"SELECT sql FROM sqlite_master WHERE type = 'table' AND name = 'CS_STARTS_ALTERNATIVE';";
					if (!this.Connection.GetString(sql, null).Contains("CON_ID"))
					{
						sql = "ALTER TABLE CS_STARTS_ALTERNATIVE ADD COLUMN CON_ID INTEGER;";
						this.Connection.Execute(sql);
					}
					 
					return true;
				}
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4115
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4115()
		{
			String current_update = "4115";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Without FixData the step changes nothing and still returns true.
				if (this.FixData)
				{
					this.LogUpdate("Set CS_DISCIPLINES.sport_type A..F");

					// Every discipline whose code starts with '6.6' gets sport_type 2. It has to
					// run after 4112, which rewrites sport_type on all disciplines to 0 or 1; the
					// switch order in SetUp keeps 4112 first.
					var sql = "UPDATE CS_DISCIPLINES " +
								String.Format("   SET sport_type={0}", 2) 
								+ " WHERE code LIKE '6.6%'";

					this.Connection.Execute(sql);

					this.LogUpdate("Add archery result criterias");
					// The four ids are deleted first, so the inserts below can be repeated: a
					// second run replaces the rows instead of adding second copies or colliding
					// with existing ones.
					this.Connection.Execute(String.Format("DELETE FROM CS_RESULT_CRITERIA WHERE CRITERIA_ID IN ({0}, {1}, {2}, {3})", 610, 620, 630, 640));
					this.Connection.Execute(String.Format("INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES({0} ,'Größte Anzahl 10er, 9er - SpO 6.4.3.1.1 (Halle), SpO 6.4.5.1.1 (Im Freien)')", 610));
					this.Connection.Execute(String.Format("INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES({0},'Größte Anzahl 10er, Innerzehner - SpO 6.4.3.1.1 (Halle), SpO 6.4.5.1.1 (Im Freien)')", 620));
					this.Connection.Execute(String.Format("INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES({0}   ,'Größte Anzahl 6er, 5er - SpO 6.6.7.6 (Feldbogen)')", 630));
					this.Connection.Execute(String.Format("INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES({0}  ,'Größte Anzahl 11er, 10er - SpO 6.7.8.6 (3D)')", 640));
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4113
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4113()
		{
			String current_update = "4113";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// currentRS is read before the association test because it is needed both for the
				// comparison and for the log line when no update is made.
				string currentRS = this.Settings.GetString("ruleset");
				string newRS = "12-2024 (V6.023)";

				// Only SYROVAN databases on one of the three rulesets listed are changed. Every
				// other database logs why nothing was done, and the step still returns true.
				if (this.Association.IsSYROVAN())
				{
					// newRS is itself one of the accepted values, so after the step stores it, a
					// repeat run enters this block again. The CS_RULES updates only touch rows
					// still holding '-' or 'E', and the CS_RULES_DEFAULT updates write fixed
					// values, so a repeat ends with the same data.
					if (currentRS.CompareTo("08-2023 (V6.000)") == 0
						|| currentRS.CompareTo("09-2024 (V6.021)") == 0
						|| currentRS.CompareTo(newRS) == 0)
					{
						// Each statement sets the value and its default together, and only where
						// the current value is the one named in the WHERE clause; a rule a user
						// set to anything else is left alone. Example: con_id 6112 with single '-'
						// becomes '14' in both columns, while single '10' stays as it is.
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 6112 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 6112 AND team   = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 6113 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 6113 AND team   = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 6115 AND single = 'E';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '16', default_single = '16' WHERE con_id = 6117 AND single = 'E';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '18', default_single = '18' WHERE con_id = 6119 AND single = 'E';");
						
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 2412 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 2412 AND team   = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 2413 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 2413 AND team   = '-';");

						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 2512 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 2512 AND team   = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET single = '14', default_single = '14' WHERE con_id = 2513 AND single = '-';");
						this.Connection.Execute("UPDATE CS_RULES SET team   = '14', default_team   = '14' WHERE con_id = 2513 AND team   = '-';");
						
						
						// The default table is updated with no condition on its current values, so
						// these contests get the new defaults whatever they held.
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '14', default_team = '14' WHERE CON_ID IN (6112, 6113);");
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '14' WHERE CON_ID IN (6115);");
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '16' WHERE CON_ID IN (6117);");
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '18' WHERE CON_ID IN (6119);");
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '14', default_team = '14' WHERE CON_ID IN (2412, 2413);");					
						this.Connection.Execute("UPDATE CS_RULES_DEFAULT SET default_single = '14', default_team = '14' WHERE CON_ID IN (2512, 2513);");
						
						//Update für Altersklasse Luftgewehr/pistole
						String sql1 = @"UPDATE CS_CLASSES SET max_date=@max_date WHERE CLS_ID=0 AND CLA_ID IN (10,11)";
						// Only CS_CLASSES rows with CLS_ID 0 and CLA_ID 10 or 11 get the new
						// max_date, passed as a DateTime parameter.
						using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(sql1))
						{
							sqliteCommand.Parameters.AddWithValue("@max_date", new DateTime(2014, 12, 31));
							sqliteCommand.ExecuteNonQuery();
						}
									
						// The ruleset is stored only after all updates above ran; a throw earlier
						// leaves the old ruleset and the step returns false.
						this.Settings.SetString("ruleset", newRS);
						this.LogUpdate("Table CS_RULES and CS_RULES_DEFAULT updated for 6.1.*");					
						// Returning here skips the two log lines below that explain why no update
						// was made.
						return true;
					} 
				} 
				
				// Reached for SYROVAN databases on any other ruleset and for all other
				// associations; both cases log the reason and return true, so SetUp stores 4113.
				if (this.Association.IsSYROVAN())
				{ 
					this.LogUpdate("No update for ruleset " + currentRS);
				}
				else
				{ 
					this.LogUpdate("No update for " + this.Association.ToString());
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4112
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4112()
		{
			String current_update = "4112";

			this.LogUpdateLeadIn(current_update);

			try
			{
				this.LogUpdate("Set CS_DISCIPLINES.sport_type");

				// The CASE gives sport_type 1 to every discipline with group_id 6 and 0 to all
				// others, overwriting the current value. Example: group_id 6 gives 1, group_id 3
				// gives 0, and a null group_id also gives 0 because the comparison is not true and
				// ELSE applies.
				var sql = "UPDATE CS_DISCIPLINES " +
						  "SET sport_type= " 
						  + " CASE WHEN group_id=" + 6
						  + " THEN " + 1
						  + "        ELSE " + 0 + " END";

				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4111
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4111()
		{
			String current_update = "4111";

			this.LogUpdateLeadIn(current_update);
			
			// The repair runs only with FixData set and a SYROVAN association. Otherwise only the
			// lead-out is logged and true is returned.
			if (this.FixData && this.Association.IsSYROVAN())
			{
				try
				{
					this.LogUpdate("Fix SYROVAN ForwardTo");
					// Every start with forwardTo 4 is set to 3 whatever its forward flag; 2315
					// does the same change only for starts with forward false.
					string strSql = "UPDATE CS_STARTS SET forwardTo = 3 WHERE forwardTo = 4";
					this.Connection.Execute(strSql);
				
					this.LogUpdate("Fix SYROVAN ForwardTo");
					// The club-name pass runs only for the ShootingChampionship licence type; with
					// any other licence only the forwardTo change above is made.
					if (LicenceHost.CurrentLicence.LicenceType == LicenceType.ShootingChampionship)
					{
						strSql = "SELECT * FROM cs_clubs";
						// All clubs are loaded into memory first; each rename is then its own
						// update keyed by vid.
						foreach (DataRow dr in this.Connection.GetDataTable(strSql).Rows) 
						{
							string club_name = DBObjects.GetString(dr["name"]);
							
							if (club_name.StartsWith("SYROVAN"))
							{
								// A name is shortened only if it starts with "SYROVAN" and its
								// first '-' is at index 11. The first 13 characters are then
								// dropped, which removes the prefix through the dash and the one
								// character after it.
								if (club_name.IndexOf("-") == 11)
								{
									// Example: "SYROVAN 001- Club A" has its first '-' at index
									// 11, so Substring(13) leaves "Club A".
									club_name = club_name.Substring(13);
									// vid is joined into the SQL text, while the shortened name is
									// bound as @name so quotes in it do not end the literal.
									strSql = "UPDATE cs_clubs SET name = @name WHERE vid =" + DBObjects.GetString(dr["vid"]);
									using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(strSql))
									{
										sqliteCommand.Parameters.AddWithValue("@name", club_name);
										sqliteCommand.ExecuteNonQuery();
									}
								}
							}
						}
						this.LogUpdate("Fix SYROVAN Clubname");
					}
					// True is returned whether or not any club name changed.
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}			
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}
		
		/// <summary>
		/// DBVersion 4110
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4110()
		{
			String current_update = "4110";

			this.LogUpdateLeadIn(current_update);
			
			// Without FixData, or for any association other than SYROVAN, the step only writes its
			// lead-out and reports true.
			if (this.FixData && this.Association.IsSYROVAN())
			{
				try
				{
					this.LogUpdate("Fix SYROVAN blanks in person name");
					// SQLite's trim(X, ' ') removes spaces from both ends only; spaces inside the
					// name and other whitespace such as tabs stay. It applies to every row in
					// cs_persons. Example: '  Abc  ' becomes 'Abc'.
					string strSql = "update cs_persons set name = trim(name, ' ')";
					this.Connection.Execute(strSql);
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}
		
		/// <summary>
		/// DBVersion 4109
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4109()
		{
			String current_update = "4109";

			this.LogUpdateLeadIn(current_update);			
			
			// Only with FixData; otherwise nothing is checked and the step reports true.
			if (this.FixData)
			{
				try
				{
					// Each reason is inserted only when its NZQ_ID is missing, so existing texts
					// are kept and a repeat run inserts nothing. 'V' is not among them, matching
					// 4103, which removed it earlier in the chain.
					this.LogUpdate("Check and repair CS_NZQ");
					string strSql;
					
					// NZQ-Reason '1' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = '1'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.4 - Kader, Sichtung, übergeordnete Maßnahme','1')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason '2' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = '2'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.4 - ärztliche, religiöse, berufliche Gründe','2')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'B' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'B'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Überspringen BM','B')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'K' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'K'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Überspringen KM','K')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'N' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'N'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.3.3 - Nachschießen VM','N')";
						this.Connection.Execute(strSql);
					}
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}			
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}

		/// <summary>
		/// DBVersion 4108
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4108()
		{
			String current_update = "4108";

			this.LogUpdateLeadIn(current_update);
			
			try
			{
                // The drop has no IF EXISTS, so the table created in 4106 must be present; its
                // rows are discarded and the new layout starts empty.
                this.LogUpdate("Recreate table CS_SPARESTARTS");
                string strSql = @"
                    DROP TABLE CS_SPARESTARTS;";
                this.Connection.Execute(strSql);

                // SID becomes text of up to 200 characters, and PRERESULT and INSERTED are added,
                // INSERTED being NOT NULL with default false. 4116 later reads CON_ID, WKP and
                // PRERESULT from this table.
                strSql = @"
                    CREATE TABLE CS_SPARESTARTS (
                        SID       VARCHAR (200)      PRIMARY KEY,
                        CON_ID    INTEGER           REFERENCES CS_CONTESTS (CON_ID) ON DELETE CASCADE,
                        WKP       VARCHAR (50),
                        PRERESULT DOUBLE,
                        INSERTED  BOOLEAN NOT NULL DEFAULT False
                    );
                    ";
                this.Connection.Execute(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4107
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4107()
		{
			String current_update = "4107";

			this.LogUpdateLeadIn(current_update);
			
			try
			{
                // Dropping and recreating discards any saved bank data; the table must already
                // exist, or the DROP throws and the step returns false without creating the new
                // one.
                this.LogUpdate("Drop table CS_ADDRESSES_SAVED_BANK_DATA");
                string strSql = @"DROP TABLE CS_ADDRESSES_SAVED_BANK_DATA;";
                this.Connection.Execute(strSql);

                this.LogUpdate("Create table CS_ADDRESSES_SAVED_BANK_DATA");
                // VID is the key and defaults to 0; paysmanual is NOT NULL and defaults to true,
                // the same value 4120 writes for CS_ADDRESSES rows.
                strSql = @"
                    CREATE TABLE CS_ADDRESSES_SAVED_BANK_DATA (
                        VID        INT           PRIMARY KEY NOT NULL DEFAULT 0,
                        institute  VARCHAR(255),
                        blz        VARCHAR(255),
                        ktonr      VARCHAR(255),
                        owner      VARCHAR(255),
                        paysmanual BOOLEAN       NOT NULL DEFAULT True,
                        mandatref  VARCHAR(100),
                        mandatval  VARCHAR(100)
                    );
                    ";
                this.Connection.Execute(strSql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4106
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4106()
		{
			String current_update = "4106";

			this.LogUpdateLeadIn(current_update);
			
			try
			{
                // A plain CREATE TABLE: if CS_SPARESTARTS already exists the statement throws and
                // the step reports false. Deleting a contest cascades to its rows here only while
                // SQLite enforces foreign keys on the connection.
                this.LogUpdate("Create table CS_SPARESTARTS");
                string strSql = @"
                    CREATE TABLE CS_SPARESTARTS (
                        SID       INTEGER      PRIMARY KEY,
                        CON_ID    INTEGER      REFERENCES CS_CONTESTS (CON_ID) ON DELETE CASCADE,
                        WKP       VARCHAR (50)
                    );
                    ";
                this.Connection.Execute(strSql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4105
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4105()
		{
			String current_update = "4105";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// id is an AUTOINCREMENT key, so SQLite assigns it and does not hand out a used
				// value again even after deletes; sent_data is stored as a BLOB.
				this.LogUpdate("Create table CS_WS_PROTOCOLL");
				string strSql = @"
					CREATE TABLE CS_WS_PROTOCOLL (
						id           INTEGER PRIMARY KEY AUTOINCREMENT,
						sent_date    DATETIME,
						ws_code      TEXT,
						contest_code TEXT,
						sent_data    BLOB,
						result       TEXT
					);
					";
				this.Connection.Execute(strSql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4104
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4104()
		{
			String current_update = "4104";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// sport_type is added and filled in one step; ADD COLUMN throws if the column
				// already exists, which stops the step before the table rebuild further down.
				this.LogUpdate("Add CS_DISCIPLINES.sport_type");

				string strSql = @"ALTER TABLE CS_DISCIPLINES ADD COLUMN sport_type INTEGER";
				this.Connection.Execute(strSql);
			

				// The same CASE as in 4112: group_id 6 gives 1 and every other discipline 0.
				strSql = "UPDATE CS_DISCIPLINES " +
							"SET sport_type= " 
							+ " CASE WHEN group_id=" + 6
							+ " THEN " + 1
							+ "        ELSE " + 0 + " END";

				this.Connection.Execute(strSql);
				
				// SQLite cannot change a table's constraints in place, so CS_START_PLAN is
				// rebuilt: copy into build_temp_table, drop, create with the new definition, copy
				// back, drop the copy.
				this.LogUpdate("Recreate table CS_START_PLAN");
				// Foreign keys are switched off so dropping and refilling CS_START_PLAN runs
				// without foreign-key checks while its rows are held only in the copy; they are
				// switched back on at the end of the success path.
				this.Connection.ForeignKeysEnabled = false;
				// CREATE TABLE ... AS SELECT copies columns and rows but no constraints, which is
				// all a holding table needs.
				strSql = "CREATE TABLE build_temp_table AS SELECT * FROM CS_START_PLAN";
				this.Connection.Execute(strSql);
                // SID is now NOT NULL and UNIQUE and references CS_STARTS with ON DELETE CASCADE.
                // If the old table holds two rows with the same SID, the copy back throws and the
                // step returns false.
                strSql = @"
                DROP TABLE CS_START_PLAN;
                CREATE TABLE CS_START_PLAN(
                    SID        INTEGER       REFERENCES CS_STARTS(SID) ON DELETE CASCADE NOT NULL UNIQUE,
                    manual     BOOLEAN       NOT NULL,
                    reason     VARCHAR(120),
                    planned    BOOLEAN       NOT NULL,
                    row        INT,
                    fixed      BOOLEAN NOT NULL,
                    startrun   INT,
                    starttime  VARCHAR(50),
                    startstand VARCHAR(10),
                    pinned     BOOLEAN       NOT NULL,
                    STARTDAY   VARCHAR(10) 
                )";
				this.Connection.Execute(strSql);
                // Columns are named on both sides, so the copy does not depend on column order in
                // the old table; it does need all eleven columns to exist there.
                strSql = @"
                INSERT INTO CS_START_PLAN(
                       SID,
                       manual,
                       reason,
                       planned,
                       row,
                       fixed,
                       startrun,
                       starttime,
                       startstand,
                       pinned,
                       STARTDAY
                )
                SELECT SID,
                       manual,
                       reason,
                       planned,
                       row,
                       fixed,
                       startrun,
                       starttime,
                       startstand,
                       pinned,
                       STARTDAY
                  FROM build_temp_table";
				this.Connection.Execute(strSql);
				strSql = "DROP TABLE build_temp_table";
				this.Connection.Execute(strSql);
				
				this.Connection.ForeignKeysEnabled = true;
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4103
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4103()
		{
			String current_update = "4103";

			this.LogUpdateLeadIn(current_update);

			try
			{
				this.LogUpdate("remove nzQ 'V' Teilnahmeverzicht");

				// Removes the 'V' reason that 4002 and 4004 insert; deleting an absent row is not
				// an error, so the step also succeeds on databases without it.
				string strSql = @"DELETE FROM CS_NZQ WHERE NZQ_ID = 'V'";
				this.Connection.Execute(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4102
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4102()
		{
			String current_update = "4102";

			this.LogUpdateLeadIn(current_update);

			try
			{
				this.LogUpdate("adapt column name in  (CONTEST -> CONTEST_CODE)");

				// RENAME COLUMN throws if CONTEST does not exist, for example when the table
				// already has CONTEST_CODE as 2107 creates it; that case is logged as a failed
				// step.
				string strSql = @"ALTER TABLE CS_PRESET_CONTESTS RENAME COLUMN CONTEST TO CONTEST_CODE;";
				this.Connection.Execute(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4101
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4101()
		{
			String current_update = "4101";

			this.LogUpdateLeadIn(current_update);

			try
			{
				this.LogUpdate("Create Indexes");

				// A plain CREATE INDEX: an index of the same name makes it throw. If the first
				// index fails, the second one is not tried, since the throw leaves the try block.
				string strSql = @"
                    CREATE INDEX IDX_CS_STARTS_SID ON CS_STARTS(SID)";
				this.Connection.Execute(strSql);

				strSql = @"
                    CREATE INDEX IDX_CS_CONTESTS_CON_ID ON CS_CONTESTS(CON_ID)";
				this.Connection.Execute(strSql);

				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4100
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4100()
		{
			String current_update = "4100";

			this.LogUpdateLeadIn(current_update);

			try
			{
				this.LogUpdate("Integrate Shotpic-DB into main DB");
				
				// The type table is created first because the column added to CS_DISCIPLINES below
				// references it.
				string strSql = @"
					CREATE TABLE CS_CONFIG_SHOTPIC_TYPE (type_id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, type_name TEXT NOT NULL)";
				this.Connection.Execute(strSql);

				// Type 0 is inserted with the text '-' and is also the default of the new column,
				// so every existing discipline points at a row that exists.
				strSql = @"INSERT INTO CS_CONFIG_SHOTPIC_TYPE (type_id, type_name) VALUES(0, '-'), (10,'Luftgewehr'),(15,'Luftpistole'),(20,'Kleinkaliber 50m'),(25,'Kleinkaliber 100m'),(30,'Zimmerstutzen')";
				this.Connection.Execute(strSql);
				
				// Enforcement is switched off around this one statement because SQLite rejects
				// adding a REFERENCES column with a non-NULL default while foreign keys are
				// enforced.
				this.Connection.ForeignKeysEnabled = false;
				strSql = @"ALTER TABLE CS_DISCIPLINES ADD COLUMN shotpic_type INTEGER REFERENCES CS_CONFIG_SHOTPIC_TYPE (type_id) NOT NULL DEFAULT (0)";
				this.Connection.Execute(strSql);
				this.Connection.ForeignKeysEnabled = true;
				
				// With FixData the listed discipline ids get their type; all other disciplines
				// keep 0. Example: dis_id 210 gets 15 and dis_id 135 gets 25.
				if (this.FixData)
				{
                    strSql = @"Update CS_DISCIPLINES SET shotpic_type = 10 where dis_id in (110,111,112,118,120)";
					this.Connection.Execute(strSql);
					strSql = @"Update CS_DISCIPLINES SET shotpic_type = 15 where dis_id in (210,211,212,216,217,218)";
					this.Connection.Execute(strSql);
					strSql = @"Update CS_DISCIPLINES SET shotpic_type = 20 where dis_id in (140,141,142,160,170)";
					this.Connection.Execute(strSql);
					strSql = @"Update CS_DISCIPLINES SET shotpic_type = 25 where dis_id in (135,136)";
					this.Connection.Execute(strSql);
					strSql = @"Update CS_DISCIPLINES SET shotpic_type = 30 where dis_id in (130,131)";
					this.Connection.Execute(strSql);
				}
				// The systems table gets fixed ids with 0 as '-'; 4117 later adds id 140 to it.
				strSql = @"CREATE TABLE CS_CONFIG_SHOTPIC_SYSTEMS (system_id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT UNIQUE,system_name TEXT NOT NULL)";
				this.Connection.Execute(strSql);
				
				strSql = @"INSERT INTO CS_CONFIG_SHOTPIC_SYSTEMS (system_id, system_name) VALUES(0, '-'), (10,'RIKA Easy Score'),(20,'DISAG RM III'),(21,'DISAG RM IV'),(100,'Häring'),(110,'Meyton'),(120,'SIUS'),(130,'DISAG OpticScore')";
				this.Connection.Execute(strSql);
				
				// CS_SHOTPICS has one row per start, keyed by SID, and CS_SHOTPIC_SHOT holds that
				// start's shots; while foreign keys are enforced, deleting a start cascades to its
				// shot picture and from there to its shots.
				strSql = @"CREATE TABLE CS_SHOTPICS (SID INTEGER PRIMARY KEY REFERENCES CS_STARTS(SID) ON DELETE CASCADE NOT NULL, shotpicsystem REFERENCES CS_CONFIG_SHOTPIC_SYSTEMS(system_id) NOT NULL)";
				this.Connection.Execute(strSql);

				strSql = @"CREATE TABLE CS_SHOTPIC_SHOT(SID INTEGER REFERENCES CS_SHOTPICS(SID) ON DELETE CASCADE NOT NULL, shot_number INTEGER NOT NULL,shot_value DOUBLE NOT NULL,x_coordinate INTEGER NOT NULL,y_coordinate   INTEGER NOT NULL,shot_teiler DOUBLE)";
				this.Connection.Execute(strSql);
					
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 4005
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4005()
		{
			String current_update = "4005";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Criteria 990 is inserted only if absent, so repeating the step changes nothing.
				this.LogUpdate("Add Criteria for maunal Sort in CS_RESULT_CRITERIA");
				// Check, if CS_RESULT_CRITERIA contains entry
				if (this.Connection.GetInt("SELECT count(*) FROM CS_RESULT_CRITERIA WHERE CRITERIA_ID = 990", -1) == 0)
				{
					string strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES(990,'Manuelle Sortierung')";
					this.Connection.Execute(strSql);
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4004
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4004()
		{
			String current_update = "4004";

			this.LogUpdateLeadIn(current_update);

			if(this.FixData)
			{
				try
				{
					// Six reasons are checked one by one and only missing ids are inserted;
					// existing rows keep their text. 'V' is included here and deleted again by
					// 4103 further along the chain.
					this.LogUpdate("Check and repair CS_NZQ for VM-Report");
					string strSql;
					
					// NZQ-Reason '1' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = '1'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.4 - Kader, Sichtung, übergeordnete Maßnahme','1')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason '2' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = '2'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.4 - ärztliche, religiöse, berufliche Gründe','2')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'B' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'B'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Überspringen BM','B')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'K' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'K'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Überspringen KM','K')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'N' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'N'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Regel SpO 0.9.3.3 - Nachschießen VM','N')";
						this.Connection.Execute(strSql);
					}
					// NZQ-Reason 'V' ist nicht vorhanden
					if (this.Connection.GetInt("SELECT count(*) FROM CS_NZQ WHERE NZQ_ID = 'V'", -1) == 0)
					{
						strSql = "INSERT INTO CS_NZQ (NZQ_TEXT,NZQ_ID) VALUES('Teilnahmeverzicht','V')";
						this.Connection.Execute(strSql);
					}
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}			
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}

		/// <summary>
		/// DBVersion 4003
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4003()
		{
			String current_update = "4003";

			this.LogUpdateLeadIn(current_update);

			// With FixData, class types 0, 1 and 2 are written for a fixed list of CLA_IDs; ids
			// not listed are not touched, and listed ids that do not exist just update no row.
			if(this.FixData)
			{
				try
				{
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 10");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 11");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 12");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 13");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 14");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 15");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 16");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 17");

					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 20");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 21");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 22");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 23");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 24");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 25");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 30");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 31");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 40");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 41");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 42");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 43");

					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 90");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 92");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 93");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 94");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 96");

					// Pistole - Olympisch
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 170");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 171");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 172");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 173");
					// Pistole - Sportpistole
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 174");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 175");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 176");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 177");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 178");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 179");

					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 210");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 211");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 212");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 213");
					// Kleinkaliber - Sportpistole
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 214");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 2 WHERE CLA_ID = 215");
					// Kleinkaliber
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 220");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 221");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 222");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 223");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 224");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 225");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 230");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 231");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 240");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 241");

					// Luftgewehr+Luftpistole Jugend
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 322");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 323");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 324");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 325");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 326");
					this.Connection.Execute("UPDATE CS_CLASSES SET type = 1 WHERE CLA_ID = 327");
					
					// K.O. (Abhängig vom Verband: LANRINIA anders)
					if(this.Association.IsLANRINIA())
					{
						// For LANRINIA, classes 110 and 111 get type 0; every other association
						// gets type 0 on 112 and 113 instead. Neither branch touches the other
						// pair.
						this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 110");
						this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 111");
					}
					else
					{
						this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 112");
						this.Connection.Execute("UPDATE CS_CLASSES SET type = 0 WHERE CLA_ID = 113");
					}
					// The log line names the association that chose the branch above.
					this.LogUpdate("Class types set for " + this.Association.ToString());
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}

		/// <summary>
		/// DBVersion 4002
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4002()
		{
			String current_update = "4002";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Spalte "renounce" in Tabelle "CS_STARTS" hinzufügen
				string strSql = @"ALTER TABLE CS_STARTS ADD COLUMN renounce INT DEFAULT -1";
				// ADD COLUMN throws if renounce already exists, and the reason changes below are
				// then skipped; existing starts get -1 from the default.
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_Starts column renounce added.");

				// update NZQ V value
				strSql = "UPDATE CS_NZQ SET nzq_id = 'N' WHERE nzq_id = 'V'";
				// The rename has to come before the insert: NZQ_ID is the primary key from 2106,
				// so inserting a new 'V' while the old one still exists would collide. If an 'N'
				// row already exists, the rename itself collides and the step fails.
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_NZQ change value N");

				strSql = "INSERT INTO CS_NZQ(nzq_id, nzq_text) VALUES('V', 'Teilnahmeverzicht')";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_NZQ change value V");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 4001
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion4001()
		{
			String current_update = "4001";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// A plain CREATE TABLE; an existing CS_INVOICES_GLOBAL makes the step fail and
				// return false.
				string strSql = @"CREATE TABLE CS_INVOICES_GLOBAL (invid INT PRIMARY KEY,invText VARCHAR(255),Anzahl INT,Betrag  DOUBLE); ";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_INVOICE_GLOBAL created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3200
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3200()
		{
			String current_update = "3200";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// CS_TEAMS holds one row per team and CS_TEAM_STARTS one row per team member, in
				// place of the three fixed start columns of CS_START_TEAMS.
				string strSql = @"CREATE TABLE CS_TEAMS (TID INTEGER CONSTRAINT PK_TEAM_ID PRIMARY KEY, CON_ID INTEGER NOT NULL CONSTRAINT FK_Team_WID REFERENCES CS_CONTESTS(CON_ID), VID INTEGER NOT NULL CONSTRAINT FK_Team_VID REFERENCES CS_CLUBS(VID),    num INTEGER,      nzq YESNO,        equalplace NUMBER )";
				this.Connection.Execute(strSql);
				
				strSql = @"CREATE TABLE CS_TEAM_STARTS(TID INTEGER NOT NULL CONSTRAINT FK_Team_Starts_TID REFERENCES CS_TEAMS(TID),  SID INTEGER NOT NULL CONSTRAINT FK_Team_Starts_SID REFERENCES CS_STARTS(SID)  )";
				this.Connection.Execute(strSql);
				this.LogUpdate("Tables CS_TEAMS and CS_TEAM_STARTS created.");
				// In a successful run the pauses add up to five seconds: 0.5 + 1 + 1 + 0.5 + 1 in
				// the body and 1 more in finally, which also runs after a failure.
				Thread.Sleep(500);

				
				// Team rows are copied before member rows, so the member rows below refer to TIDs
				// that already exist.
				strSql = @"INSERT INTO CS_TEAMS SELECT TID, CON_ID, VID, num, nzq, equalplace FROM CS_START_TEAMS";
				this.Connection.Execute(strSql);
				// Each of SID1, SID2 and SID3 becomes its own member row, and null or 0 slots are
				// skipped. Example: TID 5 with SID1 10, SID2 0 and SID3 12 gives the rows (5, 10)
				// and (5, 12).
				strSql = @"INSERT INTO CS_TEAM_STARTS SELECT TID, SID1 AS SID FROM CS_START_TEAMS WHERE SID1 IS NOT NULL AND SID1<>0";
				this.Connection.Execute(strSql);
				strSql = @"INSERT INTO CS_TEAM_STARTS SELECT TID, SID2 AS SID FROM CS_START_TEAMS WHERE SID2 IS NOT NULL AND SID2<>0";
				this.Connection.Execute(strSql);
				strSql = @"INSERT INTO CS_TEAM_STARTS SELECT TID, SID3 AS SID FROM CS_START_TEAMS WHERE SID3 IS NOT NULL AND SID3<>0";
				this.Connection.Execute(strSql);
				this.LogUpdate("Tables CS_TEAMS and CS_TEAM_STARTS migrated.");
				Thread.Sleep(1000);
				
				// The copy statement runs before the drop, so the drop is reached only if that
				// statement did not throw.
				strSql = @"SELECT * INTO DEL_CS_TEAM_STARTS FROM CS_START_TEAMS";
				this.Connection.Execute(strSql);
				strSql = @"DROP TABLE CS_START_TEAMS";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_START_TEAMS saved and dropped.");
				Thread.Sleep(1000);
				
				// team_size is NOT NULL with default 3, and the update sets 3 on every existing
				// discipline.
				strSql = @"ALTER TABLE CS_DISCIPLINES ADD COLUMN team_size INTEGER DEFAULT 3 NOT NULL";
				this.Connection.Execute(strSql);
				strSql = @"UPDATE CS_DISCIPLINES SET team_size=3";
				this.Connection.Execute(strSql);
				this.LogUpdate("Column CS_DISCIPLINES.team_size created.");
				Thread.Sleep(500);
				
				// V_CS_TEAMS has one row per team member; a team without members still appears
				// once, with a null sid, because of the LEFT JOIN.
				strSql = @"CREATE VIEW V_CS_TEAMS AS SELECT t.*, ts.sid FROM CS_TEAMS t LEFT JOIN CS_TEAM_STARTS ts ON t.tid=ts.tid";
				this.Connection.Execute(strSql);
				// Both joins are inner joins, so only members with a result row and a start row
				// are counted and summed, and a team with no result rows does not appear in
				// V_CS_TEAM_RESULTS.
				strSql = @"CREATE VIEW V_CS_TEAM_RESULTS AS SELECT cts.tid, count(*) AS team_starter, sum(cs.preresult) AS team_preresult, sum(csr.result) AS team_result FROM (CS_TEAM_STARTS cts INNER JOIN CS_START_RESULT csr ON cts.sid=csr.sid) INNER JOIN CS_STARTS cs ON cs.SID=cts.sid GROUP BY cts.tid";
				this.Connection.Execute(strSql);
				// V_CS_TEAM_STARTS joins teams to members, results, persons, clubs, contests,
				// disciplines and the team totals; clubs, contests and disciplines are inner
				// joins, so a team whose club, contest or discipline row is missing is left out.
				strSql = @"CREATE VIEW V_CS_TEAM_STARTS AS SELECT  tm.TID, tm.CON_ID AS TEAM_WID, con.DIS_ID&'.'&con.KID AS con_name, con.label AS con_label, con.DIS_ID AS TEAM_DID, con.KID AS TEAM_KID,  tm.num AS team_num, tm.nzq AS team_nzq, tm.equalplace AS team_equalplace,  s.SID, s.CON_ID AS START_WID, s.WKP AS start_WKP, s.KID AS START_KID, s.nzq AS START_NZQ,  s.preresult AS start_preresult, s.forward AS start_forward, s.forwardTo AS start_forwardTo,  p.PID, p.name AS start_name, p.firstname AS start_firstname, p.name&', '&p.firstname AS start_fullname,  p.birth AS start_birth, p.anonym AS start_anonym,  tm.VID, cl.name AS club_name, cl.location AS club_location, cl.name&' '&tm.num AS club_fullname,  sr.result AS start_result, sr.series AS start_series, sr.disq AS start_disq, sr.abort AS start_abort,  sr.equalplace AS start_equalplace, sr.nzq_reason AS start_nzq_reason, sr.rulebreak AS start_rulebreak,  d.team_size AS disc_team_size, vtr.team_starter, vtr.team_result FROM  (  ( ( (CS_TEAMS tm LEFT JOIN (CS_TEAM_STARTS ts LEFT JOIN ((CS_STARTS s LEFT JOIN CS_START_RESULT sr ON sr.sid=s.sid)  LEFT JOIN (CS_MEMBERSHIPS m LEFT JOIN CS_PERSONS p ON m.PID=p.PID) ON s.wkp=m.wkp) ON ts.sid=s.sid       ) ON tm.tid=ts.tid      ) INNER JOIN CS_CLUBS cl ON tm.VID=cl.VID     ) INNER JOIN CS_CONTESTS con ON tm.CON_ID=con.CON_ID  ) INNER JOIN CS_DISCIPLINES d ON con.DIS_ID=d.DIS_ID) LEFT JOIN V_CS_TEAM_RESULTS vtr ON tm.tid=vtr.tid";
				this.Connection.Execute(strSql);
				this.LogUpdate("Views V_CS_TEAMS, V_CS_TEAM_STARTS and V_CS_TEAM_RESULTS created.");
				Thread.Sleep(1000);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// DBVersion 3105
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3105()
		{
			String current_update = "3105";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Only LANRINIA on ruleset "08-2022 (V5.250)". The ruleset is moved on afterwards,
				// so the change runs once.
				if(this.Association.IsLANRINIA() && this.Settings.GetString("ruleset").CompareTo("08-2022 (V5.250)") == 0)
				{
					// Only classes with kid 10 or 11 and clsid 1 get the new max_date, written as
					// a text literal in day.month.year form.
					this.Connection.Execute("update CS_CLASSES set max_date='31.12.1988' where (kid=10 or kid=11) and clsid = 1;");
					this.Settings.SetString("ruleset", "08-2022a (V5.251)");
					this.LogUpdate("Table CS_CLASSES update max_date (Auflageklasse 10/11 LANRINIA");
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3104
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3104()
		{
			String current_update = "3104";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Changes the type of man_stands_txt, the column 2012 adds to CS_STARTPLAN.
				this.Connection.Execute("ALTER TABLE CS_STARTPLAN ALTER COLUMN man_stands_txt LONGTEXT;");
				this.LogUpdate("Table CS_STARTPLAN update man_stands_txt.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3102
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3102()
		{
			String current_update = "3102";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				// Outer loop: each contest whose rules use the pre-result as the result. Inner
				// loop: each start in that contest.
				sql = "SELECT CON_ID FROM CS_RULES WHERE preresultAsResult=true";
				foreach (DataRow cRow in this.Connection.GetDataTable(sql).Rows)
				{
					String CON_ID = cRow[0].ToString();
					
					sql = "SELECT SID FROM CS_STARTS "
						  + " WHERE CON_ID=" + CON_ID;
					foreach (DataRow sRow in this.Connection.GetDataTable(sql).Rows)
					{
						int SID = int.Parse(sRow[0].ToString());
						
						// preresult is read with one query per start, then copied into
						// CS_START_RESULT, and series is cleared to null.
						String sql2 = "SELECT preresult FROM CS_STARTS WHERE SID=" + SID;
						decimal preresult = this.Connection.GetDecimal(sql2);
						
						// decimal.ToString uses the current culture, which may write a comma as
						// the decimal separator; replacing ',' with '.' keeps the SQL number
						// valid. Example: 95.5 printed as "95,5" goes into the statement as 95.5.
						// A start with no CS_START_RESULT row gets none; the update matches
						// nothing.
						sql2 = "UPDATE CS_START_RESULT SET result=" + (preresult.ToString().Replace(",", ".")) +
						       ", series=null" +
						       " WHERE SID=" + SID;
						this.Connection.Execute(sql2);
					}
				}
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3101
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3101()
		{
			String current_update = "3101";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// No data or schema changes; the step only logs lead-in and lead-out and reports
				// true.
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3100
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3100()
		{
			String current_update = "3100";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// AK_inj is split into AK_disabled_gun and AK_disabled_pistol, and AK_decl into
				// three AK_declared_* columns; each time the new columns are added and filled
				// before the old one is dropped, since the copy needs the old column.
				string sql = @"ALTER TABLE CS_PERSONS ADD COLUMN AK_disabled_gun INTEGER;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS Add AK_disbaled_gun.");

				sql = @"ALTER TABLE CS_PERSONS ADD COLUMN AK_disabled_pistol INTEGER;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS Add AK_disbaled_pistol.");
			
			
				// WHERE (1=1) matches every row, so each person gets the old value in both new
				// columns.
				sql = @"Update CS_PERSONS SET AK_disabled_gun = AK_inj Where (1=1);";
				this.Connection.Execute(sql);
				sql = @"Update CS_PERSONS SET AK_disabled_pistol = AK_inj Where (1=1);";
				this.Connection.Execute(sql);
				this.LogUpdate("Copy AK_inj to AK_disabled_gun, AK_disabled_pistol");
			
			
				// The drop is reached only after both copies ran; if a copy throws, AK_inj stays
				// and later statements are not run.
				sql = @"ALTER TABLE CS_PERSONS drop COLUMN AK_inj;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS drop AK_inj");

			
				sql = @"ALTER TABLE CS_PERSONS ADD COLUMN AK_declared_standard INTEGER;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS Add AK_declared_standard.");

				sql = @"ALTER TABLE CS_PERSONS ADD COLUMN AK_declared_benchrest INTEGER;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS Add AK_declared_benchrest.");

				sql = @"ALTER TABLE CS_PERSONS ADD COLUMN AK_declared_archery INTEGER;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS Add AK_declared_archery.");

				sql = @"Update CS_PERSONS SET AK_declared_standard = AK_decl Where (1=1);";
				this.Connection.Execute(sql);
				sql = @"Update CS_PERSONS SET AK_declared_benchrest = AK_decl Where (1=1);";
				this.Connection.Execute(sql);
				sql = @"Update CS_PERSONS SET AK_declared_archery = AK_decl Where (1=1);";
				this.Connection.Execute(sql);
				this.LogUpdate("Copy AK_decl to AK_declared_standard, AK_declared_benchrest und AK_declared_archery");
			
				sql = @"ALTER TABLE CS_PERSONS drop COLUMN AK_decl;";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS drop AK_decl");
				//Neuer Disziplintyp Teiler für 10m LD Auflage
				sql = @"INSERT INTO CS_VALUATION_LABEL (valuation_LABEL_id, valuation_label) values (300, 'Teiler');";
				// Id 300 is added to both lookup tables, as a label and as a type for the new
				// valuation.
				this.Connection.Execute(sql);
				sql = @"INSERT INTO CS_VALUATION_TYPE (valuation_type_id, valuation_type) values (300, 'Teilerwertung');";
				this.Connection.Execute(sql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3016
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3016()
		{
			String current_update = "3016";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// A plain CREATE TABLE with two text columns; an existing table makes the step
				// fail.
				string sql = @"CREATE TABLE CS_DISCIPLINE_RENAME (original_discipline TEXT(10) , changed_discipline TEXT(10));";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_DISCIPLINE_RENAME created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3015
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3015()
		{
			String current_update = "3015";

			this.LogUpdateLeadIn(current_update);
			
			// Only RENNEFEN with disciplines but an empty start plan. One plan row is created per
			// contest, plus a second-run row for disciplines that have second_run set.
			if (LicenceHost.CurrentLicence.Association.CompareTo("RENNEFEN") == 0 &&
				this.Connection.GetInt("Select count(*) from cs_disciplines", -1) > 0 &&
				this.Connection.GetInt("Select count(*) from cs_startplan", -1) == 0)
			{
				// The count queries in the condition above run before this try, so a throw from
				// them leaves the method and reaches the caller instead of being logged as a
				// failed step.
				try
				{
					foreach (DataRow cRow in this.Connection.GetDataTable("Select CON_ID from cs_contests;").Rows)
					{
						// CON_ID is written into the SQL text; the other ten columns are ?
						// placeholders, and no parameters are added to the command before it runs.
						String s = "INSERT INTO `CS_STARTPLAN` (`CON_ID`, `LID`, `parent`, `startdate`, `startbegin`, " +
						           " `startbreak`, `begin2`, `stands`, `elect`, `usedStands`, `man_stands_txt`) " +
						           "VALUES (" + cRow["CON_ID"].ToString() + ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
						SQLiteCommand dbCmdIns = (SQLiteCommand) this.Connection.CreateCommand(s);
						dbCmdIns.ExecuteNonQuery();
						dbCmdIns.Dispose();
					}
					
					// The second pass covers only contests whose discipline has second_run true
					// and fills CS_STARTPLAN2 in the same way.
					foreach (DataRow cRow in this.Connection.GetDataTable("Select CON_ID from cs_contests where dis_id in (Select dis_id from cs_disciplines where second_run=true);").Rows)
					{
						String s = "INSERT INTO `CS_STARTPLAN2` (`CON_ID`, `LID`, `parent`, `startdate`, `startbegin`, " +
						         " `startbreak`, `begin2`, `stands`, `elect`, `usedStands`, `man_stands_txt`) " +
						         "VALUES (" + cRow["CON_ID"].ToString() + ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
						SQLiteCommand dbCmdIns = (SQLiteCommand) this.Connection.CreateCommand(s);
						dbCmdIns.ExecuteNonQuery();
						dbCmdIns.Dispose();
					}					
					return true;
				}
				catch(Exception e)
				{
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
					return false;
				}
				finally
				{
					this.LogUpdateLeadOut(current_update);
				}
			}
			else
			{
				this.LogUpdateLeadOut(current_update);
				return true;
			}
		}
		
		/// <summary>
		/// DBVersion 3014
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3014()
		{
			String current_update = "3014";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// A plain CREATE TABLE for records; an existing table makes the step fail and
				// return false.
				string sql = @"CREATE TABLE CS_RECORDS(rid integer, record_type INTEGER, CON_ID INTEGER, shot_count INTEGER, high_value double, high_final_value double, final YESNO, record_status INTEGER)";
				this.Connection.Execute(sql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3013
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3013()
		{
			String current_update = "3013";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Changes the type of preresult on CS_STARTS; 3012 does the same for
				// CS_START_RESULT.
				string sql = @"ALTER TABLE CS_STARTS ALTER COLUMN preresult double;";
				this.Connection.Execute(sql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3012
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3012()
		{
			String current_update = "3012";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Changes the type of preresult on CS_START_RESULT; a failure is logged and
				// reported as false like any other step.
				string sql = @"ALTER TABLE CS_START_RESULT ALTER COLUMN preresult double;";
				this.Connection.Execute(sql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3011
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3011()
		{
			String current_update = "3011";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Valuation types 100 and 200 are created before the foreign key on
				// CS_DISCIPLINES, so that key has rows to refer to.
				string sql = @"CREATE TABLE CS_VALUATION_TYPE (valuation_type_id integer CONSTRAINT PK_VALUATION_TYPE PRIMARY KEY, valuation_type TEXT(50));";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_VALUATION_TYPE created.");

				sql = @"INSERT INTO CS_VALUATION_TYPE (valuation_type_id, valuation_type) values (100, 'Ringe');";
				this.Connection.Execute(sql);
				sql = @"INSERT INTO CS_VALUATION_TYPE (valuation_type_id, valuation_type) values (200, 'Zehntelringe');";
				this.Connection.Execute(sql);

				sql = @"ALTER TABLE CS_DISCIPLINES ADD COLUMN VALUATION_TYPE integer;";
				this.Connection.Execute(sql);
				sql = @"ALTER TABLE CS_DISCIPLINES ADD CONSTRAINT FK_VALUATION_TYPE FOREIGN KEY (VALUATION_TYPE) REFERENCES CS_VALUATION_TYPE (valuation_type_id);";
				this.Connection.Execute(sql);

				// Every discipline starts with valuation type 100.
				sql = @"Update CS_DISCIPLINES SET VALUATION_TYPE=100;";
				this.Connection.Execute(sql);

				
				sql = @"CREATE TABLE CS_VALUATION_LABEL (valuation_label_id integer CONSTRAINT PK_VALUATION_LABEL PRIMARY KEY, valuation_label TEXT(50));";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_VALUATION_LABEL created.");

				sql = @"INSERT INTO CS_VALUATION_LABEL (valuation_LABEL_id, valuation_label) values (100, 'Ringe');";
				this.Connection.Execute(sql);
				sql = @"INSERT INTO CS_VALUATION_LABEL (valuation_LABEL_id, valuation_label) values (200, 'Treffer');";
				this.Connection.Execute(sql);

				sql = @"ALTER TABLE CS_DISCIPLINES ADD COLUMN VALUATION_LABEL integer;";
				this.Connection.Execute(sql);
				sql = @"ALTER TABLE CS_DISCIPLINES ADD CONSTRAINT FK_VALUATION_LABEL FOREIGN KEY (VALUATION_LABEL) REFERENCES CS_VALUATION_LABEL (valuation_label_id);";
				this.Connection.Execute(sql);

				// Labels are set in two passes: all to 100, then 200 where code starts with '3.'
				// or is exactly '2.15'. Example: '3.10' ends with 200, '2.15' with 200, and '2.10'
				// stays 100.
				sql = @"Update CS_DISCIPLINES SET VALUATION_LABEL=100;";
				this.Connection.Execute(sql);
				sql = @"Update CS_DISCIPLINES SET VALUATION_LABEL=200 where code like '3.%' or code ='2.15';";
				this.Connection.Execute(sql);

				sql = @"ALTER TABLE CS_START_RESULT ALTER COLUMN result double;";
				this.Connection.Execute(sql);
				
				// Adding the key is optional: any exception is swallowed, so the step goes on to
				// insert criteria 900 whether or not the key could be added.
				try
				{
					sql = @"ALTER TABLE CS_RESULT_CRITERIA ADD PRIMARY KEY (CRITERIA_ID);";
					this.Connection.Execute(sql);
				}
				catch(Exception)
				{
				}
				
				sql = @"INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( 900, 'Alter des Schützen');";
				this.Connection.Execute(sql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3010
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3010()
		{
			String current_update = "3010";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// since 2019-09-09 RENNEFEN can have male/female senioren. Database version change
				if (LicenceHost.CurrentLicence.Association.CompareTo("RENNEFEN") == 0)
				{
					String sql;
					
					// For RENNEFEN licences this step only runs a count query against CS_CLASSES
					// and writes nothing; a throw from the query makes the step report false.
					sql = "Select count(*) from CS_CLASSES where clsid = 0 and kid = 10 and min_date=CDATE('01.01.1971');";
					this.Connection.GetInt(sql, -1);
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3009
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3009()
		{
			String current_update = "3009";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				
				// The guard counts class kid 62 with clsid 2 and a given min_date, and the block
				// runs only when exactly one such row exists. The block deletes kid 62 and 63, so
				// on a repeat run the count is 0 and nothing changes twice.
				sql = "Select count(*) from CS_CLASSES where clsid = 2 and kid = 62 and min_date=CDATE('01.01.1901');";
				if (this.Connection.GetInt(sql, -1) == 1)
				{
					// Classes kid 50/51 and 60/61 get their new date bounds before 62/63 are
					// removed; the bounds are written as day.month.year text.
					sql = "update CS_CLASSES set min_date='01.01.1951' where (kid=50 or kid=51) and clsid = 2;";
					this.Connection.Execute(sql);
					sql = "update CS_CLASSES set min_date='01.01.1900' where (kid=60 or kid=61) and clsid = 2;";
					this.Connection.Execute(sql);
					
					sql = "update CS_CLASSES set max_date='31.12.1950' where (kid=60 or kid=61) and clsid = 2;";
					this.Connection.Execute(sql);
					sql = "Delete from CS_CLASSES where (kid=62 or kid=63) and clsid = 2;";
					this.Connection.Execute(sql);
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3008
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3008()
		{
			String current_update = "3008";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				
				// The guard row is kid 10, clsid 2 with a given min_date; the first update changes
				// exactly that min_date, so after one run the guard no longer matches.
				sql = "Select count(*) from CS_CLASSES where clsid = 2 and kid = 10 and min_date=CDATE('01.01.1971');";
				if (this.Connection.GetInt(sql, -1) == 1)
				{
					sql = "update CS_CLASSES set min_date='01.01.1967' where (kid=10 or kid=11) and clsid = 2;";
					this.Connection.Execute(sql);

					// The max_date of kid 50/51 is set to the day before the new kid 10/11
					// min_date, so the two age ranges meet without a gap.
					sql = "update CS_CLASSES set max_date='31.12.1966' where (kid=50 or kid=51) and clsid = 2;";
					this.Connection.Execute(sql);
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3007
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3007()
		{
			String current_update = "3007";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				
				// The guard is on clsid 0, kid 65; the update sets kid 74 and 75 in clsid 1 to the
				// same max_date. The guard row is not changed, so a repeat run writes the same
				// value again.
				sql = "Select count(*) from CS_CLASSES where clsid = 0 and kid = 65 and max_date=CDATE('31.12.1944');";
				if (this.Connection.GetInt(sql, -1) == 1)
				{
					sql = "update CS_CLASSES set max_date='31.12.1944' where (kid=74 or kid=75) and clsid = 1;";
					this.Connection.Execute(sql);
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3006
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3006()
		{
			String current_update = "3006";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Two text columns are added to CS_ADDRESSES; the table 4107 recreates has columns
				// of the same names.
				string sql = @"ALTER TABLE CS_ADDRESSES ADD COLUMN mandatref VARCHAR(100);";
				this.Connection.Execute(sql);
				sql = @"ALTER TABLE CS_ADDRESSES ADD COLUMN mandatval VARCHAR(100);";
				this.Connection.Execute(sql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3005
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3005()
		{
			String current_update = "3005";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				// Persons with ak_birth 0 get a class computed from birth and sex; pid 0, the
				// placeholder person that FixDummyStarter keeps present, is excluded by pid > 0.
				foreach (DataRow cRow in this.Connection.GetDataTable("Select PID, birth, sex from cs_persons where ak_birth = 0 and pid > 0").Rows)
				{
					// The cast to DateTime throws on a null birth, which ends the loop and makes
					// the step return false; persons updated before that keep their new value.
					CSClass cls_res = DB_Classes.GetClassByAge(0, (DateTime) cRow["birth"], (ObjectConstants.DB.Sex) int.Parse(cRow["sex"].ToString()));
					
					// The class id from GetClassByAge and the pid are both joined into the SQL
					// text.
					sql = "UPDATE cs_persons SET ak_birth=" + cls_res.CLA_ID + " where pid = " + cRow["PID"].ToString();
					this.Connection.Execute(sql);
				}
				
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3004
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3004()
		{
			String current_update = "3004";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				// The men's and women's labels change only for MIROREL. The label for class 50
				// changes for every association.
				if (LicenceHost.CurrentLicence.Association.CompareTo("MIROREL") == 0)
				{
					sql = "UPDATE CS_CLASSES SET LABEL='Herrenklasse' where KID =10;";
					this.Connection.Execute(sql);
					sql = "UPDATE CS_CLASSES SET LABEL='Damenklasse' where KID =11;";
					this.Connection.Execute(sql);
				}
				sql = "UPDATE CS_CLASSES SET LABEL='Herren-Altersklasse' where KID =50;";
				this.Connection.Execute(sql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3003
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3003()
		{
			String current_update = "3003";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				// Only the texts of ids '1', '2' and 'V' are replaced; an id that does not exist
				// updates nothing and is not inserted.
				sql = "UPDATE CS_NZQ SET NZQ_TEXT='Regel SpO 0.9.4 - Kader, Sichtung, übergeordnete Maßnahme' where NZQ_ID ='1';";
				this.Connection.Execute(sql);
				
				sql = "UPDATE CS_NZQ SET NZQ_TEXT='Regel SpO 0.9.4 - ärztliche, religiöse, berufliche Gründe' where NZQ_ID ='2';";
				this.Connection.Execute(sql);

				sql = "UPDATE CS_NZQ SET NZQ_TEXT='Regel SpO 0.9.3.3 - Nachschießen VM' where NZQ_ID ='V';";
				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 3002
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3002()
		{
			String current_update = "3002";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// In VMReport context second_run is cleared on every discipline; otherwise only a
				// log line is written. Both paths return true.
				if (ModuleContext.Instance.IsVMReport)
				{
					String sql;
					sql = "UPDATE CS_DISCIPLINES SET second_run=false;";
					this.Connection.Execute(sql);
				}
				else 
				{
					this.LogUpdate(" ############# KEIN VM_Report, kein Fix notwendig #############");
				}

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 3001
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion3001()
		{
			String current_update = "3001";

			this.LogUpdateLeadIn(current_update);

			try
			{
				String sql;
				// A zero single fee becomes null only for contests whose discipline has no single
				// fee (entryfees_s null); the second statement does the same for team fees with
				// entryfees_t. Example: sm_single 0 in a discipline with entryfees_s null becomes
				// null, while sm_single 0 in a discipline with entryfees_s set stays 0.
				sql = "UPDATE CS_ENTRYFEES SET sm_single=null "
				      + "WHERE sm_single=0 and CS_ENTRYFEES.CON_ID in (Select CS_CONTESTS.CON_ID from "
				      + "CS_DISCIPLINES INNER JOIN CS_CONTESTS "
				      + " ON CS_DISCIPLINES.DIS_ID = CS_CONTESTS.DIS_ID "
				      + "where CS_DISCIPLINES.entryfees_s is null);";
				this.Connection.Execute(sql);

				sql = "UPDATE CS_ENTRYFEES SET sm_team=null "
				      + "WHERE sm_team=0 and CS_ENTRYFEES.CON_ID in (Select CS_CONTESTS.CON_ID from "
				      + "CS_DISCIPLINES INNER JOIN CS_CONTESTS "
				      + " ON CS_DISCIPLINES.DIS_ID = CS_CONTESTS.DIS_ID "
				      + "where CS_DISCIPLINES.entryfees_t is null);";
				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2300
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2300()
		{
			String current_update = "2300";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// An empty step: it logs lead-in and lead-out and reports true.
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2301
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2301()
		{
			String current_update = "2301";

			this.LogUpdateLeadIn(current_update);

			try
			{
				//sort names migration
				string sql;
				// Five rows with SORT_NUM 0 to 4 are written with type 'CLUBS'. The name for
				// SORT_NUM i comes from setting SortOrder(i+1), with "Reihenfolge (i+1)" as the
				// default. Example: i = 0 reads SortOrder1 and, if unset, inserts "Reihenfolge 1".
				for(int i=0; i<5; i++)
				{
					sql = "INSERT INTO CS_SORTING_NAMES (SORT_NUM, SORT_NAME, SORT_TYPE) VALUES (" + i.ToString() + ", @sortName, 'CLUBS');";
					using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(sql))
					{
						sqliteCommand.Parameters.AddWithValue("@sortName", this.Settings.GetString("SortOrder" + (i+1).ToString(), "Reihenfolge " + (i+1).ToString()));
						sqliteCommand.ExecuteNonQuery();
					}
				}
					
				
				// iCount starts at -1 and stays there if the count query throws, which is read as
				// the table being absent.
				int iCount = -1;
				try
				{
					sql = "SELECT count(*) FROM CS_DISCIPLINE_RESULT_CRITERIA;";
					iCount = this.Connection.GetInt(sql, -1);
				}
				catch
				{
					this.LogUpdate("Error querying CS_DISCIPLINE_RESULT_CRITERIA.");
				}
				
				// A count of 0 means the table exists but is empty, so nothing is created then.
				if (iCount < 0)
				{
					// create CS_DISCIPLINE_RESULT_CRITERIA table if it's missing
					sql = @"CREATE TABLE CS_DISCIPLINE_RESULT_CRITERIA (DIS_ID TEXT(50), CRITERIA_ORDER INTEGER, CRITERIA_ID INTEGER);";
					this.Connection.Execute(sql);
					this.LogUpdate("Table CS_DISCIPLINE_RESULT_CRITERIA created.");
				}
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2302
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2302()
		{
			String current_update = "2302";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql;
				int iCount = -1;

				try
				{
					// The query counts discipline criteria rows with id 201; if it throws, iCount
					// stays -1.
					sql = "SELECT count(*) FROM CS_DISCIPLINE_RESULT_CRITERIA where criteria_id = 201;";
					iCount = this.Connection.GetInt(sql, -1);
				}
				catch
				{
					this.LogUpdate("Error querying CS_DISCIPLINE_RESULT_CRITERIA, Update 2302.");
				}
				
				// Both 0 and -1 lead into the block, so a failed query also triggers it. The block
				// adds criteria 201, rewrites the text of 200, and moves discipline criteria from
				// 200 to 201 where the discipline matches '7.%'.
				if (iCount <= 0)
				{
					// add criteria 201
					sql = @"INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( 201, 'Höchste Anzahl 10er, 9er, 8er usw. - SpO 7.0.8.1');";
					this.Connection.Execute(sql);

					// Criteria 200  'Höchste Anzahl 10er, 9er, 8er usw. - SpO 0.12.1.2.2; 9.0.4.1.3', entfiel bei 50m/100m Auflageschießen durch SpO Änderung
					sql = @"UPDATE CS_RESULT_CRITERIA SET CRITERIA_DESCRIPTION='Höchste Anzahl 10er, 9er, 8er usw. - SpO 0.12.1.2.2; 9.0.4.1.3' where CRITERIA_ID = 200;";
					this.Connection.Execute(sql);

					// criteria_id 200 aus cs_discipline_restul_criteria's für sport_type 7.x (Westpfalz) in 201 umbenennen.
					sql = @"UPDATE CS_DISCIPLINE_RESULT_CRITERIA SET CRITERIA_ID= 201 where CRITERIA_ID = 200 and did like '7.%';";
					this.Connection.Execute(sql);
				}
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2303
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2303()
		{
			String current_update = "2303";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql;
				sql = "Select max(sort1) from CS_CLASSES;";
				// The update runs only when GetInt yields -1, the default it is given; then every
				// class gets sort1 = KID.
				if (this.Connection.GetInt(sql, -1) == -1)
				{
					sql = "UPDATE CS_CLASSES SET sort1=KID;";
					this.Connection.Execute(sql);
				}
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2304
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2304()
		{
			String current_update = "2304";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Two integer columns are added to CS_STARTS_LIMITED; if the first already exists,
				// the throw means the second is not tried.
				string sql = "ALTER TABLE CS_STARTS_LIMITED ADD COLUMN TID integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_STARTS_LIMITED ADD COLUMN TeamPreresult integer;";
				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2305
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2305()
		{
			String current_update = "2305";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// creating new table CS_STARTPLAN2
				String sql = "SELECT * INTO CS_START_DUMMIES2 FROM CS_START_DUMMIES WHERE 0=1;";
				// WHERE 0=1 is false for every row, so no data rows are taken from the source
				// tables. The *2 names here are the ones FixDuplicateStarts2 and 3015 use for
				// cs_start_plan2 and CS_STARTPLAN2.
				this.Connection.Execute(sql);
				sql = "SELECT * INTO CS_STARTPLAN2 FROM CS_STARTPLAN WHERE 0=1;";
				this.Connection.Execute(sql);
				sql = "SELECT * INTO CS_START_PLAN2 FROM CS_START_PLAN WHERE 0=1;";
				this.Connection.Execute(sql);
	            return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2306
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2306()
		{
			String current_update = "2306";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql = "ALTER TABLE CS_DISCIPLINES ADD COLUMN SECOND_RUN_DURATION integer;";
				this.Connection.Execute(sql);

				// Existing disciplines get SECOND_RUN_DURATION 0 instead of null.
				sql = "UPDATE CS_DISCIPLINES SET SECOND_RUN_DURATION=0;";
				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2307
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2307()
		{
			String current_update = "2307";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Each new column is added and then set to '0' on all existing locations, three
				// times for three columns.
				string sql = "ALTER TABLE CS_LOCATIONS ADD skWurfscheibe VARCHAR(20)";
				this.Connection.Execute(sql);
				sql = "UPDATE CS_LOCATIONS set skWurfscheibe='0'";
				this.Connection.Execute(sql);

				sql = "ALTER TABLE CS_LOCATIONS ADD sk10mLfd VARCHAR(20)";
				this.Connection.Execute(sql);
				sql = "UPDATE CS_LOCATIONS set sk10mLfd='0'";
				this.Connection.Execute(sql);

				sql = "ALTER TABLE CS_LOCATIONS ADD sk50mLfd VARCHAR(20)";
				this.Connection.Execute(sql);
				sql = "UPDATE CS_LOCATIONS set sk50mLfd='0'";
				this.Connection.Execute(sql);

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2308
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2308()
		{
			String current_update = "2308";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// A plain CREATE TABLE, as in the next four steps: an existing table of the same
				// name makes the step fail and return false.
				string sql = @"CREATE TABLE CS_CONTESTMAPPING (original_contest TEXT(10) , mapped_contest TEXT(10));";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_CONTESTMAPPING created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2309
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2309()
		{
			String current_update = "2309";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql = @"CREATE TABLE CS_CLASSMAPPING (original_class TEXT(10) , mapped_class TEXT(10));";
      			this.Connection.Execute(sql);
				this.LogUpdate("Table CS_CLASSMAPPING created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2310
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2310()
		{
			String current_update = "2310";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql = @"CREATE TABLE CS_TEAM_FORWARD_RULES (contest TEXT(10));";
      			this.Connection.Execute(sql);
				this.LogUpdate("Table CS_TEAM_FORWARD_RULES created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2311
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2311()
		{
			String current_update = "2311";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql = @"CREATE TABLE CS_STARTS_DM (contest TEXT(10), orig_sid integer);";
      			this.Connection.Execute(sql);
				this.LogUpdate("Table CS_STARTS_DM created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2312
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2312()
		{
			String current_update = "2312";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string sql = @"CREATE TABLE CS_INVOICE_HISTORY (invoice_number TEXT(10), club_id integer, print_date DateTime, invoice_sum double);";
      			this.Connection.Execute(sql);
				this.LogUpdate("Table CS_INVOICE_HISTORY created.");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2313
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2313()
		{
			String current_update = "2313";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// File.Delete does not throw when the file is absent, so the step succeeds on
				// projects without machinecom.db; it does throw when the directory is missing.
				// 2314 runs the same delete.
				File.Delete(controls.ChampionshipControl.Instance.ProjectInfo.Location + "\\machinecom.db");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2314
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2314()
		{
			String current_update = "2314";

			this.LogUpdateLeadIn(current_update);

			try
			{
				File.Delete(controls.ChampionshipControl.Instance.ProjectInfo.Location + "\\machinecom.db");
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2315
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2315()
		{
			String current_update = "2315";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Only for the SportdirectorModule licence type: starts with forward false and
				// forwardTo 4 get 3. Other licences change nothing and still report true.
				if (LicenceHost.CurrentLicence.LicenceType == LicenceType.SportdirectorModule)
				{
					String sql = "UPDATE CS_STARTS SET forwardto=3 "
					             + "WHERE forward=false AND forwardto=4;";
					this.Connection.Execute(sql);
					this.LogUpdate("ForwardTo cleanup");
				}
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// Update a database to version 2200 from version 2108.
		/// </summary>
		private Boolean UpdateToDBVersion2200()
		{
			String current_update = "2200";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Seven integer columns are added to CS_DISCIPLINES one statement at a time; the
				// first failing statement ends the step. equal_action is dropped again in 2290.
				string sql = "ALTER TABLE CS_DISCIPLINES ADD vp_prepare_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD vp_shot_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD vp_elect_shot_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD hp_prepare_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD hp_shot_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD hp_elect_shot_time Integer;";
				this.Connection.Execute(sql);
				sql = "ALTER TABLE CS_DISCIPLINES ADD equal_action Integer;";
				this.Connection.Execute(sql);

				// Each new column gets a default, and the following update also sets that value on
				// existing rows.
				sql = "alter table CS_PERSONS Add anonym yesno default false";
				this.Connection.Execute(sql);
				sql = "UPDATE CS_PERSONS set anonym=false";
				this.Connection.Execute(sql);

				sql = "alter table CS_ADDRESSES Add paysmanual yesno default true";
				this.Connection.Execute(sql);
				sql = "UPDATE CS_ADDRESSES set paysmanual=true";
				this.Connection.Execute(sql);


				// StartnumberMode is stored as 0 in the settings store, not in a table.
				this.Settings.SetInt("StartnumberMode", 0);

				// create CS_RTRANSM
				sql = @"CREATE TABLE CS_RTRANSM (RTM_TYPE NUMBER, RTM_TXT TEXT(50), RTM_VAL TEXT(120), RTM_DATE DateTime);";
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_RTRANSM created.");
				
				// create CS_PERSON_HIST
				sql = @"CREATE TABLE CS_PERSONS_HIST (PID NUMBER, HIST_DATE DateTime default Now(), HIST_INFO Text(250));";
				// CS_PERSONS_HIST holds a PID, a date and an info text for each history entry.
				this.Connection.Execute(sql);
				this.LogUpdate("Table CS_PERSONS_HIST created.");
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2201
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2201()
		{
			String current_update = "2201";
			// result starts true, so licences other than ShootingChampionship skip the copy and
			// still report true. This step has no finally; the lead-out is written once after the
			// if on both paths.
			Boolean result = true;

			this.LogUpdateLeadIn(current_update);

			if(LicenceHost.CurrentLicence.LicenceType == LicenceType.ShootingChampionship)
			{
				try
				{
					// refill NZQ-Reasons from CS_START_PLAN into CS_RTRANSM
					string strSql = "INSERT INTO CS_RTRANSM (rtm_type, rtm_txt, rtm_val) SELECT " + 5.ToString() + " as rtm_type, cast(sid as text) as rtm_txt, reason as rtm_val FROM CS_START_PLAN";
					// Each CS_START_PLAN row becomes one CS_RTRANSM row with rtm_type 5, the SID
					// as text in rtm_txt and the reason in rtm_val. Example: SID 17 with reason
					// 'X' gives (5, '17', 'X'); rtm_date is left unset.
					this.Connection.Execute(strSql);
					result = true;
				}
				catch(Exception e)
				{
					result = false;
					this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				}
			}
			
		    this.LogUpdateLeadOut(current_update);
			
			return result;
		}
		
		/// <summary>
		/// DBVersion 2202
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2202()
		{
			String current_update = "2202";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Text widths of the address columns are changed one by one; the first failing
				// statement ends the step.
				string strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN name Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN firstname Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN street Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN plz Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN city Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN tel Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN fax Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN email Text(255);";
				this.Connection.Execute(strSql);
				
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN institute Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN blz Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN ktonr Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_ADDRESSES ALTER COLUMN owner Text(255);";
				this.Connection.Execute(strSql);
				
				// add startday (for multiday events)
				strSql = @"ALTER TABLE CS_START_PLAN ADD STARTDAY Text(10);";
				this.Connection.Execute(strSql);
				
				// add startday, dummytype and infotext to dummies (dummy-startblock, placeholder)
				strSql = @"ALTER TABLE CS_START_DUMMIES ADD STARTDAY Text(10);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_START_DUMMIES ADD DUMMY_TYPE Integer;";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_START_DUMMIES ADD INFO_TXT Text(100);";
				this.Connection.Execute(strSql);
				
				// Existing dummies get DUMMY_TYPE 0; 0.ToString() only puts "0" into the SQL text.
				strSql = @"UPDATE CS_START_DUMMIES SET DUMMY_TYPE=" + 0.ToString() + ";";
				this.Connection.Execute(strSql);
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2203
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2203()
		{
			String current_update = "2203";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// erstelle CS_PATHES
				string strSql = @"CREATE TABLE CS_PATHES (PROPERTY TEXT(100) PRIMARY KEY , FILE_TYPES TEXT(50), DIR MEMO);";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_PATHES created.");
				
				// fülle CS_PATHES mit Standardeinträgen
				string dir = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Certification.DocumentRoot");
				// The document root comes from the application properties; a null value is stored
				// as an empty text through the ?? below.
				strSql = "INSERT INTO CS_PATHES (PROPERTY, FILE_TYPES, DIR) VALUES ( " +
				         "'de.allalia.ChampionSeries.Modules.Certification.DocumentRoot', 'Urkunden', @dir);";
				using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(strSql))
				{
					sqliteCommand.Parameters.AddWithValue("@dir", dir ?? String.Empty);
					sqliteCommand.ExecuteNonQuery();
				}
				
				// The export path is the application's startup folder plus \Exporte; it is bound
				// as a parameter, so backslashes and quotes are stored as they are.
				dir = Application.StartupPath + "\\Exporte";
				strSql = "INSERT INTO CS_PATHES (PROPERTY, FILE_TYPES, DIR) VALUES ( " +
				         "'de.allalia.ChampionSeries.Modules.Configurator.Pathes.Export', 'Exporte', @dir);";
				using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(strSql))
				{
					sqliteCommand.Parameters.AddWithValue("@dir", dir);
					sqliteCommand.ExecuteNonQuery();
				}
				this.LogUpdate("Entries for table CS_PATHES created.");

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2204
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2204()
		{
			String current_update = "2204";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// erstelle REGIONS
				string strSql = @"CREATE TABLE CS_REGIONS (REG_NUM TEXT(10), REG_DESC TEXT(50));";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_REGIONS created.");

				// erstelle SORTING_REGION
				strSql = @"CREATE TABLE CS_SORTING_REGION (REG_NUM TEXT(10), SORT0 INTEGER DEFAULT 0);";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_SORTING_REGION created.");

				// erstelle SORTING_NAMES
				strSql = @"CREATE TABLE CS_SORTING_NAMES (SORT_NUM INTEGER, SORT_NAME TEXT(50));";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_SORTING_NAMES created.");
				
				// fülle CS_Regions mit Standardeinträgen
				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 1.ToString("00") + "', 'BezirkCode 01');";
				// ToString("00") pads to two digits, so region 1 is stored as '01' and region 15
				// as '15'; fifteen regions are inserted in all.
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 2.ToString("00") + "', 'BezirkCode 02');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 3.ToString("00") + "', 'BezirkCode 03');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 4.ToString("00") + "', 'BezirkCode 04');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 5.ToString("00") + "', 'BezirkCode 05');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 6.ToString("00") + "', 'BezirkCode 06');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 7.ToString("00") + "', 'BezirkCode 07');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 8.ToString("00") + "', 'BezirkCode 08');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 9.ToString("00") + "', 'BezirkCode 09');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 10.ToString("00") + "', 'BezirkCode 10');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 11.ToString("00") + "', 'BezirkCode 11');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 12.ToString("00") + "', 'BezirkCode 12');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 13.ToString("00") + "', 'BezirkCode 13');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 14.ToString("00") + "', 'BezirkCode 14');";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_REGIONS (REG_NUM, REG_DESC) VALUES ( " +
				         "'" + 15.ToString("00") + "', 'BezirkCode 15');";
				this.Connection.Execute(strSql);
				this.LogUpdate("Entries for table CS_SORTING_NAMES created.");

				// A single sort name with SORT_NUM 0 is created.
				strSql = "INSERT INTO CS_SORTING_NAMES (SORT_NUM, SORT_NAME) VALUES (" +
				         "0" +
				         ", 'Reihenfolge 1');";
				this.Connection.Execute(strSql);
				this.LogUpdate("Entries for table CS_SORTING_NAMES created.");

				// Each region gets one CS_SORTING_REGION row with SORT0 0; this copy has to follow
				// the region inserts above.
				strSql = @"INSERT INTO CS_SORTING_REGION (REG_NUM, SORT0) SELECT REG_NUM, 0 FROM CS_REGIONS;";
				this.Connection.Execute(strSql);
				this.LogUpdate("Entries for table CS_SORTING_REGION created.");

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2205
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2205()
		{
			String current_update = "2205";

			this.LogUpdateLeadIn(current_update);

			try
			{
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2206
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2206()
		{
			String current_update = "2206";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// rulebreak is added with default false.
				string strSql = @"ALTER TABLE CS_START_RESULT ADD rulebreak yesno default false";
				this.Connection.Execute(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2290
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2290()
		{
			String current_update = "2290";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// Diese Spalte steht nun in der CS_RULES Tabelle aus der CS_CONTESTS Tabelle (in der Umbau Version)
				string strSql = @"ALTER TABLE CS_DISCIPLINES DROP COLUMN equal_action;";
				// equal_action is the column 2200 added; DROP COLUMN throws if it is missing,
				// which makes the step return false.
				this.Connection.Execute(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

		/// <summary>
		/// DBVersion 2291
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2291()
		{
			String current_update = "2291";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// erstelle CS_RESULT_CRITERIA
				string strSql = @"CREATE TABLE CS_RESULT_CRITERIA (" +
								"CRITERIA_ID INTEGER, CRITERIA_DESCRIPTION TEXT(255));";
				// CRITERIA_ID has no key constraint here; 3011 tries to add a primary key later.
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_RESULT_CRITERIA created.");

				// fülle CS_RESULT_CRITERIA
				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "0, '---')";
				this.Connection.Execute(strSql);
				
				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "100, 'Höchstes Ergebnis Zehnerserien, beginnend mit letzter Serie - SpO 0.12.1.2.1; 9.0.4.1.2')";
				this.Connection.Execute(strSql);
				
				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "200, 'Höchste Anzahl 10er, 9er, 8er usw. - SpO 0.12.1.2.2; 9.0.4.1.3; 7.0.8.1')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "220, 'Höchste Anzahl Innenzehner - SpO 0.12.1.2.3; 9.0.4.1.4; 5.40.2')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "230, 'Höchstes Gesamtergebnis mit Zehntelwertung - SpO 9.0.4.1.5')";
				this.Connection.Execute(strSql);

				
				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "110, 'Platz 1-3 Stechen, sonst: Höchstes Ergebnis Zehnerserien, beginnend mit letzter Serie - SpO 2.0.3.8; 4.0.5.4')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "120, 'Platz 1-6 Stechen, sonst: Höchstes Ergebnis Serien, beginnend mit letzter Serie - SpO 3.0.11.3; 7.70.6')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "180, 'Anzahl Treffer bis zum ersten Fehler, beginnend mit letzter Serie - SpO 3.0.11.3; 5.40.2')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "150, 'Platz 1-3 Stechen, sonst: Höchstes Ergebnis Schnellauf bzw. 2. Durchgang Mixlauf - SpO 4.0.5.4')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "160, 'Vergleich niedrigster Schusswerte - SpO 4.0.5.4')";
				this.Connection.Execute(strSql);

				
				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "500, 'Niedrigste Anzahl 1er, 2er, 3er usw. - SpO 5.31.3')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "510, 'Vergleich Schusswerte beginnend mit letztem Schuss - SpO 5.31.3')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "520, 'Anzahl Innensechser/Mouchen - SpO 5.31.3')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "530, 'Zentrumsabstand letzter Schuss - SpO 5.31.3')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "540, 'Platz 1-3: Späterer Fehlschuss in Ritterrunden, sonst: Fehlschuss in späterer Wertungsrunde - SpO 5.32.6')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "550, 'Platz 1-3: Abstand letzter Schuss zum Plattl - SpO 5.32.6')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "170, 'Besseres Scheibenergebnis - SpO 5.33.2')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "570, 'Höchste Anzahl Zehner - SpO 5.40.2')";
				this.Connection.Execute(strSql);

				strSql = "INSERT INTO CS_RESULT_CRITERIA (CRITERIA_ID, CRITERIA_DESCRIPTION) VALUES ( " +
				         "700, 'Zentrumsabstand schlechtester Schuss - SpO 7.0.8.1')";
				this.Connection.Execute(strSql);

				this.LogUpdate("Table CS_RESULT_CRITERIA filled.");

				// erstelle CS_DISCIPLINE_RESULT_CRITERIA
				strSql = @"CREATE TABLE CS_DISCIPLINE_RESULT_CRITERIA (" +
				         "DIS_ID TEXT(50), CRITERIA_ORDER INTEGER, CRITERIA_ID INTEGER);";
				// CS_DISCIPLINE_RESULT_CRITERIA links a text discipline id to criteria ids with a
				// CRITERIA_ORDER; 2301 creates the same table when it cannot be queried.
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_DISCIPLINE_RESULT_CRITERIA created.");

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2292
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2292()
		{
			String current_update = "2292";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// erstelle Sorting und Table CS_SORTING_NAMES
				string strSql = @"ALTER TABLE CS_SORTING_NAMES ADD SORT_TYPE TEXT(10)";
				this.Connection.Execute(strSql);
				// Existing sort names are all marked 'REGIONS'; 2301 later adds rows marked
				// 'CLUBS', so this column must exist before that step runs.
				strSql = "UPDATE CS_SORTING_NAMES " +
				         "SET SORT_TYPE='REGIONS'";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_SORTING_NAMES updated.");
				
				// CS_SORTING_DYNAMIC stores sort number, key, description and row number for each
				// entry.
				strSql = @"CREATE TABLE CS_SORTING_DYNAMIC (" +
				         "SORT_NUM NUMBER, SORT_KEY TEXT(10), " +
				         "SORT_DESC TEXT(50), ROW_NUM NUMBER);";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_SORTING_DYNAMIC created.");

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2293
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2293()
		{
			String current_update = "2293";

			this.LogUpdateLeadIn(current_update);

			try
			{
				// erstelle CS_START_RESULT_EXTENDED
				string strSql = @"CREATE TABLE CS_START_RESULT_EXTENDED (" +
								"SID INTEGER, CRITERIA_ID INTEGER, RESULTVALUE TEXT(255));";
				// A plain CREATE TABLE; an existing table makes the step fail.
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_START_RESULT_EXTENDED created.");

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}
		
		/// <summary>
		/// DBVersion 2294
		/// </summary>
		/// <returns></returns>
		private Boolean UpdateToDBVersion2294()
		{
			String current_update = "2294";

			this.LogUpdateLeadIn(current_update);

			try
			{
				string strSql = @"ALTER TABLE CS_LOCATIONS " +
								"ADD COLUMN address MEMO;";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_LOCATIONS " +
								"ADD COLUMN phone Text(255);";
				this.Connection.Execute(strSql);
				strSql = @"ALTER TABLE CS_LOCATIONS " +
								"ADD COLUMN geo_coord Text(255);";
				this.Connection.Execute(strSql);
				this.LogUpdate("Table CS_LOCATIONS extended.");
				
				// The three new location columns are set to empty text on existing rows.
				strSql = @"UPDATE CS_LOCATIONS set address='', phone='', geo_coord='';";
				this.Connection.Execute(strSql);
				
				// Dots are removed from each CS_LIMIT contest id, with both old and new value
				// bound as parameters. Example: '61.12' becomes '6112'; an id without dots is
				// rewritten to itself.
				DataTable dt = this.Connection.GetDataTable("Select CON_ID from CS_LIMIT;");
				foreach (DataRow dr in dt.Rows)
				{
					string s = dr[0].ToString();
					strSql = "UPDATE CS_LIMIT SET CON_ID=@newConId WHERE CON_ID=@oldConId";
					using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(strSql))
					{
						sqliteCommand.Parameters.AddWithValue("@newConId", s.Replace(".", ""));
						sqliteCommand.Parameters.AddWithValue("@oldConId", s);
						sqliteCommand.ExecuteNonQuery();
					}
				}
				// Only the in-memory table is disposed here.
				dt.Dispose();

				return true;
			}
			catch(Exception e)
			{
				this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
				return false;
			}
			finally
			{
				this.LogUpdateLeadOut(current_update);
			}
		}

    /// <summary>
    /// Update a database to version 2100 from version 2014.
    /// </summary>
    private Boolean UpdateToDBVersion2100()
    {
      try
      {
        // This step writes its own log lines instead of the LogUpdate helpers, and on failure
        // sends only the message to Log.Err.
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2100");
        string strSql = "ALTER TABLE CS_CONTESTS ADD changed varchar(50);";
        Connection.Execute(strSql);
        strSql = "ALTER TABLE CS_STARTS ADD forwardTo Integer;";
        Connection.Execute(strSql);
        //Alten forward-Wert in forwardTo übernehmen
        strSql = "UPDATE CS_STARTS SET forwardTo=" + 4 + " WHERE forward=true";
        // forwardTo follows forward: true gives 4 and false gives 0; rows where forward is null
        // match neither statement and keep forwardTo null.
        Connection.Execute(strSql);
        strSql = "UPDATE CS_STARTS SET forwardTo=" + 0 + " WHERE forward=false";
        Connection.Execute(strSql);

        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2100) for " + Connection.DataSource + " failed", e.Message);
        return false;
      }
    }
    
    /// <summary>
    /// Update a database to version 2101 from version 2100.
    /// </summary>
    private Boolean UpdateToDBVersion2101()
    {
	    try
	    {
			String strSql;
		    Boolean UpdateCheckCSZUSATZRE=false;
		    
		    try
		    {
		    	strSql = "SELECT count(*) FROM CS_ZUSATZRE;";
		    	// A count of 0 or more means CS_ZUSATZRE can be queried; if the query throws, the
		    	// flag stays false and the table is created.
		    	UpdateCheckCSZUSATZRE=(Connection.GetInt(strSql, -1) >=0);
		    }
		    catch
		    {
				Log.Out.WriteLine(this, "Update-CheckParamExists " + Connection.DataSource + " to DBVersion 2101: Update has to be done!");
		    	UpdateCheckCSZUSATZRE=false;
		    }
		    
		    if (!UpdateCheckCSZUSATZRE)
	    	{
				Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2101");
				strSql = "CREATE TABLE CS_ZUSATZRE (WKP TEXT(100), WKPHOME TEXT(100), WK_ALLOWED TEXT(10) )";
        		Connection.Execute(strSql);
			}
		    
			return true;
	    }
	    catch (Exception e)
	    {
	    	Log.Err.WriteLine("Updater (2101) for " + Connection.DataSource + " failed", e.Message);
	    	return false;
	    }
    }
     
    /// <summary>
    /// Update a database to version 2102 from version 2101.
    /// </summary>
    private Boolean UpdateToDBVersion2102()
    {
    	String current_update = "2102";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
			// Lizenz prüfen, ForwardTo Beginn bestimmen
			ForwardLevel lic_forwardTo = ForwardLevel.NO_FORWARD;
			
			// The licence type picks the start level: four types map to FORWARD_ON_FIRST,
			// Statistic maps to OBERLIGA, and all others keep NO_FORWARD.
			switch (LicenceHost.CurrentLicence.LicenceType)
			{
				case LicenceType.UnknownLicenceType:
					break;
				case LicenceType.Undefined:
					break;
				case LicenceType.H1_2010:
					lic_forwardTo = ForwardLevel.FORWARD_ON_FIRST;
					break;
				case LicenceType.H2_2010:
					lic_forwardTo = ForwardLevel.FORWARD_ON_FIRST;
					break;
				case LicenceType.Sportdirector:
					lic_forwardTo = ForwardLevel.FORWARD_ON_FIRST;
					break;
				case LicenceType.SportdirectorModule:
					lic_forwardTo = ForwardLevel.FORWARD_ON_FIRST;
					break;
				case LicenceType.Statistic:
					lic_forwardTo = ForwardLevel.OBERLIGA;
					break;
				case LicenceType.ScorePieceCertification:
					break;
				case LicenceType.Points:
					break;
				case LicenceType.ChampionshipCert:
					break;
				case LicenceType.ShootingChampionship:
					break;
				default:
					break;
			}
			
			this.LogUpdate("Aktueller forwardTo: " + lic_forwardTo.ToString() + "(" + ((Int32)lic_forwardTo).ToString() + ")" );
			
			String where_clause_in;
			// The IN list holds the levels after the chosen start level. Example: FORWARD_ON_FIRST
			// gives the numeric values of FORWARD_ON_SECOND, OBERLIGA and RIFLE_LOT; OBERLIGA
			// gives only RIFLE_LOT. NO_FORWARD, RIFLE_LOT and unknown levels get a list with one
			// negative number.
			switch (lic_forwardTo)
			{
				case ForwardLevel.NO_FORWARD:
					where_clause_in = "(-10)";
					break;
				case ForwardLevel.FORWARD_ON_FIRST:
					where_clause_in = "("
						+ ((Int32)ForwardLevel.FORWARD_ON_SECOND).ToString() + ", "
						+ ((Int32)ForwardLevel.OBERLIGA).ToString() + ", "
						+ ((Int32)ForwardLevel.RIFLE_LOT).ToString() + ")";
					break;
				case ForwardLevel.FORWARD_ON_SECOND:
					where_clause_in = "("
						+ ((Int32)ForwardLevel.OBERLIGA).ToString() + ", "
						+ ((Int32)ForwardLevel.RIFLE_LOT).ToString() + ")";
					break;
				case ForwardLevel.OBERLIGA:
					where_clause_in = "(" + ((Int32)ForwardLevel.RIFLE_LOT).ToString() + ")";
					break;
				case ForwardLevel.RIFLE_LOT:
					where_clause_in = "(-20)";
					break;
				default:
					where_clause_in = "(-10)";
					break;
			}
			
			this.LogUpdate("Using where_clause_in " + where_clause_in );
			
			//Starter finden, die nicht weitergeleitet werden, aber in diff. ForwardTo stehen.											
			String strSel = "SELECT * FROM CS_STARTS WHERE forward=false AND forwardTo in " + where_clause_in;
			// The rows are read first only to log each SID, forward and forwardTo; the update
			// below uses the same WHERE clause.
			DataTable tbl = Connection.GetDataTable(strSel);
			
			this.LogUpdate("Found " + tbl.Rows.Count.ToString() + " fault starts");
			
			if (tbl.Rows.Count > 0)
			{
				foreach (DataRow dr in tbl.Rows)
				{
					this.LogUpdate("Starter (ID, Foward, forwardTo): " + 
					          dr["SID"].ToString() + ", " + 
					          dr["forward"].ToString() + ", " + 
					          dr["forwardTo"].ToString());
					
				}
				
				this.LogUpdate("Starting update for " + tbl.Rows.Count.ToString() + " starts");

				//Starter finden, die nicht weitergeleitet werden, aber in diff. ForwardTo stehen.											
				String strUpdate = "UPDATE CS_STARTS SET forwardTo=" + ((Int32)lic_forwardTo).ToString() +
				                   " WHERE forward=false AND forwardTo in " + where_clause_in;
								
				// Execute returns the number of rows changed, which is logged next to the count
				// found above.
				Int32 updates = Connection.Execute(strUpdate);
				
				this.LogUpdate("Updated " + updates.ToString() + " rows/starts");
				
			}
			else 
			{
				this.LogUpdate("Nothing to do.");
			}

    		return true;
    	}
    	catch(Exception e)
    	{
    		this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
    		return false;
    	}
    	finally
    	{
    		this.LogUpdateLeadOut(current_update);
    	}
    }
    
    /// <summary>
    /// Update a database to version 2103 from version 2102.
    /// </summary>
    private Boolean UpdateToDBVersion2103()
    {
    	String current_update = "2103";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
			Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2011");
				
			// Columns are widened to VARCHAR(20), then three archery columns are added and set to
			// '0' on all rows.
			String strSql = "ALTER TABLE CS_DISCIPLINES ALTER COLUMN distance VARCHAR(20);";
			Connection.Execute(strSql);

			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk10 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk15 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk25 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk30 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk50 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk100 VARCHAR(20);";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ALTER COLUMN sk300 VARCHAR(20);";
			Connection.Execute(strSql);

			strSql = "ALTER TABLE CS_LOCATIONS ADD skFITAFrei VARCHAR(20)";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ADD skFITAHalle VARCHAR(20)";
			Connection.Execute(strSql);
			strSql = "ALTER TABLE CS_LOCATIONS ADD skFITAFeld VARCHAR(20)";
			Connection.Execute(strSql);

			strSql = "UPDATE CS_LOCATIONS set skFITAFrei='0'";
			Connection.Execute(strSql);
			strSql = "UPDATE CS_LOCATIONS set skFITAHalle='0'";
			Connection.Execute(strSql);
			strSql = "UPDATE CS_LOCATIONS set skFITAFeld='0'";
			Connection.Execute(strSql);

			return true;
		}
		catch(Exception e)
		{
			this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
			return false;
		}
		finally
		{
			this.LogUpdateLeadOut(current_update);
		}
    }
    
    /// <summary>
    /// Update a database to version 2104 from version 2103.
    /// </summary>
    private Boolean UpdateToDBVersion2104()
    {
		String current_update = "2104";

		this.LogUpdateLeadIn(current_update);

		try
    	{
			// An empty step: it only logs and reports true.
			return true;
		}
		catch(Exception e)
		{
			this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
			return false;
		}
		finally
		{
			this.LogUpdateLeadOut(current_update);
		}
    }

    /// <summary>
    /// Update a database to version 2105 from version 2103/2014.
    /// </summary>
    private Boolean UpdateToDBVersion2105()
    {
    	String current_update = "2105";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
			//Starter finden, die weitergeleitet werden, aber nicht in ForwardTo stehen.
			string strSql = "SELECT * FROM CS_STARTS WHERE forward=true AND forwardTo=" + 0;
			// Starts with forward true but forwardTo 0 are listed in the log and then set to 4,
			// the value 2100 gives starts with forward true.
			DataTable tbl = Connection.GetDataTable(strSql);
			
			this.LogUpdate("Found " + tbl.Rows.Count.ToString() + " fault starts");
			
			if (tbl.Rows.Count > 0)
			{
				foreach (DataRow dr in tbl.Rows)
				{
					this.LogUpdate("Starter (ID, Foward, forwardTo): " + 
					          dr["SID"].ToString() + ", " + 
					          dr["forward"].ToString() + ", " + 
					          dr["forwardTo"].ToString());
					
				}
				
				this.LogUpdate("Starting update for " + tbl.Rows.Count.ToString() + " starts");

				String strUpdate = "UPDATE CS_STARTS SET forwardTo=" + 4.ToString()
				                   + " WHERE forward=true AND forwardTo=" + 0 + ";";
				Int32 updates = Connection.Execute(strUpdate);
				
				this.LogUpdate("Updated " + updates.ToString() + " rows/starts");
				
			}
			else 
			{
				this.LogUpdate("Nothing to do.");
			}

    		return true;
    	}
    	catch(Exception e)
    	{
    		this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
    		return false;
    	}
    	finally
    	{
    		this.LogUpdateLeadOut(current_update);
    	}
    }
    
    /// <summary>
    /// Update a database to version 2106 from version 2105.
    /// </summary>
    private Boolean UpdateToDBVersion2106()
    {
    	String current_update = "2106";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
    		//Gründe für NZQ in eigene Tabelle
			string strSql = @"CREATE TABLE CS_NZQ (NZQ_ID varchar(5) PRIMARY KEY, NZQ_TEXT varchar(100) )";
			// NZQ_ID is the primary key, so each reason id exists at most once; 4002, 4004 and
			// 4109 rely on this when they rename or insert ids.
			Connection.Execute(strSql);
			
			strSql = "INSERT INTO CS_NZQ(NZQ_ID, NZQ_TEXT) VALUES('V', 'Regel SpO 0.9.3.3.3 - Nachschießen VM')";
			Connection.Execute(strSql);

			strSql = "INSERT INTO CS_NZQ(NZQ_ID, NZQ_TEXT) VALUES('K', 'Überspringen KM')";
			Connection.Execute(strSql);

			strSql = "INSERT INTO CS_NZQ(NZQ_ID, NZQ_TEXT) VALUES('B', 'Überspringen BM')";
			Connection.Execute(strSql);

			strSql = "INSERT INTO CS_NZQ(NZQ_ID, NZQ_TEXT) VALUES('1', 'Regel SpO 0.9.4.1 - Kader, Sichtung, übergeordnete Maßnahme')";
			Connection.Execute(strSql);

			strSql = "INSERT INTO CS_NZQ(NZQ_ID, NZQ_TEXT) VALUES('2', 'Regel SpO 0.9.4.1.2.1 - ärztliche, religiöse, berufliche Gründe')";
			Connection.Execute(strSql);
			
			// nzq_reason on CS_START_RESULT refers to CS_NZQ and is declared ON UPDATE CASCADE.
			strSql = @"ALTER TABLE CS_START_RESULT ADD nzq_reason varchar(5), CONSTRAINT FK_NZQ FOREIGN KEY (nzq_reason) REFERENCES CS_NZQ ON UPDATE CASCADE;";
			Connection.Execute(strSql);

			return true;
		}
		catch(Exception e)
		{
			this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
			return false;
		}
		finally
		{
			this.LogUpdateLeadOut(current_update);
		}
    }
    
    /// <summary>
    /// Update a database to version 2107 from version 2106.
    /// </summary>
    private Boolean UpdateToDBVersion2107()
    {
    	String current_update = "2107";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
    		// PresetContests nach CS_PRESET_CONTESTS
			string strSql = @"CREATE TABLE CS_PRESET_CONTESTS (PRESET_ID NUMBER, CONTEST_CODE TEXT(10));";
			// CS_PRESET_CONTESTS is created here already with CONTEST_CODE; 4102 renames a CONTEST
			// column to that name.
			Connection.Execute(strSql);
			this.LogUpdate("Table CS_PRESET_CONTESTS created.");

			// Presets nach CS_PRESETS
			strSql = @"CREATE TABLE CS_PRESETS (PRESET_ID NUMBER, PRESET_DESC TEXT(200), FILENAME_SHN TEXT(10), FW_DATE DATE);";
			Connection.Execute(strSql);
			this.LogUpdate("Table CS_PRESETS created.");
			
			return true;
		}
		catch(Exception e)
		{
			this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
			return false;
		}
		finally
		{
			this.LogUpdateLeadOut(current_update);
		}
    }
    
    /// <summary>
    /// Update a database to version 2108 from version 2107.
    /// </summary>
    private Boolean UpdateToDBVersion2108()
    {
    	String current_update = "2108";

    	this.LogUpdateLeadIn(current_update);

    	try
    	{
    		//  cs_invoice mit eindeutiger aufsteigender ID ausstatten, ersetzt global_invoice_id
    		DataTable dtInvoice = this.Connection.GetDataTable("Select * from CS_INVOICES");

    		// The old rows are read into dtInvoice before the delete; from then on that in-memory
    		// table is their only copy until they are written back.
    		string strSql = "DELETE FROM CS_INVOICES";
			this.Connection.Execute(strSql);

    		// invid is added as an integer primary key.
    		strSql = "ALTER table CS_INVOICES Add invid Integer PRIMARY KEY first";
			this.Connection.Execute(strSql);

			// Ids are given in read order starting at 1. Example: three invoices become invid 1, 2
			// and 3.
			Int32 i = 1;
			foreach (DataRow dr in dtInvoice.Rows)
			{
				// The insert names no columns, so values are matched by position: VID, invText,
				// Anzahl, Betrag and invid. Betrag is quoted as text and invText is bound as a
				// parameter.
				strSql = "INSERT into CS_INVOICES values(" +
					dr["VID"].ToString() + ", " +
					"@invText, " +
					dr["Anzahl"].ToString() + ", " +
					"'" + dr["Betrag"].ToString() + "', " +
					i.ToString() + " );";
				using (SQLiteCommand sqliteCommand = (SQLiteCommand) this.Connection.CreateCommand(strSql))
				{
					sqliteCommand.Parameters.AddWithValue("@invText", dr["invText"].ToString());
					sqliteCommand.ExecuteNonQuery();
				}
				i++;
			}

			return true;
		}
		catch(Exception e)
		{
			this.LogUpdateFailed(current_update, e.Message, e.StackTrace);
			return false;
		}
		finally
		{
			this.LogUpdateLeadOut(current_update);
		}
    }
    
    /// <summary>
    /// Update a database to version 2002 from version 2001.
    /// CS_STARTS_ALTERNATIVE TABLE HINZU
    /// </summary>
    private Boolean UpdateToDBVersion2002()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2002");
        // CS_STARTS_ALTERNATIVE starts here with CON_ID, WKP, KID and preresult; 4116 later drops
        // and recreates it.
        string strSql = "CREATE TABLE CS_STARTS_ALTERNATIVE (" +
                        "CON_ID Integer, " +
                        "WKP TEXT(100), KID Integer, preresult Integer)";
        Connection.Execute(strSql);

        // Sicherstellen dass "Person-0" und "Mitglied-0" ex.		       
		strSql  = "SELECT count(*) FROM CS_MEMBERSHIPS WHERE PID=0";
    	// A placeholder membership and person are inserted only if none with PID 0 exists; all
    	// values are ? placeholders and no parameters are added.
    	if(Connection.GetInt(strSql, -1) == 0) 
    	{
			DbCommand commandResults;
			strSql = @"INSERT INTO `CS_MEMBERSHIPS` " +
					"(`WKP`, `PID`, `VID`, `home`, `key`, `view`) " +
					"VALUES " +
					"(?, ?, ?, ?, ?, ?)";
			commandResults = Connection.CreateCommand(strSql);
			commandResults.ExecuteNonQuery();
			commandResults.Dispose();
    	}
    	
    	strSql  = "SELECT count(*) FROM CS_PERSONS WHERE PID=0"; 
    	if(Connection.GetInt(strSql, -1) == 0) 
    	{
			SQLiteCommand commandResults;
			strSql = @"INSERT INTO `CS_PERSONS` " +
					"(`PID`, `name`, `firstname`, `birth`, `sex`, `AK_birth`, `AK_decl`, `AK_inj`, `injured`, `changedbyuser`) " +
					"VALUES " +
					"(?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			commandResults = (SQLiteCommand) Connection.CreateCommand(strSql);
			commandResults.ExecuteNonQuery();
			commandResults.Dispose();		
		}
    	
    	// Feld in Dummy-Tabelle auf VARCHAR(50) anpassen
    	strSql = @"ALTER TABLE CS_START_DUMMIES ALTER COLUMN starttime VARCHAR(50);";
    	// Widens starttime on CS_START_DUMMIES; a failure here is logged to Log.Err and the step
    	// returns false.
    	this.Connection.Execute(strSql);
    	
    	return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2002) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2003 from version 2002.
    /// </summary>
    private Boolean UpdateToDBVersion2003()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2003");
        string strSql = "ALTER TABLE CS_MEMBERSHIPS ADD changedbyuser Integer";
        Connection.Execute(strSql);
        // Existing memberships get changedbyuser 0.
        strSql = "UPDATE CS_MEMBERSHIPS set changedbyuser=0";
        Connection.Execute(strSql);
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2003) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2004 from version 2003.
    /// </summary>
    private Boolean UpdateToDBVersion2004()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2004");
       
        // Für alle neu angelegten Wettbewerbe notwendige Einstellung
    	this.Settings.SetInt("Material_MedalSingle", 1);
    	// Four material settings are written with fixed values; SetInt runs whether or not they
    	// already exist.
    	this.Settings.SetInt("Material_MedalTeam", 3);
    	this.Settings.SetInt("Material_CertificateSingle", 3);
    	this.Settings.SetInt("Material_CertificateTeam", 3);
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2004) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2005 from version 2004.
    /// </summary>
    private Boolean UpdateToDBVersion2005()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2005");
        //Namen korrigieren
        string strSql = "UPDATE CS_Classes set label='Körperbehinderte mit Federbock' where KID = 90";
        // Only the labels of KID 90 and 92 change.
        Connection.Execute(strSql);
        strSql = "UPDATE CS_Classes set label='Körperbehinderte ohne Federbock' where KID = 92";
        Connection.Execute(strSql);
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2005) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2006 from version 2005.
    /// Stechergebnis gesichert, neue Spalte in CS_RULES
    /// </summary>
    private Boolean UpdateToDBVersion2006()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2006");
        // finalequalplace and preresultAsResult are added and set on existing rows; 3102 later
        // reads preresultAsResult.
        string strSql = "ALTER TABLE CS_FINAL_STARTS ADD finalequalplace Integer";
        Connection.Execute(strSql);
        strSql = "UPDATE CS_FINAL_STARTS set finalequalplace=0";
        Connection.Execute(strSql);
        //CS_RULES
        strSql = "ALTER TABLE CS_RULES ADD preresultAsResult yesno";
        Connection.Execute(strSql);
        strSql = "UPDATE CS_RULES set preresultAsResult=false";
        Connection.Execute(strSql);
        
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2006) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2007 from version 2006.
    /// Sortierfunktion, Farbwahl Liveausgabe
    /// </summary>
    private Boolean UpdateToDBVersion2007()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2007");
        
        //Sortierfunktion über Datenbank (zuvor über Registry gelöst)
        string strSql = "ALTER TABLE CS_CLASSES ADD sort1 Integer";
        // sort1 is added without a value; 2008 and 2303 fill it from KID.
        Connection.Execute(strSql);

        //Farbwahl Liveausgabe HTML-Design alt
        this.Settings.SetString("HTMLResultbookOldDesignColor", "3,160,186");
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2007) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2008 from version 2007.
    /// Sortierfunktion
    /// </summary>
    private Boolean UpdateToDBVersion2008()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2008");

		// since version 2008 subquery test, neccessary, because of former update error
        string strCountCheck = "Select count(*) from CS_CLASSES where sort1 is null;";
			
		// The update runs only when some sort1 is null, and then sets sort1 = KID on every class,
		// not only the null ones. Execute returning 0 at that point is only logged; the step still
		// returns true.
		if (this.Connection.GetInt(strCountCheck, -1) > 0)
        {
			//update CS_CLASSES only, when there are affected rows
			string strSql = "update CS_CLASSES set sort1=KID;";
        
			//check the result of update statement and safe the result
			if (Connection.Execute(strSql) == 0)
			{
        		Log.Out.WriteLine(this, "Update 2008: Found rows with sort1=null, but zero rows were updated!");
			}
        }
        
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2008) for " + Connection.DataSource, e.Message);
        return false;
      }
    }
    
    /// <summary>
    /// Update a database to version 2009 from version 2008.
    /// </summary>
    private Boolean UpdateToDBVersion2009()
    {
      try
      {
        // This step only logs, and the catch does not return false, so it reports true even when
        // logging throws.
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2009");
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2009) for " + Connection.DataSource, e.Message);
      }
      // angepaßt: da Änderung irrelevant (Veteranen BK/LD hatte bereits berechtigungen) wurde update-counter zurückgesetzt.
      return true;
    }
    /// <summary>
    /// Update a database to version 2010 from version 2009.
    /// </summary>
    private Boolean UpdateToDBVersion2010()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2010");
       
        // Änderung Startnrvergabe, längere Gründe durch andere Startnr.Vergabe nötig
        string strSql = "ALTER TABLE CS_START_PLAN ALTER COLUMN reason varchar(120)";
        // reason on CS_START_PLAN is widened to 120 characters, the width 4104 keeps when it
        // rebuilds the table.
        Connection.Execute(strSql);

        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2010) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2011 from version 2010.
    /// </summary>
    private Boolean UpdateToDBVersion2011()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2011");
      	// sk15 and sk30 are added as integers and set to 0; 2103 later widens both to VARCHAR(20).
      	string strSql = "ALTER TABLE CS_LOCATIONS ADD sk15 Integer";
      	Connection.Execute(strSql);
      	strSql = "ALTER TABLE CS_LOCATIONS ADD sk30 Integer";
      	Connection.Execute(strSql);

		strSql = "UPDATE CS_LOCATIONS set sk15=0";
		Connection.Execute(strSql);
		strSql = "UPDATE CS_LOCATIONS set sk30=0";
		Connection.Execute(strSql);
		
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2011) for " + Connection.DataSource, e.Message);
        return false;
      }
    }
  
    /// <summary>
    /// Update a database to version 2012 from version 2011.
    /// </summary>
    private Boolean UpdateToDBVersion2012()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2012");
			// man_stands_txt is added as TEXT(100); 3104 later changes its type.
			String strSql = "ALTER TABLE CS_STARTPLAN ADD man_stands_txt TEXT(100)";
        	Connection.Execute(strSql);
        
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2012) for " + Connection.DataSource, e.Message);
        return false;
      }
    }
  
    
    /// <summary>
    /// Update a database to version 2013 from version 2012.
    /// </summary>
    private Boolean UpdateToDBVersion2013()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2013");
		
        // Changes the type of val in CS_SETTINGS, the column 4119 reads the ruleset from.
        String strSql = "ALTER TABLE CS_SETTINGS ALTER COLUMN val memo;";
        Connection.Execute(strSql);
        
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2013) for " + Connection.DataSource, e.Message);
        return false;
      }
    }

    /// <summary>
    /// Update a database to version 2014 from version 2013.
    /// </summary>
    private Boolean UpdateToDBVersion2014()
    {
      try
      {
        Log.Out.WriteLine(this, "Update " + Connection.DataSource + " to DBVersion 2014");
		
        // Widens series on CS_START_RESULT to 200 characters.
        String strSql = "ALTER TABLE CS_START_RESULT ALTER COLUMN series varchar(200);";
        Connection.Execute(strSql);
        
        return true;
      }
      catch (Exception e)
      {
        Log.Err.WriteLine("Updater (2014) for " + Connection.DataSource, e.Message);
        return false;
      }
    }
		
    #region UpdateLogger
    
    /// <summary>
    /// Emits a starting text for the update logging.
    /// </summary>
    /// <param name="current_update">The update which is to be logged.</param>
    private void LogUpdateLeadIn(String current_update)
    {
    	// The blank line and the type name from this.ToString() open each step's block so it
    	// stands apart in the log; the class does not override ToString, so the type name is
    	// printed.
    	Log.Out.WriteLine();
		Log.Out.WriteLine("  Loggin from " + this.ToString());
		Log.Out.WriteLine("  Starting Update " + Connection.DataSource + " to DBVersion " + current_update);
    }

    /// <summary>
    /// Emits a text for the update logging.
    /// </summary>
    /// <param name="text">Text to output in the log.</param>
	private void LogUpdate(String text)
	{
		// Detail lines are indented by two spaces so they sit inside the lead-in and lead-out
		// lines.
		Log.Out.WriteLine("  " + text);
	}

    /// <summary>
    /// Emits a failed update text for the update logging.
    /// </summary>
    /// <param name="current_update">The update which failed.</param>
    /// <param name="message">The exception message of the fail.</param>
    /// <param name="stack_trace">The stack trace of the fail.</param>
    private void LogUpdateFailed(String current_update, String message, String stack_trace)
    {
		// The same block goes to both Log.Out and Log.Err, so a failure appears in both streams
		// with update number, data source, message and stack trace.
		Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
    	Log.Out.WriteLine("  " + current_update + " for " + Connection.DataSource + " failed");
    	Log.Out.WriteLine("  Error Message: " + message);
		Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
    	Log.Out.WriteLine("");
    	Log.Out.WriteLine(stack_trace);
    	Log.Out.WriteLine("");
		Log.Out.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");
		Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Update Failed    <<<<<<<<<<<<<<<");
    	Log.Err.WriteLine("  " + current_update + " for " + Connection.DataSource + " failed");
    	Log.Err.WriteLine("  Error Message: " + message);
		Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace      <<<<<<<<<<<<<<<");
    	Log.Err.WriteLine("");
    	Log.Err.WriteLine(stack_trace);
    	Log.Err.WriteLine("");
		Log.Err.WriteLine("  >>>>>>>>>>>>>>>  Stack Trace End  <<<<<<<<<<<<<<<");
    }

    /// <summary>
    /// Emits an ending text for the update logging.
    /// </summary>
    /// <param name="current_update">The update which is to be logged.</param>
    private void LogUpdateLeadOut(String current_update)
    {
		// Most steps call this from finally, so it is written after both success and failure.
		Log.Out.WriteLine("  Finished Update " + Connection.DataSource + " to DBVersion " + current_update);
    	Log.Out.WriteLine();
    }
    
    #endregion
  }
}
