/*
 * Renders a starter's shot pictures to a printer through a PrintDocument or to a PDF, drawing with
 * PdfSharp's XGraphics either way. At the start of a run it has ShotPicPrintProperties compute the
 * layout and writes the picture images to TmpPath under names carrying a random suffix. PrintPage
 * then draws title, starter header, up to four series per page and footer, reading those images
 * back from disk. The page counter and the current series number persist between PrintPage calls.
 * A printer run therefore depends on BeginPrint resetting them and on pages being requested in
 * order; PrintPDF resets them itself. Teiler valuation is prepared in the constructor as one
 * series of one shot: the shot with the lowest Teiler.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Components.Printing;
using de.allalia.Libraries.MachineCom.data;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace de.allalia.Libraries.MachineCom.Printing
{
	public class ShotPicPrinter
    {
        #region VARIABLES
        
        /// <summary>
        /// Its PrintPage and BeginPrint handlers are attached in the constructor; Preview and Print
        /// both drive this same document.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();
        private readonly ShotPicPrintProperties printProperties;
        /// <summary>
        /// Guards the one-time layout calculation and image creation of a run; BeginPrint clears
        /// it, PrintPDF only reads and sets it.
        /// </summary>
        private bool bDimensionsCalculated = false;
        /// <summary>
        /// 1-based number of the page being drawn; it decides how many series PrintPage may draw
        /// and the page number in the footer.
        /// </summary>
        private int iActualPage = 1;
        /// <summary>
        /// 1-based number of the next series to draw; PrintPage advances it and leaves it there, so
        /// the next page continues from it.
        /// </summary>
        private int iCurrentSeries = 1;
        /// <summary>
        /// Appended to every temporary image name. CreateShotPicImages writes the files under it,
        /// and PrintPage and PrintStarterHeader read them back, so all three must see the same
        /// value.
        /// </summary>
        private string sRandomFilenameAdd = "";
        private const int PageBorder = 30;
        /// <summary>
        /// Zero-based index of the lowest-Teiler shot, set in the constructor and used by
        /// CreateShotPicImages in Teiler mode.
        /// </summary>
        private int bestTeilerShot = 0;
        private static readonly XFont titleXFont = new XFont("Microsoft Sans Serif", 14, XFontStyle.Bold);
        private static readonly XFont headerXFontBold = new XFont("Microsoft Sans Serif", 12, XFontStyle.Bold);
        private static readonly XFont headerXFont = new XFont("Microsoft Sans Serif", 12, XFontStyle.Regular);
        private static readonly XFont headerXFontSmall = new XFont("Microsoft Sans Serif", 11, XFontStyle.Regular);
        private static readonly XFont footerXFont = new XFont("Microsoft Sans Serif", 8, XFontStyle.Italic);
        private static readonly XFont boldfooterXFont = new XFont("Microsoft Sans Serif", 8, XFontStyle.Bold | XFontStyle.Italic);
        
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Schußbilder drucken oder als PDF speichern
        /// </summary>
        /// <param name="printProperties">Objekt mit den Druckeinstellungen</param>
        public ShotPicPrinter(ShotPicPrintProperties printProperties)
        {
            // Holds a reference, not a copy: the Teiler branch below changes SeriesCount and
            // ShotsPerSerie on the caller's object.
            this.printProperties = printProperties;
            //Zufallsfilename, um statische Initiierung und die anschließende Fehlersuche bei Multiusing
            //zu umgehen
            Random r = new Random();
            // Next's upper bound is exclusive, so the suffix is always six digits, 100000 to
            // 999999.
            this.sRandomFilenameAdd = r.Next(100000, 999999).ToString();
            //falls wir PrintPreview oder PrintActivity benutzen
            printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            printDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
            // In Teiler mode Shots must already be set here, since it is read in the constructor.
            if (this.printProperties.ValuationType == ValuationTypes.TEILER)
            {
                this.printProperties.SeriesCount = 1;
                this.printProperties.ShotsPerSerie = 1;
                decimal bestteil = 100000000;
                for (int i = 0; i < this.printProperties.Shots.Count; i++)
                {
                    // The strict comparison keeps the first shot among equal Teiler values; the
                    // large start value lets any real shot replace it.
                    if (bestteil > this.printProperties.Shots[i].Teiler)
                    {
                        bestteil = this.printProperties.Shots[i].Teiler;
                        bestTeilerShot = i;
                    }
                }
            }
        }

        #endregion

        #region PRINT_METHODS

        /// <summary>
        /// vor dem Drucken zurücksetzen
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Without this reset, a print after a preview would start at the counters the preview
            // left behind and would reuse the preview's images.
            this.bDimensionsCalculated = false;
            this.iActualPage = 1;
            this.iCurrentSeries = 1;
        }

        /// <summary>
        /// gemeinsamer Einsprungspunkt für die PrintPreviewDialog und PrintDocument PrintPage Events
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Switches to points so that coordinates mean the same on paper as on a PDF page.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            // The drawing surface is always treated as A4, whatever paper the printer reports.
            XGraphics gfx = XGraphics.FromGraphics(e.Graphics, PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.A4));
            if (!this.bDimensionsCalculated)
            {
                // Layout and images are produced once per run, on its first page, and from the A4
                // size set above.
                this.printProperties.CalculateSettings((int)gfx.PageSize.Height, (int)gfx.PageSize.Width);
                this.bDimensionsCalculated = true;
                CreateShotPicImages();
            }
            this.PrintPage(gfx);
            // PageCount is set by CalculateSettings, four series to a page, so the run ends after
            // the page with the last series.
            this.iActualPage++;
            // es muss zum Beenden des Druckvorgangs explizit angegeben werden, dass keine Seiten mehr kommen
            if (this.iActualPage <= this.printProperties.PageCount)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// noch zu druckende Seite an den Grafikstream übergeben
        /// </summary>
        public void PrintPage(XGraphics gfx)
        {
            // eventuelle Reste freigeben
            XImage pictures = null;
            this.PrintTitle(gfx);
            this.PrintStarterHeader(gfx);
            // für alle zu druckenden Reihen
            int iMaxSeries = this.iActualPage * 4 > this.printProperties.SeriesCount ? this.printProperties.SeriesCount : this.iActualPage * 4;
            // There is no initializer: the loop picks up at the series where the previous page
            // stopped.
            for (; this.iCurrentSeries <= iMaxSeries; this.iCurrentSeries++)
            {
                #region Drawing
                int iXPos;
                int iYPos;
                // The cell follows the series number modulo 4: 1, 5, 9… top-left; 2, 6… top-right;
                // 3, 7… bottom-left; 4, 8… bottom-right.
                switch (iCurrentSeries)
                {
                    #region links oben

                    case 1:
                    case 5:
                    case 9:
                    case 13:
                    case 17:
                    case 21:
                        iXPos = PageBorder;
                        // The caption baseline sits at 215 points, below the header rule that
                        // PrintStarterHeader draws at 185.
                        iYPos = 120 + ShotPicPrintProperties.TitleHeight;
                        // In Teiler mode no caption is drawn, because the single picture holds
                        // just the best shot.
                        if (this.printProperties.ValuationType != ValuationTypes.TEILER)
                        {
                            gfx.DrawString(this.iCurrentSeries.ToString() + "     " + this.printProperties.GetSeriesSum(iCurrentSeries) + " Ringe", titleXFont, System.Drawing.Brushes.Black, iXPos, iYPos);
                        }
                        // The picture starts 10 points below the caption baseline.
                        iYPos += 10;
                        // The name must match the file CreateShotPicImages wrote for this series,
                        // including the random suffix.
                        pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-" + iCurrentSeries.ToString() + "-" + this.sRandomFilenameAdd);
                        gfx.DrawImage(pictures, iXPos, iYPos, this.printProperties.ShotPicSideLength, this.printProperties.ShotPicSideLength);
                        // The x value is the column's right edge minus 20; PrintShotValues
                        // right-aligns the values there, starting 20 points below the picture's
                        // top.
                        this.PrintShotValues(gfx, PageBorder + this.printProperties.ColumnWidth - 10 - 10, iYPos + 20);
                        break;

                    #endregion

                    #region rechts oben

                    case 2:
                    case 6:
                    case 10:
                    case 14:
                    case 18:
                    case 22:
                        // With two series the grid is a single column, so series 2 goes into the
                        // lower row under series 1 instead of to the right.
                        if (this.printProperties.SeriesCount == 2)
                        {
                            iXPos = PageBorder;
                            iYPos = 120 + ShotPicPrintProperties.TitleHeight + this.printProperties.RowHeight;

                            gfx.DrawString(this.iCurrentSeries.ToString() + "     " + this.printProperties.GetSeriesSum(iCurrentSeries) + " Ringe", titleXFont, System.Drawing.Brushes.Black, iXPos, iYPos);
                            iYPos += 10;
                            pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-" + this.iCurrentSeries.ToString() + "-" + this.sRandomFilenameAdd);
                            gfx.DrawImage(pictures, iXPos, iYPos, this.printProperties.ShotPicSideLength, this.printProperties.ShotPicSideLength);
                            this.PrintShotValues(gfx, PageBorder + this.printProperties.ColumnWidth - 10 - 10, iYPos + 20);
                        }
                        else
                        {
                            // The right-hand column starts one ColumnWidth further right, and its
                            // values align to twice the ColumnWidth.
                            iXPos = PageBorder + this.printProperties.ColumnWidth;
                            iYPos = 120 + ShotPicPrintProperties.TitleHeight;
                            gfx.DrawString(this.iCurrentSeries.ToString() + "     " + this.printProperties.GetSeriesSum(iCurrentSeries) + " Ringe", titleXFont, System.Drawing.Brushes.Black, iXPos, iYPos);
                            iYPos += 10;
                            pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-" + this.iCurrentSeries.ToString() + "-" + this.sRandomFilenameAdd);
                            gfx.DrawImage(pictures, iXPos, iYPos, this.printProperties.ShotPicSideLength, this.printProperties.ShotPicSideLength);
                            this.PrintShotValues(gfx, PageBorder + 2 * this.printProperties.ColumnWidth - 10 - 10, iYPos + 20);
                        }
                        break;

                    #endregion

                    #region links unten

                    case 3:
                    case 7:
                    case 11:
                    case 15:
                    case 19:
                    case 23:
                        iXPos = PageBorder;
                        iYPos = 120 + ShotPicPrintProperties.TitleHeight + this.printProperties.RowHeight;

                        gfx.DrawString(this.iCurrentSeries.ToString() + "     " + this.printProperties.GetSeriesSum(iCurrentSeries) + " Ringe", titleXFont, System.Drawing.Brushes.Black, iXPos, iYPos);
                        iYPos += 10;
                        pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-" + this.iCurrentSeries.ToString() + "-" + this.sRandomFilenameAdd);
                        gfx.DrawImage(pictures, iXPos, iYPos, this.printProperties.ShotPicSideLength, this.printProperties.ShotPicSideLength);
                        this.PrintShotValues(gfx, PageBorder + this.printProperties.ColumnWidth - 10 - 10, iYPos + 20);
                        break;

                    #endregion

                    #region recht unten

                    case 4:
                    case 8:
                    case 12:
                    case 16:
                    case 20:
                    case 24:
                        iXPos = PageBorder + this.printProperties.ColumnWidth;
                        iYPos = 120 + ShotPicPrintProperties.TitleHeight + this.printProperties.RowHeight;
                        gfx.DrawString(this.iCurrentSeries.ToString() + "     " + this.printProperties.GetSeriesSum(iCurrentSeries) + " Ringe", titleXFont, System.Drawing.Brushes.Black, iXPos, iYPos);
                        iYPos += 10;
                        pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-" + this.iCurrentSeries.ToString() + "-" + this.sRandomFilenameAdd);
                        gfx.DrawImage(pictures, iXPos, iYPos, this.printProperties.ShotPicSideLength, this.printProperties.ShotPicSideLength);
                        this.PrintShotValues(gfx, PageBorder + 2 * this.printProperties.ColumnWidth - 10 - 10, iYPos + 20);
                        break;

                    #endregion

                    // Series numbers outside 1 to 24 draw nothing, but the loop still advances
                    // past them.
                    default: continue;
                }
                #endregion
            }
            if (pictures != null)
                pictures.Dispose();
            // The footer shows the current value of iActualPage; PrintPage does not increment it.
            this.DrawFooter(gfx, this.iActualPage.ToString());
        }

        /// <summary>
        /// die exakten Werte für die Serie ausdrucken
        /// </summary>
        /// <param name="gfx">Grafikobjekt auf dem gedruckt werden soll</param>
        /// <param name="xCoordinate">Punkt links oben (x)</param>
        /// <param name="yCoordinate">Punkt links oben (y)</param>
        private void PrintShotValues(XGraphics gfx, int xCoordinate, int yCoordinate)
        {
            XFont valueXFont;
            // RowCount 3 selects the 11-point font; every other row count uses the 12-point font.
            if (this.printProperties.RowCount == 3)
            {
                valueXFont = headerXFontSmall;
            }
            else
            {
                valueXFont = headerXFont;
            }

            // The line spacing is 1.35 times the measured height of "A".
            int iRowHeight = (int)(gfx.MeasureString("A", valueXFont).Height * 1.35);

            if (this.printProperties.ValuationType != ValuationTypes.TEILER)
            {
                for (int i = 0; i < this.printProperties.ShotsPerSerie; i++)
                {
                    // Shot i of the current series, e.g. series 3 with 10 shots and i 0 reads
                    // Shots[20], printed with one decimal such as "9.8".
                    string sValue = this.printProperties.Shots[(this.iCurrentSeries - 1) * this.printProperties.ShotsPerSerie + i].Value.ToString("0.0");
                    // The text's measured width is subtracted so the values end at xCoordinate,
                    // which right-aligns them.
                    gfx.DrawString(sValue, valueXFont, Brushes.Black, xCoordinate - gfx.MeasureString(sValue, valueXFont).Width, yCoordinate);
                    yCoordinate += iRowHeight;
                }
            }
        }

        /// <summary>
        /// zeichnet den Überschriftstext und die Trennlinie
        /// </summary>
        private void PrintTitle(XGraphics gfx)
        {
            int iXPos = PageBorder;
            int iYPos = 20;

            // The title rule lies at y 75 and runs from the left border to 40 points before the
            // page's right edge.
            gfx.DrawLine(XPens.Black, new Point(iXPos, iYPos + 55), new Point((int)gfx.PageSize.Width - iXPos - 10, iYPos + 55));
            if (this.printProperties.Logo != null)
            {
                // Scales the logo to a height of 50 points, e.g. a 200 × 100 point logo gives a
                // divisor of 2 and is drawn at 100 × 50. The text then moves 110 points right.
                double dMultiplicator = (double)this.printProperties.Logo.PointHeight / 50;
                gfx.DrawImage(this.printProperties.Logo, iXPos, iYPos, (double)this.printProperties.Logo.PointWidth / dMultiplicator, (double)this.printProperties.Logo.PointHeight / dMultiplicator);
                iXPos += (int)((double)this.printProperties.Logo.PointWidth / dMultiplicator) + 10;
            }

            // The title is drawn at y 40 and the organizer at y 60, both right of the logo when
            // one is present.
            gfx.DrawString(this.printProperties.Title, titleXFont, Brushes.Black, iXPos, iYPos + 20);
            gfx.DrawString(this.printProperties.Organizer, titleXFont, Brushes.Black, iXPos, iYPos + 40);
        }

        /// <summary>
        /// zeichnet den Kopfbereich des Dokuments
        /// </summary>
        private void PrintStarterHeader(XGraphics gfx)
        {
            int iXPos = PageBorder;
            int iYPos = 95;
            // The header rows are 1.5 times the height of the bold header font.
            int iRowHeight = (int)(gfx.MeasureString("A", headerXFontBold).Height * 1.5);

            gfx.DrawString(this.printProperties.Starter.Name, titleXFont, Brushes.Black, iXPos, iYPos);
            if (this.printProperties.ValuationType == ValuationTypes.TEILER)
            {
                // The result text is right-aligned to end at width − 150, left of the overall
                // picture drawn at width − 140.
                gfx.DrawString("Bester Teiler: " + this.printProperties.Starter.Result.ToString(), titleXFont, Brushes.Black, gfx.PageSize.Width - 30 - 120 - gfx.MeasureString("Bester Teiler: " + this.printProperties.Starter.Result.ToString(), titleXFont).Width, iYPos);
            }
            else
            {
                gfx.DrawString(this.printProperties.Starter.Result.ToString() + " Ringe", titleXFont, Brushes.Black, gfx.PageSize.Width - 30 - 120 - gfx.MeasureString(this.printProperties.Starter.Result.ToString() + " Ringe", titleXFont).Width, iYPos);
            }

            iYPos += iRowHeight + 2;
            gfx.DrawString(this.printProperties.Starter.Club.Label, headerXFont, Brushes.Black, iXPos, iYPos);
            if (this.printProperties.ValuationType != ValuationTypes.TEILER)
            {
                // The average is the starter's Result divided by the total number of shots, shown
                // with two decimals.
                gfx.DrawString("Ø " + (this.printProperties.Starter.Result / this.printProperties.Shots.Count).ToString("F2"), headerXFont, Brushes.Black, gfx.PageSize.Width - 30 - 120 - gfx.MeasureString("Ø " + (this.printProperties.Starter.Result / this.printProperties.Shots.Count).ToString("F2"), headerXFont).Width, iYPos);
            }
            iYPos += iRowHeight;
            gfx.DrawString(((BaseContest)this.printProperties.Starter.Contest).Code, headerXFont, Brushes.Black, iXPos, iYPos);
            if (this.printProperties.ValuationType != ValuationTypes.TEILER)
            {
                // Scans all shots for the lowest Teiler. i is its 1-based shot number, shown in
                // parentheses, e.g. "(7.)", and the strict comparison keeps the first shot on
                // ties.
                decimal iBestTeiler = 100000000;
                int i = 0;
                for (int c = 0; c < this.printProperties.Shots.Count; c++)
                {
                    if (iBestTeiler > this.printProperties.Shots[c].Teiler)
                    {
                        iBestTeiler = this.printProperties.Shots[c].Teiler;
                        this.bestTeilerShot = c + 1;
                        i = c + 1;
                    }
                }
                // The best Teiler is printed only if some shot fell below the start value.
                if (iBestTeiler != 100000000)
                {
                    gfx.DrawString("Bester Teiler: " + iBestTeiler.ToString("F1") + " (" + i.ToString() + ".)", headerXFont, Brushes.Black, gfx.PageSize.Width - 30 - 120 - gfx.MeasureString("Bester Teiler: " + iBestTeiler.ToString("F1") + " (" + i.ToString() + ".)", headerXFont).Width, iYPos);
                }
            }

            iYPos = 80;
            // The picture of all shots, written as "sp-full-" by CreateShotPicImages, goes
            // top-right as a 100 × 100 point square at y 80.
            XImage pictures = XImage.FromFile(this.printProperties.TmpPath + "sp-full-" + this.sRandomFilenameAdd);
            gfx.DrawImage(pictures, gfx.PageSize.Width - 30 - 110, iYPos, 100, 100);

            // This rule at y 185 closes the header, just above the series captions at 215.
            gfx.DrawLine(XPens.Black, iXPos, iYPos + 105, (int)gfx.PageSize.Width - iXPos - 10, iYPos + 105);
        }

        /// <summary>
        /// das Ende des Dokuments zeichnen
        /// </summary>
        private void DrawFooter(XGraphics g, string sPageNumber)
        {
            // Unterteilung
            int iXpos = PageBorder;
            // The footer rule sits 65 points above the page bottom, the same as FooterHeight.
            int iYpos = (int)g.PageSize.Height - 65;
            g.DrawLine(XPens.Black, iXpos, iYpos, (int)g.PageSize.Width - iXpos - 10, iYpos);

            // Seiten Info
            iYpos += footerXFont.Height + 3;
            g.DrawString(this.printProperties.VersionString, footerXFont, XBrushes.Black, iXpos + 3, iYpos);
            sPageNumber = "Seite " + sPageNumber;
            int iTextWidth = (int)g.MeasureString(sPageNumber, boldfooterXFont).Width;
            // Right-aligns the page number so it ends at width − 53 (83 minus the 30-point
            // border).
            g.DrawString(sPageNumber, boldfooterXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - iTextWidth + iXpos, iYpos);

            // Lizenz Nummer
            iYpos += footerXFont.Height + 2;
            g.DrawString("Lizenz: " + printProperties.LicenceString, footerXFont, XBrushes.Black, iXpos + 3, iYpos);
        }

        #endregion

        #region OTHER

        /// <summary>
        /// lege die ShotPic-Objekte für die Druckserien an
        /// </summary>
        /// <returns>TRUE wenn Creation erfolgreich war</returns>
        private bool CreateShotPicImages()
        {
            // The full range doubles as the guard: when it fails, no image file is written and
            // false is returned.
            if (this.printProperties.CreateShotPicObject(0, this.printProperties.Shots.Count))
            {
                this.printProperties.Shotpic.CreateShotPicFile(this.printProperties.TmpPath, "sp-full-" + this.sRandomFilenameAdd);
                if (this.printProperties.ValuationType != ValuationTypes.TEILER)
                {
                    for (int i = 0; i < this.printProperties.SeriesCount; i++)
                    {
                        // Each series gets the half-open range of its shots; the file numbers are
                        // 1-based to match the series numbers PrintPage uses.
                        this.printProperties.CreateShotPicObject(i * this.printProperties.ShotsPerSerie, (i + 1) * this.printProperties.ShotsPerSerie);
                        this.printProperties.Shotpic.CreateShotPicFile(this.printProperties.TmpPath, "sp-" + (i + 1).ToString() + "-" + this.sRandomFilenameAdd);
                    }
                }
                else
                {
                    // In Teiler mode only the best shot is drawn, saved as series 1, which matches
                    // SeriesCount having been forced to 1.
                    this.printProperties.CreateShotPicObject(bestTeilerShot, bestTeilerShot + 1);
                    this.printProperties.Shotpic.CreateShotPicFile(this.printProperties.TmpPath, "sp-1-" + this.sRandomFilenameAdd);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// prüft ob Daten vorhanden sind, wichtige Einstellungen gegeben sind
        /// </summary>
        /// <returns>TRUE wenn ok, sonst FALSE</returns>
        public bool CheckPreparation()
        {
            // These checks mirror the guards of CreateShotPicObject, apart from the side length,
            // but report the problem to the user.
            if (this.printProperties.Shots == null || this.printProperties.Shots.Count == 0)
            {
                MessageBox.Show("Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.printProperties.SeriesCount == 0)
            {
                MessageBox.Show("Bitte überprüfen Sie die Serien- und Schußanzahl im Schritt Disziplin- und Mannschaftsregeln für diese Disziplin!", "Serien- und Schußanzahl", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.printProperties.CardType == MachineConfig.CardType.Unknown)
            {
                MessageBox.Show("Bitte überprüfen Sie den Schußbildtyp im Schritt Disziplin- und Mannschaftsregeln für diese Disziplin!", "Kein Schußbildtyp vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// zeigt das Druckbild an, startet den Druckvorgang falls gewünscht
        /// </summary>
        public void Preview()
        {
            // Showing the preview runs the document's BeginPrint and PrintPage handlers, which
            // write images under the current suffix.
            PrintPrevDialog printPreview = new PrintPrevDialog(this.printDocument);
            printPreview.WindowState = FormWindowState.Maximized;
            if (printPreview.ShowDialog() == DialogResult.OK)
            {
                //Zufallsfilename, um statische Initiierung und die anschließende Fehlersuche bei Multiusing
                //zu umgehen
                Random r = new Random();
                // A new suffix makes the real print write and read its own files. BeginPrint
                // clears bDimensionsCalculated, so the images are created again under this name.
                this.sRandomFilenameAdd = r.Next(100000, 999999).ToString();
                // Print shows the printer dialog; cancelling it there prints nothing.
                this.Print();;
            }
            printPreview.Dispose();
        }

        /// <summary>
        /// Schußbilddruck an den Drucker schicken
        /// </summary>
        public void Print()
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = this.printDocument;
            // Only whole-document printing is offered, because series placement depends on pages
            // running from 1 in order.
            printDialog.AllowSomePages = false;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                this.printDocument.Print();
            }
            printDialog.Dispose();
        }

        /// <summary>
        /// Schußbilddruck als PDF speichern
        /// </summary>
        /// <param name="sOptionalPath">wenn kein Zielpfad vorgegeben wird, muß der Benutzer einen wählen</param>
        /// <param name="bOpenDocument">true wenn das erstellte Dokument automatisch geöffnet werden soll</param>
        public void PrintPDF(string sOptionalPath, bool bOpenDocument)
        {
            DialogResult bDialogResult = DialogResult.OK;
            // A path that is null or shorter than two characters counts as missing and opens a
            // save dialog.
            this.printProperties.SavePath = sOptionalPath;

            if (this.printProperties.SavePath == null || this.printProperties.SavePath.Length < 2)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = "Schussbild";
                saveFileDialog.DefaultExt = "pdf";
                saveFileDialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                bDialogResult = saveFileDialog.ShowDialog();
                // The file name is taken even when the dialog was cancelled, but nothing is
                // written unless the result is OK.
                this.printProperties.SavePath = saveFileDialog.FileName;
            }

            if (bDialogResult == DialogResult.OK)
            {
                // The document is bound to the path and written to it when Close is called.
                PdfDocument pdfDoc = new PdfDocument(this.printProperties.SavePath);
                // Sets the creator and creation time in the PDF metadata.
                pdfDoc.Info.Creator = "ChampionShot, www.shootingsoftware.example";
                pdfDoc.Info.CreationDate = DateTime.Now;
                PdfPage pdfPage = pdfDoc.AddPage();
                pdfPage.Size = PdfSharp.PageSize.A4;
                XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
                // Reset here by hand, because a PDF run does not raise BeginPrint.
                this.iActualPage = 1;
                this.iCurrentSeries = 1;
                // If a previous run already computed the layout, it and that run's image files are
                // reused.
                if (!this.bDimensionsCalculated)
                {
                    this.printProperties.CalculateSettings((int)gfx.PageSize.Height, (int)gfx.PageSize.Width);
                    this.bDimensionsCalculated = true;
                    CreateShotPicImages();
                }
                // Only this one page is added and drawn, so it holds at most series 1 to 4.
                this.PrintPage(gfx);
                gfx.Dispose();
                // The page count is normally 1 from AddPage above; otherwise a blank A4 page is
                // added before the file is closed.
                if (pdfDoc.PageCount > 0)
                {
                    pdfDoc.Close();
                    if (bOpenDocument)
                    {
                        // Hands the saved path to Process.Start so the file opens in its
                        // associated program.
                        Process.Start(this.printProperties.SavePath);
                    }
                }
                else
                {
                    pdfDoc.AddPage().Size = PdfSharp.PageSize.A4;
                    pdfDoc.Close();
                }
            }
        }

        #endregion
    }
}
