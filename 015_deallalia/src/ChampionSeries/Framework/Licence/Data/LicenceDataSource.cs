using System;
using de.allalia.Framework.Database;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
	/// <summary>
	/// Diese Einheit wird benutzt, um Licence-file mit Datenbank-Verbindung zusammenzubinden.
	/// </summary>
	public class LicenceDataSource
	{
        /// <summary>
        /// Die Datenbank-Information.
        /// </summary>
		private Connection _connection;

        public LicenceDataSource()
        {

        }

        /// <summary>
        /// Diese Methode ermöglicht die Datenbank-Verbindung.
        /// </summary>
        /// <returns>Bei erfolgreicher Lizenz-Datenbank-Verbindung wird 'true' zurückgegeben sonst 'false'.</returns>
		public bool Connect()
		{
			// Each call opens a new Oracle connection and replaces the field without closing the
			// previous one.
			_connection = new Connection(DB_TYPE.DB_ORACLE);

            /** Nur zur Kompatibilität */
            _connection.DBLogin = "licence_user";

			_connection.DataSource = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.DataSource").ToString();

			return _connection.Connect();
		}

        /// <summary>
        /// Diese Methode schließt die Datenbank-Verbindung.
        /// </summary>
		public void Close()
		{
			// Safe to call more than once; the field is cleared so a second call does nothing.
			if (_connection != null)
			{
				_connection.Close();
				_connection = null;
			}
		}

        /// <summary>
        /// getter und setter Methode gibt die Liste der für diese Datenbank aktiven Lizenzen (Lizenzstatistik) zurück.
        /// </summary>
		public String UsedLicenses
		{
			get {
                // The licence count is stored as a string in CS_SETTINGS under the param
                // 'auto_db'.
                String sSQL = "select val from CS_SETTINGS where param='auto_db'";
                Object ret = _connection.getString( sSQL );

                // A missing or NULL value is first written as "0000", so the row exists from then
                // on.
                if (ret == null || ret == System.DBNull.Value)
                {
                    String liccount = "0000";
                    UsedLicenses = liccount;
                    return liccount;
                }

                return ret.ToString();
            }
			set {
                // Single quotes are doubled for the SQL literal; null is stored as the empty
                // string.
                String escaped = (value ?? "").Replace("'", "''");
                String sSQL = "UPDATE CS_SETTINGS SET val='" + escaped + "' where param='auto_db'";
                int result = _connection.Execute(sSQL);
                // When no row was updated the value is inserted; an insert failure is only written
                // to the console.
                if (result == 0)
                {
                    try
                    {
                        sSQL = "INSERT INTO CS_SETTINGS(param, val) values ('auto_db', '" + escaped + "')";
                        _connection.Execute(sSQL);
                    }
                    catch (Exception exe)
                    {
                        Console.WriteLine(exe.Message);
                    }
                }
            }
		}
	}
}
