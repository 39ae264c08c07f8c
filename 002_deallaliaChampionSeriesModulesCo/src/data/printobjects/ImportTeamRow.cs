/*
 * Print row for one imported team. It takes the club label, total result and team number from an
 * ImportTeam, then draws them either on a System.Drawing print page or on a PdfSharp surface. The
 * name and number are drawn from p.X+23, and the result is right-aligned to end at x = 513. Each
 * Print returns the y position for the next row.
 */
using System;
using de.allalia.ChampionSeries.Modules.Configurator.data.import;
using System.Drawing;
using PdfSharp.Drawing;
using System.Drawing.Printing;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
    public class ImportTeamRow : IPrintRow
    {
        private String teamName;
        private Decimal result;
        private int teamNo;

        #region Properties
        public String TeamName
        {
            get { return teamName; }
            set { teamName = value; }
        }

        public Decimal Result
        {
            get { return result; }
            set { result = value; }
        }

        public int TeamNo
        {
            get { return teamNo; }
            set { teamNo = value; }
        }
        #endregion

        public ImportTeamRow()
        {
        }

        public ImportTeamRow(ImportTeam team)
        {
            TeamName = team.Club.Label;
            Result = team.TotalResult;
            TeamNo = team.TeamNo;
        }


        #region IPrintRow Member

        public int Print(PrintPageEventArgs pea, System.Drawing.Font f, Point p)
        {
            Graphics g = pea.Graphics;
            Point cp = new Point(p.X + 23, p.Y);

            g.DrawString(TeamName + " " + TeamNo.ToString(), f, Brushes.Black, cp);

            // If the result text measures 40 wide, it starts at 513-40 = 473. The right edge stays
            // at 513 whatever p.X is.
            int len = (int)g.MeasureString(Result.ToString(), f).Width;

            // Ergebnis Rechtsbündig
            cp.X = 513 - len;

            g.DrawString(Result.ToString(), f, Brushes.Black, cp);

            // The next row starts one font height plus a 3-unit gap further down.
            return p.Y + f.Height + 3;
        }

        public int Print(XGraphics gfx, XFont f, Point p)
        {
            Point cp = new Point(p.X + 23, p.Y);

            gfx.DrawString(TeamName + " " + TeamNo.ToString(), f, XBrushes.Black, cp);

            int len = (int)gfx.MeasureString(Result.ToString(), f).Width;

            // Ergebnis Rechtsbündig
            cp.X = 513 - len;

            gfx.DrawString(Result.ToString(), f, XBrushes.Black, cp);

            // Unlike the print-page version, no extra gap is added below the row.
            return p.Y + f.Height;
        }

        public int GetPrintHeight()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
