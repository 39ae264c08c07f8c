using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Syncfusion.DocIO.DLS;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>
    /// The start-card export (StartInfoExport) appends the .docx template once per start, replaces
    /// its placeholders and converts the document to PDF, one page per start.
    /// </summary>
    public class StartCardTemplateTests
    {
        [Fact]
        public void TemplateCopiesGetOwnValuesOnOwnPages()
        {
            string template = Path.Combine(Path.GetTempPath(), "cs-tmpl-" + Path.GetRandomFileName() + ".docx");
            using (WordprocessingDocument w = WordprocessingDocument.Create(template, WordprocessingDocumentType.Document))
            {
                w.AddMainDocumentPart().Document = new Document(new Body(
                    // Word often splits a placeholder over runs.
                    new Paragraph(new Run(new Text("Name: ") { Space = SpaceProcessingModeValues.Preserve }),
                        new Run(new RunProperties(new Bold()), new Text("ST")), new Run(new RunProperties(new Bold()), new Text("NAME"))),
                    new Paragraph(new Run(new Text("Stand ST1, STNAMEN")))));
            }

            WordDocument doc = new WordDocument();
            WordDocument tmpl = new WordDocument(template);
            foreach (string name in new[] { "Meier", "Huber" })
            {
                doc.ImportContent(tmpl);
                doc.Replace("STNAME", name, true, true);
                doc.Replace("ST1", "7", true, true);
            }
            string pdf = Path.Combine(Path.GetTempPath(), "cs-card-" + Path.GetRandomFileName() + ".pdf");
            new Syncfusion.DocToPDFConverter.DocToPDFConverter().ConvertToPDF(doc).Save(pdf);

            Assert.Contains("/Count 2", File.ReadAllText(pdf));
            string content = PdfOutputTests.PdfContent(pdf);
            Assert.Contains("(Meier) Tj", content);
            Assert.Contains("(Huber) Tj", content);
            Assert.Contains("(7, ) Tj", content);
            Assert.Contains("(STNAMEN) Tj", content);
            File.Delete(template);
            File.Delete(pdf);
        }
    }
}
