using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.CheckInput;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Final;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput;
using de.allalia.ChampionSeries.Modules.Configurator.view.presentation;
using de.allalia.ChampionSeries.Modules.Configurator.view.statistics;
using de.allalia.Libraries.Components.Messaging;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;
using static ChampionSeries.Tests.Printing.PrintChampionship;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// Finals on the template championship (created and filled in through FinalPanel, shown by
    /// FinalFrame, printed as finalist and final result lists) and the check-input list print.
    /// </summary>
    public class FinalsAndListsTests : IClassFixture<PrintChampionship>
    {
        private const BindingFlags I = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, I).GetValue(o);

        private static void Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, I).Invoke(o, args);

        [Fact]
        public void FinalOrdersFinalistsByFullResultAndPrints()
        {
            using (var panel = new FinalPanel())
            {
                // CreateFinale_Click stores the final with the panel's defaults for the chosen contest
                DB_Final.SetFinal(CONTEST, 8, 10, 300, 180, 75);
                typeof(FinalPanel).GetProperty("CurrentContest", I).SetValue(panel, LgHerren);
                Field<NumericUpDown>(panel, "udtbFinalStarter").Value = 3;
                Field<NumericUpDown>(panel, "udtbFinalShots").Value = 2;
                Call(panel, "AcceptPreferences_Click", panel, EventArgs.Empty);
                Assert.Equal(3, DB_Final.GetStarterCount(CONTEST));

                // the three best (Adler 390, Becker 385, Claasen 380) get a row; Claasen wins the final
                var rows = Field<Panel>(panel, "pOverview").Controls.OfType<FinalStarterRow>().ToList();
                Assert.Equal(3, rows.Count);
                var shots = new Dictionary<int, decimal[]> { { 0, new[] { 5.0m, 5.0m } }, { 1, new[] { 1.0m, 1.0m } }, { 2, new[] { 10.9m, 10.8m } } };
                foreach (FinalStarterRow row in rows)
                {
                    IList boxes = Field<IList>(row, "alTB");
                    for (int i = 0; i < boxes.Count; i++)
                    {
                        var box = (TextBox)boxes[i];
                        box.Text = shots[row.PanelNumber][i].ToString();
                        Call(row, "Textbox_LostFocus", box, EventArgs.Empty);
                    }
                }
            }

            List<Starter2> finalists = DB_Final.GetFinalists(CONTEST);
            Assert.Equal(new[] { "Max Claasen", "Max Adler", "Max Becker" }, finalists.Select(s => s.Name));
            Assert.Equal(new[] { 10.9m, 10.8m }, finalists[0].Series);

            DBAccess.Settings.SetString("PresentationColor", "255,250,205"); // as ConfigDialog stores it
            using (var frame = new FinalFrame(0, LgHerren))
            {
                Assert.Equal(new[] { "Max Claasen", "Max Adler", "Max Becker" }, Field<List<Starter2>>(frame, "lFinalists").Select(s => s.Name));
                var picture = Field<Panel>(frame, "panel1");
                using (var bitmap = new Bitmap(Math.Max(picture.Width, 800), Math.Max(picture.Height, 600)))
                    picture.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }

            // finalist list and final result list (shots and sums) each print on one page
            foreach (Form dialog in new Form[] { new FinalStarterDialog(), new FinalResultDialog() })
                using (dialog)
                {
                    var finals = Field<CheckedListBox>(dialog, "clbFinals");
                    Assert.Equal(CONTEST, ((Contest)finals.Items[0]).CON_ID);
                    finals.SetItemChecked(0, true);
                    if (dialog is FinalResultDialog) Field<CheckBox>(dialog, "cbFinalResult").Checked = true;
                    Assert.Equal(1, PrintToBitmaps(Field<PrintDocument>(dialog, "pdDoc")));
                    // on the printer the list stays on the page (Mono placed its text 1.39x too far)
                    var document = Field<PrintDocument>(dialog, "pdDoc");
                    document.PrintController = new StandardPrintController();
                    Field<TextBox>(dialog, "tfTitle").Text = "Finale " + dialog.GetType().Name;
                    string printed = PrintedPdf(document.Print);
                    Assert.Contains("Finale", printed);
                    Assert.Contains(Templates.FOOTER_CS, printed);
                }
        }

        [Theory]
        [InlineData(39, 1)]
        [InlineData(40, 2)]
        public void CheckInputListPrintsThirtyNineMessagesPerPage(int messages, int pages)
        {
            using (var messagePanel = new MessagePanel())
            {
                for (int i = 0; i < messages; i++) messagePanel.AddMessage("Starter " + i + " ohne Ergebnis", i % 2, i);
                var print = new CheckInputPrint();
                Call(print, "InitPrinting", messagePanel);
                Assert.Equal(pages, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));
                // printed again from the first page (the preview renders the same document)
                Assert.Equal(pages, PrintToBitmaps(Field<PrintDocument>(print, "pdDoc")));
            }
        }
    
        [Fact]
        public void CheckInputListOnThePrinterHoldsAllMessagesAndThePageNumber()
        {
            using (var messagePanel = new MessagePanel())
            {
                for (int i = 0; i < 39; i++) messagePanel.AddMessage("Starter " + i + " ohne Ergebnis", i % 2, i);
                var print = new CheckInputPrint();
                Call(print, "InitPrinting", messagePanel);
                // Mono's printer page placed the text 1.39x too far: the last rows and the page number fell off the page
                string printed = PrintedPdf(Field<PrintDocument>(print, "pdDoc").Print);
                Assert.Contains("Starter 38 ohne Ergebnis", printed);
                Assert.Contains("1/1", printed);
            }
        }

        [Fact]
        public void FaultRateStatisticCountsStartsWithoutResultAndPrints()
        {
            // a fifth starter of SG Sued who did not shoot (result 0)
            using (var c = new SQLiteConnection("Data Source=" + System.IO.Path.Combine(Folder, "print.csp")))
            {
                c.Open();
                foreach (string sql in new[] {
                    "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES (5, 'Ernst', 'Max', '1980-01-01 00:00:00', 0, 0)",
                    "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('W5', 5, 10002, 1)",
                    "INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES (5, 1110, 'W5', 0, 0, 0)",
                    "INSERT INTO CS_START_RESULT (SID, result, series, disq, abort) VALUES (5, 0, '', 0, 0)" })
                    using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
            using (var form = new FaultRateStatistic())
            {
                foreach (string box in new[] { "cbDisciplines", "cbClubs", "cbClubStarters", "cbDisciplineStarters" })
                    Field<CheckBox>(form, box).Checked = true;
                form.Show_Click(form, EventArgs.Empty);
                var rows = form.FaultData.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();
                Assert.Contains(rows, r => r.StartsWith("Disziplin|") && r.Contains("|5|4|1|"));
                Assert.Contains(rows, r => r.StartsWith("Verein|10002 SG Sued|3|2|1|"));
                Assert.Contains(rows, r => r.StartsWith("Verein|10001 SV Nord|2|2|0|"));
                Assert.Equal(2, rows.Count(r => r.Contains("Max Ernst (SG Sued)")));

                object print = Field<object>(form, "faultRatePrint");
                int pages = (int)print.GetType().GetMethod("GetPageCount").Invoke(print, null);
                string file = NewPdf();
                var pdf = new PdfDocument(file);
                for (int i = 0; i < pages; i++)
                {
                    PdfPage page = pdf.AddPage();
                    page.Size = PageSize.A4;
                    print.GetType().GetMethod("BuildPrintPage").Invoke(print, new object[] { i, XGraphics.FromPdfPage(page) });
                }
                pdf.Close();
                string text = PdfText(file);
                Assert.Contains("Ernst", text);
                Assert.Contains("SG Sued", text);
                Assert.Equal(pages, PrintToBitmaps(Field<StatisticPages>(form, "pages").Document));
            }
        }
    }
}
