/*
 * Lays out a fault-rate statistic report for PDF printing with PdfSharp. Init loads the chosen
 * discipline and club statistics and one starter list through DB_Statistics. It then splits them
 * into pages of about 41 rows, and for each page it records the rows, a heading and a page type in
 * three lists that share the page index. GetPageCount tells the caller how many pages exist, and
 * BuildPrintPage draws one page onto an XGraphics. Statistic pages become a table that ends each
 * section with a totals row; starter pages list names grouped under club or discipline headings.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.data.statistics;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;
using System.Collections.Generic;
using System.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.FaultRateStatistic
{
    /// <summary>
    /// Holds the paged report between Init and the per-page BuildPrintPage calls, so one instance
    /// has to be set up by Init before any page is drawn.
    /// </summary>
    internal class FaultRateStatisticPrint
    {
        #region local variables

        /// <summary>
        /// Selection flags from Init; _printClubStarterList also decides, on starter pages, whether
        /// rows are grouped by club or by discipline.
        /// </summary>
        private bool _printDisciplineList = false;
        private bool _printClubList = false;
        private bool _printClubStarterList = false;
        private bool _printDisciplineStarterList = false;
        /// <summary>
        /// Index of the page Init is currently filling, not the number of pages; GetPageCount uses
        /// pageCollection.Count instead.
        /// </summary>
        private int pageCount;

        /// <summary>
        /// Raw rows from DB_Statistics; a list whose flag is off stays empty.
        /// </summary>
        private List<FaultRateEntry> disciplineList = new List<FaultRateEntry>();
        private List<FaultRateEntry> clubList = new List<FaultRateEntry>();
        /// <summary>
        /// Only one starter list is kept here: if both starter flags are set, the discipline list
        /// loaded later replaces the club list.
        /// </summary>
        private List<Starter2> starterList = new List<Starter2>();
        /// <summary>
        /// Running totals row for the statistic section being drawn, rebuilt as "Gesamt" at the
        /// first page of each section and summed across BuildPrintPage calls.
        /// </summary>
        private FaultRateEntry totalFaultEntry = new FaultRateEntry("", 0, 0);

        /// <summary>
        /// Page type codes stored in pageTypes and matched by the switch in BuildPrintPage.
        /// </summary>
        private const int STATISTICPAGECLUB = 1;
        private const int STATISTICPAGEDISZI = 2;
        private const int STARTERLISTPAGE = 3;
        /// <summary>
        /// Page break threshold: statistic sections break every 41 entries, starter pages once a
        /// page holds 41 rows including group headings.
        /// </summary>
        private const int rowsPerPage = 41;

        /// <summary>
        /// Each element is either a List&lt;FaultRateEntry&gt; or a List&lt;Starter2&gt;, and
        /// pageTypes tells which one, so the casts in BuildPrintPage depend on the two lists
        /// matching at every index.
        /// </summary>
        private readonly List<object> pageCollection = new List<object>();
        private readonly List<string> pageDescriptions = new List<string>();
        private readonly List<int> pageTypes = new List<int>();

        /// <summary>
        /// f10 only sizes the divider row and the gray heading band; the table text uses the 9 pt
        /// fonts.
        /// </summary>
        private readonly XFont f10 = new XFont("Microsoft Sans Serif", 10d, XFontStyle.Regular);
        private readonly XFont f09Regular = new XFont("Microsoft Sans Serif", 9d, XFontStyle.Regular);
        private readonly XFont f09Bold = new XFont("Microsoft Sans Serif", 9d, XFontStyle.Bold);

        #endregion local variables

        #region constructor

        public FaultRateStatisticPrint()
        {
        }

        #endregion constructor

        #region objectinitialization

        /// <summary>
        /// Rebuilds every list from scratch, so calling it again with other flags discards the
        /// previous layout.
        /// </summary>
        internal void Init(bool printDisciplineList, bool printClubList, bool printClubStarterList, bool printDisciplineStarterList)
        {
            this._printDisciplineList = printDisciplineList;
            this._printClubList = printClubList;
            this._printClubStarterList = printClubStarterList;
            this._printDisciplineStarterList = printDisciplineStarterList;
            this.disciplineList = new List<FaultRateEntry>();
            this.clubList = new List<FaultRateEntry>();
            this.starterList = new List<Starter2>();

            if (this._printDisciplineList)
            {
                this.disciplineList = DB_Statistics.GetFaultDisciplineStatistic();
            }
            if (this._printClubList)
            {
                this.clubList = DB_Statistics.GetFaultClubStatistic();
            }
            if (this._printClubStarterList)
            {
                this.starterList = DB_Statistics.GetFaultClubStarterList();
            }
            if (this._printDisciplineStarterList)
            {
                this.starterList = DB_Statistics.GetFaultDisciplineStarterList();
            }

            // Clearing before the empty check means that with no data GetPageCount returns 0 and
            // no page exists to draw.
            this.pageCount = 0;
            this.pageCollection.Clear();
            this.pageDescriptions.Clear();
            this.pageTypes.Clear();

            if (this.disciplineList.Count == 0 && this.clubList.Count == 0 && this.starterList.Count == 0)
            {
                return;
            }

            // Page 0 is created up front as a statistic page; if no statistic rows arrive it is
            // either reused by the club section or swapped for a starter page below.
            int i = 0;
            this.pageCollection.Add(new List<FaultRateEntry>());
            while (i < this.disciplineList.Count)
            {
                // The first row of a section adds the heading and type for the page that is
                // already open, so only the later breaks add pages along with their headings.
                if (i == 0)
                {
                    this.pageDescriptions.Add("Ausfallstatistik nach Disziplinen");
                    this.pageTypes.Add(STATISTICPAGEDISZI);
                }
                // Breaks every 41 entries: 90 disciplines give pages holding 41, 41 and 8 rows,
                // with pageCount ending at 2.
                if (i % rowsPerPage == 0 && i > 0)
                {
                    this.pageCollection.Add(new List<FaultRateEntry>());
                    this.pageDescriptions.Add("Ausfallstatistik nach Disziplinen (Fortsetzung)");
                    this.pageTypes.Add(STATISTICPAGEDISZI);
                    this.pageCount++;
                }
                ((List<FaultRateEntry>)this.pageCollection[this.pageCount]).Add(this.disciplineList[i]);
                i++;
            }

            i = 0;
            // Clubs get a fresh page only when disciplines filled the current one; without
            // disciplines they are written into the empty page 0.
            if (((List<FaultRateEntry>)this.pageCollection[this.pageCount]).Count > 0 && this.clubList.Count > 0)
            {
                this.pageCollection.Add(new List<FaultRateEntry>());
                this.pageCount++;
            }
            while (i < this.clubList.Count)
            {
                if (i == 0)
                {
                    this.pageDescriptions.Add("Ausfallstatistik nach Vereinen");
                    this.pageTypes.Add(STATISTICPAGECLUB);
                }
                if (i % rowsPerPage == 0 && i > 0)
                {
                    this.pageCollection.Add(new List<FaultRateEntry>());
                    this.pageDescriptions.Add("Ausfallstatistik nach Vereinen (Forsetzung)");
                    this.pageTypes.Add(STATISTICPAGECLUB);
                    this.pageCount++;
                }
                ((List<FaultRateEntry>)this.pageCollection[this.pageCount]).Add(this.clubList[i]);
                i++;
            }

            i = 0;
            // The current page is still a statistic page here, so the cast is valid; starters
            // either open a new page or take the place of the unused empty page 0.
            if (((List<FaultRateEntry>)this.pageCollection[this.pageCount]).Count > 0 && this.starterList.Count > 0)
            {
                ++this.pageCount;
                this.pageCollection.Add(new List<Starter2>());
            }
            else if (((List<FaultRateEntry>)this.pageCollection[this.pageCount]).Count == 0 && this.starterList.Count > 0)
            {
                // Only reached when both statistic lists were empty, so pageCount is 0 and the
                // empty statistic page is replaced by a starter page at the same index.
                this.pageCollection.RemoveAt(this.pageCount);
                this.pageCollection.Add(new List<Starter2>());
            }

            // Remembers the club VID or discipline DIS_ID of the previous starter, so a heading
            // row is inserted whenever the group changes; -1 makes the first starter always open a
            // group.
            int previousId = -1;
            while (i < this.starterList.Count)
            {
                if (i == 0)
                {
                    if (this._printClubStarterList)
                    {
                        this.pageDescriptions.Add("Ausfallliste nach Vereinen");
                    }
                    else
                    {
                        this.pageDescriptions.Add("Ausfallliste nach Disziplinen");
                    }
                    this.pageTypes.Add(STARTERLISTPAGE);
                }
                // Unlike the statistic sections, this counts the rows already on the page,
                // headings included. The check runs before the heading and the starter are added,
                // so a page holding 40 rows can still take both and end with 42.
                if (((List<Starter2>)this.pageCollection[this.pageCount]).Count >= rowsPerPage && i > 0)
                {
                    this.pageCollection.Add(new List<Starter2>());

                    if (this._printClubStarterList)
                    {
                        this.pageDescriptions.Add("Ausfallliste nach Vereinen (Fortsetzung)");
                    }
                    else
                    {
                        this.pageDescriptions.Add("Ausfallliste nach Disziplinen (Fortsetzung)");
                    }
                    this.pageTypes.Add(STARTERLISTPAGE);
                    this.pageCount++;
                }
                if (this._printClubStarterList)
                {
                    // The heading is not repeated when a group runs over a page break, because
                    // previousId carries across pages.
                    if (previousId != this.starterList[i].Club.VID)
                    {
                        // A heading row is a Starter2 marked with SID -1 and carrying only the
                        // group object; BuildPrintPage draws rows with that SID as bold headings.
                        Starter2 dummyStarter = new Starter2
                        {
                            Club = this.starterList[i].Club,
                            SID = -1
                        };
                        ((List<Starter2>)this.pageCollection[this.pageCount]).Add(dummyStarter);
                        previousId = this.starterList[i].Club.VID;
                    }
                }
                else
                {
                    if (previousId != this.starterList[i].Contest.Discipline.DIS_ID)
                    {
                        Starter2 dummyStarter = new Starter2
                        {
                            Contest = this.starterList[i].Contest,
                            SID = -1
                        };
                        ((List<Starter2>)this.pageCollection[this.pageCount]).Add(dummyStarter);
                        previousId = this.starterList[i].Contest.Discipline.DIS_ID;
                    }
                }
                ((List<Starter2>)this.pageCollection[this.pageCount]).Add(this.starterList[i]);

                i++;
            }
        }

        #endregion objectinitialization

        #region printoperations

        /// <summary>
        /// Valid page numbers for BuildPrintPage are 0 to this value minus 1.
        /// </summary>
        public int GetPageCount() => this.pageCollection.Count;

        /// <summary>
        /// Draws the heading, a divider and a gray column-heading band, then either the statistic
        /// table or the grouped starter list, depending on the page type.
        /// </summary>
        public void BuildPrintPage(int pageNumber, XGraphics gfx)
        {
            Point startPoint = new Point(40, 92);
            // Row counter for the alternating shading, starting at 1 on every page, so the second,
            // fourth and later even rows get a gray band.
            int sc = 1;

            // Column x positions: col1 40, col2 270, col3 320, col4 380, col5 460; col6 reuses
            // col2 for the second column of starter pages.
            int col1 = 40;
            int col2 = col1 + 230;
            int col3 = col2 + 50;
            int col4 = col3 + 60;
            int col5 = col4 + 80;
            int col6 = col2;

            gfx.DrawString(this.pageDescriptions[pageNumber], this.f09Bold, Brushes.Black, startPoint);
            startPoint.Y += 12;
            // DividerRow.Print returns the y position below the divider, so drawing continues from
            // there.
            startPoint.Y = new DividerRow().Print(gfx, this.f10, startPoint);
            startPoint.Y += 10;
            // The band is placed from the 10 pt font height so that it lies behind the column
            // headings drawn next at the same y.
            gfx.DrawRectangle(XBrushes.LightGray, new Rectangle(new Point(36, startPoint.Y - this.f10.Height + 3), new Size((int)gfx.PageSize.Width - 80, this.f09Regular.Height + 4)));

            switch (this.pageTypes[pageNumber])
            {
                case STATISTICPAGECLUB:
                case STATISTICPAGEDISZI:
                    #region printstatistic
                    startPoint.X = col1;
                    if (this.pageTypes[pageNumber] == STATISTICPAGEDISZI)
                    {
                        gfx.DrawString("Disziplin", this.f09Bold, Brushes.Black, startPoint);
                    }
                    else
                    {
                        gfx.DrawString("Verein", this.f09Bold, Brushes.Black, startPoint);
                    }

                    startPoint.X = col2;
                    gfx.DrawString("Starter", this.f09Bold, Brushes.Black, startPoint);

                    startPoint.X = col3;
                    gfx.DrawString("angetreten", this.f09Bold, Brushes.Black, startPoint);

                    startPoint.X = col4;
                    gfx.DrawString("nicht angetr.", this.f09Bold, Brushes.Black, startPoint);

                    startPoint.X = col5;
                    gfx.DrawString("Ausfallquote", this.f09Bold, Brushes.Black, startPoint);

                    startPoint.Y += this.f09Bold.Height + 4;

                    // A new totals row starts at page 0 or wherever the page type changes, so the
                    // discipline and club sections each sum on their own.
                    if (pageNumber == 0 || this.pageTypes[pageNumber - 1] != this.pageTypes[pageNumber])
                    {
                        this.totalFaultEntry = new FaultRateEntry("Gesamt", 0, 0);
                    }

                    foreach (FaultRateEntry entry in (List<FaultRateEntry>)this.pageCollection[pageNumber])
                    {
                        startPoint.X = 30;
                        if (sc % 2 == 0)
                        {
                            gfx.DrawRectangle(XBrushes.LightGray, new Rectangle(new Point(36, startPoint.Y - this.f09Regular.Height + 1), new Size((int)gfx.PageSize.Width - 80, this.f09Regular.Height + 3)));
                        }

                        string m = entry.Label;
                        startPoint.X = col1;
                        gfx.DrawString(m, this.f09Regular, Brushes.Black, startPoint);
                        m = entry.TotalCount.ToString();
                        // Numbers are right-aligned to an edge past the column start: with
                        // TotalCount edge 270 + 20 = 290, a text 15 points wide is drawn from x
                        // 275.
                        int col2var = col2 + 20;
                        startPoint.X = col2var - (int)gfx.MeasureString(m, this.f09Regular).Width;
                        gfx.DrawString(m, this.f09Regular, Brushes.Black, startPoint);

                        m = entry.PresentCount.ToString();
                        int col3var = col3 + 30;
                        startPoint.X = col3var - (int)gfx.MeasureString(m, this.f09Regular).Width;
                        gfx.DrawString(m, this.f09Regular, Brushes.Black, startPoint);

                        m = entry.FaultCount.ToString();
                        int col4var = col4 + 30;
                        startPoint.X = col4var - (int)gfx.MeasureString(m, this.f09Regular).Width;
                        gfx.DrawString(m, this.f09Regular, Brushes.Black, startPoint);

                        // FaultRate is printed as the entry gives it, followed by " %".
                        m = entry.FaultRate + " %";
                        int col5var = col5 + 50;
                        startPoint.X = col5var - (int)gfx.MeasureString(m, this.f09Regular).Width;
                        gfx.DrawString(m, this.f09Regular, Brushes.Black, startPoint);

                        // Only TotalCount and PresentCount are added up; the totals row reads
                        // FaultCount and FaultRate from totalFaultEntry itself. Because the sum is
                        // kept in the field across calls, it is correct only when the section's
                        // pages are drawn in order.
                        this.totalFaultEntry.TotalCount += entry.TotalCount;
                        this.totalFaultEntry.PresentCount += entry.PresentCount;

                        startPoint.Y += this.f09Regular.Height + 4;
                        sc++;
                    }

                    // The totals row goes only on the last page of a section, that is the last
                    // page overall or one followed by a page of another type.
                    if (((pageNumber + 1 == this.pageCollection.Count || this.pageTypes[pageNumber] != this.pageTypes[pageNumber + 1]) && null != this.totalFaultEntry))
                    {
                        startPoint.X = 30;
                        // sc is one past the number of rows drawn, so after 3 rows sc is 4 and the
                        // totals row is shaded.
                        if (sc % 2 == 0)
                        {
                            gfx.DrawRectangle(XBrushes.LightGray, new Rectangle(new Point(startPoint.X, startPoint.Y - this.f09Regular.Height + 1), new Size((int)gfx.PageSize.Width - 80, this.f09Regular.Height + 3)));
                        }

                        string l = this.totalFaultEntry.Label;
                        startPoint.X = col1;
                        gfx.DrawString(l, this.f09Bold, Brushes.Black, startPoint);
                        l = this.totalFaultEntry.TotalCount.ToString();
                        int col2var = col2 + 20;
                        startPoint.X = col2var - (int)gfx.MeasureString(l, this.f09Bold).Width;
                        gfx.DrawString(l, this.f09Bold, Brushes.Black, startPoint);

                        l = this.totalFaultEntry.PresentCount.ToString();
                        int col3var = col3 + 30;
                        startPoint.X = col3var - (int)gfx.MeasureString(l, this.f09Bold).Width;
                        gfx.DrawString(l, this.f09Bold, Brushes.Black, startPoint);

                        l = this.totalFaultEntry.FaultCount.ToString();
                        int col4var = col4 + 30;
                        startPoint.X = col4var - (int)gfx.MeasureString(l, this.f09Bold).Width;
                        gfx.DrawString(l, this.f09Bold, Brushes.Black, startPoint);

                        l = this.totalFaultEntry.FaultRate + " %";
                        int col5var = col5 + 50;
                        startPoint.X = col5var - (int)gfx.MeasureString(l, this.f09Bold).Width;
                        gfx.DrawString(l, this.f09Bold, Brushes.Black, startPoint);
                    }
                    #endregion printstatistic
                    break;

                case STARTERLISTPAGE:
                    #region printstarterlist
                    startPoint.X = col1;
                    gfx.DrawString("Starter", this.f09Bold, Brushes.Black, startPoint);

                    startPoint.X = col2;
                    // The second column shows the grouping that is not used for headings:
                    // disciplines under club groups, clubs under discipline groups.
                    if (this._printClubStarterList)
                    {
                        gfx.DrawString("Disziplin", this.f09Bold, Brushes.Black, startPoint);
                    }
                    else
                    {
                        gfx.DrawString("Verein", this.f09Bold, Brushes.Black, startPoint);
                    }

                    startPoint.Y += this.f09Bold.Height + 4;

                    foreach (Starter2 starter in (List<Starter2>)this.pageCollection[pageNumber])
                    {
                        startPoint.X = 30;
                        // Heading rows are drawn bold across the page and do not advance sc, so
                        // shading alternates only among starter rows.
                        if (starter.SID == -1)
                        {
                            if (this._printClubStarterList)
                            {
                                gfx.DrawString(starter.Club.VID + " " + starter.Club.Label, this.f09Bold, Brushes.Black, startPoint);
                                startPoint.Y += this.f09Bold.Height + 4;
                            }
                            else
                            {
                                gfx.DrawString(starter.Contest.Discipline.Code + " " + starter.Contest.Discipline.Label, this.f09Bold, Brushes.Black, startPoint);
                                startPoint.Y += this.f09Bold.Height + 4;
                            }
                        }
                        else
                        {
                            if (sc % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.LightGray, new Rectangle(new Point(startPoint.X, startPoint.Y - this.f09Regular.Height + 1), new Size((int)gfx.PageSize.Width - 80, this.f09Regular.Height + 3)));
                            }

                            startPoint.X = col1;
                            gfx.DrawString(starter.Name, this.f09Regular, Brushes.Black, startPoint);

                            // col6 equals col2, lining this column up with the statistic tables'
                            // "Starter" column.
                            startPoint.X = col6;
                            if (this._printClubStarterList)
                            {
                                gfx.DrawString(starter.Contest.Discipline.Code + " " + starter.Contest.Discipline.Label, this.f09Regular, Brushes.Black, startPoint);
                            }
                            else
                            {
                                gfx.DrawString(starter.Club.VID + " " + starter.Club.Label, this.f09Regular, Brushes.Black, startPoint);
                            }
                            startPoint.Y += this.f09Regular.Height + 4;

                            sc++;
                        }
                    }
                    #endregion
                    break;
            }
        }

        #endregion printoperations
    }
}
