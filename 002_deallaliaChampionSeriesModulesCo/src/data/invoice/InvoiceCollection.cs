/*
 * Holder pairing a list of invoice bookings with a Hashtable of errors; the constructor creates
 * both empty, and the private setters mean callers add to these same instances instead of
 * replacing them.
 */
using System.Collections;
using System.Collections.Generic;

using System.Data.SqlClient;
using de.allalia.ChampionSeries.Framework.Objects.accounting;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.invoice
{
    public class InvoiceCollection
    {
        public List<InvoiceBooking> Bookings { get; private set; }
        public Hashtable Errors { get; private set; }

        public InvoiceCollection()
        {
            Bookings = new List<InvoiceBooking>();
            Errors = new Hashtable();
        }

    }
}
