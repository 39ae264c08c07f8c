using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.statistics;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using static ChampionSeries.Tests.Printing.PrintChampionship;
using Document = de.allalia.Certification.IO.Document;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// A print dialog of the running ChampionShot that keeps one PrintDocument while it is open:
    /// Vorschau then Drucken, and Drucken then Vorschau (on Mono the preview left its controller on
    /// the document: the print after it sent nothing, the preview after a print showed no page and
    /// sent a second job).
    /// </summary>
    [Collection("Configurator")]
    public class PreviewThenPrintTests
    {
        private static Button Button(Control parent, string text) => Walk(parent).OfType<Button>().First(b => b.Text == text);

        /// <summary>The pages the first preview shows, the first and second print's PDF pages, the pages the second preview shows.</summary>
        private static int[] BothOrders(Form dialog)
        {
            var pages = new int[4];
            void Preview(int i)
            {
                using (Answer(f => f is PrintPreviewDialog, preview =>
                {
                    var control = preview.Controls.OfType<PrintPreviewControl>().Single();
                    control.Refresh(); // Mono's preview makes its pages when it is first painted
                    pages[i] = ((PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control))?.Length ?? 0;
                    preview.Close();
                }))
                    Button(dialog, "&Vorschau").PerformClick();
            }
            void Print()
            {
                // the print dialog's OK (AnswerPrintDialog would take Urkunden's own AcceptButton, Vorschau)
                using (Answer(f => f.Modal && f != dialog && f.AcceptButton != null, f => f.AcceptButton.PerformClick()))
                    Button(dialog, "&Drucken").PerformClick();
            }
            pages[1] = PrintedPdf(() => { Preview(0); Print(); }).Count(c => c == '\f');
            pages[2] = PrintedPdf(() => { Print(); Preview(3); }).Count(c => c == '\f');
            return pages;
        }

        [Fact]
        public void Certificates_PreviewThenPrint_AndPrintThenPreview_PrintEachPageOnce()
        {
            string template = Path.Combine(Path.GetTempPath(), "cs_urkunde_" + Guid.NewGuid().ToString("N") + ".ukd");
            using (var blank = new Document()) blank.Save(template);
            int[] pages = null;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is CertificateOverview, d =>
                {
                    using (Answer(f => f is ContestChooser, c =>
                    {
                        var items = ((ContestChooser)c).Items;
                        items.SetItemChecked(items.Items.Cast<Contest>().ToList().FindIndex(x => x.CON_ID == CONTEST), true);
                        Button(c, "Übernehmen").PerformClick();
                    }))
                        Button(d, "&Wettkampfauswahl").PerformClick();
                    using (Answer(f => f.Text == "Urkunden-Vorlage öffnen", open =>
                    {
                        Walk(open).OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = template;
                        open.AcceptButton.PerformClick();
                    }))
                        ((Button)d.Controls.Find("btChooseSingleDoc", true).Single()).PerformClick();
                    pages = BothOrders(d);
                    d.Close();
                }))
                    Click(main, "miPrint_Certifactions");
            }, projects => Fill(projects[0].DBFilename));
            File.Delete(template);
            Assert.Equal(new[] { 3, 3, 3, 3 }, pages);
        }

        [Fact]
        public void MedalsTable_PreviewThenPrint_AndPrintThenPreview_PrintEachPageOnce()
        {
            int[] pages = null;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is MedalsTable, d =>
                {
                    Button(d, "&Anzeigen").PerformClick();
                    pages = BothOrders(d);
                    d.Close();
                }))
                    Click(main, "miStats_Medals");
            }, projects => Fill(projects[0].DBFilename));
            Assert.Equal(new[] { 1, 1, 1, 1 }, pages);
        }
    }
}
