using System;
using System.Collections.Generic;
using System.Data;

using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.Framework.Database;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Static access to club bookings in CS_INVOICES and event-wide bookings in CS_INVOICES_GLOBAL.
	/// Every statement is built as SQL text, and amounts are written with a dot as the decimal
	/// separator.
	/// </summary>
	public class DB_Invoices
	{
		/**
		 * Method to set a booking for a club
		 * @param InvoiceBooking
		 */
		public static void SetBooking(InvoiceBooking booking)
		{
			// The new invid is one above the current maximum of CS_INVOICES. For example, a
			// maximum of 41 gives 42.
			int invid = DBAccess.Connection.GetInt("Select max(invid) from CS_INVOICES");
			invid ++;

			// The club number is read from the first token of ClubLabel, so the label must start
			// with the number and a space ("17 Club" gives 17). Otherwise int.Parse throws before
			// anything is inserted. This also overwrites VID on the caller's object.
			booking.VID = int.Parse( booking.ClubLabel.Split(' ')[0]);
			
			// Values are positional and must follow the column order of CS_INVOICES: VID, text,
			// count, amount, invid. A comma in the amount becomes a dot, so "12,50" is written as
			// '12.50'.
			String query = "INSERT into CS_INVOICES values( " + booking.VID + ", '" + Escape(booking.Label) + "', " + booking.Count + ", '" + booking.Value.ToString().Replace(",",".") + "', " + invid + ");";

			DBAccess.Connection.Execute(query);
		}

		/**
		 * Method to set a Booking for an event
		 * @param InvoiceBooking booking
		 */
		public static void SetGlobalBooking(InvoiceBooking booking) {
			int invid = DBAccess.Connection.GetInt("Select max(invid) from CS_INVOICES_GLOBAL");
			invid++;
			// Here invid is the first column and there is no club number, matching
			// CS_INVOICES_GLOBAL.
			String query = "INSERT into CS_INVOICES_GLOBAL values( " + invid + ",'" + Escape(booking.Label) + "', " + booking.Count + ", '" + booking.Value.ToString().Replace(",", ".") + "');";
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Method to update a Booking
		 */
		public static void UpdateBooking(InvoiceBooking booking) {
			String query = "Update CS_INVOICES SET VID = " + booking.VID + ", invText ='" + Escape(booking.Label) + "', Anzahl = " + booking.Count + ", Betrag =" + booking.Value.ToString().Replace(",", ".") + " where invid = " + booking.InvId;
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Method to update a GlobalBooking
		 */
		public static void UpdateGlobalBooking(InvoiceBooking booking) {
			String query = "Update CS_INVOICES_GLOBAL SET invText ='" + Escape(booking.Label) + "', Anzahl = " + booking.Count + ", Betrag =" + booking.Value.ToString().Replace(",", ".") + " where invid = " + booking.InvId;
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Method to get all global bookings
		 */
		public static DataTable GetBookingsForAll() {
			String query = "Select invText as Bezeichnung, invid as invid, Anzahl, Betrag from CS_INVOICES_GLOBAL";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Method to get the bookings of all clubs
		 */
		public static DataTable GetBookingsForClub() {
			String query = "SELECT c.name as Verein, i.invid as invid, i.invText as Bezeichnung, c.VID as vid, i.Anzahl, i.Betrag FROM CS_CLUBS c INNER JOIN CS_INVOICES i ON c.VID = i.VID";
			return DBAccess.Connection.GetDataTable(query);
		}

		/**
		 * Method to select a list of bookings for a club
		 */
		public static List<InvoiceBooking> GetBookingsForClub(int vid) {

			// create a union between local and global for output
			List<InvoiceBooking> result = new List<InvoiceBooking>();

			// Global bookings are listed for every club. UNION drops duplicate rows, so a club
			// booking with the same text, count and amount as a global one appears only once.
			String query = "SELECT invText as Bezeichnung, Anzahl as Anzahl, Betrag as Betrag FROM CS_INVOICES where VID =" + vid + " UNION SELECT invText as Bezeichnung, Anzahl as Anzahl, Betrag as Betrag FROM CS_INVOICES_GLOBAL";

			DataTable reqStarter = DBAccess.Connection.GetDataTable(query);
			foreach (DataRow dr in reqStarter.Rows) {

				InvoiceBooking outputBooking = new InvoiceBooking()
				{
					Count = int.Parse(dr["Anzahl"].ToString()),
					Value = decimal.Parse(dr["Betrag"].ToString()),
					Label = dr["Bezeichnung"].ToString()
				};
				result.Add(outputBooking);
			}
			reqStarter.Clear();
			reqStarter.Dispose();
			return result;
		}

		/**
		 * Method to delete a Booking with a certain invoice id from Database
		 */
		public static void DeleteBooking(string sInvid) {
			String query = "DELETE FROM CS_Invoices WHERE invid = " + sInvid;

			DBAccess.Connection.Execute(query);
		}

		/**
		 * Method to delete a GlobalBooking with a certain invoice id from Database
		 */
		public static void DeleteGlobalBooking(string sInvid) {
			String query = "DELETE FROM CS_Invoices_GLOBAL WHERE invid = " + sInvid;
			DBAccess.Connection.Execute(query);
		}

		/**
		 * Escape single quotes of a value used inside a quoted SQL string
		 */
		private static string Escape(string value) {
			// Doubled quotes keep a text like O'Neil inside the SQL literal. Null stays null, and
			// concatenating null yields an empty literal ''.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
