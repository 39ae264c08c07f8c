// Stand-in for Microsoft.Office.Interop.Word: _Document and Document. The text is one string of
// characters that always ends with the paragraph mark '\r', as in Word; each character carries a
// bold flag. SaveAs writes the text and bold runs as RTF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public interface _Document
    {
        string Name { get; }
        Characters Characters { get; }
        Range Content { get; }
        Range Range(ref object Start, ref object End);
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter);
    }

    public class Document : _Document
    {
        internal readonly StringBuilder Text = new StringBuilder("\r");
        internal readonly List<bool> Bold = new List<bool> { false };
        private static int counter;

        internal Document(string template)
        {
            Template = template;
            Name = "Dokument" + (++counter);
        }

        /// <summary>Path of the template the document was made from, if any.</summary>
        internal string Template { get; }

        public string Name { get; private set; }

        public Characters Characters => new Characters(this);

        /// <summary>The whole text, final paragraph mark included.</summary>
        public Range Content => new Range(this, 0, Text.Length);

        /// <summary>Characters Start to End (counted from 0); missing bounds mean the document's.</summary>
        public Range Range(ref object Start, ref object End)
        {
            int start = Start == null || Start == Type.Missing ? 0 : Convert.ToInt32(Start);
            int end = End == null || End == Type.Missing ? Text.Length : Convert.ToInt32(End);
            start = Math.Max(0, Math.Min(start, Text.Length));
            end = Math.Max(start, Math.Min(end, Text.Length));
            return new Range(this, start, end);
        }

        /// <summary>Writes the text with its bold runs as RTF to FileName; the other arguments are Word's options.</summary>
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter)
        {
            string path = FileName.ToString();
            File.WriteAllText(path, ToRtf(), Encoding.ASCII);
            Name = System.IO.Path.GetFileName(path);
        }

        /// <summary>Bold for newly typed text, switched by setting Bold on an empty range.</summary>
        internal bool InsertionBold;

        /// <summary>
        /// Replaces characters start to end with the text and returns the new end. Characters the
        /// old and new text begin with alike keep their formatting; the others are typed anew.
        /// </summary>
        internal int Replace(int start, int end, string value)
        {
            // Word takes a line feed as a paragraph mark.
            value = (value ?? "").Replace("\r\n", "\r").Replace('\n', '\r');
            int keep = 0;
            while (keep < value.Length && start + keep < end && Text[start + keep] == value[keep]) keep++;
            Text.Remove(start + keep, end - start - keep);
            Bold.RemoveRange(start + keep, end - start - keep);
            Text.Insert(start + keep, value.Substring(keep));
            for (int i = keep; i < value.Length; i++) Bold.Insert(start + i, InsertionBold);
            if (Text.Length == 0 || Text[Text.Length - 1] != '\r')
            {
                Text.Append('\r');
                Bold.Add(false);
            }
            return start + value.Length;
        }

        private string ToRtf()
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            bool bold = false;
            // The final paragraph mark is Word's own and not written.
            for (int i = 0; i < Text.Length - 1; i++)
            {
                if (Bold[i] != bold)
                {
                    bold = Bold[i];
                    rtf.Append(bold ? @"\b " : @"\b0 ");
                }
                char c = Text[i];
                if (c == '\r') rtf.Append(@"\par" + Environment.NewLine);
                else if (c == '\t') rtf.Append(@"\tab ");
                else if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            rtf.Append('}');
            return rtf.ToString();
        }
    }

    public class Characters
    {
        private readonly Document document;

        internal Characters(Document document)
        {
            this.document = document;
        }

        /// <summary>Number of characters, final paragraph mark included.</summary>
        public int Count => document.Text.Length;
    }
}
