/*
 * Converts values read from a database, such as scalar query results, into .NET types, and treats
 * null and DBNull as missing, giving back a default or null. Some conversions depend on the
 * DbType: SQLite dates are parsed from text, while other types are cast first. Two helpers work
 * the other way and format a DateTime for SQLite or SQL Server statements.
 */
using System;
using System.Globalization;
using System.Text;

namespace de.allalia.Framework.Database
{
    public class DBObjects
    {
        public static bool IsNull(object o)
        {
            return o == null || o == DBNull.Value;
        }

        /// <summary>
        /// Checks run in order. Empty values give dflt and a bool is returned as it is. An int or
        /// long counts as true only when it equals 1, so 2 is false. Strings go through
        /// Convert.ToBoolean, which accepts True or False in any case and throws on text such as 1.
        /// </summary>
        public static bool GetBoolean(Constants.DbType type, object o, bool dflt = false)
        {
            if (o == null || o.Equals(DBNull.Value) || string.IsNullOrEmpty(o.ToString()))
            {
                return dflt;
            }
            if (o is bool b)
            {
                return b;
            }
            if (o is int i)
            {
                return 1 == i;
            }
            if (o is long l)
            {
                return 1 == l;
            }
            if (o is string s)
            {
                return Convert.ToBoolean(s);
            }
            if (type == Constants.DbType.SQLITE)
            {
                return (int)o == 1;
            }
            return (bool)o;
        }

        public static int GetInt(object o)
        {
            return GetIntByDefault(o, 0);
        }

        /// <summary>
        /// An int passes straight through; other values use Convert.ToInt32, which rounds decimals
        /// to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int? GetNullableInt(object o)
        {
            if (o is int i)
            {
                return i;
            }
            if (o == null || o.Equals(DBNull.Value) || string.IsNullOrEmpty(o.ToString()))
            {
                return null;
            }
            return Convert.ToInt32(o);
        }

        public static int GetIntByDefault(object o, int dftl = -1)
        {
            if (o is int i)
            {
                return i;
            }
            if (o == null || o.Equals(DBNull.Value) || string.IsNullOrEmpty(o.ToString()))
            {
                return dftl;
            }
            return Convert.ToInt32(o);
        }

        /// <summary>
        /// Dots become the current culture's decimal separator before parsing with that culture, so
        /// "1.5" reads as 1.5 in any culture. In en-US, "1,5" parses as 15. Unparseable text
        /// returns dflt.
        /// </summary>
        public static decimal GetDecimal(object o, decimal dflt = (decimal)0.0)
        {
            // A decimal is returned before the null checks, which skips the round trip through
            // text.
            if (o is decimal ld)
            {
                return ld;
            }
            if (o == null || o.Equals(DBNull.Value))
            {
                return dflt;
            }

            try
            {
                if (decimal.TryParse(o.ToString()!.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out decimal x))
                {
                    return x;
                }
                return dflt;
            }
            catch (Exception)
            {
                return dflt;
            }
        }

        public static double GetDouble(object o)
        {
            return GetDoubleByDefault(o, 0);
        }

        /// <summary>
        /// Handles only a boxed double, null or DBNull; unboxing any other type, such as a float or
        /// a decimal, throws InvalidCastException.
        /// </summary>
        public static double GetDoubleByDefault(object o, double dftl = Constants.NullValues.NULL_DOUBLE_VALUE)
        {
            if (o is double d)
            {
                return d;
            }
            if (o == null || o.Equals(DBNull.Value))
            {
                return dftl;
            }
            return (double)o;
        }

        public static double? GetNullableDouble(object o)
        {
            if (o == null || o.Equals(DBNull.Value))
            {
                return null;
            }
            if (o is double d)
            {
                return d;
            }
            return (double)o;
        }

        /// <summary>
        /// Unlike Connection.GetString, a missing value gives dfltValue itself, which is null by
        /// default.
        /// </summary>
        public static string GetString(object o, string dfltValue = null)
        {
            if (o == null || o.Equals(DBNull.Value))
            {
                return dfltValue!;
            }
            return o.ToString()!;
        }

        /// <summary>
        /// Decodes a byte array as UTF-8, and NULL gives an empty string.
        /// </summary>
        public static string GetBlobAsString(object o)
        {
            if (o == null || o.Equals(DBNull.Value))
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(o as byte[])!;
        }

        /// <summary>
        /// Blank text counts as missing and gives the sentinel date. For SQLite the text is parsed
        /// with the current culture; other types are unboxed as DateTime first and parsed from text
        /// if that cast fails.
        /// </summary>
        public static DateTime GetDate(Constants.DbType type, object o)
        {
            if (o == null || o.Equals(DBNull.Value) || string.IsNullOrEmpty(o.ToString()!.Trim()))
            {
                return Constants.NullValues.NULL_DATE_VALUE;
            }

            if (type == Constants.DbType.SQLITE)
            {
                return Convert.ToDateTime(o.ToString());
            }

            try
            {
                return (DateTime)o;
            }
            catch
            {
                return DateTime.Parse(o.ToString()!);
            }
        }

        /// <summary>
        /// Follows the same rules as GetDate, but a missing value gives null.
        /// </summary>
        public static DateTime? GetNullableDate(Constants.DbType type, object o)
        {
            if (o == null || o.Equals(DBNull.Value) || string.IsNullOrEmpty(o.ToString()!.Trim()))
            {
                return null;
            }

            if (type == Constants.DbType.SQLITE)
            {
                return Convert.ToDateTime(o.ToString());
            }

            try
            {
                return (DateTime)o;
            }
            catch
            {
                return DateTime.Parse(o.ToString()!);
            }
        }

        /// <summary>
        /// Formats year-month-day with a 24-hour clock and no milliseconds, the text form that
        /// SQLite date functions read.
        /// </summary>
        public static object ToSqliteDate(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Builds an SQL Server CONVERT expression that uses style 104, day.month.year; the time of
        /// day is dropped.
        /// </summary>
        public static string ToMssqlDate(DateTime dt)
        {
            return "CONVERT(datetime, '" + dt.ToString("dd.MM.yyyy") + "', 104)";
        }

    }
}
