/*
 * Static drawing helpers shared by the print reports. Some draw footers and header rules on
 * System.Drawing print pages (PrintPageEventArgs); others draw headers, footers and fixed-size
 * boxes on PdfSharp XGraphics pages. Footer text combines FOOTER_CS (application name, version and
 * URL from ApplicationProperties), the licence name and FOOTER_STATE (the current time). The print
 * logo is cached in a static field and is reloaded only through RefreshLogo. The headers scale it
 * to 50 points high and move the title text right by its drawn width.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Properties;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing
{
    public class Templates
    {
        /// <summary>
        /// The title font is used for both header text lines; the 32-point font is used in this
        /// class only for the country label of the retransmission header.
        /// </summary>
        private static readonly XFont titleXFont = new XFont("Microsoft Sans Serif", 14, XFontStyle.Bold);
        private static readonly XFont hugeXFont = new XFont("Microsoft Sans Serif", 32, XFontStyle.Regular);

        public static string FOOTER_CS
        {
            get
            {
                string cs = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name") + " V. " + ModuleContext.Instance.ApplicationVersion;
                string url = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.URL").ToString();
                return cs + ", " + url;
            }
        }

        public static string FOOTER_STATE
        {
            get
            {
                // Evaluated on every read, so each footer shows the time it was drawn:
                // day.month.year and 24-hour time, with no leading zero on the hour.
                return "Stand: " + DateTime.Now.ToString("dd.MM.yyyy H:mm");
            }
        }


        private static readonly XFont footerXFont = new XFont("Microsoft Sans Serif", 8, XFontStyle.Italic);
        private static readonly XFont boldFooterXFont = new XFont("Microsoft Sans Serif", 8, XFontStyle.BoldItalic);

        
        /// <summary>
        /// Set when the class is initialized, so ChampionshipControl.Instance and DBAccess.Settings
        /// must already be usable by then. The path is the project location, a backslash and the
        /// PrintLogo setting; if no file exists there, the field is null and the headers draw no
        /// logo.
        /// </summary>
        private static XImage logo = (XImage.ExistsFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" + DBAccess.Settings.GetString("PrintLogo", ""))) ? XImage.FromFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" + DBAccess.Settings.GetString("PrintLogo", "")) : null;

        /// <summary>
        /// Evaluates the same path again; call it after the PrintLogo setting or the project
        /// location changes, because the cached image is otherwise kept.
        /// </summary>
        public static void RefreshLogo()
        {
            logo = (XImage.ExistsFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" + DBAccess.Settings.GetString("PrintLogo", ""))) ? XImage.FromFile(ChampionshipControl.Instance.ProjectInfo.Location + "\\" + DBAccess.Settings.GetString("PrintLogo", "")) : null;
        }

        /// <summary>
        /// Draws three texts on one baseline 55 units above the page bottom: FOOTER_CS left at x
        /// 25, the licence name centred over 0..width-45, and the timestamp right-aligned to
        /// width-45. Example: width 827 and a licence text 100 wide give x = 782/2 - 50 = 341.
        /// </summary>
        public static void DrawFooter(PrintPageEventArgs pea)
        {
            // The font is created per call and disposed at the end, so nothing is shared between
            // pages.
            Font footerFont = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);

            var x = 25;
            var y = pea.PageBounds.Height - 55;

            pea.Graphics.DrawString(FOOTER_CS, footerFont, Brushes.Black, x, y);

            var offset = (int)pea.Graphics.MeasureString(LicenceHost.CurrentLicence.Name, footerFont).Width;
            pea.Graphics.DrawString(LicenceHost.CurrentLicence.Name, footerFont, Brushes.Black, (pea.PageBounds.Width - 45) / 2 - offset / 2, y);

            offset = (int)pea.Graphics.MeasureString(FOOTER_STATE, footerFont).Width;
            pea.Graphics.DrawString(FOOTER_STATE, footerFont, Brushes.Black, pea.PageBounds.Width - 45 - offset, y);

            footerFont.Dispose();
        }

        /// <summary>
        /// The rule lies 2 units above the footer baseline (height-57 against height-55) and spans
        /// x 25 to width-45.
        /// </summary>
        public static void DrawFooterWithLine(PrintPageEventArgs pea)
        {
            var x = 25;
            var y = pea.PageBounds.Height - 57;

            pea.Graphics.DrawLine(Pens.Black, x, y, pea.PageBounds.Width - 45, y);
            DrawFooter(pea);
        }

        /// <summary>
        /// Takes the baseline from the given height instead of the page bounds and leaves out the
        /// licence name; right alignment still uses pea.PageBounds.Width.
        /// </summary>
        public static void DrawFooter(PrintPageEventArgs pea, int height)
        {
            Font footerFont = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);

            var x = 25;
            var y = height - 55;
            
            pea.Graphics.DrawString(FOOTER_CS, footerFont, Brushes.Black, x, y);

            var offset = (int)pea.Graphics.MeasureString(FOOTER_STATE, footerFont).Width;
            pea.Graphics.DrawString(FOOTER_STATE, footerFont, Brushes.Black, pea.PageBounds.Width - 45 - offset, y);

            footerFont.Dispose();
        }

        public static void DrawHeaderLine(PrintPageEventArgs pea, int y)
        {
            var x = 28;

            pea.Graphics.DrawLine(Pens.Black, x, y, pea.PageBounds.Width - 45, y);
        }

        /// <summary>
        /// The rule at y 75 runs from x 36 to width-44. The logo is scaled by PointHeight/50 so it
        /// is drawn 50 high. Example: a 200x100 logo gives factor 2 and is drawn 100x50, so the
        /// text starts at 36+100+10 = 146. Text line one is the startInfoPrintTitle setting, " - "
        /// and sTitle at y 40; line two is the leader at y 60.
        /// </summary>
        public static void DrawHeader(XGraphics g, string sTitle)
        {
            var x = 36;

            g.DrawLine(XPens.Black, new Point(x, 75), new Point((int)g.PageSize.Width - 80 + x, 75));

            if (logo != null)
            {
                double scaleFactor = logo.PointHeight / 50d;
                g.DrawImage(logo, x, 20, logo.PointWidth / scaleFactor, logo.PointHeight / scaleFactor);
                x += (int)(logo.PointWidth / scaleFactor) + 10;
            }

            g.DrawString(DBAccess.Settings.GetString("startInfoPrintTitle") + " - " + sTitle, titleXFont, Brushes.Black, x, 40);
            g.DrawString(ChampionshipControl.Instance.Leader, titleXFont, Brushes.Black, x, 60);
        }

        /// <summary>
        /// Same layout as DrawHeader, but the logo offset is kept in logoLeft so it can be taken
        /// out again when the country label is placed.
        /// </summary>
        public static void DrawHeader_BELTELIO_Retrans(XGraphics g, string sTitle)
        {
            var x = 36;
            var logoLeft = 0;
            g.DrawLine(XPens.Black, new Point(x, 75), new Point((int)g.PageSize.Width - 80 + x, 75));

            if (logo != null)
            {
                double scaleFactor = logo.PointHeight / 50d;
                g.DrawImage(logo, x, 20, logo.PointWidth / scaleFactor, logo.PointHeight / scaleFactor);
                logoLeft= (int)(logo.PointWidth / scaleFactor) + 10;
                
            }

            x = x + logoLeft;
            g.DrawString(DBAccess.Settings.GetString("startInfoPrintTitle") + " - " + sTitle, titleXFont, Brushes.Black, x, 40);
            g.DrawString(ChampionshipControl.Instance.Leader, titleXFont, Brushes.Black, x, 60);
            // The label's x is width-80+x-logoLeft-2-labelWidth. Since x = 36+logoLeft, this
            // equals width-46-labelWidth, so the 32-point label ends 2 units left of the rule's
            // end whether or not a logo is drawn.
            g.DrawString(DBAccess.Settings.GetString("RetransFileCountryLabel", ""), hugeXFont, Brushes.Black, (int)g.PageSize.Width - 80 + x- logoLeft-2-g.MeasureString(DBAccess.Settings.GetString("RetransFileCountryLabel", ""),hugeXFont).Width, 60);
        }



        /// <summary>
        /// The same header shifted by yCoordniate: logo top at +0, title at +20, leader at +40,
        /// rule at +55. A value of 20 reproduces the two-argument DrawHeader.
        /// </summary>
        public static void DrawHeader(XGraphics g, string sTitle, int yCoordniate)
        {
            int x = 36;
            g.DrawLine(XPens.Black, new Point(x, yCoordniate + 55), new Point((int)g.PageSize.Width - 80 + x, yCoordniate + 55));

            if (logo != null)
            {
                double scaleFactor = logo.PointHeight / 50d;
                g.DrawImage(logo, x, yCoordniate, logo.PointWidth / scaleFactor, logo.PointHeight / scaleFactor);
                x += (int)(logo.PointWidth / scaleFactor) + 10;
            }

            g.DrawString(DBAccess.Settings.GetString("startInfoPrintTitle") + " - " + sTitle, titleXFont, Brushes.Black, x, yCoordniate + 20);
            g.DrawString(ChampionshipControl.Instance.Leader, titleXFont, Brushes.Black, x, yCoordniate + 40);
        }

        /// <summary>
        /// The rule lies at pageHeight-65. The first text line is footerXFont.Height+3 below it,
        /// with FOOTER_CS left and a bold "Seite n" right-aligned to pageWidth-47
        /// (pageWidth-83+36). The second line is Height+2 lower, with the licence left and the
        /// timestamp right.
        /// </summary>
        public static void DrawFooterWithPageNumber(XGraphics g, string sPageNumber)
        {
            int x = 36;
            var y = (int)g.PageSize.Height - 65;
            g.DrawLine(XPens.Black, new Point(x, y), new Point((int)g.PageSize.Width - 80 + x, y));
            y += footerXFont.Height + 3;
            g.DrawString(FOOTER_CS, footerXFont, XBrushes.Black, x + 3, y);

            sPageNumber = "Seite " + sPageNumber;
            var pageNumberWidth = (int)g.MeasureString(sPageNumber, boldFooterXFont).Width;
            g.DrawString(sPageNumber, boldFooterXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, y);

            y += footerXFont.Height + 2;

            g.DrawString("Lizenz: " + LicenceHost.CurrentLicence.Name, footerXFont, XBrushes.Black, x + 3, y);
            pageNumberWidth = (int)g.MeasureString(FOOTER_STATE, footerXFont).Width;
            g.DrawString(FOOTER_STATE, footerXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, y);
        }

        /// <summary>
        /// Same layout as DrawFooterWithPageNumber, but the page text reads "Seite n/total" and
        /// uses the regular footer font.
        /// </summary>
        public static void DrawFooterWithPageNumberTotalPageNumber(XGraphics g, string sPageNumber,string sTotalPageNumber)
        {
            int x = 36;
            var y = (int)g.PageSize.Height - 65;
            g.DrawLine(XPens.Black, new Point(x, y), new Point((int)g.PageSize.Width - 80 + x, y));
            y += footerXFont.Height + 3;
            g.DrawString(FOOTER_CS, footerXFont, XBrushes.Black, x + 3, y);

            sPageNumber = "Seite " + sPageNumber + "/" + sTotalPageNumber;
            var pageNumberWidth = (int)g.MeasureString(sPageNumber, footerXFont).Width;
            g.DrawString(sPageNumber, footerXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, y);

            y += footerXFont.Height + 2;

            g.DrawString("Lizenz: " + LicenceHost.CurrentLicence.Name, footerXFont, XBrushes.Black, x + 3, y);
            pageNumberWidth = (int)g.MeasureString(FOOTER_STATE, footerXFont).Width;
            g.DrawString(FOOTER_STATE, footerXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, y);
        }

        /// <summary>
        /// The licence line sits Height+3 below FOOTER_CS. y then moves back by Height+2, so the
        /// timestamp lands 1 unit below the FOOTER_CS line. With rule y0 and font height h, the
        /// lines fall at y0+h+3, y0+2h+6, and y0+h+4 for the timestamp.
        /// </summary>
        public static void DrawFooter(XGraphics g)
        {
            int x = 36;
            var y = (int)g.PageSize.Height - 65;
            g.DrawLine(XPens.Black, new Point(x, y), new Point((int)g.PageSize.Width - 80 + x, y));
            y += footerXFont.Height + 3;

            g.DrawString(FOOTER_CS, footerXFont, XBrushes.Black, x + 3, y);
            y += footerXFont.Height + 3;

            g.DrawString("Lizenz: " + LicenceHost.CurrentLicence.Name, footerXFont, XBrushes.Black, x + 3, y);
            y -= footerXFont.Height + 2;
            var pageNumberWidth = (int)g.MeasureString(FOOTER_STATE, footerXFont).Width;
            g.DrawString(FOOTER_STATE, footerXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, y);
        }

        /// <summary>
        /// Same as DrawFooter(XGraphics), but the rule is placed at the given yCoordinate instead
        /// of pageHeight-65.
        /// </summary>
        public static void DrawFooter(XGraphics g, int yCoordinate)
        {
            int x = 36;
            g.DrawLine(XPens.Black, new Point(x, yCoordinate), new Point((int)g.PageSize.Width - 80 + x, yCoordinate));
            yCoordinate += footerXFont.Height + 3;

            g.DrawString(FOOTER_CS, footerXFont, XBrushes.Black, x + 3, yCoordinate);
            yCoordinate += footerXFont.Height + 3;

            g.DrawString("Lizenz: " + LicenceHost.CurrentLicence.Name, footerXFont, XBrushes.Black, x + 3, yCoordinate);
            yCoordinate -= footerXFont.Height + 2;
            var pageNumberWidth = (int)g.MeasureString(FOOTER_STATE, footerXFont).Width;
            g.DrawString(FOOTER_STATE, footerXFont, XBrushes.Black, (int)g.PageSize.Width - 83 - pageNumberWidth + x, yCoordinate);
        }

        /// <summary>
        /// Each box helper draws one outlined box at the given corner and returns the box width
        /// plus a gap of 5. The caller adds this to x for the next box: 40 wide gives 45, 50 gives
        /// 55, 60 gives 65. The variants differ only in size (40x24, 50x24, 50x25, 60x26) and pen
        /// width (1 to 2.5).
        /// </summary>
        public static int DrawRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 1);
            gfx.DrawRectangle(pen, xCoord, yCoord, 40, 24);
            return 45;
        }

        public static int DrawBoldRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 2);
            gfx.DrawRectangle(pen, xCoord, yCoord, 50, 24);
            return 55;
        }

        public static int DrawLargeRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 1.5);
            gfx.DrawRectangle(pen, xCoord, yCoord, 40, 24);
            return 45;
        }

        public static int DrawBoldLargeRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 2.5);
            gfx.DrawRectangle(pen, xCoord, yCoord, 50, 24);
            return 55;
        }

        public static int DrawXLargeRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 1.5);
            gfx.DrawRectangle(pen, xCoord, yCoord, 50, 25);
            return 55;
        }

        public static int DrawBoldXLargeRectangle(XGraphics gfx, int xCoord, int yCoord)
        {
            XPen pen = new XPen(XColor.FromKnownColor(KnownColor.Black), 2.5);
            gfx.DrawRectangle(pen, xCoord, yCoord, 60, 26);
            return 65;
        }

    }
}
