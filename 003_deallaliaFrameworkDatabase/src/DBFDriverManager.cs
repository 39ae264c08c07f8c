/*
 * Finds which ODBC dBase driver is installed by opening a driver-only connection for each known
 * name in turn and remembering the first one that opens. One lazily created instance is reached
 * through Instance, and DriverName throws until DriverExists has found a driver.
 */
using System;
using System.Data.Odbc;

namespace de.allalia.Framework.Database
{
    public class DBFDriverManager
    {
        /// <summary>
        /// Several spellings of the dBase driver name, tried in this order.
        /// </summary>
        private readonly string[] DRIVER_NAMES = {"Microsoft dBase Driver (*.dbf)",
            "Microsoft dBase Treiber (*.dbf)",
            "Microsoft dBase-Driver (*.dbf)",
            "Microsoft dBase-Treiber (*.dbf)",
            "Microsoft dBASE Driver (*.dbf, *.ndx, *.mdx)",
            "Microsoft dBASE-Treiber (*.dbf, *.ndx, *.mdx)"};

        private static DBFDriverManager? instance;
        private string? _driverName;

        private DBFDriverManager()
        {
        }

        public static DBFDriverManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DBFDriverManager();
                }
                return instance;
            }
        }

        public string? DriverName
        {
            get
            {
                if (string.IsNullOrEmpty(_driverName))
                {
                    throw new ApplicationException("DBFDriverManager.DriverName is null or empty. DBF-Driver installed?");
                }
                return _driverName;
            }
        }

        public bool DriverExists()
        {
            bool exists = false;
            for (int i = 0; i < DRIVER_NAMES.Length; i++)
            {
                exists = CheckDriver(DRIVER_NAMES[i]);
                if (exists)
                {
                    break;
                }
            }

            return exists;
        }

        /// <summary>
        /// Any exception from Open counts as not found. On success _driverName is overwritten, so
        /// DriverName holds the last name that opened.
        /// </summary>
        private bool CheckDriver(string driverName)
        {
            bool found;
            OdbcConnection connection = new OdbcConnection("Driver={" + driverName + "};");
            try
            {
                connection.Open();
                _driverName = driverName;
                found = true;
            }
            catch
            {
                found = false;
            }
            connection.Close();
            connection.Dispose();
            return found;
        }
    }
}
