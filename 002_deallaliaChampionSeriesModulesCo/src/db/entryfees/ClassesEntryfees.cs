/*
 * Loads the single and team entry fees of every contest in one discipline into a DataTable with
 * German column aliases, and writes edited fees back to CS_ENTRYFEES by CON_ID. The constructor
 * builds both commands and fills the table; DoSave pushes changes, and Dispose releases the
 * adapter and the table.
 */
using System;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db.entryfees
{
    public class ClassesEntryfees
    {
        public System.Data.DataTable DataTable { get; private set; }
        public SQLiteDataAdapter DataAdapter { get; private set; }

        public ClassesEntryfees( int dis_id )
        {
            this.DataTable = new System.Data.DataTable();
            this.DataAdapter = DBAccess.Connection.CreateDataAdapter( null ) as System.Data.SQLite.SQLiteDataAdapter;
            this.DataAdapter.SelectCommand = GetSelectCommand( dis_id );
            this.DataAdapter.UpdateCommand = GetUpdateCommand();
            // Rows come from joining CS_ENTRYFEES with the contest view, so contests without a fee
            // row do not appear.
            this.DataAdapter.Fill( DataTable );
        }

        public void DoSave()
        {
            // Only modified rows can be saved, since the adapter has no insert or delete command.
            this.DataAdapter.Update( DataTable );
        }

        public void Dispose()
        {
            this.DataAdapter.Dispose();
            // After Dispose both properties are null, so DoSave can no longer be called.
            this.DataAdapter = null;
            this.DataTable.Dispose();
            this.DataTable = null;
        }

        private SQLiteCommand GetSelectCommand( int dis_id )
        {
            string qry = "SELECT c.CON_ID AS CON_ID" +
                ", DIS_ID AS Disziplin" +
                ", CLA_Code AS Klasse" +
                ", sm_single AS Einzel" +
                ", sm_team AS Mannschaft " +
                "FROM CS_ENTRYFEES ef " +
                "INNER JOIN V_CS_CONTESTS c " +
                "ON ef.CON_ID = c.CON_ID WHERE c.DIS_ID = " + dis_id;

            return DBAccess.Connection.CreateCommand( qry ) as System.Data.SQLite.SQLiteCommand;
        }

        private SQLiteCommand GetUpdateCommand()
        {
            string qry = "UPDATE CS_ENTRYFEES SET "
                + "sm_single = ?, " +
                "sm_team = ? " +
                "WHERE CON_ID = ? ";
            SQLiteCommand cmd = DBAccess.Connection.CreateCommand( qry ) as System.Data.SQLite.SQLiteCommand;
            // The placeholders are positional, so the Add order must match: Einzel fills
            // sm_single, Mannschaft fills sm_team, and the row's CON_ID fills the WHERE clause.
            cmd.Parameters.Add( "sm_single", System.Data.DbType.Double, 0, "Einzel" );
            cmd.Parameters.Add( "sm_team", System.Data.DbType.Double, 0, "Mannschaft" );
            cmd.Parameters.Add( "OrigCON_ID", System.Data.DbType.Int32, 50, "CON_ID" );
            return cmd;
        }
    }
}
