/*
 * Tests the SEPA direct-debit export against a temporary championship, plus a date check under
 * another culture. The first test stores bank data for two clubs and the creditor settings, then
 * builds invoices from the clubs' pages. It presses the settings dialog's export button and calls
 * the dialog's private export object by reflection. That object writes the pain.008 XML and its
 * log into the championship folder. The second test opens the dialog under en-US with no stored
 * date and expects today's date.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ChampionSeries.Tests.Export;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>
    /// The SEPA export of the entry fees (CalculationDialog.ExportSepa): the settings dialog's
    /// values, the clubs' invoices and SEPAExport.CreateExport writing the pain.008 file.
    /// </summary>
    public class SepaTests
    {
        [Fact]
        public void ExportDebitsValidClubsAndLogsTheFaultyOne()
        {
            using (var cs = new ExportChampionship())
            {
                // The mandate reference 'M 1001' holds a space, but the debit below expects MndtId
                // M1001, so the export writes it without the space.
                DBAccess.Connection.Execute("UPDATE CS_ADDRESSES SET ktonr='DE89370400440532013000', blz='COBADEFFXXX', mandatref='M 1001', mandatval='01.02.2020', paysmanual=0 WHERE VID=1001");
                // Club 1002's account differs from club 1001's only in its last digit, and the
                // last assertion expects it to be logged as an invalid IBAN.
                DBAccess.Connection.Execute("UPDATE CS_ADDRESSES SET ktonr='DE89370400440532013001', blz='COBADEFFXXX', mandatref='M1002', mandatval='01.02.2020', paysmanual=0 WHERE VID=1002");
                // In the pay reason, [VEREINSNR] and [NUMMER] come out as the club number and the
                // stored invoice number, so club 1001 gets Startgeld 1001/7.
                foreach (var (key, value) in new[] { ("invoicePayReason", "Startgeld [VEREINSNR]/[NUMMER]"), ("invoiceReceiverName", "Schützenbund"),
                    ("invoiceBlz", "COBADEFFXXX"), ("invoiceKonto", "DE89370400440532013000"), ("invoiceRequestedCollectionDate", "01.06.2026"),
                    ("invoiceCreditorIdentifier", "DE98ZZZ09999999999"), ("invoiceNumber", "7") })
                    DBAccess.Settings.SetString(key, value);
                // Both clubs go into the invoices, so one valid and one faulty debit reach
                // CreateExport.
                var invoices = CalculationDialog.CreateInvoices(CalculationDialog.CreatePages(new List<Club> { DB_Clubs.GetClubObject(1001), DB_Clubs.GetClubObject(1002) }, false));

                var dialog = new SEPASettingDialog();
                dialog.Show();
                ((Button)dialog.Controls.Find("btExport", true)[0]).PerformClick();
                // CreateExport is reached through the dialog's private sepaExport field, read
                // after btExport has been pressed.
                object export = typeof(SEPASettingDialog).GetField("sepaExport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                string file = Path.Combine(cs.Dir, "sepa.xml");
                // With one of the two clubs faulty, the test expects the return value -2, and the
                // file is still written for the valid club.
                Assert.Equal(-2, export.GetType().GetMethod("CreateExport").Invoke(export, new object[] { invoices, file }));

                XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
                // Single() fails unless exactly one transaction was written, so the faulty club
                // must be left out of the XML.
                XElement debit = XDocument.Load(file).Descendants(ns + "DrctDbtTxInf").Single();
                Assert.Equal("16.00", debit.Element(ns + "InstdAmt").Value);
                Assert.Equal("M1001", debit.Descendants(ns + "MndtId").Single().Value);
                Assert.Equal("Startgeld 1001/7", debit.Descendants(ns + "Ustrd").Single().Value);
                // The faulty club is reported in sepa-Protokoll.txt in the championship folder,
                // with its number, its name and the reason.
                Assert.Contains("[FEHLER ] 1002 SG Süd: Ungültige IBAN", File.ReadAllText(Path.Combine(cs.Dir, "sepa-Protokoll.txt")));
            }
        }

        [Fact]
        public void DialogOpensWithoutAStoredDateUnderAnotherDateFormat()
        {
            // The thread culture is saved here and restored in finally, so later tests on this
            // thread keep their date format.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (new ExportChampionship(false))
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    using (var dialog = new SEPASettingDialog())
                        Assert.Equal(System.DateTime.Today, ((DateTimePicker)dialog.Controls.Find("dateTimePicker1", true)[0]).Value.Date);
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }
    }
}
