/*
 * Draws the abbreviations legend page of the result book: a header, a footer with the page number
 * given at construction, and a bold title with a divider. Below that comes one row per
 * abbreviation, with the short form at x = 40 and its meaning at x = 110. Which rows appear
 * depends on the print properties, on the association and licence type of the current licence, and
 * on a stored record-list setting, so the page length varies. Each drawn row moves the cursor down
 * 15 points. Word, Excel and HTML export add nothing for this page.
 */
using PdfSharp.Drawing;
using System.Drawing;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using SpreadsheetLight;
using Word = Microsoft.Office.Interop.Word;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook.ResultBookPages
{
    class ResultbookDescriptionPage : IResultBookPage
    {
        private const int ROW_HEIGHT = 16;

        /// <summary>
        /// Number shown in the footer; it is drawn as given and not checked.
        /// </summary>
        private readonly int iPageNumber;

        private readonly ResultPrintProperties printProps;

        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9, XFontStyle.Bold);

        public ResultbookDescriptionPage(int iPageNumber, ResultPrintProperties printProps)
        {
            this.iPageNumber = iPageNumber;
            this.printProps = printProps;
        }

        public void PrintPage(XGraphics gfx)
        {
            int space = 100;
            // X position of the description column; the abbreviations themselves are drawn at p.X,
            // which is 40 from the header onward.
            int iDescsp = 110;
            Point p = new Point(30, space);

            Templates.DrawFooterWithPageNumber(gfx, $"{iPageNumber}");
            Templates.DrawHeader(gfx, "Ergebnisheft");

            //Header
            p.X = 30 + 11;
            gfx.DrawString("Abkürzungen", f09Bold, Brushes.Black, p);
            p.Y += 13;
            // DividerRow.Print returns the y below the divider, and adding 14 on the next line
            // gives the baseline for the first legend row.
            p.Y = new DividerRow().Print(gfx, f10, p);
            p.Y += 14;
            p.X = 30 + 10;

            //Inhalt
            if (printProps.PrintForward)
            {
                // Forwarding rows appear only when PrintForward is set: association PSSB gets a
                // single row for A, and every other association gets two rows, J and N.
                if (LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0)
                {
                    gfx.DrawString("A", f09Regular, XBrushes.Black, p.X, p.Y);
                    gfx.DrawString("Abgemeldet von der Weitermeldung zur nächsten Meisterschaft",
                                f09Regular, XBrushes.Black, iDescsp, p.Y);
                    p.Y += 15;
                }
                else
                {
                    gfx.DrawString("J", f09Regular, XBrushes.Black, p.X, p.Y);
                    gfx.DrawString("Weitermeldung zur nächsten Meisterschaft", f09Regular, XBrushes.Black, iDescsp, p.Y);
                    p.Y += 15;
                    gfx.DrawString("N", f09Regular, XBrushes.Black, p.X, p.Y);
                    gfx.DrawString("Keine Weitermeldung zur nächsten Meisterschaft", f09Regular, XBrushes.Black, iDescsp, p.Y);
                    p.Y += 15;
                }
            }
            // These four rows are drawn for every licence and setting.
            gfx.DrawString("disq.", f09Regular, XBrushes.Black, p.X, p.Y);
            gfx.DrawString("disqualifiziert", f09Regular, XBrushes.Black, iDescsp, p.Y);
            p.Y += 15;
            gfx.DrawString("n.a.", f09Regular, XBrushes.Black, p.X, p.Y);
            gfx.DrawString("nicht angetreten", f09Regular, XBrushes.Black, iDescsp, p.Y);
            p.Y += 15;
            gfx.DrawString("Rv", f09Regular, XBrushes.Black, p.X, p.Y);
            gfx.DrawString("Ringabzug wegen Regelverstoß", f09Regular, XBrushes.Black, iDescsp, p.Y);
            p.Y += 15;
            gfx.DrawString("Wa", f09Regular, XBrushes.Black, p.X, p.Y);
            gfx.DrawString("Wettkampfabbruch durch Schützen", f09Regular, XBrushes.Black, iDescsp, p.Y);
            p.Y += 15;
            // The z.Q. row is left out for SYROVAN only.
            if (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") != 0)
            {
                gfx.DrawString("z.Q.", f09Regular, XBrushes.Black, p.X, p.Y);
                gfx.DrawString("Ergebnis nur zur Qualifikation", f09Regular, XBrushes.Black, iDescsp, p.Y);
                p.Y += 15;
            }
            // RSB licences add one waiver row that depends on the licence type: V.KM for DISTRICT,
            // V.BM for REGION, and none for any other type.
            if (LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0)
            {
                if (LicenceHost.CurrentLicence.LicenceType == LicenceType.DISTRICT)
                {
                    gfx.DrawString("V.KM", f09Regular, XBrushes.Black, p.X, p.Y);
                    gfx.DrawString("Teilnahmeverzicht Kreismeisterschaft", f09Regular, XBrushes.Black, iDescsp, p.Y);
                    p.Y += 15;
                } else if (LicenceHost.CurrentLicence.LicenceType == LicenceType.REGION)
                {
                    gfx.DrawString("V.BM", f09Regular, XBrushes.Black, p.X, p.Y);
                    gfx.DrawString("Teilnahmeverzicht Bezirksmeisterschaft", f09Regular, XBrushes.Black, iDescsp, p.Y);
                    p.Y += 15;
                }
            }
            // The record rows n.R. and e.R. appear only when the RECORD_LIST_CHECK setting is
            // true, using its default value when nothing is stored. Being the last row, e.R. does
            // not advance p.Y.
            if(de.allalia.ChampionSeries.Modules.Configurator.db.DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RECORD_LIST_CHECK, PublicConstants.Settings.DefaultValues.RECORD_LIST_CHECK))
            {
                gfx.DrawString("n.R.", f09Regular, XBrushes.Black, p.X, p.Y);
                gfx.DrawString("Neuer Rekord", f09Regular, XBrushes.Black, iDescsp, p.Y);
                p.Y += 15;
                gfx.DrawString("e.R.", f09Regular, XBrushes.Black, p.X, p.Y);
                gfx.DrawString("Eingestellter Rekord", f09Regular, XBrushes.Black, iDescsp, p.Y);
            }
        }

        public void ExportPageToWord(Word.Document wdDocument)
        {
            return;
        }

        public int ExportPageToExcel(SLDocument xlWorksheet, int iXlRow)
        {
            // Returns the row unchanged, so the following page's Excel export starts at the same
            // row.
            return iXlRow;
        }

        public void ExportPageToHTML()
        {
            return;
        }
    }
}
