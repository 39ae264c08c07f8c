/*
 * Loads every discipline's single and team entry fees, ordered by group and code, into a DataTable
 * with German column aliases, and writes edited fees back to CS_DISCIPLINES by DIS_ID. Callers
 * construct it, edit the table, then call DoSave and Dispose.
 */
using System;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.entryfees
{
    public class DisciplinesEntryfees
    {
        public System.Data.DataTable DataTable { get; private set; }
        public SQLiteDataAdapter DataAdapter { get; private set; }

        public DisciplinesEntryfees()
        {
            DataTable = new System.Data.DataTable();
            // The adapter is created directly, but its commands come from DBAccess.Connection and
            // carry that connection.
            DataAdapter = new SQLiteDataAdapter();
            DataAdapter.SelectCommand = GetSelectCommand();
            DataAdapter.UpdateCommand = GetUpdateCommand();

            this.DataAdapter.Fill( this.DataTable );
        }

        public void DoSave()
        {
            // Updates existing rows only; there are no insert or delete commands.
            this.DataAdapter.Update( this.DataTable );
        }

        public void Dispose()
        {
            this.DataAdapter.Dispose();
            this.DataAdapter = null;
            // Rows are cleared before disposal, and afterwards both properties are null.
            this.DataTable.Clear();
            this.DataTable.Dispose();
            this.DataTable = null;
        }

        private SQLiteCommand GetSelectCommand()
        {
            string qry = "SELECT DIS_ID" +
                ", Code AS Disziplin" +
                ", label AS Name" +
                ", entryfees_s AS Einzel" +
                ", entryfees_t AS Mannschaft " +
                "FROM CS_DISCIPLINES ORDER BY group_id, code";
            return (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand( qry );
        }

        private SQLiteCommand GetUpdateCommand()
        {
            string qry = "UPDATE CS_DISCIPLINES SET "
                + "entryfees_s = ?, " +
                "entryfees_t = ? " +
                "WHERE (DIS_ID = ?)";
            SQLiteCommand cmd = (System.Data.SQLite.SQLiteCommand)DBAccess.Connection.CreateCommand( qry );
            // Positional placeholders: the Add order must match the two SET values and then the
            // DIS_ID key, which is bound here as a string of up to 50 characters.
            cmd.Parameters.Add( "entryfees_s", System.Data.DbType.Double, 0, "Einzel" );
            cmd.Parameters.Add( "entryfees_t", System.Data.DbType.Double, 0, "Mannschaft" );
            cmd.Parameters.Add( "Original_DIS_ID", System.Data.DbType.String, 50, "DIS_ID" );

            return cmd;
        }
    }
}
