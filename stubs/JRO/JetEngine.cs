// Stand-in for JRO.JetEngine (Jet and Replication Objects 2.6, COM): CompactDatabase writes a
// compacted copy of the database to the destination. The databases are SQLite files here, so the
// copy is made with SQLite's VACUUM INTO. Source and destination may be given as Jet connection
// strings (their "Data Source") or as plain file paths.
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string source = FileOf(SourceConnection);
            string destination = FileOf(Destconnection);
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("Could not find file '" + source + "'.", source);
            }
            if (File.Exists(destination))
            {
                // Jet refuses to compact onto an existing file.
                throw new IOException("Database '" + destination + "' already exists.");
            }
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder
            {
                DataSource = source,
                FailIfMissing = true
            };
            using (SQLiteConnection connection = new SQLiteConnection(builder.ConnectionString))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand("VACUUM INTO ?", connection))
                {
                    command.Parameters.Add(new SQLiteParameter { Value = destination });
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The file named by a Jet connection string, or the argument itself when it is a path.
        /// </summary>
        private static string FileOf(string connection)
        {
            string file = connection;
            if (connection.IndexOf("Data Source", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connection };
                file = builder["Data Source"].ToString();
            }
            if (Path.DirectorySeparatorChar != '\\')
            {
                file = file.Replace('\\', Path.DirectorySeparatorChar);
            }
            return file;
        }
    }
}
