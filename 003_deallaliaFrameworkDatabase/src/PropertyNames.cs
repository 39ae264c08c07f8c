/*
 * Keys for application-wide properties; CONNECTION_OBJECT is the key under which ModuleContext
 * publishes its SQLServerConnection.
 */
namespace de.allalia.Framework.Database
{
    public class PropertyNames
    {
        public const string CONNECTION = "de.allalia.Framework.Database.Connection";
        public const string CONNECTION_STRING = "de.allalia.Framework.Database.ConnectionString";
        public const string CONNECTION_OBJECT = "de.allalia.Framework.Database.ConnectionObject";
        public const string DATA_ADAPTER = "de.allalia.Framework.Database.DataAdapter";
    }
}
