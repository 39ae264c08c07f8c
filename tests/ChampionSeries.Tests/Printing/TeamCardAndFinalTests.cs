/*
 * Runs two printing paths of the running ChampionShot on the championship that Prepare builds: the
 * fixture's Fill, plus a second team and a final result. The first test prints the team change
 * cards twice. One run goes through the printer stub and is read back with pdftotext -bbox. The
 * other is written by the PDF button into a file chosen in the save dialog. The test then compares
 * where chosen words lie on both. The second test gives MultiDocDialog a one-field template and
 * one member found by number, then reads the final result that its data factory formats. Both
 * tests hand Prepare to Run as the step that works on the first project's database file.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using de.allalia.Certification.IO;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.TeamChangeCard;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using static ChampionSeries.Tests.Printing.PrintChampionship;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// Drucken › Mannschafts-Ummeldung on the printer (stubs/printer) against its PDF-Ausdruck, and
    /// Drucken › Multi-Urkunden's "Ergebnis (Finale)" of a final with tenths, in the running ChampionShot.
    /// </summary>
    [Collection("Configurator")]
    public class TeamCardAndFinalTests
    {
        /// <summary>The championship of PrintChampionship, with a second team (Becker, Dorn) and a final of 20.3 for Adler.</summary>
        private static void Prepare(string file)
        {
            // Fill runs first, because team 2 refers to club 10002 and to starters 2 and 4, which
            // only Fill inserts.
            Fill(file);
            using (var c = new SQLiteConnection("Data Source=" + file))
            {
                c.Open();
                // Team 2 is club 10002 (SG Sued) with Becker (SID 2) and Dorn (SID 4). Fill gives
                // i = 1 and i = 3 the club 10001 + i % 2 = 10002. The final of 20.3 belongs to SID
                // 1, Adler.
                foreach (string sql in new[] { "INSERT INTO CS_TEAMS (TID, CON_ID, VID, num, nzq, equalplace) VALUES (2, @c, 10002, 1, 0, 0)",
                    "INSERT INTO CS_TEAM_STARTS (TID, SID) VALUES (2, 2), (2, 4)", "INSERT INTO CS_FINAL_STARTS (CON_ID, SID, SHOTS, finalresult) VALUES (@c, 1, '', 20.3)" })
                    using (var cmd = new SQLiteCommand(sql, c))
                    {
                        // Every statement is given @c bound to CONTEST (1110), whether or not its
                        // SQL uses it.
                        cmd.Parameters.AddWithValue("@c", CONTEST);
                        cmd.ExecuteNonQuery();
                    }
            }
        }

        /// <summary>The given words of a pdftotext -bbox output in their order, each with its page and its top in points.</summary>
        private static List<(int page, string word, double y)> Places(string bbox, string[] words) =>
            bbox.Split(new[] { "<page " }, StringSplitOptions.None).Skip(1).SelectMany((page, i) => Regex.Matches(page, "yMin=\"([0-9.]+)\"[^>]*>([^<]*)<").Cast<Match>()
                .Where(m => words.Contains(m.Groups[2].Value)).Select(m => (i, m.Groups[2].Value, double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)))).ToList();

        /// <summary>
        /// Prints the change cards of contest 1110 on the printer and into a PDF file, and expects
        /// the same words at the same places on both.
        /// </summary>
        [Fact]
        public void TeamChangeCards_OnPaper_LieAsInThePdf()
        {
            // A fresh name under the temp folder, so repeated runs never meet an old file; it is
            // deleted once read.
            string pdf = Path.Combine(Path.GetTempPath(), "cs_change_" + Guid.NewGuid().ToString("N") + ".pdf");
            string printed = null;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is TeamChangeCardDialog, dialog =>
                {
                    // Adding the contest as checked makes it the only contest the dialog prints.
                    Field<CheckedListBox>(dialog, "clbContests").Items.Add(ContestControl.Get(CONTEST), true);
                    // The timer has to be started before the click, because the modal print dialog
                    // blocks PerformClick until someone answers it.
                    AnswerPrintDialog();
                    // PrintedPdf notes the PDFs already in ~/PDF, clicks Print, and waits up to 60
                    // s for a new PDF and an empty lpstat -o queue.
                    printed = PrintedPdf(Field<Button>(dialog, "btPrint").PerformClick, "-bbox");
                    // The save dialog is known by a ComboBox showing "Mannschaftsummeldung". Its
                    // text is replaced by the temp path before OK, so the PDF lands where the test
                    // reads it.
                    using (Answer(f => f.Modal && Walk(f).OfType<ComboBox>().Any(c => c.Text == "Mannschaftsummeldung"), save =>
                    {
                        Walk(save).OfType<ComboBox>().First(c => c.Text == "Mannschaftsummeldung").Text = pdf;
                        save.AcceptButton.PerformClick();
                    }))
                        try { Field<Button>(dialog, "btPdfPrint").PerformClick(); }
                        catch (System.ComponentModel.Win32Exception) { } // Mono opens no PDF viewer (Process.Start of the file), after the file is written
                    // The dialog is closed only after both outputs exist, so the Answer scope
                    // around it can end.
                    dialog.Close();
                }))
                    Click(main, "miPrint_TeamChangeCard");
            }, projects => Prepare(projects[0].DBFilename));

            // The written file goes through the same pdftotext -bbox call, so both outputs are
            // parsed alike.
            string written = PrintChampionship.Run("pdftotext", "-bbox \"" + pdf + "\" -");
            File.Delete(pdf);
            // both cards on one page: the titles, teams, tables and notices at the same heights (to 5 points)
            string[] words = { "Mannschafts-Ummeldung", "Nord", "Sued", "Ummeldungen:", "Wettkampfpassnr.", "Bei", "abgeben." };
            // Places counts pages from 0 and keeps only the listed words, in output order, each
            // with its yMin read in invariant culture.
            var onPaper = Places(printed, words);
            var inPdf = Places(written, words);
            // Two cards each carry the five shared words, plus Nord on one card and Sued on the
            // other: 2 × 5 + 2 = 12.
            Assert.Equal(12, inPdf.Count);
            // Equal sequences prove the same words in the same order on the same pages, which is
            // what makes pairing them by Zip sound.
            Assert.Equal(inPdf.Select(w => (w.page, w.word)), onPaper.Select(w => (w.page, w.word)));
            // Each word's top may differ by up to 5 points between paper and file.
            Assert.All(inPdf.Zip(onPaper, (a, b) => b.y - a.y), dy => Assert.InRange(dy, -5, 5));
        }

        /// <summary>
        /// Checks that a final of 20.3 reaches the certificate data with its tenth.
        /// </summary>
        [Fact]
        public void MultiCertificate_FinalWithTenths_KeepsItsTenths()
        {
            string result = null;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is MultiDocDialog, dialog =>
                {
                    // a template with the field "Ergebnis (Finale)", one member found by number, the contest
                    var doc = new Document();
                    doc.Fields.Add(new DocumentField(FieldIDs.ERGEBNIS, 20, 50));
                    // docSingle is private, so reflection hands the dialog a template that holds
                    // only the result field.
                    typeof(MultiDocDialog).GetField("docSingle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, doc);
                    Field<TabControl>(dialog, "tcPrintOption").SelectedIndex = 1;
                    Field<RadioButton>(dialog, "rbWKP").Checked = true;
                    // W1 is Adler's pass number ("W" + pid with pid 1), the starter whose final is
                    // 20.3.
                    Field<TextBox>(dialog, "tbWKP").Text = "W1";
                    Field<Button>(dialog, "btSearchMember").PerformClick();
                    Field<CheckedListBox>(dialog, "clbContests2").Items.Add(new ContestStartplan(CONTEST), true);
                    // The preview is closed as soon as it shows; the data is read after it has
                    // been built.
                    using (Answer(f => f is PrintPreviewDialog, preview => preview.Close()))
                        Field<Button>(dialog, "btPreview").PerformClick();
                    // Data is keyed by field ID; the first document's ERGEBNIS entry is taken as a
                    // string.
                    result = (string)Field<SingleDataFactory>(dialog, "dataFactorySingle").GetDataForDocument(0).Data[FieldIDs.ERGEBNIS];
                    dialog.Close();
                }))
                    Click(main, "miPrint_MultiDocs");
            }, projects => Prepare(projects[0].DBFilename));
            // "20,3" has a decimal comma, and the tenth of 20.3 is neither rounded nor dropped.
            Assert.Equal("20,3", result);
        }
    }
}
