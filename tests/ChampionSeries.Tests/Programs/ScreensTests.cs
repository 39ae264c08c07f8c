/*
 * Opens step 8 and the print menu's dialogs in the running program, on a championship that
 * PrintChampionship.Fill writes into the first project's database. Each test opens the
 * championship from the start screen and registers Answer responders for the dialogs it expects.
 * Dialogs opened from inside another dialog get responders nested within that dialog's responder.
 * The test then clicks the menu item that starts the chain. Results are checked through the saved
 * setting, the ticked contests, the text of the printed PDF or the exported HTML file. Find,
 * Button and Walk locate controls by name or text anywhere in a control tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Printing;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.PrintPreferences;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultBook;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.winforms.ModuleGui.ResultBook;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// Step 8 and the print menu's dialogs opened in the running ChampionShot as a user opens them, on
    /// the printing tests' championship (four starters with four series each): the step's label and
    /// the menu items reached a stand-in without ISupportInitialize and forms without their resources;
    /// two dialogs disposed themselves in their ShowDialog; the A5 result book's row with four series
    /// shortened the club name past empty.
    /// </summary>
    [Collection("Configurator")]
    public class ScreensTests
    {
        /// <summary>
        /// Passed to Run as the project setup. It fills only the first project's database file.
        /// </summary>
        private static void Fill(CSProject[] projects) => PrintChampionship.Fill(projects[0].DBFilename);

        /// <summary>
        /// Searches nested controls, and Single throws unless exactly one control has the name.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Matches the button text exactly and takes the first match. It throws if no button has
        /// that text.
        /// </summary>
        private static Button Button(Control parent, string text) => Walk(parent).OfType<Button>().First(b => b.Text == text);


        [Fact]
        public void Step8_OpensFromItsLabel()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                ClickStep(form, "l_8_resultinput");
                var step = (Control)form.GetStep(PublicConstants.Configurator.Steps.RESULT_INPUT);
                Assert.Same(form.Controls.Find("pStepContainer", true)[0], step.Parent);
                // The step's control tree must hold at least one ArcheryRunPanel.
                Assert.NotEmpty(Walk(step).OfType<ArcheryRunPanel>());
            }, Fill);
        }

        [Fact]
        public void PrintSettings_OpenAndSaveTheTitle()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                // The responder types the title and commits it, so the value must then be stored
                // under the setting key startInfoPrintTitle.
                using (Answer(f => f is PrintPreferences, d =>
                {
                    Find<TextBox>(d, "tbPrintTitle").Text = "Kreismeisterschaft 2026";
                    Find<Button>(d, "btCommitCommon").PerformClick();
                }))
                {
                    Click(main, "miPrint_Settings");
                }
                Assert.Equal("Kreismeisterschaft 2026", DBAccess.Settings.GetString("startInfoPrintTitle"));
            }, Fill);
        }

        [Fact]
        public void Certificates_OpenAndTakeTheChosenContest()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                string[] chosen = null;
                // The chooser opens from the overview's bChoose button, so its responder is
                // registered inside the overview's responder and only around that click.
                using (Answer(f => f is CertificateOverview, d =>
                {
                    using (Answer(f => f is ContestChooser, c =>
                    {
                        var items = ((ContestChooser)c).Items;
                        // FindIndex returns -1 if the contest is missing from the list, and
                        // SetItemChecked then throws an ArgumentOutOfRangeException.
                        items.SetItemChecked(items.Items.Cast<Contest>().ToList().FindIndex(x => x.CON_ID == PrintChampionship.CONTEST), true);
                        Button(c, "Übernehmen").PerformClick();
                    }))
                    {
                        Find<Button>(d, "bChoose").PerformClick();
                    }
                    // Reads the ticked contests back from the overview before closing it. The
                    // assertion below requires exactly the one chosen code.
                    chosen = Find<CheckedListBox>(d, "lbContests").CheckedItems.Cast<Contest>().Select(x => x.Code).ToArray();
                    d.Close();
                }))
                {
                    Click(main, "miPrint_Certifactions");
                }
                Assert.Equal(new[] { PrintChampionship.LgHerren.Code }, chosen);
            }, Fill);
        }

        [Fact]
        public void ResultBook_PrintsTheStartersFourSeriesOnA5()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                string printed = null;
                using (Answer(f => f is ResultBookDialog, d =>
                {
                    ((ResultBookDialog)d).Check(c => ((Contest)c).CON_ID == PrintChampionship.CONTEST);
                    // Called before the click, so the print dialog that the click raises is
                    // answered.
                    PrintChampionship.AnswerPrintDialog();
                    // PrintedPdf runs the click and returns the printed text that is matched
                    // below.
                    printed = PrintChampionship.PrintedPdf(() => Button(d, "Drucken").PerformClick());
                    d.Close();
                }))
                {
                    Click(main, "miPrint_Resultbook");
                }
                // The row needs the name followed by the four series and their total, separated by
                // whitespace: 97 + 98 + 97 + 98 = 390.
                Assert.Matches(@"Adler, Max\s+97\s+98\s+97\s+98\s+390", printed);
            }, Fill);
        }

        [Fact]
        public void ResultBook_ExportHtml_WritesTheBook()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                // The "N" format gives 32 hex digits without hyphens, so each run writes its own
                // temporary file.
                string file = Path.Combine(Path.GetTempPath(), "cs_book_" + Guid.NewGuid().ToString("N") + ".html");
                using (Answer(f => f is ResultBookDialog, d =>
                {
                    ((ResultBookDialog)d).Check(c => ((Contest)c).CON_ID == PrintChampionship.CONTEST);
                    // The export chain runs from the Export button to the format dialog, then the
                    // HTML dialog, whose btExport opens the save dialog. Each step's responder is
                    // registered before the click that opens it.
                    using (Answer(f => f is ExportFormatDialog, x =>
                    {
                        Walk(x).OfType<RadioButton>().Single(r => r.Text == "HTML").Checked = true;
                        Button(x, "Exportieren").PerformClick();
                    }))
                    using (Answer(f => f is HTMLResultBookDialogNew, h =>
                    {
                        Assert.NotNull(Find<PictureBox>(h, "pictureBox1").Image); // the blue style's preview
                        // The save dialog is matched by its type name, because its type is not
                        // referenced here.
                        using (Answer(f => f.GetType().Name == "DialogForm", s =>
                        {
                            // Replaces the suggested name "Ergebnisheft" with the full temporary
                            // path.
                            Walk(s).OfType<ComboBox>().First(c => c.Text == "Ergebnisheft").Text = file;
                            Button(s, "Save").PerformClick();
                        }))
                        {
                            Find<Button>(h, "btExport").PerformClick();
                        }
                    }))
                    {
                        Button(d, "Export").PerformClick();
                    }
                    d.Close();
                }))
                {
                    Click(main, "miPrint_Resultbook");
                }
                // Reads the book and deletes the file before asserting that every starter's name
                // appears in it.
                string html = File.ReadAllText(file);
                File.Delete(file);
                foreach (string name in PrintChampionship.Names) Assert.Contains(name, html);
            }, Fill);
        }
    }
}
