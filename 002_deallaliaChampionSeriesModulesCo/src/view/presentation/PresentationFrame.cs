/*
 * Shows a borderless, maximized slideshow of ranking lists for the contests chosen in the
 * settings, one page of starters or teams at a time. The constructor reads all display settings
 * and splits each contest's ordered results into PresentationPage objects of at most numPerPage
 * entries, kept in alPages. StartPresentation starts the timer; each Timer_Tick advances
 * currentPage and invalidates panel1, whose Paint handler draws that page once. After the last
 * page, if new results are flagged, the frame shows an update overlay, rebuilds all pages, can
 * show a web page for a set time, and then starts over at page zero. ScreenConfiguration maps
 * screen options to stored settings.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.Gradient;

#endregion

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation
{
    /// <summary>
    /// Pages are built in the constructor, so a frame is constructed first and then started with
    /// StartPresentation; the info text and web page setters can be called in between.
    /// </summary>
    public class PresentationFrame : Form
    {
        /// <summary>
        /// Header font for the centered contest title; listFont draws row text and smallListFont
        /// draws column headings, series, club lines and team member lines.
        /// </summary>
        private readonly Font headerFont = new Font("Arial", 24, FontStyle.Bold, GraphicsUnit.Point, 0);

        private readonly Font listFont =
        new Font("Arial", 18, FontStyle.Regular, GraphicsUnit.Point, 0);
        /// <summary>
        /// Shown only during a rebuild cycle in Timer_Tick, and only when both a web page path and
        /// a positive duration have been set.
        /// </summary>
        private readonly WebpagePage webpagePage = new WebpagePage();
        
        private readonly Font smallListFont =
        new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point, 0);
        /// <summary>
        /// Pages in display order: every contest's single pages come first, then every contest's
        /// team pages, because CreateSingle runs before CreateTeams; Timer_Tick clears and refills
        /// it.
        /// </summary>
        private readonly List<PresentationPage> alPages = new List<PresentationPage>();

        private readonly Timer timer = new Timer();
        /// <summary>
        /// Brush of the configured colour; it fills even rows (0, 2, 4, ...) so that rows alternate
        /// with white.
        /// </summary>
        private readonly SolidBrush brush;
        private readonly Color color;
        /// <summary>
        /// Holds the Graphics of the running Paint event only; it is not meant for use outside
        /// Panel1_Paint.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Zero-based index into alPages of the page on screen; Timer_Tick advances it and wraps it
        /// to 0.
        /// </summary>
        private int currentPage;
        /// <summary>
        /// Set by Timer_Tick before invalidating; Panel1_Paint draws only while it is set and then
        /// clears it, so other paint requests do not redraw the page.
        /// </summary>
        private bool reDraw = true;
        /// <summary>
        /// An empty path, or a duration of 0 or less, means no web page is shown.
        /// </summary>
        private string sAdditionalWebpagePath = "";
        /// <summary>
        /// Erforderlich für den Designer.
        /// </summary>
        private readonly System.ComponentModel.Container components = null; // Erforderliche Designervariable.
        private Panel panel1;
        private Panel pNewResults;
        private Label lactualize;
        private PictureBox pictureBox1;
        private GradientPanel gradientPanel1;
        private Label lInfo;
        /// <summary>
        /// Fixed at construction; a rebuild reloads results for these same contests but does not
        /// reread the contest filter.
        /// </summary>
        private readonly List<Contest> contestList;
        private readonly int numPerPage;
        private readonly int seconds;
        private readonly bool single;
        private readonly bool team;
        private readonly bool showClubs;
        private readonly bool showTeamMember;
        private readonly bool showSingleNoResult;
        private readonly bool showTeamsNoResult;
        private int iAdditionalWebpageDuration;

        public PresentationFrame(int xCoord)
        {
            {
                // PresentationColor is expected as "r,g,b" in decimal; a non-numeric part throws
                // FormatException, and fewer than three parts throw IndexOutOfRangeException.
                var phsColor = DBAccess.Settings.GetString("PresentationColor").Split(new[] { ',' });
                var rgb = new int[] { int.Parse(phsColor[0]), int.Parse(phsColor[1]), int.Parse(phsColor[2]) };
                // The three-argument FromArgb gives an opaque colour.
                color = Color.FromArgb((byte)rgb[0], (byte)rgb[1], (byte)rgb[2]);

                numPerPage = int.Parse(DBAccess.Settings.GetString("PresentationNumPerPage"));
                // Contest codes are separated by '$'; a contest is chosen when its Code equals one
                // entry exactly, and the list keeps the order of the contests collection, not the
                // order in the setting.
                var filterCodes = DBAccess.Settings.GetString("PresentationWK").Split('$');

                contestList = ContestControl.Contests.Values.Where(contest => filterCodes.Contains(contest.Code)).ToList();
            }
            seconds = int.Parse(DBAccess.Settings.GetString("PresentationDuration"));
            single = DBAccess.Settings.GetBoolean("PresentationSingle");
            team = DBAccess.Settings.GetBoolean("PresentationTeam");
            showClubs = DBAccess.Settings.GetBoolean("PresentationShowClub");
            showTeamMember = DBAccess.Settings.GetBoolean("PresentationShowTeamMembers");
            showSingleNoResult = DBAccess.Settings.GetBoolean("PresentationShowSingleNoResult");
            showTeamsNoResult = DBAccess.Settings.GetBoolean("PresentationShowTeamsNoResult");

            brush = new SolidBrush(color);



            // Must run before lInfo is cleared below, because lInfo is created here.
            InitializeComponent();

            // The form is placed at xCoord on the top edge before being maximized, so it fills the
            // screen that contains that point.
            Location = new Point(xCoord, 0);
            WindowState = FormWindowState.Maximized;
            Focus();


            // Seconds become milliseconds: 8 gives 8000; the Windows Forms timer rejects an
            // interval below 1, so a duration of 0 throws here.
            timer.Interval = seconds * 1000;
            timer.Tick += Timer_Tick;

            // Both kinds of list can be shown; if neither is enabled, alPages stays empty.
            if (single)
            {
                CreateSingle();
            }
            if (team)
            {
                CreateTeams();
            }
            
            // Clears the designer placeholder text so the overlay shows no info unless
            // SetAdditionalInfoText is called.
            lInfo.Text = "";
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The timer is stopped and disposed on every Dispose call, whatever the value of
            // disposing, so no Tick runs after the form is closed with a key.
            timer.Stop();
            timer.Dispose();
            base.Dispose(disposing);
        }

        #region code

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresentationFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pNewResults = new System.Windows.Forms.Panel();
            this.gradientPanel1 = new de.allalia.Libraries.Components.Gradient.GradientPanel();
            this.lInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lactualize = new System.Windows.Forms.Label();
            this.pNewResults.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(690, 427);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // 
            // pNewResults
            // 
            this.pNewResults.Controls.Add(this.gradientPanel1);
            this.pNewResults.Controls.Add(this.pictureBox1);
            this.pNewResults.Controls.Add(this.lactualize);
            this.pNewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pNewResults.Location = new System.Drawing.Point(0, 0);
            this.pNewResults.Name = "pNewResults";
            this.pNewResults.Size = new System.Drawing.Size(690, 427);
            this.pNewResults.TabIndex = 0;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientPanel1.Controls.Add(this.lInfo);
            this.gradientPanel1.GradientColorTwo = System.Drawing.Color.LightSkyBlue;
            this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Location = new System.Drawing.Point(3, 240);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(687, 187);
            this.gradientPanel1.TabIndex = 3;
            // 
            // lInfo
            // 
            this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo.BackColor = System.Drawing.Color.Transparent;
            this.lInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lInfo.Location = new System.Drawing.Point(0, 0);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(687, 178);
            this.lInfo.TabIndex = 0;
            this.lInfo.Text = "label1";
            this.lInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(240, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(179, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lactualize
            // 
            this.lactualize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lactualize.BackColor = System.Drawing.Color.White;
            this.lactualize.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lactualize.Location = new System.Drawing.Point(3, 165);
            this.lactualize.Name = "lactualize";
            this.lactualize.Size = new System.Drawing.Size(687, 40);
            this.lactualize.TabIndex = 1;
            this.lactualize.Text = "Ergebnislisten werden aktualisiert...";
            this.lactualize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PresentationFrame
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(690, 427);
            this.Controls.Add(this.pNewResults);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PresentationFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PresentationFrame";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PresentationFrame_KeyUp);
            this.pNewResults.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Appends one SINGLE_PAGE per numPerPage starters of each chosen contest, numbering pages
        /// from 0 within each contest; with numPerPage 10 and 25 starters it adds pages 0 and 1
        /// with 10 starters each and page 2 with 5.
        /// </summary>
        private void CreateSingle()
        {
            foreach (var contest in contestList)
            {
                // Starters come ordered by result, so position in the list equals placement;
                // showSingleNoResult decides whether starters without a result are included.
                var starter = DB_Starter.GetStartsOrderedByResult(contest.CON_ID, showSingleNoResult, false, false, false);
                var page = new PresentationPage();
                var starterCount = 0;
                var pageCount = 0;

                foreach (var start in starter)
                {
                    page.Starter.Add(start);
                    starterCount = starterCount + 1;

                    // A page is closed as soon as it holds numPerPage starters; with numPerPage of
                    // 1 or less, each starter gets its own page.
                    if (starterCount >= numPerPage)
                    {
                        page.Contest = contest;
                        page.Type = PresentationPage.PageType.SINGLE_PAGE;
                        page.Page = pageCount;
                        alPages.Add(page);

                        starterCount = 0;
                        pageCount = pageCount + 1;
                        page = new PresentationPage();
                    }
                }

                // Adds the partly filled last page; an empty remainder is dropped, so 20 starters
                // with numPerPage 10 give exactly two pages, and a contest without starters adds
                // none.
                if (page.Starter.Count > 0)
                {
                    page.Contest = contest;
                    page.Type = PresentationPage.PageType.SINGLE_PAGE;
                    page.Page = pageCount;
                    alPages.Add(page);
                }
            }
        }

        /// <summary>
        /// Splits teams into TEAM_PAGE pages exactly as CreateSingle splits starters, with
        /// pageCount restarting at 0 for each contest.
        /// </summary>
        private void CreateTeams()
        {
            foreach (var contest in contestList)
            {
                // The showTeamsNoResult flag is passed negated as the third argument.
                var teams = DB_Teams.GetTeamsOrderedByResult(contest.CON_ID, false, !showTeamsNoResult, false, false);

                var page = new PresentationPage();
                var teamCount = 0;
                var pageCount = 0;

                foreach (var team in teams)
                {

                    page.Teams.Add(team);
                    teamCount = teamCount + 1;

                    if (teamCount >= numPerPage)
                    {
                        page.Contest = contest;
                        page.Type = PresentationPage.PageType.TEAM_PAGE;
                        page.Page = pageCount;
                        alPages.Add(page);

                        teamCount = 0;
                        pageCount = pageCount + 1;
                        page = new PresentationPage();
                    }
                }
                if (page.Teams.Count > 0)
                {
                    page.Contest = contest;
                    page.Type = PresentationPage.PageType.TEAM_PAGE;
                    page.Page = pageCount;
                    alPages.Add(page);
                }
            }
        }

        /// <summary>
        /// panel1 and pNewResults both fill the form and pNewResults was added first, which puts it
        /// on top; BringToFront raises panel1 over it. Page 0 stays on screen for one full interval
        /// before the first tick.
        /// </summary>
        public void StartPresentation()
        {
            panel1.BringToFront();
            Show();
            timer.Start();
        }

        /// <summary>
        /// Escape or Alt+F4 disposes the form, and Dispose stops the timer.
        /// </summary>
        private void PresentationFrame_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || (e.Alt && e.KeyCode == Keys.F4))
            {
                Dispose();
            }
        }

        public int PageCount()
        {
            return alPages.Count;
        }

        /// <summary>
        /// The Windows Forms timer raises Tick on the UI thread, so the waits below block drawing
        /// and input. With three pages, currentPage goes 0, 1, 2 and then back to 0.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Only the last page leads to an optional rebuild and then a wrap to the first page.
            if (currentPage == alPages.Count - 1)
            {
                // The flag is read at each wrap, so newly flagged results take effect at the end
                // of the current round; this method does not reset it.
                if (DBAccess.Settings.GetBoolean("NewResultToPresent"))
                {
                    // Stopped so that no tick arrives during the blocking rebuild; it is started
                    // again at the end.
                    timer.Stop();

                    Controls.Remove(panel1);
                    pNewResults.Controls.Add(lactualize);
                    pNewResults.Controls.Add(pictureBox1);
                    Controls.Add(pNewResults);
                    ResumeLayout(true);

                    // Refresh paints at once; the UI thread stays busy in the rebuild and the wait
                    // loop below, so queued invalidations would not paint the overlay until
                    // afterwards.
                    pictureBox1.Refresh();
                    lactualize.Refresh();
                    gradientPanel1.Refresh();
                    if (lInfo.Visible)
                        lInfo.Refresh();
                    pNewResults.ResumeLayout(true);

                    // The deadline is taken before the rebuild, so the overlay stays about 3.7
                    // seconds in total, including rebuild time, or longer if the rebuild takes
                    // more.
                    DateTime now = DateTime.Now.AddSeconds(3.7);

                    alPages.Clear();

                    if (single)
                    {
                        CreateSingle();
                    }
                    if (team)
                    {
                        CreateTeams();
                    }

                    // Spins without handling messages until the deadline, so the window does not
                    // respond to keys meanwhile.
                    do { } while (now > DateTime.Now);

                    Controls.Remove(pNewResults);

                    if (sAdditionalWebpagePath.Length > 0 && iAdditionalWebpageDuration > 0)
                    {
                        now = DateTime.Now.AddSeconds(iAdditionalWebpageDuration);
                        Controls.Add(webpagePage);
                        webpagePage.Refresh();

                        webpagePage.UpdatePage();
                        // Waits for iAdditionalWebpageDuration seconds while the web page is
                        // shown. Pending messages are handled meanwhile, so the page can load
                        // and render.
                        do { Application.DoEvents(); } while (now > DateTime.Now && !IsDisposed);
                        // Escape handled during DoEvents may have disposed the form; returning
                        // here avoids touching its controls, and the timer is not restarted.
                        if (IsDisposed)
                        {
                            return;
                        }

                        Controls.Remove(webpagePage);
                    }

                    // panel1 comes back, and currentPage is set to 0 below, so the rebuilt list
                    // starts at its first page.
                    Controls.Add(panel1);

                    timer.Start();
                }

                currentPage = 0;
            }
            else
            {
                currentPage = currentPage + 1;
            }
            // The flag and Invalidate together make Panel1_Paint draw the new current page.
            reDraw = true;
            panel1.Invalidate();
        }

        /// <summary>
        /// Draws the current page: a centered contest title, a heading row, then one banded row per
        /// entry. Right-hand columns are placed relative to width, which is the visible width less
        /// 10.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            if (reDraw)
            {
                g = e.Graphics;

                // The measured width of "999,9" plus 8 sets the spacing between series columns.
                var starnameWidth = (int)g.MeasureString("999,9", smallListFont).Width;
                var width = (int)g.VisibleClipBounds.Width - 10;

                var count = 0;
                var page = alPages[currentPage];

                var headerLine = page.Contest.Code + " " + page.Contest.Label;
                var valuationType = DB_Disciplines.GetValuationType(page.Contest.DIS_ID);

                var yOffset = g.MeasureString(headerLine, headerFont).Width;
                // Centers the title: with a visible width of 1000 and a text width of 400, it
                // starts at x 300.
                float xOffset = g.VisibleClipBounds.Width / 2 - yOffset / 2;
                g.DrawString(headerLine, headerFont, Brushes.Black, xOffset, 10);

                var y = (int)g.MeasureString(headerLine, headerFont).Height + 30;

                g.DrawString("Platz", smallListFont, Brushes.Black, 5, y);
                g.DrawString("Name", smallListFont, Brushes.Black, 60, y);
                if (page.Type == PresentationPage.PageType.SINGLE_PAGE)
                {
                    g.DrawString("Serien", smallListFont, Brushes.Black, width - 270, y);
                }
                g.DrawString("Ergebnis", smallListFont, Brushes.Black, width - 169, y);

                if (page.Type == PresentationPage.PageType.SINGLE_PAGE)
                {
                    // "Weiter-" and "meldung" take two lines: the first is raised by one list-font
                    // line height, so the second sits on the heading row.
                    y = y - (int)g.MeasureString(headerLine, listFont).Height;

                    g.DrawString("Weiter-", smallListFont, Brushes.Black, width - 77, y);
                    y = y + (int)g.MeasureString(headerLine, listFont).Height;
                    g.DrawString("meldung", smallListFont, Brushes.Black, width - 77, y);
                }

                // The first entry row starts one header-font line height below the headings.
                y = y + (int)g.MeasureString(headerLine, headerFont).Height;

                if (page.Type == PresentationPage.PageType.SINGLE_PAGE)
                {
                    foreach (var starter in page.Starter)
                    {
                        if (count % 2 == 0)
                        {
                            g.FillRectangle(brush, 0, y, Width, 40);
                        }
                        else
                        {
                            g.FillRectangle(Brushes.White, 0, y, Width, 40);
                        }

                        y = y + 3;
                        // "zQ" replaces the placement, and a placement is drawn only for a result
                        // above 0, so entries without a result show no number but still count.
                        if (starter.NZQ)
                        {
                            g.DrawString("zQ", listFont, Brushes.Black, 10, y);
                        }
                        else if (starter.Result > 0)
                        {
                            // Placement continues across pages: with numPerPage 10, Page 2 and
                            // count 3 it is 3 + 1 + 20 = 24. This holds because every page before
                            // the last one of a contest holds exactly numPerPage entries.
                            var lfdPage = count + 1 + (page.Page * numPerPage);
                            g.DrawString(lfdPage + ".", listFont, Brushes.Black, 10, y);
                        }
                        g.DrawString(starter.Name, listFont, Brushes.Black, 60, y);

                        int xData = starnameWidth + 8;
                        int xStart = width - 190;

                        // Series go from last to first; each is right-aligned at xStart, which
                        // then moves left by xData. With width 1000 and xData 58, the last series
                        // ends at 810 and the one before it at 752.
                        for (int i = starter.Series.Count - 1; i >= 0; i--)
                        {
                            var serie = starter.Series[i].ToString();
                            var tWidth = (int)g.MeasureString(serie, smallListFont).Width;
                            g.DrawString(serie, smallListFont, Brushes.Black, xStart - tWidth, y + 4);
                            xStart = xStart - xData;
                        }

                        string ergebnis;
                        // Tenth-ring valuation shows one decimal ("F1"); other types use the
                        // default number format.
                        if (valuationType == ValuationTypes.ZEHNTELRINGE || valuationType == ValuationTypes.ZEHNTELRINGE)
                        {
                            ergebnis = starter.Result.ToString("F1");
                        }
                        else
                        {
                            ergebnis = starter.Result.ToString();
                        }
                        var eWidth = (int)g.MeasureString(ergebnis, listFont).Width;

                        // The result is right-aligned at width - 100, and the forward flag is
                        // drawn as J or N at width - 52, under the two-line heading.
                        g.DrawString(ergebnis, listFont, Brushes.Black, width - eWidth - 100, y);
                        if (starter.Forward)
                        {
                            g.DrawString("J", listFont, Brushes.Black, width - 52, y);
                        }
                        else
                        {
                            g.DrawString("N", listFont, Brushes.Black, width - 52, y);
                        }

                        // The club line lies 37 px below the row text on a 22 px band of the row
                        // colour; its text is drawn 3 px higher to sit inside that band.
                        if (showClubs)
                        {
                            y = y + 37;
                            if (count % 2 == 0)
                            {
                                g.FillRectangle(brush, 0, y, Width, 22);
                            }
                            else
                            {
                                g.FillRectangle(Brushes.White, 0, y, Width, 22);
                            }
                            g.DrawString(starter.Club.Label, smallListFont, Brushes.Black, 60, y - 3);
                        }

                        // Tie notes get a band of (Count - 1) × 22 px below the current line in
                        // the row colour, and each note is right-aligned to end at width - 190,
                        // where the series column ends.
                        if (starter.EqualPlaceDescription.Count > 0)
                        {
                            var eqCount = 0;
                            if (count % 2 == 0)
                            {
                                g.FillRectangle(brush, 0, y + 22, Width, 22 * (starter.EqualPlaceDescription.Count - 1));
                            }
                            else
                            {
                                g.FillRectangle(Brushes.White, 0, y + 22, Width, 22 * (starter.EqualPlaceDescription.Count - 1));
                            }

                            foreach (var eq in starter.EqualPlaceDescription.Values)
                            {
                                y = y + (eqCount * 22);
                                var eqWidth = (int)g.MeasureString(eq, smallListFont).Width;
                                g.DrawString(eq, smallListFont, Brushes.Black, width - 190 - eqWidth, y);
                                eqCount = eqCount + 1;
                            }
                        }
                        // Moves past the last drawn line; count drives both the band colour and
                        // the placement.
                        y = y + 22;
                        count = count + 1;
                    }
                }
                else if (page.Type == PresentationPage.PageType.TEAM_PAGE)
                {
                    // Team rows follow the single layout without series or forward columns; the
                    // name is the club label followed directly by TeamNo, drawn at x 50.
                    foreach (var team in page.Teams)
                    {
                        if (count % 2 == 0)
                        {
                            g.FillRectangle(brush, 0, y, Width, 40);
                        }
                        else
                        {
                            g.FillRectangle(Brushes.White, 0, y, Width, 40);
                        }

                        y = y + 3;

                        if (team.IsNZQ)
                        {
                            g.DrawString("zQ", listFont, Brushes.Black, 10, y);
                        }
                        else if (team.TotalResult > 0)
                        {
                            var lfdPage = count + 1 + (page.Page * numPerPage);
                            g.DrawString(lfdPage + ".", listFont, Brushes.Black, 10, y);
                        }
                        g.DrawString(team.Club.Label + team.TeamNo, listFont, Brushes.Black, 50, y);
                        string ergebnis;
                        if (valuationType == ValuationTypes.ZEHNTELRINGE || valuationType == ValuationTypes.ZEHNTELRINGE)
                        {
                            ergebnis = team.TotalResult.ToString("F1");
                        }
                        else
                        {
                            ergebnis = team.TotalResult.ToString();
                        }
                        var eWidth = (int)g.MeasureString(ergebnis, listFont).Width;

                        g.DrawString(ergebnis, listFont, Brushes.Black, width - eWidth - 100, y);

                        if (showTeamMember)
                        {
                            y = y + 37;
                            if (count % 2 == 0)
                            {
                                g.FillRectangle(brush, 0, y, Width, 22);
                            }
                            else
                            {
                                g.FillRectangle(Brushes.White, 0, y, Width, 22);
                            }
                            // The optional member line shows the names and results from
                            // GetAllNamesWithResult(true) on a 22 px band.
                            var value = team.GetAllNamesWithResult(true);
                            g.DrawString(value, smallListFont, Brushes.Black, 50, y - 3);
                        }
                        y = y + 22;
                        count = count + 1;
                    }
                }

                // Cleared so that a later Paint without a new tick draws nothing.
                reDraw = false;
            }
        }

        /// <summary>
        /// The text appears on the update overlay during a rebuild; it is refreshed there only
        /// while lInfo is visible.
        /// </summary>
        public void SetAdditionalInfoText(string sInfoText)
        {
            lInfo.Text = sInfoText;
        }

        /// <summary>
        /// The path and duration are used at the next rebuild, while the URL is passed to the web
        /// page control at once.
        /// </summary>
        public void SetAdditionalWebpage(string sPath, int iDuration)
        {
            sAdditionalWebpagePath = sPath;
            iAdditionalWebpageDuration = iDuration;
            webpagePage.SetUrl(sPath);
        }
    }

    /// <summary>
    /// One screen of the slideshow: its contest, its type and its zero-based page number within
    /// that contest. Single pages fill Starter and team pages fill Teams; the other list stays
    /// empty.
    /// </summary>
    public class PresentationPage
    {
        public enum PageType
        {
            TEAM_PAGE,
            SINGLE_PAGE
        }

        public int Page { get; set; }
        public PageType Type { get; set; }

        public Contest Contest { get; set; }
        public List<Starter2> Starter { get; set; } = new List<Starter2>();
        public List<Team> Teams { get; set; } = new List<Team>();
    }

    /// <summary>
    /// Reads and writes the three screen options directly in DBAccess.Settings on every call, under
    /// fixed keys, with nothing cached.
    /// </summary>
    public class ScreenConfiguration : de.allalia.Libraries.Components.Screen.IScreenConfiguration
    {
        public string GetScreenDeviceName() => DBAccess.Settings.GetString("ScreenDeviceName");

        public string GetScreenPictureSize() => DBAccess.Settings.GetString("ScreenPictureSize");

        public int GetScreenRefreshSeconds() => DBAccess.Settings.GetInt("ScreenRefreshSeconds");

        public void SetScreenDeviceName(string val)
        {
            DBAccess.Settings.SetString("ScreenDeviceName", val);
        }

        public void SetScreenPictureSize(string val)
        {
            DBAccess.Settings.SetString("ScreenPictureSize", val);
        }

        public void SetScreenRefreshSeconds(int val)
        {
            DBAccess.Settings.SetInt("ScreenRefreshSeconds", val);
        }
    }
}
