/*
 * Computes month boundaries at midnight: the last day is the first of the next month minus one
 * day, so a leap-year February ends on the 29th.
 */
using System;

namespace de.allalia.Libraries.Utils
{
	public class DateUtil
	{
		public static DateTime GetFirstDayOfMonth(DateTime givenDate)
		{
			return new DateTime(givenDate.Year, givenDate.Month, 1);
		}

		public static DateTime GetLastDayOfMonth(DateTime givenDate)
		{
			DateTime date = GetFirstDayOfMonth(givenDate);

			date = date.AddMonths(1);
			date = date.Subtract(new TimeSpan(1, 0, 0, 0));

			return date;
		}
	}
}
