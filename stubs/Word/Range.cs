// Stand-in for Microsoft.Office.Interop.Word: Range, Font, Paragraphs and Paragraph over the
// stand-in Document's text.
using System;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        private readonly Document document;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            Start = start;
            End = end;
        }

        public int Start { get; private set; }
        public int End { get; private set; }

        /// <summary>Setting replaces the range's characters; the range then covers the new text.</summary>
        public string Text
        {
            get => document.Text.ToString(Start, End - Start);
            set => End = document.Replace(Start, End, value);
        }

        public Font Font => new Font(document, this);

        /// <summary>Bold of the range's characters, as Font.Bold.</summary>
        public int Bold
        {
            get => Font.Bold;
            set => Font.Bold = value;
        }

        /// <summary>The paragraphs of the range; Add appends one after it.</summary>
        public Paragraphs Paragraphs => new Paragraphs(document, this);
    }

    public class Font
    {
        /// <summary>Word's answer for a property that differs within the range.</summary>
        private const int Undefined = 9999999;
        private readonly Document document;
        private readonly Range range;

        internal Font(Document document, Range range)
        {
            this.document = document;
            this.range = range;
        }

        /// <summary>1 when every character of the range is bold, 0 when none is; any nonzero value sets bold.</summary>
        public int Bold
        {
            get
            {
                int bold = 0, plain = 0;
                for (int i = range.Start; i < range.End; i++)
                {
                    if (document.Bold[i]) bold++;
                    else plain++;
                }
                return bold > 0 && plain > 0 ? Undefined : bold > 0 ? 1 : 0;
            }
            set
            {
                // On an empty range (a cursor) it switches bold for the text typed next.
                if (range.Start == range.End) document.InsertionBold = value != 0;
                for (int i = range.Start; i < range.End; i++) document.Bold[i] = value != 0;
            }
        }
    }

    public class Paragraphs
    {
        private readonly Document document;
        private readonly Range range;

        internal Paragraphs(Document document, Range range)
        {
            this.document = document;
            this.range = range;
        }

        /// <summary>
        /// Starts a new paragraph after the given range (after this collection's range when it is
        /// missing) and returns it.
        /// </summary>
        public Paragraph Add(ref object Range)
        {
            Range after = Range as Range ?? range;
            // The new paragraph begins behind the paragraph mark closing the range's last paragraph.
            int end = Math.Min(after.End, document.Text.Length);
            int mark = document.Text.ToString().IndexOf('\r', Math.Max(0, end - 1));
            return new Paragraph(document, document.Replace(mark, mark, "\r"));
        }
    }

    public class Paragraph
    {
        private readonly Document document;
        private readonly int start;

        internal Paragraph(Document document, int start)
        {
            this.document = document;
            this.start = start;
        }

        /// <summary>
        /// The paragraph text is appended to: from its start, or from behind the last paragraph
        /// mark typed into it, up to and with the document's final paragraph mark, as Word's
        /// paragraph range includes its mark.
        /// </summary>
        public Range Range
        {
            get
            {
                int end = Math.Max(start, document.Text.Length - 1);
                int open = end > 0 ? document.Text.ToString(0, end).LastIndexOf('\r') + 1 : 0;
                return new Range(document, Math.Max(start, open), end + 1);
            }
        }
    }
}
