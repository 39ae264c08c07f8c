/*
 * Keeps open Connection objects in a Hashtable keyed by database file path, so code can open, look
 * up and close them by path.
 */
using System.Collections;
using System.Data.OleDb;

namespace de.allalia.Framework.Database
{
    public class DataAdapter
    {
        private readonly Hashtable connections;

        public DataAdapter()
        {
            connections = new Hashtable();
        }


        /// <summary>
        /// Credential falls back to Connection's default when credentials is null. Connect throws
        /// rather than returning false, so failures surface as exceptions, and a second Open for
        /// the same path replaces the stored entry.
        /// </summary>
        public Connection? Open(Constants.DbType dbtype, string dbfile, string? credentials = null)
        {
            Connection connection = new (dbtype);
            connection.DataSource = dbfile;
            connection.Credential = credentials ?? connection.Credential;
            if (connection.Connect())
            {
                connections[dbfile] = connection;
                return connection;
            }
            return null;
        }

        public void Close(string dbfile)
        {
            if (connections[dbfile] is Connection conn)
            {
                conn.Close();
                connections.Remove(dbfile);
            }
        }

        public Connection? Get(string dbfile)
        {
            if (connections[dbfile] is Connection conn)
            {
                return conn;
            }
            return null;
        }
    }
}
