/*
 * Draws one team member's line of a retransmission list onto a PDF XGraphics, using plain
 * properties set by the caller. When Retransmit is false, every field is struck through with a
 * thin red line. The printer-page overload draws nothing and only advances the y, so real output
 * comes from the XGraphics overload.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using PdfSharp.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
    public class BELTELIO_RetransmissionTeamStarterRow : IPrintRow
    {
        private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.6);

        public String Name { get; set; }

        public String Result { get; set; }

        public String ClassCode { get; set; }

        public DateTime Birth { get; set; }

        public String WKP { get; set; }

        public bool Retransmit { get; set; }


        public BELTELIO_RetransmissionTeamStarterRow()
        {
        }

        /// <summary>
        /// Returns y plus the font height plus 3, one unit more than the drawing overload's step.
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            return p.Y + (int)f.Height + 3;
        }

        public int Print(XGraphics gfx, XFont f, Point p)
        {
            // Starts at p.X+43, the WKP column of the single-starter row; the other fields follow
            // at +123 (name), +268 (birthdate) and +333 (class code), and the result is
            // right-aligned to end at +393.
            Point pd = new Point(p.X + 22 + 21, p.Y);

            // wp nr
            if (!Retransmit)
            {
                gfx.DrawLine(redPen, pd.X, pd.Y - 3, pd.X + 1 + gfx.MeasureString(WKP, f).Width, pd.Y - 3);
            }
            gfx.DrawString(WKP, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 80;

            // lastname, firstname, underline
            if (!Retransmit)
            {
                gfx.DrawLine(redPen, pd.X, pd.Y - 3, pd.X + 1 + gfx.MeasureString(Name, f).Width, pd.Y - 3);
            }
            gfx.DrawString(Name, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 145;

            // birthdate
            if (!Retransmit)
            {
                // Birth is shown in the current culture's short date format.
                gfx.DrawLine(redPen, pd.X, pd.Y - 3, pd.X + 1 + gfx.MeasureString(Birth.ToShortDateString(), f).Width, pd.Y - 3);
            }
            gfx.DrawString(Birth.ToShortDateString(), f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 65;

            // class code
            if (!Retransmit)
            {
                gfx.DrawLine(redPen, pd.X, pd.Y - 3, pd.X + 1 + gfx.MeasureString(ClassCode, f).Width, pd.Y - 3);
            }
            gfx.DrawString(ClassCode, f, XBrushes.Black, pd.X, pd.Y);
            pd.X += 60;

            // result
            if (!Retransmit)
            {
                // The result is drawn to the left of pd.X, so its right edge stays fixed whatever
                // its width.
                gfx.DrawLine(redPen, pd.X - 1 - gfx.MeasureString(Result, f).Width, pd.Y - 3, pd.X + 1, pd.Y - 3);
            }
            gfx.DrawString(Result, f, XBrushes.Black, pd.X - gfx.MeasureString(Result, f).Width, pd.Y);

            return p.Y + (int)f.Height + 2;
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
