namespace de.allalia.Framework.Database.SQLServer
{
    /// <summary>
    /// An enum with possible connection types
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        ///     no connection type
        /// </summary>
        NONE = -1,

        /// <summary>
        ///     MS SQL Server
        /// </summary>
        SQL_SERVER = 0,

        /// <summary>
        /// SQL-Server Express connection into a local database folder
        /// </summary>
        LOCAL_EXPRESS = 1,
    }
}
