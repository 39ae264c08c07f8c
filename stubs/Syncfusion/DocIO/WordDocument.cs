// Stand-in for Syncfusion DocIO: Syncfusion.DocIO.DLS.WordDocument as the start-card export calls
// it. A .docx is read through DocumentFormat.OpenXml into sections of paragraphs of formatted text
// runs (table cells become paragraphs in reading order); ImportContent appends another document's
// sections, Replace swaps placeholder text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument : IDisposable
    {
        /// <summary>Each section starts on a new page; a section is a list of paragraphs.</summary>
        internal List<List<List<TextRun>>> Sections = new List<List<List<TextRun>>>();

        public WordDocument()
        {
        }

        /// <summary>Reads the paragraphs of the given .docx file.</summary>
        public WordDocument(string fileName)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Open(fileName, false))
            {
                List<List<TextRun>> section = new List<List<TextRun>>();
                foreach (W.Paragraph p in package.MainDocumentPart.Document.Body.Descendants<W.Paragraph>())
                {
                    List<TextRun> paragraph = new List<TextRun>();
                    foreach (W.Run r in p.Descendants<W.Run>())
                    {
                        StringBuilder text = new StringBuilder();
                        foreach (var child in r.ChildElements)
                        {
                            if (child is W.Text t) text.Append(t.Text);
                            else if (child is W.TabChar) text.Append('\t');
                        }
                        W.RunProperties rp = r.RunProperties;
                        paragraph.Add(new TextRun
                        {
                            Text = text.ToString(),
                            Bold = rp?.Bold != null && (rp.Bold.Val == null || rp.Bold.Val.Value),
                            Italic = rp?.Italic != null && (rp.Italic.Val == null || rp.Italic.Val.Value),
                            Size = rp?.FontSize?.Val != null ? double.Parse(rp.FontSize.Val.Value, System.Globalization.CultureInfo.InvariantCulture) / 2 : 11
                        });
                    }
                    section.Add(paragraph);
                }
                Sections.Add(section);
            }
        }

        /// <summary>Appends copies of the other document's sections.</summary>
        public void ImportContent(WordDocument document)
        {
            foreach (var section in document.Sections)
                Sections.Add(section.Select(p => p.Select(r => r.Copy()).ToList()).ToList());
        }

        /// <summary>
        /// Replaces every occurrence of the text within a paragraph (also where it spans several
        /// runs, taking the first run's formatting); returns the number replaced.
        /// </summary>
        public int Replace(string given, string replace, bool caseSensitive, bool wholeWord)
        {
            if (string.IsNullOrEmpty(given)) return 0;
            int count = 0;
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (var paragraph in Sections.SelectMany(s => s))
            {
                string text = string.Concat(paragraph.Select(r => r.Text));
                for (int i = text.LastIndexOf(given, comparison); i >= 0; i = i > 0 ? text.LastIndexOf(given, i - 1, comparison) : -1)
                {
                    if (wholeWord && (IsWordChar(text, i - 1) || IsWordChar(text, i + given.Length))) continue;
                    ReplaceAt(paragraph, i, given.Length, replace ?? "");
                    count++;
                }
            }
            return count;
        }

        private static bool IsWordChar(string text, int index) => index >= 0 && index < text.Length && char.IsLetterOrDigit(text[index]);

        private static void ReplaceAt(List<TextRun> paragraph, int start, int length, string replace)
        {
            int pos = 0;
            bool inserted = false;
            foreach (TextRun run in paragraph)
            {
                int runStart = pos, runEnd = pos + run.Text.Length;
                pos = runEnd;
                int from = Math.Max(start, runStart), to = Math.Min(start + length, runEnd);
                if (from >= to) continue;
                string head = run.Text.Substring(0, from - runStart);
                string tail = run.Text.Substring(to - runStart);
                run.Text = head + (inserted ? "" : replace) + tail;
                inserted = true;
            }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A piece of paragraph text with one formatting.</summary>
    internal class TextRun
    {
        internal string Text;
        internal bool Bold;
        internal bool Italic;
        internal double Size;

        internal TextRun Copy() => (TextRun)MemberwiseClone();
    }
}
