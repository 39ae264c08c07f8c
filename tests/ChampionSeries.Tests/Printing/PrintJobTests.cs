/*
 * Checks each print job of the Configurator on the single contest in Contests in two ways. First,
 * the job's own page routine draws its pages into a PdfSharp document, and the text read back must
 * hold the starters. Second, the job's PrintDocument is handed the same pages through private
 * fields and printed by PrintToBitmaps, whose result must equal the page count. Private fields and
 * methods are reached by reflection, so renaming them in the jobs breaks these tests only at run
 * time. Some tests also print through PrintedPdf and take each form feed in its text as one page.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export.HTML;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ClubStartList;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ContestOverview;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Limits;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Retransmission;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.RunCard;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamRunCard;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;
using static ChampionSeries.Tests.Printing.PrintChampionship;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// The print jobs of the Configurator's print menu on the template championship: each job's
    /// pages written to a PDF hold the starters (read back), and its PrintDocument prints all its
    /// pages to a controller that draws on bitmaps; the start list and the result book are also
    /// printed on the printer (stubs/printer) and its PDF read back.
    /// </summary>
    public class PrintJobTests : IClassFixture<PrintChampionship>
    {
        /// <summary>
        /// A new list on each read, so a test that changes its list cannot affect another test.
        /// </summary>
        private static List<Contest> Contests => new List<Contest> { LgHerren };

        /// <summary>
        /// Looks up a private instance field on the object's runtime type, which does not find
        /// private fields declared on a base class. A wrong name makes GetField return null and the
        /// call throw; a wrong T throws an InvalidCastException.
        /// </summary>
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        private static void SetPages(object print, string field, IList pages)
        {
            // Stores the pages in the job's list field, sets its page cursor iActualPage to 0 and
            // iPageCount to pages.Count, the state the job's print handler walks. With three pages
            // the three fields become the list, 0 and 3.
            foreach (var (name, value) in new (string, object)[] { (field, pages), ("iActualPage", 0), ("iPageCount", pages.Count) })
                print.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(print, value);
        }

        /// <summary>Draws pages with the job's own page routine into a PDF and returns its text.</summary>
        private static string WritePdf<TPage>(IList<TPage> pages, System.Action<XGraphics, TPage> printPage)
        {
            // Every page is made A4, whatever page setup the job has, and the page routine draws
            // through an XGraphics made for that page.
            string file = NewPdf();
            var pdf = new PdfDocument(file);
            foreach (TPage p in pages)
            {
                PdfPage page = pdf.AddPage();
                page.Size = PageSize.A4;
                printPage(XGraphics.FromPdfPage(page), p);
            }
            // The document opened on a file name is written by Close, so the text can only be read
            // after this call.
            pdf.Close();
            return PdfText(file);
        }

        private static void AssertNames(string text)
        {
            foreach (string name in Names) Assert.Contains(name, text);
        }

        [Fact]
        public void StartListHoldsThePlannedStarters()
        {
            // The same page list is used for both the PDF and the printer run, so their contents
            // and counts can be compared.
            List<StartListPage> pages = StarterListDialog.CreatePages(Contests);
            var print = new StarterListPrint();
            AssertNames(WritePdf(pages, print.PrintPage));
            // Feeds the PDF's pages to the PrintDocument, which must then print exactly as many
            // pages.
            SetPages(print, "alPages", pages);
            Assert.Equal(pages.Count, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));

            // "Drucken" in the dialog, OK in the print dialog: the printer's PDF holds the list
            ModuleContext.Instance.Host = ModuleContext.Instance.Host ?? new TestHost();
            // The dialog is shown and the contest checked before Drucken is pressed, the same
            // steps a user takes.
            using (var dialog = new StarterListDialog())
            {
                dialog.Show();
                dialog.Check(c => ((Contest)c).CON_ID == CONTEST);
                AnswerPrintDialog();
                string text = PrintedPdf(() => dialog.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single().Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "Drucken").PerformClick());
                AssertNames(text);
                // One form feed per page in the printed text means each page went to the printer
                // once.
                Assert.Equal(pages.Count, text.Count(c => c == '\f'));
            }
        }

        [Fact]
        public void ClubStartListHoldsEachClubsStarters()
        {
            List<ClubListPage> pages = ClubListDialog.CreatePages(DB_Clubs.GetAllClubsAsObject());
            // Two pages are expected, one per club; the bitmap run below must print the same two.
            Assert.Equal(2, pages.Count);
            var print = new ClubListPrint();
            string text = WritePdf(pages, print.PrintPage);
            AssertNames(text);
            Assert.Contains("SG Sued", text);
            SetPages(print, "pageList", pages);
            Assert.Equal(2, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));
        }

        [Fact]
        public void ResultBookPdfHoldsStartersResultsAndMedalTable()
        {
            // The same nineteen arguments are used in the next test; the HTML test passes the same
            // set with its first two flags false.
            var props = new ResultPrintProperties(true, true, false, true, true, true, true, true, true, int.MaxValue, true, true, true, false, false, false, 0, false, true);
            var handler = new ResultbookPrintHandler(props, Contests, false, null);
            string file = NewPdf();
            handler.PrintPDF(file, false);
            string text = PdfText(file);
            AssertNames(text);
            // A result value must appear as well, not only the starters' names.
            Assert.Contains("390", text);
            Assert.Contains("Medaillenspiegel", text);
            // The book's own PageCount is compared with the pages its private printDocument
            // actually prints.
            Assert.Equal(handler.Resultbook.PageCount, PrintToBitmaps(Field<PrintDocument>(handler, "printDocument")));

            AnswerPrintDialog();
            // A fresh handler prints to the printer, and its form-feed count is compared with the
            // first handler's page count.
            string printed = PrintedPdf(new ResultbookPrintHandler(props, Contests, false, null).PrintDoc);
            AssertNames(printed);
            Assert.Contains("Medaillenspiegel", printed);
            Assert.Equal(handler.Resultbook.PageCount, printed.Count(c => c == '\f'));
        }

        [Fact]
        public void ResultBookPdfPerClubIsWrittenWhereTheDialogSays()
        {
            var props = new ResultPrintProperties(true, true, false, true, true, true, true, true, true, int.MaxValue, true, true, true, false, false, false, 0, false, true);
            // A unique name keeps the expected file apart from any other PDF already in Folder.
            string name = System.Guid.NewGuid().ToString("N");
            // With a club list and a null file name, PrintPDF opens a MultiPDFSaveDialog. The
            // answer fills the folder and the name format, then accepts the dialog.
            using (RunningProgram.Answer(f => f is MultiPDFSaveDialog, d =>
            {
                Field<System.Windows.Forms.TextBox>(d, "tbPath").Text = Folder;
                Field<System.Windows.Forms.TextBox>(d, "tbFormat").Text = name;
                d.AcceptButton.PerformClick();
            }))
                new ResultbookPrintHandler(props, Contests, false, DB_Clubs.GetAllClubsAsObject()).PrintPDF(null, false);
            // The file is expected at Folder plus the typed format and ".pdf", so the format text
            // is used as the file name here.
            AssertNames(PdfText(Path.Combine(Folder, name + ".pdf")));
        }

        [Fact]
        public void MedalTableGivesBronzeAfterTwoTiedWinners()
        {
            // Becker (SG Sued) ties Adler (SV Nord); Claasen (SV Nord) comes next
            DBAccess.Connection.Execute("UPDATE CS_START_RESULT SET result=390, series='97$98$97$98' WHERE SID=2");
            // The finally block restores the row's result and series, so later tests see the usual
            // data even if the assertions fail.
            try
            {
                // DB_Statistics is found by name in DBAccess's assembly and namespace, and its
                // static GetSingleMedalTable is invoked with no arguments.
                var table = (List<MedalTableEntry>)typeof(DBAccess).Assembly.GetType(typeof(DBAccess).Namespace + ".DB_Statistics")
                    .GetMethod("GetSingleMedalTable").Invoke(null, null);
                MedalTableEntry nord = table.Single(m => m.Clubname == "SV Nord");
                // The tuple reads gold, silver, bronze. After the tie for first, silver stays
                // empty and the next member's place counts as bronze.
                Assert.Equal((1, 0, 1), (nord.Gold, nord.Silver, nord.Bronze));
            }
            finally { DBAccess.Connection.Execute("UPDATE CS_START_RESULT SET result=385, series='96$97$96$96' WHERE SID=2"); }
        }

        [Fact]
        public void StartNotificationsHoldEachMembersStarts()
        {
            List<StartInfoPage> pages;
            // GetPrintPages is private, so it is invoked by reflection on a dialog that is
            // disposed right after. Its arguments are all clubs, the contests and false.
            using (var dialog = new StarterStartInfoDialog())
                pages = (List<StartInfoPage>)typeof(StarterStartInfoDialog).GetMethod("GetPrintPages", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { DB_Clubs.GetAllClubsAsObject(), Contests, false });
            // One page for each name in Names.
            Assert.Equal(Names.Length, pages.Count);
            var print = new StartInfoPrint(false);
            // The page routine gets 20 and half the page height as its two position arguments.
            AssertNames(WritePdf(pages, (gfx, p) => print.PrintPage(p, gfx, 20, (int)gfx.PageSize.Height / 2)));
            SetPages(print, "pageList", pages);
            // The printer run expects 2 printed pages for this page list, while the PDF above has
            // one A4 page per entry.
            Assert.Equal(2, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));
        }

        /// <summary>The dialog's own page list (its private GetPrintPages) for the contest's teams.</summary>
        private static List<T> TeamPages<T>(System.Windows.Forms.Form dialog)
        {
            // The dialog is disposed after its private GetPrintPages has run with the contests and
            // a null second argument.
            using (dialog)
                return (List<T>)dialog.GetType().GetMethod("GetPrintPages", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { Contests, null });
        }

        /// <summary>
        /// The team page must hold the two team members and must not hold the third starter.
        /// </summary>
        private static void AssertTeam(string text)
        {
            Assert.Contains("Adler", text);
            Assert.Contains("Claasen", text);
            Assert.DoesNotContain("Becker", text);
        }

        [Fact]
        public void TeamRunAndChangeCardsHoldTheTeamMembers()
        {
            // Pages come from the dialog's own private page builder, so the test uses the same
            // selection the dialog would print.
            List<TeamRunCardPage> runPages = TeamPages<TeamRunCardPage>(new TeamRunCardDialog());
            var runPrint = new TeamRunCardPrint(true);
            AssertTeam(WritePdf(runPages, (gfx, p) => runPrint.PrintPage(p, gfx, 20, (int)gfx.PageSize.Height / 2)));
            SetPages(runPrint, "pageList", runPages);
            // The team's run card is expected on a single printed page.
            Assert.Equal(1, PrintToBitmaps(Field<PrintDocument>(runPrint, "pdDoc")));

            List<TeamChangeCardPage> changePages = TeamPages<TeamChangeCardPage>(new TeamChangeCardDialog());
            var changePrint = new TeamChangeCardPrint(true);
            AssertTeam(WritePdf(changePages, (gfx, p) => changePrint.PrintPage(p, gfx, 20, (int)gfx.PageSize.Height / 2)));
            SetPages(changePrint, "pageList", changePages);
            // The change card is also expected on a single printed page.
            Assert.Equal(1, PrintToBitmaps(Field<PrintDocument>(changePrint, "pdDoc")));
        }

        [Fact]
        public void TeamChangeCardOfTheSearchedTeamStaysWhenTheNumberIsEdited()
        {
            using (var dialog = new TeamChangeCardDialog())
            {
                // tbTID holds the team number that Search_Click looks up.
                var number = Field<System.Windows.Forms.TextBox>(dialog, "tbTID");
                number.Text = "1";
                typeof(TeamChangeCardDialog).GetMethod("Search_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                // Editing the number after the search must not change which team ends up on the
                // card.
                number.Text = "2";
                // The team label's text is passed instead of a contest list, so the page comes
                // from the team the search found.
                var pages = (List<TeamChangeCardPage>)typeof(TeamChangeCardDialog).GetMethod("GetPrintPages", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { null, Field<System.Windows.Forms.Label>(dialog, "lblTeam").Text });
                // Single also asserts that exactly one page was built.
                Assert.Equal(1, pages.Single().Team.TID);
            }
        }

        [Fact]
        public void ForwardListPdfHoldsTheStarters()
        {
            var props = new ResultPrintProperties(false, false, false, true, true, true, true, true, true, int.MaxValue, false, true, true, true, false, false, 0, false, true);
            // ParentForm gets a plain form that is never shown.
            var handler = new RetransmissionPrintHandler(props) { ParentForm = new System.Windows.Forms.Form() };
            string file = NewPdf();
            handler.PrintPDF(Contests, file, false);
            // The forward list is written as PDF only (ForwardPanel); nothing prints its document.
            AssertNames(PdfText(file));
        }

        [Fact]
        public void ResultListPrintsAllPagesOnPaper()
        {
            // The result list is a paper job (ResultListOverview -> WriteOut): its pages are
            // counted as WriteOut does (CalcPages) and then printed.
            var contest = new ResultListContest
            {
                List_Type = ResultListContest.SINGLE_LIST,
                Contest = LgHerren.Code + " " + LgHerren.Label,
                StarterList = DB_Starter.GetStartsOrderedByResult(CONTEST, false, true, true, true, false, false, false, false, false)
            };
            // Each starter of the contest appears once in the ordered list.
            Assert.Equal(Names.Length, contest.StarterList.Count);
            var print = new ResultListPrint();
            // Sets directly the fields that WriteOut would fill from its options: the single
            // contest, printOption 1, places and existing results on, and an empty
            // sEinspruchsfrist.
            foreach (var (name, value) in new (string, object)[] { ("allContestObjects", new List<ResultListContest> { contest }), ("printOption", 1),
                ("printPlaces", true), ("printExistingResults", true), ("sEinspruchsfrist", "") })
                print.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(print, value);
            // CalcPages fills totalNumPages from these fields, so it must run after they are set
            // and before printing.
            print.GetType().GetMethod("CalcPages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(print, null);
            int pages = Field<int>(print, "totalNumPages");
            Assert.True(pages >= 1);
            Assert.Equal(pages, PrintToBitmaps(Field<PrintDocument>(print, "printDocument")));

            // on the printer the page holds the list down to its footer (Mono placed the text 1.39x too far, the footer off the page)
            var document = Field<PrintDocument>(print, "printDocument");
            // Replaces the controller the bitmap run left on the document with a standard one
            // before printing to the printer.
            document.PrintController = new StandardPrintController();
            string printed = PrintedPdf(document.Print);
            AssertNames(printed);
            Assert.Contains("Stand:", printed);
        }

        [Fact]
        public void ResultListPageRangeGoesOnWithThePlacesBeforeIt()
        {
            // five rounds of the four starters: places 1-14 on page 1, 15-20 on page 2
            var starters = DB_Starter.GetStartsOrderedByResult(CONTEST, false, true, true, true, false, false, false, false, false);
            // Five copies of the four starters give 20 rows. With 14 rows on page 1, rows 15 to 20
            // fall on page 2.
            var contest = new ResultListContest { List_Type = ResultListContest.SINGLE_LIST, Contest = LgHerren.Code, StarterList = Enumerable.Repeat(starters, 5).SelectMany(s => s).ToList() };
            var print = new ResultListPrint();
            System.Action<string, object> set = (name, value) => print.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(print, value);
            set("allContestObjects", new List<ResultListContest> { contest });
            set("printPlaces", true);
            set("sEinspruchsfrist", "");
            print.GetType().GetMethod("CalcPages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(print, null);
            // The 20 rows must split into exactly two pages.
            Assert.Equal(2, Field<int>(print, "totalNumPages"));

            // pages 2 to 2 in the print dialog, as WriteOut takes them
            set("bPrintRange", true);
            set("iFromPage", 2);
            set("iToPage", 2);
            set("actualPageNum", 1);
            var document = Field<PrintDocument>(print, "printDocument");
            document.PrintController = new StandardPrintController();
            // When only page 2 is printed, its first row must be numbered 15. That means the
            // places continue from page 1 instead of starting again at 1.
            Assert.Matches(@"\b15\.\s+Claasen", PrintedPdf(document.Print));
        }

        [Fact]
        public void HtmlResultBookHoldsStartersInPlaceOrder()
        {
            string file = Path.Combine(Folder, "ergebnisheft.html");
            var props = new ResultPrintProperties(false, false, false, true, true, true, true, true, true, int.MaxValue, true, true, true, false, false, false, 0, false, true);
            new HTMLResultBook(Contests, props).Write(file, "Standard - grün");
            string html = File.ReadAllText(file);
            // Place order is checked by position in the HTML, and the winner's row must open with
            // place 1.
            Assert.True(html.IndexOf("Adler") < html.IndexOf("Dorn"));
            Assert.Contains("<td>1.</td><td>Adler", html);
        }

        [Fact]
        public void RunCardsHoldOneCardPerStart()
        {
            RunCardPrint print = RunCardDialog.CreatePrint(Contests);
            string file = NewPdf();
            print.SavePdf(file);
            AssertNames(PdfText(file));
            // The run cards of the contest's starts fit on one printed page.
            Assert.Equal(1, PrintToBitmaps(print.Document));
        }

        [Fact]
        public void ContestOverviewAndLimitListPrintTheContest()
        {
            foreach (ListPrint print in new[] { ContestOverviewDialog.CreatePrint(Contests), LimitListDialog.CreatePrint(Contests) })
            {
                string file = NewPdf();
                print.SavePdf(file);
                // Searches the PDF's raw content stream for a text-show operator with the contest
                // code in parentheses.
                Assert.Contains("(" + LgHerren.Code + ") Tj", PdfText(file));
                Assert.Equal(1, PrintToBitmaps(print.Document));
            }
        }

        [Fact]
        public void InvoicesChargeEachClubsStarts()
        {
            List<InvoicePage> pages = CalculationDialog.CreatePages(DB_Clubs.GetAllClubsAsObject(), false);
            Assert.Equal(2, pages.Count);
            // 2 × 8 + 15 = 31, which appears in the PDF below as 31,00 with a decimal comma.
            Assert.Equal(2 * 8m + 15m, pages[0].SumValue); // two starts and the team of SV Nord
            string file = NewPdf();
            CalculationDialog.SavePdf(pages, file);
            string text = PdfText(file);
            Assert.Contains("SV Nord", text);
            Assert.Contains("31,00", text);
            var print = new InvoiceListPrint();
            // InitializePdfPrint gives the job its pages; its document must then print one page
            // per club, 2 in all.
            print.InitializePdfPrint(pages);
            Assert.Equal(2, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));
        }
    }
}
