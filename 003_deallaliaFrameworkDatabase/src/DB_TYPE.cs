/*
 * Declares five named database kinds, numbered from zero in listed order.
 */
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SQLite;

namespace de.allalia.Framework.Database
{
	public enum DB_TYPE
	{
		MS_ACCESS,
		DBF_FILE,
		ORACLE,
		MS_SQL_SERVER,
		SQLITE
	}
}
