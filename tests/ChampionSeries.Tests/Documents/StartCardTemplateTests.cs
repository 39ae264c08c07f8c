/*
 * Builds a two-paragraph .docx template in the fixture folder. It points the multi-PDF export at a
 * subfolder and sets a file-name pattern. It gets the start info dialog's print pages by
 * reflection and passes them, with the template, to the static CreateStartInfo. The checks read
 * one club's PDF as raw text, look for the expected text runs and check that the other club's file
 * exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ChampionSeries.Tests.Printing;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.OpenOffice;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>
    /// The start notification from a .docx template (StartInfoDialog's pages, StartInfoExport):
    /// one PDF per club, the template once per start with its placeholders replaced.
    /// </summary>
    public class StartCardTemplateTests : IClassFixture<PrintChampionship>
    {
        [Fact]
        public void TemplateCopiesGetOwnValuesInOnePdfPerClub()
        {
            string template = Path.Combine(PrintChampionship.Folder, "vorlage.docx");
            using (WordprocessingDocument w = WordprocessingDocument.Create(template, WordprocessingDocumentType.Document))
            {
                // The bold placeholder is split over two runs, ST and NAME, yet the test expects
                // the name in the output, so the export must match placeholders across runs.
                w.AddMainDocumentPart().Document = new Document(new Body(
                    // Word often splits a placeholder over runs.
                    new Paragraph(new Run(new Text("Name: ") { Space = SpaceProcessingModeValues.Preserve }),
                        new Run(new RunProperties(new Bold()), new Text("ST")), new Run(new RunProperties(new Bold()), new Text("NAME"))),
                    new Paragraph(new Run(new Text("CLUBNAME Stand ST1")))));
            }
            string folder = Directory.CreateDirectory(Path.Combine(PrintChampionship.Folder, "karten")).FullName;
            DBAccess.Settings.SetString("MultiPdfPath-StartinfoExport", folder);
            // In the name pattern, %i and %n become a number and the club name, which gives SB
            // 10001 - SV Nord.pdf below; the second club's umlaut comes out as ue in its file
            // name.
            DBAccess.Settings.SetString("MultiPdfFormat-StartinfoExport", "SB %i - %n");

            // Static and Instance together let the lookup find GetPrintPages whichever kind of
            // method it is.
            const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            object pages;
            using (var dialog = new StartInfoDialog())
                pages = typeof(StartInfoDialog).GetMethod("GetPrintPages", Any).Invoke(dialog,
                    new object[] { DB_Clubs.GetAllClubsAsObject(), new List<Contest> { PrintChampionship.LgHerren } });
            // StartInfoExport is fetched by name from the dialog's assembly and namespace, so it
            // does not have to be public.
            var export = typeof(StartInfoDialog).Assembly.GetType(typeof(StartInfoDialog).Namespace + ".StartInfoExport");
            Assert.Equal(2, export.GetMethod("CreateStartInfo").Invoke(null, new object[] { template, pages }));

            string nord = Path.Combine(folder, "SB 10001 - SV Nord.pdf");
            // /Count in the PDF page tree gives the number of pages: two for SV Nord, one template
            // copy for each of that club's starts.
            Assert.Contains("/Count 2", File.ReadAllText(nord));
            string text = PrintChampionship.PdfText(nord);
            // Tj shows a string in PDF content, so each assertion looks for one text run in the
            // extracted content.
            Assert.Contains("(Adler, ) Tj", text);
            Assert.Contains("(Claasen, ) Tj", text);
            Assert.Contains("(Nord ) Tj", text);
            Assert.Contains("(3) Tj", text);
            Assert.DoesNotContain("Becker", text);
            Assert.True(File.Exists(Path.Combine(folder, "SB 10002 - SG Sued.pdf")));
        }
    }
}
