/*
 * Lists the database kinds the framework switches on, plus sentinel values for missing data;
 * DBObjects returns NULL_DOUBLE_VALUE and NULL_DATE_VALUE when a value is null.
 */
using System;

namespace de.allalia.Framework.Database
{
    public class Constants
    {
        public enum DbType
        {
            MS_ACCESS,
            DBF_FILE,
            ORACLE,
            MS_SQL_SERVER,
            SQLITE
        }

        public static class NullValues
        {
            public const double NULL_DOUBLE_VALUE = -999.979;
            public const int NULL_INT_VALUE = -1;
            public const decimal NULL_DECIMAL_VALUE = (decimal)0.1;
            public const bool NULL_BOOL_VALUE = false;
            public static DateTime NULL_DATE_VALUE = new DateTime(2011, 11, 11, 11, 11, 11, 11);
            public const string NULL_STRING_VALUE = null;
        }
    }
}
