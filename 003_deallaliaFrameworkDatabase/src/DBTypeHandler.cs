/*
 * Holds the DbType for a Connection and builds its provider connection string. MS_ACCESS gets a
 * Jet OLE DB string with the credential as database password, MS_SQL_SERVER uses the dataSource
 * text itself as the full string, and SQLite gets a Version 3 string with backslashes turned into
 * the platform separator. ORACLE and DBF_FILE throw NotImplementedException.
 */
using System;

namespace de.allalia.Framework.Database
{
    internal class DBTypeHandler
    {
        private Constants.DbType dbType;
        public Constants.DbType DBType
        {
            get { return dbType; }
            set { dbType = value; }
        }

        public DBTypeHandler()
        {
            dbType = Constants.DbType.MS_ACCESS;
        }

        public DBTypeHandler(Constants.DbType dbType)
        {
            this.dbType = dbType;
        }

        public string? GetConnectionString(string dataSource, string credential)
        {
            switch (dbType)
            {
                case Constants.DbType.MS_ACCESS:
                    return "User ID=Admin;Jet OLEDB:Database Password=" + credential + ";Data Source=\"" + dataSource + "\";Provider=\"Microsoft.Jet.OLEDB.4.0\";";
                case Constants.DbType.ORACLE:
                    throw new NotImplementedException("DBF is not yet supported.");
                case Constants.DbType.DBF_FILE:
                    throw new NotImplementedException("DBF is not yet supported.");
                case Constants.DbType.MS_SQL_SERVER:
                    return dataSource;
                case Constants.DbType.SQLITE:
                    // For example, data\app.db becomes data/app.db where the separator is a slash.
                    return "Data Source=" + dataSource.Replace('\\', System.IO.Path.DirectorySeparatorChar) + ";Version=3;";
                default:
                    return null;
            }
        }

        public bool IsSQLite()
        {
            return dbType == Constants.DbType.SQLITE;
        }

    }
}
