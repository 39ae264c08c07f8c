using System;

namespace de.allalia.Libraries.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Schneidet die Uhrzeit aus einem DateTime-Objekt heraus.
        /// </summary>
        public static DateTime Truncate(this DateTime dt)
        {
            // Unlike dt.Date, the result's Kind is always Unspecified.
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }
    }
}
