/*
 * One invoice line holding a label, a unit value and a count, plus club, bank-data and invoice
 * references; bookings sort by label.
 */
using System;

namespace de.allalia.ChampionSeries.Framework.Objects.accounting
{
	public class InvoiceBooking : IComparable
	{
		private string _label;
		private decimal _value;
		private int _count;
		private int _vid;
		private string _club_label;
		private string _sInvId;
		private string _bankdata_label;

		public string Label {
			get { return _label; }
			set { _label = value; }
		}

		public decimal Value {
			get { return _value; }
			set { _value = value; }
		}

		public int Count {
			get { return _count; }
			set { _count = value; }
		}

		public int VID {
			get { return _vid; }
			set { _vid = value; }
		}

		public string ClubLabel {
			get { return _club_label; }
			set { _club_label = value; }
		}
		
		/// <summary>
		/// Line total, e.g. Count 3 and Value 12.50 give 37.50; the int Count is promoted to
		/// decimal.
		/// </summary>
		public decimal Sum()  {
			return Count * Value;
		}

		public string InvId {
			get { return _sInvId; }
			set { _sInvId = value; }
		}

		public string BankDataLabel {
			get { return _bankdata_label; }
			set { _bankdata_label = value; }
		}

		/// <summary>
		/// Casts the argument to InvoiceBooking and compares labels by string comparison, so
		/// sorting bookings orders them by Label.
		/// </summary>
		public int CompareTo(object obj) {
			var o2 = (InvoiceBooking) obj;
			return _label.CompareTo(o2.Label);
		}
	}
}
