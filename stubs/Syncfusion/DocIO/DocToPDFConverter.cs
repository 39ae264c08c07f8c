// Stand-in for Syncfusion: Syncfusion.DocToPDFConverter.DocToPDFConverter and
// Syncfusion.Pdf.PdfDocument. The converted document is laid out on A4 pages (2.5 cm margins,
// each section on a new page, paragraphs wrapped at word boundaries) and written through the
// PdfSharp stand-in when saved.
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using Syncfusion.DocIO.DLS;
using Sharp = PdfSharp.Pdf;

namespace Syncfusion.DocToPDFConverter
{
    public class DocToPDFConverter
    {
        /// <summary>A PDF document of the Word document's current contents.</summary>
        public Syncfusion.Pdf.PdfDocument ConvertToPDF(WordDocument document)
        {
            WordDocument copy = new WordDocument();
            copy.ImportContent(document);
            return new Syncfusion.Pdf.PdfDocument(copy);
        }
    }
}

namespace Syncfusion.Pdf
{
    public class PdfDocument : IDisposable
    {
        /// <summary>
        /// Every page gets these fixed 71 pt margins, whatever the document's page setup, while
        /// Syncfusion's converter takes page size and margins from each section of the document.
        /// </summary>
        private const double Margin = 71;
        private readonly WordDocument content;

        internal PdfDocument(WordDocument content)
        {
            this.content = content;
        }

        /// <summary>Writes the pages to the file.</summary>
        public void Save(string fileName)
        {
            Sharp.PdfDocument pdf = new Sharp.PdfDocument(fileName);
            foreach (var section in content.Sections.DefaultIfEmpty(new List<List<TextRun>>()))
            {
                XGraphics gfx = NewPage(pdf);
                double y = Margin;
                foreach (var paragraph in section)
                {
                    List<(string Text, XFont Font)> words = Words(paragraph);
                    double lineHeight = words.Count == 0 ? FontOf(paragraph.FirstOrDefault()).Height : words.Max(w => w.Font.Height);
                    double x = Margin;
                    if (y + lineHeight > gfx.PageSize.Height - Margin)
                    {
                        gfx = NewPage(pdf);
                        y = Margin;
                    }
                    y += lineHeight;
                    foreach (var (text, font) in words)
                    {
                        double width = gfx.MeasureString(text, font).Width;
                        if (x > Margin && x + width > gfx.PageSize.Width - Margin && text.Trim().Length > 0)
                        {
                            x = Margin;
                            y += lineHeight;
                            if (y > gfx.PageSize.Height - Margin)
                            {
                                gfx = NewPage(pdf);
                                y = Margin + lineHeight;
                            }
                        }
                        // Tabs jump to the next multiple of 36 pt from the left margin, ignoring
                        // the document's own tab stops, which Syncfusion's converter honours; for
                        // example x at margin + 50 gives width 22, reaching margin + 72.
                        if (text == "\t") width = 36 - (x - Margin) % 36;
                        else gfx.DrawString(text, font, XBrushes.Black, x, y);
                        x += width;
                    }
                    y += lineHeight * 0.3;
                }
            }
            pdf.Close();
        }

        private static XGraphics NewPage(Sharp.PdfDocument pdf)
        {
            Sharp.PdfPage page = pdf.AddPage();
            page.Size = PageSize.A4;
            return XGraphics.FromPdfPage(page);
        }

        private static XFont FontOf(TextRun run)
        {
            XFontStyle style = (run != null && run.Bold ? XFontStyle.Bold : XFontStyle.Regular) | (run != null && run.Italic ? XFontStyle.Italic : XFontStyle.Regular);
            // Text is always set in Arial, keeping only the run's bold, italic and size;
            // Syncfusion's converter uses the fonts named in the document.
            return new XFont("Arial", run?.Size ?? 11, style);
        }

        /// <summary>The paragraph split into words (each with its trailing blank) and tabs.</summary>
        private static List<(string, XFont)> Words(List<TextRun> paragraph)
        {
            List<(string, XFont)> words = new List<(string, XFont)>();
            foreach (TextRun run in paragraph)
            {
                XFont font = FontOf(run);
                int start = 0;
                for (int i = 0; i < run.Text.Length; i++)
                {
                    if (run.Text[i] == ' ' || run.Text[i] == '\t')
                    {
                        if (i + (run.Text[i] == ' ' ? 1 : 0) > start) words.Add((run.Text.Substring(start, i + (run.Text[i] == ' ' ? 1 : 0) - start), font));
                        if (run.Text[i] == '\t') words.Add(("\t", font));
                        start = i + 1;
                    }
                }
                if (start < run.Text.Length) words.Add((run.Text.Substring(start), font));
            }
            return words;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
