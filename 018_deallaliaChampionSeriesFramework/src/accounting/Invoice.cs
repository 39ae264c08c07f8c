/*
 * Groups a club's start bookings and other bookings under one invoice ID and totals them.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Framework.Objects.accounting
{
	public class Invoice
	{
		public string InvoiceID { get; set; }

		public Club Club { get; set; }

		public List<InvoiceBooking> BookingsStart { get; set; }

		public List<InvoiceBooking> BookingsOther { get; set; }
		
		/// <summary>
		/// Adds each booking's Count times Value over both lists; a null list is skipped, so with
		/// both lists null the total is 0.
		/// </summary>
		public decimal Sum()
		{
			decimal num = default(decimal);
			if (BookingsStart != null) {
				foreach (var item in BookingsStart) {
					num += item.Sum();
				}
			}
			if (BookingsOther != null) {
				foreach (var item2 in BookingsOther) {
					num += item2.Sum();
				}
			}
			return num;
		}
	}
}
