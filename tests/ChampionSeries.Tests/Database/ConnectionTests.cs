/*
 * Tests Connection against a copy of the shipped settings template: SQLite reads and writes, the
 * error for a missing file, and positional parameters through the MS_ACCESS type. Each test gets
 * its own temporary copy, which Dispose deletes.
 */
using System;
using System.Data.Common;
using System.IO;
using ChampionSeries.Tests.Fixture;
using de.allalia.Framework.Database;
using Xunit;
using DataAdapter = de.allalia.Framework.Database.DataAdapter;

namespace ChampionSeries.Tests.Database
{
    /// <summary>
    /// 003's Connection on a copy of the shipped settings template: as SQLite, and as the Jet file
    /// the settings DB is (MS_ACCESS: a Jet connection string, served by the OleDb stand-in).
    /// </summary>
    public class ConnectionTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cs_db_" + Guid.NewGuid().ToString("N"));
        private readonly string file;

        public ConnectionTests()
        {
            Directory.CreateDirectory(dir);
            file = Path.Combine(dir, "set.csp");
            // The template comes from the projects output folder and is copied under the name
            // set.csp.
            File.Copy(Path.Combine(BehindChecks.Output, "projects", "set.bkp"), file);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ExecutesAndReadsSqliteFile()
        {
            // joined with a backslash, as the program's callers do
            var con = new Connection(Constants.DbType.SQLITE, dir + "\\set.csp", null);
            Assert.True(con.Connect());
            // Execute returns the number of rows affected: 1 for a single insert.
            Assert.Equal(1, con.Execute("INSERT INTO CS_SETTINGS (param, val) VALUES ('Runden', '3')"));
            // The value is stored as the text '3' and read back by GetInt as the number 3.
            Assert.Equal(3, con.GetInt("SELECT val FROM CS_SETTINGS WHERE param='Runden'"));
            Assert.Equal("2001", con.GetString("SELECT val FROM CS_SETTINGS WHERE param='CSDBVersion'"));
            // Two rows: the template's CSDBVersion row plus the Runden row just inserted.
            Assert.Equal(2, con.GetDataTable("SELECT * FROM CS_SETTINGS").Rows.Count);
            con.Close();
        }

        [Fact]
        public void ConnectOnMissingFileThrows()
        {
            var con = new Connection(Constants.DbType.SQLITE, Path.Combine(dir, "fehlt.csp"), null);
            // A missing file fails at Connect, not in the constructor, with a plain Exception
            // carrying this message.
            Assert.Equal("Connection: database-file does not exist!", Assert.Throws<Exception>(() => con.Connect()).Message);
        }

        [Fact]
        public void JetFileBindsQuestionMarksInOrder()
        {
            // joined with a backslash, as the settings readers do
            Connection con = new DataAdapter().Open(Constants.DbType.MS_ACCESS, dir + "\\set.csp", null);
            // The question marks are unnamed, so the values bind by position in the order they are
            // added.
            Assert.Equal(1, Command(con, "INSERT INTO CS_SETTINGS(param, val) values (?, ?)", "Farbe", "rot").ExecuteNonQuery());
            // In this update "blau" binds to val and "Farbe" to param; swapping the two would
            // match no row, and ExecuteNonQuery would return 0.
            Assert.Equal(1, Command(con, "UPDATE CS_SETTINGS SET val=? where param=?", "blau", "Farbe").ExecuteNonQuery());
            Assert.Equal("blau", Command(con, "select val from CS_SETTINGS where param=?", "Farbe").ExecuteScalar());
            con.Close();
        }

        /// <summary>
        /// Command builds the command with unnamed provider parameters, added in argument order,
        /// which is what the positional ? placeholders need.
        /// </summary>
        private static DbCommand Command(Connection con, string sql, params object[] values)
        {
            DbCommand cmd = con.CreateCommand(sql);
            foreach (object value in values)
            {
                DbParameter p = cmd.CreateParameter();
                p.Value = value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
