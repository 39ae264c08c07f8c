/*
 * Draws a starter's placing, WKP number, name, birthdate, club and result as one horizontal line.
 * It draws either straight onto a PDF XGraphics or, through the PrintPageEventArgs overload, onto
 * a printer page wrapped in an XGraphics. Columns sit at fixed offsets from the given point,
 * except the result, which is right-aligned against the page width. The valuation type, fetched
 * from the database through the starter's discipline, decides the result's number format, and
 * Print returns the y for the next row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Utils;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
    /// <summary>
    /// Prints one BELTELIO retransmission starter line. A starter counts as failed when not forwarded,
    /// disqualified or with a zero result, and every field of a failed row is struck through in
    /// red.
    /// </summary>
    public class BELTELIO_RetransmissionStarterRow : IPrintRow
    {
        private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.8);

        /// <summary>
        /// Set only by the one-argument constructor; Print reads it throughout, so a row built with
        /// the parameterless constructor has no data to print.
        /// </summary>
        private readonly Starter2 starter;
        /// <summary>
        /// Queries the database on every read; Print reads it up to twice per row.
        /// </summary>
        public ValuationTypes ValuationType
        {
            get
            {
                return DB_Disciplines.GetValuationType(starter.Contest.DIS_ID);
            }
        }

        public BELTELIO_RetransmissionStarterRow()
        {
        }

        public BELTELIO_RetransmissionStarterRow(Starter2 starter)
        {
            this.starter = starter;
        }

        public int Print(XGraphics gfx, XFont f, Point p)
        {
            // The placing column is right-aligned so its right edge is 22 units right of p; the
            // later columns start at p.X+43 (WKP), +143 (name), +288 (birthdate) and +353 (club).
            Point pd = new Point(p.X + 22, p.Y);

            bool isFail = false;
            if (!starter.Forward || starter.Disqualification || starter.Result == 0)
            {
                isFail = true;
            }

            // pos, result
            if (starter.Place != 0)
            {
                if (isFail)
                {
                    // create underline
                    gfx.DrawLine(redPen, pd.X - 1 - gfx.MeasureString(starter.Place.ToString(), f).Width, pd.Y - 3, pd.X + 1, pd.Y - 3);
                }
                gfx.DrawString(starter.Place.ToString(), f, XBrushes.Black, pd.X - gfx.MeasureString(starter.Place.ToString(), f).Width, pd.Y);

            }
            else if (starter.Disqualification)
            {
                // create underline
                if (isFail)
                {
                    gfx.DrawLine(redPen, pd.X - 1 - gfx.MeasureString("disq.", f).Width, pd.Y - 3, pd.X + 1, pd.Y - 3);
                }
                gfx.DrawString("disq.", f, XBrushes.Black, pd.X - gfx.MeasureString("disq.", f).Width, pd.Y);
            }
            else if (starter.NZQ2)
            {
                // create underline
                if (isFail)
                {
                    gfx.DrawLine(redPen, pd.X - 1 - gfx.MeasureString("z.Q.", f).Width, pd.Y - 3, pd.X + 1, pd.Y - 3);
                }
                gfx.DrawString("z.Q.", f, XBrushes.Black, pd.X - gfx.MeasureString("z.Q.", f).Width, pd.Y);
            }
            // The placing column shows the place when it is non-zero, else "disq.", else "z.Q."
            // for NZQ2, else nothing; the step to the WKP column happens in every case.
            pd.X += 21;

            // wp nr
            // create underline
            if (isFail)
            {
                gfx.DrawLine(redPen, pd.X - 1, pd.Y - 3, pd.X + 1 + gfx.MeasureString(starter.WKPNr, f).Width, pd.Y - 3);
            }
            gfx.DrawString(starter.WKPNr, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 100;

            // lastname, firstname
            // create underline
            if (isFail)
            {
                gfx.DrawLine(redPen, pd.X - 1, pd.Y - 3, pd.X + 1 + gfx.MeasureString(starter.Name, f).Width, pd.Y - 3);
            }
            gfx.DrawString(starter.Name, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 145;

            // birthdate
            // create underline
            if (isFail)
            {
                gfx.DrawLine(redPen, pd.X - 1, pd.Y - 3, pd.X + 1 + gfx.MeasureString(starter.BirthdateAsString, f).Width, pd.Y - 3);
            }
            gfx.DrawString(starter.BirthdateAsString, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 65;

            // club name
            string label = starter.Club.Label;
            // Removes one character at a time until the club name fits in 127 units; a shortened
            // name then loses trailing spaces and gets a "." appended after the fit check.
            while (gfx.MeasureString(label, f).Width > 127)
            {
                label = label.Substring(0, label.Length - 1);
            }
            if (starter.Club.Label.Length != label.Length)
            {
                label = label.TrimEnd() + ".";
            }

            if (isFail)
            {
                gfx.DrawLine(redPen, pd.X - 1, pd.Y - 3, pd.X + 1 + gfx.MeasureString(label, f).Width, pd.Y - 3);
            }
            gfx.DrawString(label, f, XBrushes.Black, pd.X, pd.Y);

            // result
            // create underline
            string result;
            // Ring-based valuations print one decimal, so 95 becomes "95.0" with the culture's
            // decimal separator; all other valuations use default formatting.
            if (ValuationType == ValuationTypes.RINGE || ValuationType == ValuationTypes.ZEHNTELRINGE)
            {
                result = starter.Result.ToString("F1");
            }
            else
            {
                result = starter.Result.ToString();
            }

            int s_width = (int)gfx.MeasureString(result, f).Width;
            // Right-aligns the result so it ends 60 units before the page's right edge; on paper
            // that width comes from the page bounds given to the XGraphics wrapper.
            pd.X = ((int)gfx.PageSize.Width) - 60 - s_width;
            if (isFail)
            {
                gfx.DrawLine(redPen, pd.X - 1, pd.Y - 3, pd.X + 1 + gfx.MeasureString(result, f).Width, pd.Y - 3);
            }
            gfx.DrawString(result, f, XBrushes.Black, pd.X, pd.Y);

            // The next row's y is this row's y plus the font height, truncated to an int.
            return p.Y + (int)f.Height;
        }

        /// <summary>
        /// Paper output: draws the same line through an XGraphics on the printer page.
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            // The XFont is rebuilt from the GDI font's family name and size only, so the font
            // style is not passed on.
            XGraphics gfx = XGraphics.FromGraphics(pea.Graphics, new XSize(pea.PageBounds.Width, pea.PageBounds.Height));
            return Print(gfx, new XFont(f.FontFamily.Name, f.Size), p);
        }

        /// <summary>
        /// Callers must use the value returned by Print to advance rows, as with the other
        /// retransmission rows.
        /// </summary>
        public int GetPrintHeight()
        {
            throw new NotSupportedException();
        }
    }
}
