/*
 * Drives the start-list dialog of the running program from its print menu. It checks the one
 * contest, opens Vorschau and counts the pages the preview control built, then presses Drucken
 * with the print dialog answered and keeps the printed text. The page count is read from the
 * control's private page_infos field after a forced paint. The test passes when that count is
 * above zero and the printed text holds every name in Names.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartList;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using static ChampionSeries.Tests.Printing.PrintChampionship;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// The print menu's dialogs in the running ChampionShot, on the printer of stubs/printer (without a
    /// printer Mono refused both Vorschau and Drucken with "No printers are installed").
    /// </summary>
    [Collection("Configurator")]
    public class PrintInProgramTests
    {
        [Fact]
        public void StartList_VorschauShowsItsPages_AndDruckenPrintsTheStarters()
        {
            int previewPages = 0;
            string printed = null;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is StarterListDialog, dialog =>
                {
                    ((StarterListDialog)dialog).Check(c => ((Contest)c).CON_ID == CONTEST);
                    // Looks for the buttons only inside the dialog's single FlowLayoutPanel;
                    // Single throws if that panel is missing, or if a button text is missing or
                    // appears twice.
                    Button Button(string text) => dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == text);
                    using (Answer(f => f is PrintPreviewDialog, preview =>
                    {
                        var control = preview.Controls.OfType<PrintPreviewControl>().Single();
                        control.Refresh(); // Mono's preview makes its pages when it is first painted
                        // A null page_infos array counts as zero pages, so a preview that built
                        // nothing fails the assertion below instead of throwing here.
                        previewPages = ((PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control))?.Length ?? 0;
                        preview.Close();
                    }))
                        Button("Vorschau").PerformClick();
                    // Called before Drucken is clicked so that the print dialog opened by that
                    // click gets its answer.
                    AnswerPrintDialog();
                    printed = PrintedPdf(() => Button("Drucken").PerformClick());
                    dialog.Close();
                }))
                    Click(main, "miPrint_StartLists");
            }, projects => Fill(projects[0].DBFilename));
            // Only asks for at least one page; the exact number of preview pages is not checked
            // here.
            Assert.True(previewPages > 0);
            foreach (string name in Names) Assert.Contains(name, printed);
        }
    }
}
