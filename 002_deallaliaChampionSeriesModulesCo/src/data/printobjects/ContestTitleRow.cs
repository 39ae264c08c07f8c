/*
 * Row types that each render one line of a printed result list, either onto a System.Drawing print
 * page or onto a PdfSharp XGraphics page. Every Print method takes the current point, draws at
 * fixed horizontal offsets from it or from the page's right edge, and returns the Y value just
 * below what it drew. Numbers are right-aligned by subtracting their measured width from a column
 * edge (page width minus 110 for series, minus 65 for results). StarterRow and TeamRow read their
 * data from Starter2 and Team objects, while ContestTitleRow works on its own new Contest.
 * GetPrintHeight gives a fixed or series-dependent height in the same units.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Drawing.Printing;

using PdfSharp.Drawing;

using PdfSharp.Pdf.IO;

using de.allalia.ChampionSeries.Framework.Objects.Rules;

using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
  /// <summary>
  /// Contest header row; both Print overloads draw the same PrintText, which the property rebuilds
  /// from Contest on every read.
  /// </summary>
  public class ContestTitleRow : IPrintRow
    {
        public Contest Contest { get; set; }

        public string PrintText
        {
            get
            {
                // Example: Code "A1" and Label "Final" give " A1  Final", with one leading space
                // and two spaces between code and label.
                return " " + Contest.Code + "  " + Contest.Label;
            }
        }
        public string PrintText2
        {
            get
            {
                  return PrintText;
            }
        }

        public ContestTitleRow()
            : base()
        { }

        /// <summary>
        /// Konfruktor
        /// </summary>
        /// <param name="contest">Der zu druckende Startplatz</param>
        public ContestTitleRow(Contest contest)
        {
            // Stores a new Contest built from the argument, not the argument itself, so the code
            // and label edits in the other constructor are made on that new object.
            Contest = new Contest(contest);
        }

        /// <summary>
        /// Konfruktor
        /// </summary>
        /// <param name="contest">Der zu druckende Startplatz</param>
        /// <param name="contestOverride">Code, der den Code des Wettkampfes überschreibt</param>
        public ContestTitleRow(Contest contest, String contestOverride, String sAdditionalText)
        {
            Contest = new Contest(contest);

            // The override replaces the code completely; the extra text is added to the label
            // after one space, so a null or empty sAdditionalText still leaves a trailing space,
            // e.g. "Final ".
            Contest.Code = contestOverride;

            Contest.Label += " " + sAdditionalText; 
        }

        #region IPrintRow

        public string ContentTableText
        {
            get
            {
                return PrintText;
            }
        }

        /// <summary>
        /// The PDF path shifts the text 4 units right and advances by exactly one font height with
        /// no gap, while the print path below adds a gap of 5.
        /// </summary>
        public int Print(XGraphics gfx, XFont f, Point p)
        {
            Point punkt = new Point(p.X + 4, p.Y);
            gfx.DrawString(PrintText, f, XBrushes.Black, punkt);
            
            return punkt.Y + f.Height;
        }

        public int Print(System.Drawing.Printing.PrintPageEventArgs pea, System.Drawing.Font f, System.Drawing.Point p)
        {
            pea.Graphics.DrawString(PrintText, f, Brushes.Black, p);
            return p.Y + f.Height + 5;
        }

        /// <summary>
        /// Fixed value that does not depend on the font passed to Print.
        /// </summary>
        public int GetPrintHeight()
        {
            return 11;
        }

        #endregion
    }

    /// <summary>
    /// Horizontal separator line; neither Print overload uses p.X or the font.
    /// </summary>
    public class DividerRow : IPrintRow
    {
        public DividerRow() : base() 
        {
        
        }

        /// <summary>
        /// Draws a bar 2 units high starting at x=36 that fades from black to white; with a visible
        /// clip width of 800 it spans x 36 to 771 (width 735).
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            Graphics g = pea.Graphics;

            Rectangle r = new Rectangle(new Point(36, p.Y), new Size((int)g.VisibleClipBounds.Width - 65, 2));
            LinearGradientBrush l = new LinearGradientBrush(r, Color.Black, Color.White, LinearGradientMode.Horizontal);

            g.FillRectangle(l, r);
            // LinearGradientBrush holds a GDI resource, so it is disposed as soon as the fill is
            // done.
            l.Dispose();

            return p.Y + 10;
        }

        public int Print(XGraphics g, XFont f, Point p)
        {
            p.Y -= 8;

            Rectangle r = new Rectangle(new Point(36, p.Y), new Size((int)g.PageSize.Width - 80, 1));
            g.DrawRectangle(XBrushes.Black, r);

            return p.Y + 13;
        }

        public int GetPrintHeight()
        {
            return 13;
        }
    }

    /// <summary>
    /// Row for a final: the label, each shot in a smaller font, the final result and the
    /// right-aligned total; Shots must be set before printing.
    /// </summary>
    public class FinalRow : IPrintRow
    {
        public List<System.Decimal> Shots { get; set; }
        public decimal FinalResult { get; set; }
        public decimal FullResult { get; set; }

        public FinalRow()
            : base()
        { }

        /// <summary>
        /// The shots start at the fixed x position 253 regardless of p; with an empty Shots list
        /// the final result lands at 263.
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            Graphics g = pea.Graphics;
            Point punkt = new Point(p.X + 55, p.Y);
            g.DrawString("Finale:", f, Brushes.Black, punkt);

            punkt.X += 20;
            Font f2 = new Font(f.FontFamily, f.Size - 2, f.Style, f.Unit);
            // The width of "10.0" serves as the pitch for every shot; if it measures 20 the pitch
            // is 28 (20+3+5), so the shots sit at 253, 281, 309 and so on.
            int iNumberSpace = (int)g.MeasureString("10.0", f2).Width + 3;
            float fPosX = 253;

            //Schüsse aufadieren
            foreach (decimal dShot in Shots)
            {
                // If drawing one shot throws, that shot is skipped and fPosX is not advanced, so
                // the next shot takes its place.
                try
                {
                    g.DrawString(dShot.ToString("#0.0"), f2, Brushes.Black, fPosX, punkt.Y + 2);
                    fPosX += (iNumberSpace + 5);
                }
                catch { }
            }
            f2.Dispose();

            //Abrechnungsergebnis
            String s = FinalResult.ToString("#0.0");
            // The final result follows 10 units after the last shot's slot; "#0.0" always prints
            // one decimal, e.g. 9.75 becomes "9.8" with the culture's decimal separator.
            punkt.X = (int)fPosX + 10;
            g.DrawString(s, f, Brushes.Black, punkt);


            //Ergebnis Rechts
            s = FullResult.ToString("#0.0");
            int iStringLength = (int)g.MeasureString("Gesamt:  " + s, f).Width;
            // Right-aligns the total so it ends 65 units before the visible width; with width 800
            // and a text width of 60 it starts at x=675.
            punkt.X = (int)g.VisibleClipBounds.Width - 55 - 10 - iStringLength;
            g.DrawString("Gesamt:  " + s, f, Brushes.Black, punkt);

            return p.Y + f.Height + 3;
        }

        /// <summary>
        /// Same layout as the print path, but the shots start at 230, the pitch adds 4 instead of
        /// 5, the total is aligned to the PDF page width, and the row advances by one font height
        /// plus 5.
        /// </summary>
        public int Print(XGraphics gfx, XFont f, Point p)
        {
            Point punkt = new Point(p.X + 55, p.Y);
            gfx.DrawString("Finale:", f, XBrushes.Black, punkt);

            punkt.X += 20;
            // The smaller font is rebuilt from the family name with its size reduced by 2, keeping
            // the style.
            XFont f2 = new XFont(f.FontFamily.ToString(), f.Size - 2, f.Style);
            int iNumberSpace = (int)gfx.MeasureString("10.0", f2).Width + 3;
            float fPosX = 230;


            //Schüsse aufadieren
            foreach (decimal dShot in Shots)
            {
                try
                {
                    gfx.DrawString(dShot.ToString("#0.0"), f2, XBrushes.Black, fPosX, punkt.Y + 2);
                    fPosX += (iNumberSpace + 4);
                }
                catch { }
            }

            //Abrechnungsergebnis
            String s = FinalResult.ToString("#0.0");
            punkt.X = (int)fPosX + 10;
            gfx.DrawString(s, f, XBrushes.Black, punkt);


            //Ergebnis Rechts
            s = FullResult.ToString("#0.0");
            int iStringLength = (int)gfx.MeasureString("Gesamt:  " + s, f).Width;
            punkt.X = (int)gfx.PageSize.Width - 55 - 10 - iStringLength;
            gfx.DrawString("Gesamt:  " + s, f, XBrushes.Black, punkt);

            return p.Y + f.Height + 5;
        }

        public int GetPrintHeight()
        {
            return 16;
        }

    }

    /// <summary>
    /// Result row for one starter: place, name, club, recent series and the result with status
    /// markers.
    /// </summary>
    public class StarterRow : IPrintRow
    {
        public String Place { get; set; }

        /// <summary>
        /// Computed on every read by looking up the starter's contest discipline; the PDF Print
        /// reads it again on each series iteration, and nothing is cached.
        /// </summary>
        public ValuationTypes ValuationType
        {
            get
            {
                return DB_Disciplines.GetValuationType(Starter.Contest.DIS_ID);
            }
        }
        public Starter2 Starter { get; set; }

        /// <summary>
        /// Only the two-argument constructor fills this list; after the parameterless constructor
        /// it is null, and Print and GetPrintHeight need it set.
        /// </summary>
        public List<String> PrintSeries { get; }

        public StarterRow() : base() { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="place">Der Platz als String</param>
        /// <param name="starter">ein Starter mit Serien und Ergebnis</param>
        public StarterRow(String place, Starter2 starter)
        {
            Place = place;
            Starter = starter;
            PrintSeries = Starter.GetLastSeries(30);
        }

        /// <summary>
        /// Print path: place at p.X+23, name 20 units further, club 170 units after that, at most
        /// eight series right-aligned leftward from width-110, and the result right-aligned at
        /// width-65.
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            Graphics g = pea.Graphics;
            Point punkt = new Point(p.X + 23, p.Y);
            g.DrawString(Place, f, Brushes.Black, punkt);
            punkt.X += 20;
            g.DrawString(Starter.Name, f, Brushes.Black, punkt);

            punkt.X += 170;

            g.DrawString(Starter.Club.Label, f, Brushes.Black, punkt);

            //Schüsse aufadieren
            Font f2 = new Font(f.FontFamily, f.Size - 2, f.Style, f.Unit);
            int iNumberSpace = (int)g.MeasureString("100", f2).Width + 3;
            int iStringLength;

            float fPosX = (int)g.VisibleClipBounds.Width - 110;

            int iStart = 0;

            // Only the last eight entries are drawn. Example: with 11 entries iStart is 3, so
            // indices 10 down to 3 are drawn and index 10 ends up rightmost.
            if (PrintSeries.Count > 8)
            {
                iStart = PrintSeries.Count - 8;
            }

            for (int i = PrintSeries.Count - 1; i >= iStart; --i)
            {
                String s = PrintSeries[i].ToString();
                iStringLength = (int)g.MeasureString(s, f2).Width;

                // Subtracting the measured width makes each value end at fPosX; fPosX then moves
                // one pitch (width of "100" plus 3) to the left.
                g.DrawString(s, f2, Brushes.Black, fPosX - iStringLength, punkt.Y + 2);
                fPosX -= iNumberSpace;
            }
            f2.Dispose();

            //Ergebnis Rechts
            iStringLength = (int)g.MeasureString(Starter.Result.ToString(), f).Width;
            punkt.X = (int)g.VisibleClipBounds.Width - 55 - 10 - iStringLength;
            g.DrawString(Starter.Result.ToString(), f, Brushes.Black, punkt);

            return p.Y + f.Height + 3;
        }

        /// <summary>
        /// PDF path: the place is right-aligned to end at p.X+26, the name starts at p.X+46 and the
        /// club 147 units later. Up to six series share the name line; more than six are drawn one
        /// text height lower, as is the result.
        /// </summary>
        public int Print(XGraphics gfx, XFont f, Point p)
        {

            Point punkt = new Point(p.X + 26, p.Y);
            XFont f2 = new XFont(f.FontFamily.ToString(), f.Size - 2, f.Style);

            gfx.DrawString(Place, f, XBrushes.Black, punkt.X - gfx.MeasureString(Place, f).Width, punkt.Y);
            punkt.X += 20;

            gfx.DrawString(Starter.Name, f, XBrushes.Black, punkt);

            punkt.X += 147;

            String sClubLabel = Starter.Club.Label;

            if (PrintSeries.Count <= 6)
            {
                // The free width for the club is the page width minus 110, minus one pitch (width
                // of "100,8" plus 4) per series, minus the club's start x and an 8-unit margin.
                // Example: page 595, pitch 30, 4 series, club at x=223 gives 595-110-120-223-8 =
                // 134.
                int iClubWidth = (int)gfx.PageSize.Width - 110 - (PrintSeries.Count * (((int)gfx.MeasureString("100,8", f2).Width) + 4)) - punkt.X - 8;

                while (sClubLabel.Length > 0 && (int)gfx.MeasureString(sClubLabel, f).Width > iClubWidth)
                {
                    // If the free width is zero or negative, this loop shortens the label until it
                    // is empty and stops there.
                    sClubLabel = sClubLabel.Substring(0, sClubLabel.Length - 1);
                }
            }

            gfx.DrawString(sClubLabel, f, XBrushes.Black, punkt);

            //Schüsse aufadieren
            int iNumberSpace = (int)gfx.MeasureString("100,8", f2).Width + 4;

            float fPosX = (int)gfx.PageSize.Width - 110;

            int iYDiff;
            // With more than six series, iYDiff moves the series and the result down by one text
            // height plus 2, so the club keeps the full line and is not shortened.
            if (PrintSeries.Count > 6)
            {
                iYDiff = (int)gfx.MeasureString("1", f).Height + 2;
            }
            else
            {
                iYDiff = 2;
            }

            int iStringLength;
            // Abrechnungsergebnis
            for (int i = PrintSeries.Count - 1; i >= 0; --i)
            {
                if ((ValuationType == ValuationTypes.ZEHNTELRINGE ||
                    ValuationType == ValuationTypes.ZEHNTELRINGE) )
                {
                    // For tenth-ring scoring, values that parse as decimals are redrawn with one
                    // decimal, e.g. "98" becomes "98.0" or "98,0" depending on the current
                    // culture; values that do not parse are drawn as they are.
                    if (Decimal.TryParse(PrintSeries[i].ToString() , out Decimal dStarterPoints ))
                    {
                        sClubLabel = dStarterPoints.ToString("F1");
                    }
                    else
                    {
                        sClubLabel = PrintSeries[i];
                    }
                }
                else
                {
                    sClubLabel = PrintSeries[i];
                }

                iStringLength = (int)gfx.MeasureString(sClubLabel, f2).Width;

                gfx.DrawString(sClubLabel, f2, XBrushes.Black, fPosX - iStringLength, punkt.Y + iYDiff);
                fPosX -= iNumberSpace;
            }

            if (ValuationType == ValuationTypes.ZEHNTELRINGE ||
                    ValuationType == ValuationTypes.ZEHNTELRINGE) 
            {
                sClubLabel = Starter.Result.ToString("F1");
            }
            else
            {
                sClubLabel = Starter.Result.ToString();
            }

            //Ergebnis Rechts
            iStringLength = (int)gfx.MeasureString(sClubLabel, f).Width;
            // The x position is based on the width of the number alone, computed before the
            // markers are appended, so the number stays aligned and the markers extend to its
            // right.
            punkt.X = (int)gfx.PageSize.Width - 55 - 10 - iStringLength;

            sClubLabel += Starter.RecordString;

            // Forward markers: for the licence association compared here, only a starter who is
            // not forwarded gets " A"; otherwise a forwarded starter with a result above 0 gets "
            // J" and everyone else " N", so a forwarded starter with result 0 gets " N".
            if (Starter.PrintForward)
            {
                if( de.allalia.Framework.Licence.LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0 )
                {
                    if (!Starter.Forward){
                        sClubLabel += " A";
                    }
                }
                else
                {
                    if (Starter.Forward && Starter.Result > 0)
                    {
                        sClubLabel += " J";
                    }
                    else
                    {
                        sClubLabel += " N";
                    }
                }
            }


            // Markers are appended in this order: record string, forward marker, " Rv", then "
            // Wa", e.g. "95 N Rv".
            if (Starter.RuleBreak)
            {
                sClubLabel += " Rv";
            }

            if (Starter.Abort)
            {
                sClubLabel += " Wa";
            }

            int iZusatz = 0;
            // Text containing a comma, such as "98,5" under a comma decimal separator, is drawn 2
            // units lower.
            if(sClubLabel.Contains(","))
            {
                iZusatz = 2;
            }

            gfx.DrawString(sClubLabel, f, XBrushes.Black, punkt.X, punkt.Y + iYDiff-2+iZusatz);

            // Each equal-place description goes on its own line in the smaller font, right-aligned
            // to width-110, one font height plus iYDiff minus 2 lower each time. p.Y follows the
            // last line so the return value lands below it.
            if (Starter.EqualPlaceDescription != null && Starter.EqualPlaceDescription.Count > 0)
            {
                foreach (String s in Starter.EqualPlaceDescription.Values)
                {
                    punkt.Y += f.Height + iYDiff - 2;
                    p.Y = punkt.Y;

                    punkt.X = ((int)gfx.PageSize.Width - 110) - (int)gfx.MeasureString(s, f2).Width;
                    gfx.DrawString(s, f2, XBrushes.Black, punkt.X, punkt.Y + iYDiff - 3);
                }

            }

            // Example: with a font height of 12, iYDiff 2 and no descriptions, the next row starts
            // at p.Y+17.
            return p.Y + f.Height + iYDiff - 2 + 5;
        }

        /// <summary>
        /// Estimate of 28 with more than six series (two lines) or 17 otherwise, plus 16 for each
        /// equal-place description; EqualPlaceDescription must be non-null here.
        /// </summary>
        public int GetPrintHeight()
        {
            if (PrintSeries.Count > 6)
            {
                return 28 + (Starter.EqualPlaceDescription.Count * 16);
            }

            return 17 + (Starter.EqualPlaceDescription.Count * 16);
        }
    }

    /// <summary>
    /// Result row for a team: place, club label with the team number, the team's series and its
    /// total result.
    /// </summary>
    public class TeamRow : IPrintRow
    {
        /// <summary>
        /// Das Mannschaftsergebnis
        /// </summary>
        private readonly Team team;

        /// <summary>
        /// Der Platz
        /// </summary>
        private string place;

        /// <summary>
        /// Gibt an auf welchem Platz die Mannschaft liegt
        /// </summary>
        public String Place
        {
            get
            {
                return place;
            }
            set
            {
                place = value;
            }
        }

        /// <summary>
        /// Der Mannschaftsname
        /// </summary>
        public String TeamName
        {
            get
            {
                return team.Club.Label;
            }
        }

        /// <summary>
        /// Die Serien der Mannschaft
        /// </summary>
        public List<System.Decimal> Series { get; set; }

        /// <summary>
        /// Das Ergebnis der Starter
        /// </summary>
        public String Result
        {
            get
            {
                return team.TotalResultString;
            }
        }

        public int TeamNo
        {
            get
            {
                return team.TeamNo;
            }
        }

        /// <summary>
        /// Rekordsymbole
        /// </summary>
        public String RecordString
        {
            get
            {
                return team.RecordString;
            }
        }


        public TeamRow() : base() { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="team">Das Teamergebnis</param>
        /// <param name="place">Der Platz als String</param>
        public TeamRow(Team team, String place)
        {
            this.team = team;
            this.Place = place;
            this.Series = team.Series;

            // Remove a pseudo series consisting of a single zero.
            if (Series.Count == 1 && Series[0].ToString().CompareTo( "0" ) == 0 ){
                Series.Clear();
            }
        }

        /// <summary>
        /// Rendert die Mannschaftszeile
        /// </summary>
        /// <param name="pea">PrintPageEventArgs Objekt aus der PrintPage Methode</param>
        /// <param name="f">Der aktuelle Font</param>
        /// <param name="p">die aktuelle Position</param>
        /// <returns>Y-Wert, ab welchen Zeichen geschr</returns>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            Graphics g = pea.Graphics;
            Point punkt = new Point(p.X + 26, p.Y);
            g.DrawString(Place, f, Brushes.Black, punkt);
            punkt.X += 20;
            g.DrawString(TeamName + " " + TeamNo.ToString(), f, Brushes.Black, punkt);

            //Schüsse aufadieren
            Font f2 = new Font(f.FontFamily, f.Size - 2, f.Style, f.Unit);
            int iNumberSpace = (int)g.MeasureString("1200", f2).Width + 3;
            int iStringLength;
            float fPosX = (int)g.VisibleClipBounds.Width - 110;
            for (int i = Series.Count - 1; i >= 0; --i)
            {
                String s = Series[i].ToString();
                iStringLength = (int)g.MeasureString(s, f2).Width;
                g.DrawString(s, f2, Brushes.Black, fPosX - iStringLength, punkt.Y + 2);
                fPosX -= iNumberSpace;
            }
            f2.Dispose();

            //Ergebnis Rechts
            iStringLength = (int)g.MeasureString(Result.ToString(), f).Width;
            punkt.X = (int)g.VisibleClipBounds.Width - 55 - 10 - iStringLength;
            g.DrawString(Result.ToString(), f, Brushes.Black, punkt);

            return p.Y + f.Height + 3;
        }

        /// <summary>
        /// Rendert die Mannschaftszeile
        /// </summary>
        /// <param name="gfx">XGraphics Objekt</param>
        /// <param name="f">Der aktuelle Font</param>
        /// <param name="p">die aktuelle Position</param>
        /// <returns>Y-Wert, ab welchen Zeichen geschr</returns>
        public int Print(XGraphics gfx, XFont f, Point p)
        {
            // The place is right-aligned to end at p.X+23; the team name starts 20 units later.
            Point punkt = new Point(p.X + 23, p.Y);
            gfx.DrawString(Place, f, XBrushes.Black, punkt.X - gfx.MeasureString(Place, f).Width, punkt.Y);
            punkt.X += 20;
            gfx.DrawString(TeamName + " " + TeamNo.ToString(), f, XBrushes.Black, punkt);

            //Schüsse aufadieren
            XFont f2 = new XFont(f.FontFamily.ToString(), f.Size - 2, f.Style);
            int iNumberSpace = (int)gfx.MeasureString("100,8", f2).Width + 4;
            float fPosX = (int)gfx.PageSize.Width - 110;
            for (int i = Series.Count - 1; i >= 0; --i)
            {
                String s = Series[i].ToString();
                int iStringLength = (int)gfx.MeasureString(s, f2).Width;
                gfx.DrawString(s, f2, XBrushes.Black, fPosX - iStringLength, punkt.Y + 2);
                fPosX -= iNumberSpace;
            }

            //Ergebnis Rechts
            int iResultSpace = (int)gfx.MeasureString(Result, f).Width;
            // Aligned by the width of Result alone, so RecordString extends to the right of the
            // result column.
            punkt.X = (int)gfx.PageSize.Width - 55 - 10 - iResultSpace;
            gfx.DrawString(Result + RecordString, f, XBrushes.Black, punkt);

            if (team.EqualPlaceDescription != null && team.EqualPlaceDescription.Count > 0)
            {
                foreach (string s in team.EqualPlaceDescription.Values)
                {
                    // Each description is one font height below the previous one, right-aligned to
                    // width-110 in the smaller font.
                    punkt.Y += f.Height;
                    punkt.X = (int)gfx.PageSize.Width - 110 - (int)gfx.MeasureString(s, f2).Width;
                    gfx.DrawString(s, f2, XBrushes.Black, punkt.X, punkt.Y);

                }
                // Follows the last description so the usual return adds only one line height
                // after it.
                p.Y = punkt.Y;
            }

            return p.Y + f.Height + 5;
        }

        /// <summary>
        /// Fixed height that does not grow with equal-place descriptions, even though the PDF Print
        /// draws them.
        /// </summary>
        public int GetPrintHeight()
        {
            return 18;
        }
    }

    /// <summary>
    /// Line listing the team's starters with their results, indented 43 units; the text comes from
    /// Team.GetAllNamesWithResult.
    /// </summary>
    public class TeamStarterRow : IPrintRow
    {
        #region attributes

        private bool _bNameFirst;

        #endregion

        #region properties

        public bool NameFirst
        {
            get { return _bNameFirst; }
            set { _bNameFirst = value; }
        }

        #endregion

        public Team Team { get; private set; }

        /// <summary>
        /// NameFirst is passed through, and the second flag is true only for tenth-ring scoring.
        /// </summary>
        public string PrintText
        {
            get
            {
                if (Team.ValuationType == ValuationTypes.ZEHNTELRINGE ||
                    Team.ValuationType == ValuationTypes.ZEHNTELRINGE)
                {
                    return Team.GetAllNamesWithResult(NameFirst, true);
                }

                return Team.GetAllNamesWithResult(NameFirst, false);
            }
        }

        public TeamStarterRow(Team team)
        {
            this.Team = team;
        }

        /// <summary>
        /// The print path adds a gap of 3 after the line, while the PDF path adds 5.
        /// </summary>
        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            Point punkt = new Point(p.X + 43, p.Y);
            pea.Graphics.DrawString(PrintText, f, Brushes.Black, punkt);

            return p.Y + f.Height + 3;
        }

        public int Print(XGraphics gfx, XFont f, Point p)
        {
            Point punkt = new Point(p.X + 43, p.Y);
            gfx.DrawString(PrintText, f, XBrushes.Black, punkt);

            return p.Y + f.Height + 5;
        }

        public int GetPrintHeight()
        {

            return 16;
        }
    }

    /// <summary>
    /// Plain text drawn exactly at p with no offset; the print path adds a gap of 3 after it, while
    /// the PDF path adds none.
    /// </summary>
    class TextRow : IPrintRow
    {
        private string text;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public TextRow()
           : base()
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="text">Der zu druckende Text</param>
        public TextRow(String text)
        {
            this.text = text;
        }

        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            pea.Graphics.DrawString(Text, f, Brushes.Black, p);
            return p.Y + f.Height + 3;
        }
        public int Print(XGraphics gfx, XFont f, Point p)
        {
            gfx.DrawString(Text, f, XBrushes.Black, p);
            return p.Y + f.Height;
        }
        public int GetPrintHeight()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Title drawn 10 units below the given Y. Example with a font height of 14: the print path
    /// returns p.Y+41 (10+14+17), while the PDF path returns p.Y+24.
    /// </summary>
    class TitleRow : IPrintRow
    {
        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public TitleRow() : base()
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="title">Der zu druckende Titel</param>
        public TitleRow(String title)
        {
            this.title = title;
        }

        public int Print(PrintPageEventArgs pea, Font f, Point p)
        {
            // p is a struct copy, so this shift affects only this call, and the return value
            // already includes it.
            p.Y += 10;
            pea.Graphics.DrawString(Title, f, Brushes.Black, p);
            return p.Y + f.Height + 17;
        }

        public int Print(XGraphics gfx, XFont f, Point p)
        {
            p.Y += 10;
            gfx.DrawString(Title, f, System.Drawing.Brushes.Black, p);
            // The returned Y includes the text height, so the next row starts below the title.
            return p.Y + f.Height;
        }

        public int GetPrintHeight()
        {
            throw new NotImplementedException();
        }
    }
}
