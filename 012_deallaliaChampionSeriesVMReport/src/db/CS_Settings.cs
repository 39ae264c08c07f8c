/*
 * Reads and writes named settings as text in the CS_SETTINGS table (columns param and val) of a
 * Jet database. ConnectSettingsDB must run first: it opens the one static connection that every
 * other member uses, and it binds the shared command to it. The getters fill in keys that are
 * missing. getString stores a default from PublicConstants, getBoolean stores false and getInt
 * inserts 0. setString and setBoolean try an UPDATE and fall back to an INSERT when no row
 * changed. setInt only updates, so the row must already exist, for example from an earlier getInt.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using de.allalia.Libraries.IO;
using de.allalia.Libraries.Properties;
using de.allalia.ChampionSeries.Modules.Configurator;


namespace de.allalia.ChampionSeries.VMReport.db
{
	public class CS_Settings
	{
		
		
		#region Variablen
			/// <summary>
			/// Shared by all members. It is null before ConnectSettingsDB and after disconnect, so
			/// every query then needs a new ConnectSettingsDB call.
			/// </summary>
			private static OleDbConnection _connection;
			/// <summary>
			/// Holt die Verbindung zur Settings-Datenbank
			/// </summary>
			public static OleDbConnection CS_DB_Settings_Connection {
				get { return _connection; }
			}
			/// <summary>
			/// Reused by getString and setString, which clear its parameters before each use so
			/// values from the previous call are not carried over.
			/// </summary>
			private static OleDbCommand select = new OleDbCommand();
			
		#endregion	

		#region Datenbank-Action
			/// <summary>
			/// Das Passwort der Settings-Datenbank
			/// </summary>
			private static string DB_DRIVER {get{ return "DB_PASSWORD_PLACEHOLDER"; }}
		
		
			public static bool ConnectSettingsDB() {
				string dbLocation = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Projects");
				string dbProjectExtension = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.Extensions.Project").ToString();
				// For example, a project extension "cswnd" gives the file name "set.cswnd".
				string dbName = "set." + dbProjectExtension;
				
				_connection = new OleDbConnection();
				// The Data Source path is quoted so folders with spaces still work, for example
				// "C:\Projects\set.cswnd".
				_connection.ConnectionString = "User ID=Admin;Jet OLEDB:Database Password="+ DB_DRIVER +
					";Data Source=\"" + dbLocation + "\\" + dbName + "\";Provider=\"Microsoft.Jet.OLEDB.4.0\";";
				
				// The shared command is bound only after Open succeeds. On failure the method logs
				// the error, shows a message box over Mainframe and returns false.
				try { _connection.Open(); select.Connection = _connection; return true; }
				catch( Exception e ) {
					_connection.Close();
					Log.Out.WriteLine("CS_Setting", "Failed to connect to data source:\n" + e.Message);
					MessageBox.Show(Mainframe.Instance,"Failed to connect to data source:\n" + e.Message, "Abbruch", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}

			public static void disconnect()
			{
				_connection.Close();
				_connection = null;
			}

		#endregion
		#region Satz / OleDbCommand
			/// <summary>
			/// Runs the given SQL text unchanged on the open connection. If no rows match, it
			/// returns an empty table.
			/// </summary>
			public static DataTable getBySelect(string sSelect) {
				OleDbDataAdapter adapter = new OleDbDataAdapter(sSelect, _connection);
				DataTable data = new DataTable();
				
				adapter.Fill(data);
				
				adapter.Dispose();
				return data;
			}
			
			/// <summary>
			/// führt einen SQL-Befehl aus
			/// </summary>
			/// <param name="sqlStatement">Der SQL-Befehl</param>
			/// <returns>Anzahl der betroffenen Rows</returns>
			public static int Execute(string sqlStatement)
			{
				// This local command hides the static field, so Execute leaves the command shared
				// by getString and setString untouched.
				OleDbCommand select = new OleDbCommand();
				select.Connection = _connection;
				select.CommandText = sqlStatement;
				int rowAff = select.ExecuteNonQuery();
				select.Dispose();
				return rowAff;
			}
		
			public static string getString(string _param) {
				select.Connection = _connection;
				// OleDb binds ? placeholders by position, so the names given to AddWithValue do
				// not matter, only the order in which parameters are added.
				select.CommandText = "select val from CS_SETTINGS where param=?";
				select.Parameters.Clear();
				select.Parameters.AddWithValue("@param", _param ?? String.Empty);
				object retValue = select.ExecuteScalar();

				// ExecuteScalar gives null when no row has this param. The default is then written
				// back so the next read finds a row. A stored DBNull comes back as an empty
				// string.
				if (retValue == null) {
					string val = PublicConstants.Settings.DefaultValues.GetValue(_param);
					setString(_param, val);
					return val;
				}
				else
					return retValue.ToString();
			}
	
			public static void setString(string _param, string _value) {
				select.Connection = _connection;
				select.CommandText = "UPDATE CS_SETTINGS SET val=? where param=?";
				select.Parameters.Clear();
				select.Parameters.AddWithValue("@val", _value ?? String.Empty);
				select.Parameters.AddWithValue("@param", _param ?? String.Empty);
				
				// Zero affected rows means the key does not exist yet. Errors from the INSERT are
				// only written to the console.
				if (select.ExecuteNonQuery() == 0) {
					try {
						// The parameters are added again in the order of the INSERT columns, param
						// first and then val, because binding is positional.
						select.CommandText = "INSERT INTO CS_SETTINGS(param, val) values (?, ?)";
						select.Parameters.Clear();
						select.Parameters.AddWithValue("@param", _param ?? String.Empty);
						select.Parameters.AddWithValue("@val", _value ?? String.Empty);
						select.ExecuteNonQuery();
					} catch( Exception e ) {
						Console.WriteLine(e.Message);
					}
				}
			}
	
			public static bool getBoolean(string _param) {
				OleDbCommand selCmd = new OleDbCommand();
				selCmd.Connection = _connection;
				selCmd.CommandText = "SELECT val FROM CS_SETTINGS WHERE param=?";
				selCmd.Parameters.AddWithValue("@param", _param ?? String.Empty);
				object retValue = selCmd.ExecuteScalar();
				// A missing, DBNull or empty value counts as false and is stored as "False". Any
				// other text that is not "True" or "False" makes bool.Parse throw a
				// FormatException.
				if (retValue == null || retValue == System.DBNull.Value || retValue.ToString().Equals(String.Empty)) {
					setBoolean(_param, false);
					return false;
				}
				selCmd.Dispose();
				return bool.Parse(retValue.ToString());
			}
	
			public static void setBoolean(string _param, bool _value) {
				OleDbCommand selCmd = new OleDbCommand();
				selCmd.Connection = _connection;
				selCmd.CommandText = "UPDATE CS_SETTINGS SET val=? WHERE param=?";
				// bool.ToString writes "True" or "False", which is the form bool.Parse reads back.
				selCmd.Parameters.AddWithValue("@val", _value.ToString());
				selCmd.Parameters.AddWithValue("@param", _param ?? String.Empty);
				if (selCmd.ExecuteNonQuery() == 0) {
					selCmd.CommandText = "INSERT INTO CS_SETTINGS (param, val) VALUES(?, ?)";
					selCmd.Parameters.Clear();
					selCmd.Parameters.AddWithValue("@param", _param ?? String.Empty);
					selCmd.Parameters.AddWithValue("@val", _value.ToString());
					selCmd.ExecuteNonQuery();
				}
				selCmd.Dispose();
			}

			public static int getInt(string param)
			{
				OleDbCommand selCmd = new OleDbCommand();
				selCmd.Connection = _connection;
				selCmd.CommandText = "select val from CS_SETTINGS where param=?";
				selCmd.Parameters.AddWithValue("@param", param ?? String.Empty);
				object retValue = selCmd.ExecuteScalar();
				selCmd.Dispose();
				
				// An absent or empty value inserts a row with 0 and returns 0. Non-numeric text
				// makes int.Parse throw.
				if (retValue == null || retValue == DBNull.Value || String.IsNullOrEmpty(retValue.ToString())) {
					insertInt(param, 0); return 0;
				} else
					return int.Parse(retValue.ToString());
			}
	
			public static void setInt(string param, int value)
			{
				OleDbCommand selCmd = new OleDbCommand();
				selCmd.Connection = _connection;
				selCmd.CommandText = "UPDATE CS_SETTINGS SET val=? where param=?";
				selCmd.Parameters.AddWithValue("@val", value.ToString());
				selCmd.Parameters.AddWithValue("@param", param ?? String.Empty);
				// An UPDATE only: when no row has this param, nothing is stored.
				selCmd.ExecuteNonQuery();
				selCmd.Dispose();
			}
	
			public static void insertInt(string param, int value)
			{
				OleDbCommand selCmd = new OleDbCommand();
				selCmd.Connection = _connection;
				// Without a column list, the two values fill the table's columns in their declared
				// order.
				selCmd.CommandText = "INSERT INTO CS_SETTINGS values(?, ?);";
				selCmd.Parameters.AddWithValue("@param", param ?? String.Empty);
				selCmd.Parameters.AddWithValue("@val", value.ToString());
				selCmd.ExecuteNonQuery();
				selCmd.Dispose();
			}
		#endregion
		
	}
}
